/*
 * Supplies a WPF confirmation dialog about replacing com specs. Each row model shows a dotted name
 * path and the interface element's icon, and the nested dialog model exposes those rows with a
 * resource title and size limits.
 */
using System.Windows;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.GuiFoundation.Controls.Dialogs;
using torneTec.SystemDesk.GuiFoundation.ViewModels.Dialogs;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.Components.ARView.Properties;
using System.Collections.Generic;
using System.Windows.Media;

namespace torneTec.SystemDesk.Components.ARView.Dialogs
{
    /// <summary>
    /// Interaction logic for ConfirmComSpecUpdateView.xaml
    /// </summary>
    internal partial class ConfirmComSpecUpdateView : BaseView
    {
        public ConfirmComSpecUpdateView()
        {
            this.InitializeComponent();
        }
    }

    internal class ConfirmComSpecUpdateViewModel
    {
        public ImageSource ImageSource { get; set; }
        public string DisplayName { get; set; }

        internal ConfirmComSpecUpdateViewModel(IReferrable port, IReferrable interfaceElement, IARObject comSpec)
        {
            // Joins the owner, port and interface element short names with dots. For example,
            // owner "Comp", port "P1" and element "Data" give "Comp.P1.Data". An owner that is not
            // IIdentifiable makes the cast throw.
            DisplayName = $"{((IIdentifiable)port.Owner).ShortName.Value}.{port.ShortName.Value}.{interfaceElement.ShortName.Value}";
            // Null-conditional: an element without a WPF image leaves ImageSource null.
            ImageSource = interfaceElement.ActualWpfImage?.Source;
        }

        internal class ConfirmDeletionDialogViewModel : BaseViewModel<ConfirmComSpecUpdateView>
        {
            public IEnumerable<ConfirmComSpecUpdateViewModel> Elements
            {
                get;
                set;
            }

            public override string DialogTitle
            {
                get
                {
                    return Resources.ConfirmComSpecReplacement;
                }
            }

            /// <summary>
            /// The minimum height of 146, the maximum height of 500 and centring on the owner
            /// window are all set before the base method runs.
            /// </summary>
            public override void BeforeOpeningDialog()
            {
                base.DialogMinHeight = 146.0;
                Dialog.MaxHeight = 500.0;
                Dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                base.BeforeOpeningDialog();
            }
        }
    }
}
