/*
 * Tree node for a system element. It adds data-mapping editing and bus import to the context menu,
 * plus a System Manager entry to the locate menu. Each handler passes the system to another
 * component's public API and marks the event handled.
 */
using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.Components.BusImporter.PublicAPI;
using torneTec.SystemDesk.Components.DataMappingEditor.PublicAPI;
using torneTec.SystemDesk.Components.SystemView.PublicAPI;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using System.Windows;
using System.Windows.Controls;
namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    internal class SystemTreeNode : PackageableElementTreeNode<ISystem>
    {
        public SystemTreeNode(TreeNode owner, ISystem entity)
            : base(owner, entity)
        {
        }

        public override void ModifyContextMenu(ItemCollection contextMenuItems)
        {
            base.ModifyContextMenu(contextMenuItems);
            // Edit Data Mappings is offered only for systems whose category is not "ECU_EXTRACT"
            // and whose root reports IsAUTOSAR; it is placed at the top of the menu.
            if (base.Entity.Category.Value != "ECU_EXTRACT" && base.Entity.RootAutosar.IsAUTOSAR)
            {
                MenuHelper.InsertMenuItem(contextMenuItems, 0, Resources.EditDataMappings, EditDataMappings_Click, ContextMenuIcons.DataMappingEditor);
            }

            // The Import submenu is inserted at index 3, and its single entry takes its label from
            // the bus importer.
            MenuHelper.AddMenuItem(MenuHelper.InsertMenuItem(contextMenuItems, 3, Resources.Import).Items, BusImporterComponentAccess.BusImporter.GetContextMenueTextBusImporter, ImportBusFormat_Click, ContextMenuIcons.ImportNetworkDescription);
        }

        protected override void ModifyLocateContextMenu(ItemCollection contextMenuItems)
        {
            base.ModifyLocateContextMenu(contextMenuItems);
            // Appended after the base locate entries and disabled unless the root reports
            // IsAUTOSAR.
            MenuItem menuItem = MenuHelper.AddMenuItem(contextMenuItems, Resources.SystemManager, LocateInSystemManager_Click);
            menuItem.IsEnabled = base.Entity.RootAutosar.IsAUTOSAR;
        }

        private void LocateInSystemManager_Click(object sender, RoutedEventArgs e)
        {
            SystemViewComponentAccess.SystemView.SelectSystem(base.Entity);
            e.Handled = true;
        }

        private void ImportBusFormat_Click(object sender, RoutedEventArgs e)
        {
            // The import is started for this system with null as the second argument.
            BusImporterComponentAccess.BusImporter.StartBusImport(base.Entity, null);
            e.Handled = true;
        }

        private void EditDataMappings_Click(object sender, RoutedEventArgs e)
        {
            DataMappingEditorComponentAccess.DataMappingEditor.ShowDataMappingEditor(base.Entity);
            e.Handled = true;
        }
    }
}
