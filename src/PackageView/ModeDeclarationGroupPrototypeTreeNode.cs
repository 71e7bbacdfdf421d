using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;
using System.Windows;
using System.Windows.Controls;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.Viewing;
using torneTec.SystemDesk.Viewing.Contracts;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
	/// <summary>
	/// A ModeDeclarationGroupPrototypeTreeNode implements the ViewModel for a ModeDeclarationGroupPrototype, that is an TTypedMode element.
	/// </summary>
	internal class ModeDeclarationGroupPrototypeTreeNode : ReferrableTreeNode<IModeDeclarationGroupPrototype>
	{
		#region Constructor

		/// <summary>
		/// Creates an instance of ModeDeclarationGroupPrototypeTreeNode.
		/// </summary>
		/// <param name="owner">Tree node owning the new instance, may be null.</param>
		/// <param name="entity">Underlying domain element.</param>
		public ModeDeclarationGroupPrototypeTreeNode(TreeNode owner, IModeDeclarationGroupPrototype entity) : base(owner, entity)
		{
		}
		#endregion

		#region ContextMenu

		/// <summary>
        /// Adds context menu items of this instance.
        /// </summary>
        /// <param name="contextMenuItems">Menu items of the context menu.</param>
        public override void ModifyContextMenu(ItemCollection contextMenuItems)
		{
			base.ModifyContextMenu(contextMenuItems);

            // The separator goes in before the last base item; the count refers to the list as the
            // base left it.
            MenuHelper.InsertSeparator(contextMenuItems, contextMenuItems.Count - 1);

			// Counted after the separator insert, so the item lands just above the separator and
			// the last base item. With 5 base items, the separator goes to index 4 and this item
			// to index 4 of the 6 items.
			MenuItem miTypeProperties = MenuHelper.InsertMenuItem(contextMenuItems, contextMenuItems.Count - 2,
				Resources.TypeProperties, TypeProperties_Click);
			// Disabled when no type is set, since both the dialog and locate need a target type.
			miTypeProperties.IsEnabled = (this.Entity.TypeTref != null) && (this.Entity.TypeTref.Value != null);
		}

		/// <summary>
		/// Adds context menu items of this instance that are related to locating elements.
		/// </summary>
		/// <param name="contextMenuItems">Menu items of the context menu.</param>
		protected override void ModifyLocateContextMenu(ItemCollection contextMenuItems)
		{
			// Added before the base items, so it is the first locate entry.
			MenuItem miLocate = MenuHelper.AddMenuItem(contextMenuItems,
				Resources.LocateTypeInProjectManager, Locate_Click);
			miLocate.IsEnabled = (this.Entity.TypeTref != null) && (this.Entity.TypeTref.Value != null);

			base.ModifyLocateContextMenu(contextMenuItems);
		}

		private void Locate_Click(object sender, RoutedEventArgs e)
		{
			using (UserTransactionManager.CreateTransaction("LocateElement(ARView)", Resources.LocateElement))
			{
				// Checked again at click time because the type reference may have been cleared
				// since the menu was built.
				if ((this.Entity.TypeTref != null) && (this.Entity.TypeTref.Value != null))
				{
					ITreeNode node = this.ViewModel.LocateElement(this.Entity.TypeTref.Value, true);
					if (node != null)
					{
						this.ViewModel.SelectElement(node);
					}
				}
			}
		}

		private void TypeProperties_Click(object sender, RoutedEventArgs e)
		{
			// A dialog opened here can change the model, so it runs inside an atomic transaction.
			using (UserTransactionManager.CreateTransaction("TypeProperties(ARView)", Resources.OpenDialogTransaction, UserTransactionType.AtomicChanges, false))
			{
				if ((this.Entity.TypeTref != null) && (this.Entity.TypeTref.Value != null))
				{
					DialogManagerComponentAccess.DialogManager.ShowDialog(this.Entity.TypeTref.Value);
				}
			}
		}
		#endregion
	}
}
