using System;
using System.ComponentModel;
using System.Windows.Media;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl
{
    /// <summary>
    /// Tree node of a referrable element: its id, name and image come from the element, renaming
    /// the node renames the element, and the element's changes reach <see cref="EntityPropertyChanged"/>
    /// while the node is connected.
    /// </summary>
    public abstract class ReferrableTreeNode<TReferrableEntity> : BaseElementTreeNode
        where TReferrableEntity : class, IReferrable
    {
        /// <summary>
        /// Constructor used to create a root node of a view model.
        /// </summary>
        protected ReferrableTreeNode(ViewModel viewModel, TReferrableEntity entity)
            : base(viewModel)
        {
            this.Entity = entity ?? throw new ArgumentNullException(nameof(entity));
            this.displayName = entity.ShortName.Value;
        }

        /// <summary>
        /// Constructor used to create a child node.
        /// </summary>
        protected ReferrableTreeNode(ITreeNode owner, TReferrableEntity entity)
            : base((TreeNode)owner)
        {
            this.Entity = entity ?? throw new ArgumentNullException(nameof(entity));
            this.displayName = entity.ShortName.Value;
        }

        /// <summary>
        /// The represented element; <c>null</c> once the node is disposed.
        /// </summary>
        public TReferrableEntity Entity { get; private set; }

        /// <inheritdoc />
        public override object Tag => this.Entity;

        /// <inheritdoc />
        public override Guid Id => this.Entity.SdId;

        /// <inheritdoc />
        public override ImageSource ImageSource => this.Entity.ActualWpfImage.Source;

        /// <summary>
        /// Gets whether a double click does something of the node's own.
        /// </summary>
        public virtual bool HasDefaultAction => false;

        /// <summary>
        /// Gets whether the element can be copied: while the node is not disposed.
        /// </summary>
        public override bool CanCopy
        {
            get { return !this.IsDisposed; }
        }

        /// <summary>
        /// Gets whether the element can be renamed: while it can be written.
        /// </summary>
        public override bool CanRename
        {
            get { return !this.IsDisposed && this.Entity.CheckIsWriteable(); }
        }

        /// <summary>
        /// Gets whether the element can be deleted: while it can be written.
        /// </summary>
        public override bool CanDelete
        {
            get { return !this.IsDisposed && this.Entity.CheckIsWriteable(); }
        }

        /// <summary>
        /// The element's short name; setting it renames the element in one transaction.
        /// </summary>
        public override string DisplayName
        {
            get { return base.DisplayName; }
            set
            {
                if (this.displayName == value || !this.CheckSetElementName(value))
                {
                    return;
                }

                using (UserTransactionManager.CreateTransaction("SetDisplayName(ARView)", string.Format(Components.ARView.Properties.Resources.RenameTransaction, this.displayName, value), UserTransactionType.AdditionalInformation, false, false))
                {
                    this.Entity.ShortName.Set(value);
                }
                base.DisplayName = value;
            }
        }

        /// <summary>
        /// Checks with the model whether the element may take the name as its short name.
        /// </summary>
        protected override bool CheckSetElementName(string value)
        {
            return this.Entity.ShortName.CheckSet(value);
        }

        /// <inheritdoc />
        public override void ConnectEvents()
        {
            base.ConnectEvents();
            this.Entity.PropertyChanged += this.EntityPropertyChanged;
        }

        /// <inheritdoc />
        public override void DisconnectEvents()
        {
            if (this.Entity != null)
            {
                this.Entity.PropertyChanged -= this.EntityPropertyChanged;
            }
            base.DisconnectEvents();
        }

        /// <summary>
        /// Follows a change of the element: a new short name is shown.
        /// </summary>
        protected virtual void EntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ShortName")
            {
                this.displayName = this.Entity.ShortName.Value;
                this.OnPropertyChanged("DisplayName");
            }
        }

        /// <summary>
        /// Reads the short name of the element again before the shown name is raised as changed.
        /// </summary>
        internal override void RefreshShownData()
        {
            this.displayName = this.Entity.ShortName.Value;
            base.RefreshShownData();
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                this.Entity = null;
            }
        }
    }
}
