/*
 * View model for a dialog titled File Assignments that holds a tree view model for binding and
 * places the dialog over a native owner window. BeforeOpeningDialog sets the size limits and
 * attaches the owner handle before the base opening logic runs. Owner must therefore be assigned
 * before the dialog opens.
 */
using System.Windows; 

using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DialogFoundationWPF.Commands;
using torneTec.SystemDesk.DialogFoundationWPF.ViewModelBase;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;

namespace torneTec.SystemDesk.Components.ARView.View
{
    public class ARFileViewModel : BaseViewModel<object, ARFileView>
    {
        private IViewModel viewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ARFileViewModel"/> class.
        /// </summary>
        public ARFileViewModel()
            : base()
        {
            this.MainModuleNumber = 93;
            this.SubModuleNumber = 500;
            this.ContextId = 2;
        } 

        public override string DialogTitle
        {
            get
            {
                return "File Assignments";
            }
        } 

        /// <summary>
        /// Gets or sets the context object.
        /// </summary>
        public IViewModel ViewModel
        {
            get
            {
                return viewModel;
            }
            set
            {
                viewModel = value;
                // Raising PropertyChanged lets a bound view pick up a replaced tree model; the
                // previous model is not disposed here.
                this.OnPropertyChanged("ViewModel");
            }
        }

        public System.IntPtr Owner
        {
            get;
            set;
        }

        protected override bool CanHitCancelButton()
        {
            // The override returns false unconditionally.
            return false;
        }

        /// <summary>
        /// This methode makes some preparings for showing the dialog.
        /// It is invoked before showing the dialog.
        /// </summary>
        public override void BeforeOpeningDialog()
        {
            this.DialogWidth = 660;
            this.DialogHeight = 555;
            this.DialogMinWidth = 300;
            this.DialogMinHeight = 300;
                      

            System.Windows.Interop.WindowInteropHelper interopHelper = new System.Windows.Interop.WindowInteropHelper(this.Dialog);
            // This ties the WPF dialog to a native window handle; an unset Owner stays
            // IntPtr.Zero, which means no owner.
            interopHelper.Owner = Owner;

            base.BeforeOpeningDialog();
        }

        public override void BeforeClosingDialog()
        {
            base.BeforeClosingDialog(); 
        }
    }
}
