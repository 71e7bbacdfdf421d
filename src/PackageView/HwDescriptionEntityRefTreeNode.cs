/*
 * Reference node for a hardware element reference shown under a complex device driver component
 * type. Delete opens a remove-reference transaction and asks the parent node to drop the
 * reference; under any other parent the transaction opens and nothing is removed.
 */
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.ComplexDeviceDriverSwComponentTypeSubtypes;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    internal class HwDescriptionEntityRefTreeNode : EntityRefTreeNode<IHardwareElementRefs>
    {
        public HwDescriptionEntityRefTreeNode(GuiFoundation.Controls.TreeListControl.TreeNode owner, IHardwareElementRefs entity) : base(owner, entity)
        {
        }

        public override void Delete()
        {
            using (UserTransactionManager.CreateTransaction(@"RemoveReference(ARView)", Properties.Resources.RemoveReferenceTransaction, UserTransactionType.AdditionalInformation, true, false))
            {
                var parentNode = Owner as ComplexDeviceDriverSwComponentTypeTreeNode;

                if (parentNode != null)
                {
                    parentNode.RemoveHwDescriptionEntity(Entity);
                }
            }
        }
    }
}
