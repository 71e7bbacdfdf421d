using torneTec.SystemDesk.Components.BarKeeper;

namespace torneTec.SystemDesk.Components.ARView.Commands
{
    /// <summary>
    /// Copy command
    /// </summary>
    internal class CopyCommand : AbstractCommand
    {
        /// <summary>
        /// The copy state is pushed in from outside through SetCanExecute and is false until the
        /// first call.
        /// </summary>
        private bool canExecute = false;
        internal void SetCanExecute(bool canExecuteCopy)
        {
            canExecute = canExecuteCopy;
        }

        /// <summary>
        /// Return whether the command can execute
        /// </summary>
        public override bool CanExecute()
        {
            return canExecute;
        }

        /// <summary>
        /// Exeutes copy of selected objects
        /// </summary>
        public override void Execute()
        {
            // The flag is checked again here, so Execute does nothing when CanExecute would return
            // false.
            if (canExecute && (ARViewComponent.ARViewPart.PackageViewModel != null))
            {
                ARViewComponent.ARViewPart.PackageViewModel.ExecuteCopy();
            }
        }
    }
}
