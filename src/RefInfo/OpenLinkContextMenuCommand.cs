namespace torneTec.SystemDesk.Components.ARView.RefInfo
{
    using System;
    using torneTec.SystemDesk.Components.ARView.Properties;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
    using torneTec.SystemDesk.GuiFoundation.Helper;
    using System.Windows.Controls;

    /// <summary>
    /// A dedicated OpenContextMenuCommand used for the "Link(s)" element of a RefInfoElementView.
    /// </summary>
    internal class OpenLinkContextMenuCommand : OpenContextMenuCommand, IDisposable
    {
        #region 构造
        /// <summary>
        /// Initializes a new instance of the <see cref="OpenLinkContextMenuCommand"/> class.
        /// Both delegates capture the entity and navigator, so the command stays tied to one element. A
        /// null entity is passed on to the shared context menu logic unchanged.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="entityNavigator">The entity navigator.</param>
        public OpenLinkContextMenuCommand(IBaseElement entity, IEntityNavigator entityNavigator)
            : base((object o) => OpenContextMenuCommand.ExecuteCommand(o, entity, (contextMenu) => ModifyContextMenu(contextMenu, entity, entityNavigator)),
                  (object o) => OpenContextMenuCommand.CanExecuteCommand(o, entity))
        {
            // Stored for the owner of the command; the base command does not use it.
            this.EntityNavigator = entityNavigator;
        }

        #endregion

        private static void ModifyContextMenu(System.Windows.Controls.ContextMenu contextMenu, IBaseElement entity, IEntityNavigator entityNavigator)
        {
            var items = contextMenu.Items;

            // The follow-link entry goes at index 0 in bold so it comes first, and the separator at
            // index 1 splits it from the standard entries.
            MenuHelper.InsertMenuItem(items, 0, Resources.MenuItem_FollowLink, new BrowseToElementCommand(entity, entityNavigator))
                .FontWeight = System.Windows.FontWeights.Bold;

            MenuHelper.InsertSeparator(items, 1);
        }


        #region Implementation of IDisposable

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public override void Dispose()
        {
            // Drops the navigator reference, and through the base the delegates that hold the
            // entity and navigator; the command can no longer execute afterwards.
            base.Dispose();
            this.EntityNavigator = null;
        }

        #endregion

        public IEntityNavigator EntityNavigator { get; private set; }
    }
}
