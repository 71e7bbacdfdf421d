/*
 * Always enabled; Execute passes the work entirely to the view part's type-information handler.
 */
namespace torneTec.SystemDesk.Components.ARView.Commands
{
    #region Using Directives

    using BarKeeper;

    #endregion Using Directives

    internal class ShowTypeInformationCommand : AbstractCommand
    {
        #region Public

        public override bool CanExecute()
        {
            return true;
        }

        public override void Execute()
        {
            ARViewComponent.ARViewPart.ExecuteShowTypeInformationCommand();
        }

        #endregion Public
    }
}
