/*
 * Paste command whose availability is only a flag set through SetCanExecute. Execute checks that
 * flag again, and checks that a package view model exists, before the view model performs the
 * paste.
 */
namespace torneTec.SystemDesk.Components.ARView.Commands
{
    #region Using Directives

    using BarKeeper;

    #endregion Using Directives

    internal class PasteCommand : AbstractCommand
    {
        /// <summary>
        /// Defaults to false, keeping paste disabled until it is set.
        /// </summary>
        private bool canExecute;

        #region Internal

        internal void SetCanExecute(bool canExecutePaste)
        {
            this.canExecute = canExecutePaste;
        }

        #endregion Internal

        #region Public

        public override bool CanExecute()
        {
            return this.canExecute;
        }

        public override void Execute()
        {
            if (this.canExecute && ARViewComponent.ARViewPart.PackageViewModel != null)
            {
                ARViewComponent.ARViewPart.PackageViewModel.ExecutePaste();
            }
        }

        #endregion Public
    }
}
