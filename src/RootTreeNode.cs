/*
 * Abstract root node of the AR tree that represents a project. Its id, tag and image all come from
 * the project. The project's root AUTOSAR element is captured once at construction. Dispose clears
 * both references after base disposal, so Id, Tag and ImageSource are only meaningful before
 * disposal.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AutosarTopLevelStructure;
using torneTec.SystemDesk.DomainModel.EntityFoundation;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;

namespace torneTec.SystemDesk.Components.ARView
{
    internal abstract class RootTreeNode : BaseElementTreeNode
    {
        #region Constructors

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", MessageId = "torneTec.SystemDesk.Components.ARView.RootTreeNode.CreateChildren", Justification = "No impact.")]
        protected RootTreeNode(IProject element, ViewModel viewModel)
            : base(viewModel)
        {
            if (element == null)
                throw new ArgumentNullException(nameof(element));

            this.Project = element;

            // Read once here; a later change to the project's RootAUTOSAR value is not reflected
            // in this property.
            this.RootAUTOSAR = this.Project.RootAUTOSAR.Value;
        }

        #endregion

        #region Properties

        internal IProject Project
        {
            get;
            private set;
        }

        internal IAutosar RootAUTOSAR
        {
            get;
            private set;
        }
        #endregion

        #region Overrides of Object

        [SuppressMessage("Microsoft.Usage", "CA2216:DisposableTypesShouldDeclareFinalizer", Justification = "No need for a finalizer.")]
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // Cleared after base disposal; from then on Id and ImageSource would dereference a
            // null Project.
            this.Project = null;
            this.RootAUTOSAR = null;
        }
        #endregion

        #region Overrides of ReferrableTreeNode

        public override Guid Id => this.Project.SdId;

        public override object Tag => this.Project;

        public override System.Windows.Media.ImageSource ImageSource => this.Project.ActualWpfImage.Source;
        #endregion
    }
}
