/*
 * Moves the package-view selection up through MoveUpSelection. It needs both a package view model
 * and the flag passed in through SetCanExecute.
 */
namespace torneTec.SystemDesk.Components.ARView.Commands
{
    #region Using Directives

    using BarKeeper;

    #endregion Using Directives

    internal class MoveUpCommand : AbstractCommand
    {
        /// <summary>
        /// Starts false; SetCanExecute is the only way to change it.
        /// </summary>
        private bool canExecute;

        #region Internal

        internal void SetCanExecute(bool canExecuteMoveUp)
        {
            this.canExecute = canExecuteMoveUp;
        }

        #endregion Internal

        #region Public

        public override bool CanExecute()
        {
            return ARViewComponent.ARViewPart.PackageViewModel != null && canExecute;
        }

        public override void Execute()
        {
            ARViewComponent.ARViewPart.PackageViewModel.MoveUpSelection();
        }

        #endregion Public
    }
}
