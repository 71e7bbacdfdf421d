using torneTec.SystemDesk.Components.BarKeeper;

namespace torneTec.SystemDesk.Components.ARView.Commands
{
    /// <summary>
    /// Cleanup project command
    /// </summary>
    internal class CleanUpProjectCommand : AbstractCommand
    {
        /// <summary>
        /// Return whether the command can execute
        /// </summary>
        public override bool CanExecute()
        {
            // Cleanup can only be offered while a package view model exists.
            return (ARViewComponent.ARViewPart.PackageViewModel != null);
        }
        /// <summary>
        /// Executes the CleanUpProject command
        /// </summary>
        public override void Execute()
        {
            ARViewComponent.ARViewPart.PackageViewModel.CleanUpProject();
        }
    }
}
