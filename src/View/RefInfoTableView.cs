/*
 * Table view for the reference grid: no group panel, an auto-filter row, columns fitted to the
 * width and no row indicator.
 */
namespace torneTec.SystemDesk.Components.ARView.View
{
    using DevExpress.Xpf.Grid;

    internal class RefInfoTableView : TableView
    {
        #region 构造

        /// <summary>
        /// Initializes a new instance of the <see cref="RefInfoTableView"/> class.
        /// </summary>
        public RefInfoTableView()
        {
            this.SetValue(ShowGroupPanelProperty, false);
            this.SetValue(ShowAutoFilterRowProperty, true);
            // Turns off lightweight templates, so cells are built with full templates.
            this.SetValue(UseLightweightTemplatesProperty, DevExpress.Xpf.Grid.UseLightweightTemplates.None);
            this.SetValue(AutoWidthProperty, true);
            this.SetValue(ShowIndicatorProperty, false);
        }

        #endregion

    }
}
