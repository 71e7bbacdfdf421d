/*
 * Sorts the package view. It is enabled only when three things hold together: a package view model
 * exists, the model's own CanSort is true, and the flag set via SetCanExecute is true.
 */
namespace torneTec.SystemDesk.Components.ARView.Commands
{
    #region Using Directives

    using BarKeeper;

    #endregion Using Directives

    internal class SortCommand : AbstractCommand
    {
        private bool canExecute;

        #region Internal

        internal void SetCanExecute(bool canExecuteSort)
        {
            this.canExecute = canExecuteSort;
        }

        #endregion Internal

        #region Public

        public override bool CanExecute()
        {
            // The null check comes first, so CanSort is never read on a missing model.
            return ARViewComponent.ARViewPart.PackageViewModel != null && ARViewComponent.ARViewPart.PackageViewModel.CanSort && this.canExecute;
        }

        public override void Execute()
        {
            ARViewComponent.ARViewPart.PackageViewModel.Sort();
        }

        #endregion Public
    }
}
