/*
 * Opens the search view by calling the view part's handler directly with a null argument; it is
 * enabled only while a package view model exists.
 */
namespace torneTec.SystemDesk.Components.ARView.Commands
{
    #region Using Directives

    using BarKeeper;

    #endregion Using Directives

    internal class ShowSearchViewCommand : AbstractCommand
    {
        #region Public

        public override bool CanExecute()
        {
            return ARViewComponent.ARViewPart.PackageViewModel != null;
        }

        public override void Execute()
        {
            ARViewComponent.ARViewPart.ArViewControl_ShowSearchView(null);
        }

        #endregion Public
    }
}
