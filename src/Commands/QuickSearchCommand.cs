/*
 * Enabled whenever a package view model exists, but Execute does nothing. The command holds the
 * search-text combo box bar item, which it looks up from the bar keeper once, at construction.
 */
namespace torneTec.SystemDesk.Components.ARView.Commands
{
    #region Using Directives

    using BarKeeper;

    #endregion Using Directives

    using global::DevExpress.Xpf.Bars;

    internal class QuickSearchCommand : AbstractCommand
    {
        #region Internal

        internal BarEditItem SearchTextComboBoxItem { get; private set; }

        #endregion Internal

        #region Public

        public QuickSearchCommand()
        {
            // The as-cast leaves the property null if the registered item is not a BarEditItem.
            this.SearchTextComboBoxItem = BarKeeperComponentAccess.BarKeeper.GetBarItem(BarItemKeys.SearchTextComboBoxItem) as BarEditItem;
        }

        public override bool CanExecute()
        {
            return ARViewComponent.ARViewPart.PackageViewModel != null;
        }

        public override void Execute()
        { }

        #endregion Public
    }
}
