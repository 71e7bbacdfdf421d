/*
 * Tree node for an application software component type, adding no behavior beyond its atomic
 * component base, which it parameterizes with IApplicationSwComponentType.
 */
using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainModel.Services;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.DataGrid;
using torneTec.SystemDesk.GuiFoundation.Properties;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
	internal class ApplicationSwComponentTypeTreeNode : AtomicSwComponentTypeTreeNode<IApplicationSwComponentType>
	{
		public ApplicationSwComponentTypeTreeNode(TreeNode owner, IApplicationSwComponentType entity) : base(owner, entity)
		{
		}
	}
}
