using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.GuiFoundation.Helper;

namespace torneTec.SystemDesk.Components.ARView.RefInfo;

/// <summary>
/// A dedicated OpenContextMenuCommand used for the "Link(s)" element of a RefInfoElementView.
/// </summary>
internal class OpenLinkContextMenuCommand : RelayCommand
{
    /// <summary>
    /// Both delegates capture the entity and navigator, so the command stays tied to one element. A
    /// null entity is passed on to the shared context menu logic unchanged.
    /// </summary>
    public OpenLinkContextMenuCommand(IBaseElement entity, IEntityNavigator entityNavigator)
        : base((object o) => OpenContextMenuCommand.ExecuteCommand(o, entity, (contextMenu) => ModifyContextMenu(contextMenu, entity, entityNavigator)),
              (object o) => OpenContextMenuCommand.CanExecuteCommand(o, entity))
    { }

    private static void ModifyContextMenu(System.Windows.Controls.ContextMenu contextMenu, IBaseElement entity, IEntityNavigator entityNavigator)
    {
        var items = contextMenu.Items;

        // The follow-link entry goes at index 0 in bold so it comes first, and the separator at
        // index 1 splits it from the standard entries.
        MenuHelper.InsertMenuItem(items, 0, Resources.MenuItem_FollowLink, new BrowseToElementCommand(entity, entityNavigator))
            .FontWeight = System.Windows.FontWeights.Bold;

        MenuHelper.InsertSeparator(items, 1);
    }
}
