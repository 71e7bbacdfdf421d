/*
 * Tree node for a reference to an entity. Delete hands the referenced entity to the removeFunc
 * supplied at construction, inside a RemoveReference transaction.
 */
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.Core.Enumerations;
using System;
namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    internal class TypeRefTreeNode<TEntityRef> : EntityRefTreeNode<TEntityRef> where TEntityRef : class, IReferrable
    {
        private Action<TEntityRef> RemoveFunc
        {
            get;
            set;
        }

        public TypeRefTreeNode(TreeNode owner, TEntityRef entity, Action<TEntityRef> removeFunc)
            : base(owner, entity)
        {
            // A null removeFunc is rejected at construction, so Delete can call it without a
            // check.
            DoAssert.IfArgumentNull<Action<TEntityRef>>(removeFunc, "removeFunc");
            RemoveFunc = removeFunc;
        }

        public override void Delete()
        {
            using (UserTransactionManager.CreateTransaction("RemoveReference(ARView)", Resources.RemoveReferenceTransaction, UserTransactionType.ViewState, true))
            {
                RemoveFunc(base.Entity);
            }
        }
    }
}
