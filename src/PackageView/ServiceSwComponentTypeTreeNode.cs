/*
 * Shows a service software component type in the package tree, taking all behaviour from
 * AtomicSwComponentTypeTreeNode, which gets the owner and entity unchanged.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
  internal class ServiceSwComponentTypeTreeNode : AtomicSwComponentTypeTreeNode<IServiceSwComponentType>
  {
    public ServiceSwComponentTypeTreeNode(TreeNode owner, IServiceSwComponentType entity)
      : base(owner, entity)
    {
    }
  }
}
