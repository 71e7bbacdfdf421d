/*
 * Shows a sensor-actuator software component in the package tree; all node behaviour comes from
 * the shared atomic component base, and this class only fixes the entity type.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    /// <summary>
    /// Tree node class representing a sensor-actuator software component.
    /// </summary>
    internal class SensorActuatorSwComponentTypeTreeNode : AtomicSwComponentTypeTreeNode<ISensorActuatorSwComponentType>
    {
        public SensorActuatorSwComponentTypeTreeNode(TreeNode owner, ISensorActuatorSwComponentType entity) : base(owner, entity)
        {
        }
    }
}
