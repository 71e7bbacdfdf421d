/*
 * Tree node for a provided-required interface reference. Deleting it hands removal to the owning
 * port node inside an undoable transaction.
 */
#nullable disable

using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.PRPortPrototypeSubtypes;
using Resources = torneTec.SystemDesk.Components.ARView.Properties.Resources;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
	internal class ProvidedRequiredInterfaceTrefTreeNode : EntityRefTreeNode<IProvidedRequiredInterfaceTref>
	{
		public ProvidedRequiredInterfaceTrefTreeNode(TreeNode owner, IProvidedRequiredInterfaceTref entity)
			: base(owner, entity)
		{
		}

		public override void Delete()
		{
			using (UserTransactionManager.CreateTransaction("RemoveReference(ARView)", Resources.RemoveReferenceTransaction,
					Core.Enumerations.UserTransactionType.UndoableRedoable, true, false))
			{
				// Nothing is removed when the owner is not a PortPrototypeTreeNode.
				if (this.Owner is PortPrototypeTreeNode node)
				{
					node.RemoveInterfaceTref(this.Entity);
				}
			}
		}
	}
}
