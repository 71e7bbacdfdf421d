using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.Deployment.Machine;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;
using System.Windows;
using System.Windows.Controls;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
	/// <summary>
	/// A MachineTreeNode implements the ViewModel of an Machine element.
	/// </summary>
	internal class MachineTreeNode : PackageableElementTreeNode<IMachine>
	{
		#region Contructor

		/// <summary>
		/// Creates an instance of MachineTreeNode.
		/// </summary>
		/// <param name="owner">Tree node owning the new instance, may be null.</param>
		/// <param name="entity">Underlying domain element.</param>
		public MachineTreeNode(TreeNode owner, IMachine entity) : base(owner, entity)
		{

		}

		#endregion

		#region ContextMenu

		/// <summary>
		/// Adds context menu items of this instance that are related to locating elements.
		/// </summary>
		/// <param name="contextMenuItems">Menu items of the context menu.</param>
		protected override void ModifyLocateContextMenu(ItemCollection contextMenuItems)
		{
			base.ModifyLocateContextMenu(contextMenuItems);

			// The base locate items come first and this item is appended after them.
			MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.MenuItem_ElementInMachineConfigurationManager, LocateInMachineConfigurationManager_Click);
        }

        private void LocateInMachineConfigurationManager_Click(object sender, RoutedEventArgs e)
        {
			// Marks the routed event handled so it does not bubble up to parent menu items.
			MachineConfigurationManagerComponentAccess.MachineConfigurationManager.Locate(Entity);
			e.Handled = true;
        }
		#endregion
	}
}
