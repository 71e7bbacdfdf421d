/*
 * Shows a service proxy software component type in the package tree, passing owner and entity
 * unchanged to AtomicSwComponentTypeTreeNode and adding no behaviour of its own.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
  internal class ServiceProxySwComponentTypeTreeNode : AtomicSwComponentTypeTreeNode<IServiceProxySwComponentType>
  {
    public ServiceProxySwComponentTypeTreeNode(TreeNode owner, IServiceProxySwComponentType entity)
      : base(owner, entity)
    {
    }
  }
}
