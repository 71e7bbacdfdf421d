/*
 * Shows an application primitive data type as a tree node whose children stand for its computation
 * method, unit and data constraint, and lets the user link or unlink these references. Children
 * are built on demand from the entity in the order compu method, unit, data constraint, and
 * AddChildElement keeps that order when a node is inserted later. Changes to the three reference
 * properties are watched through the handlers hooked in ConnectEvents. While a user transaction is
 * open, those changes lead to a single refresh once the outermost transaction finishes, and the
 * reloadDispatched flag tracks this. Drag and drop from the project manager accepts exactly one
 * element of one of the three kinds and sets it on the entity inside a transaction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.Components.BarKeeper;
using torneTec.SystemDesk.Components.ProjectManager;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainDialogs.EntityFoundation;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Units;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.Exceptions;
using torneTec.SystemDesk.DomainModel.SoftwareSystemHelper.CommonStructure.ImplementationDataType;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;
using torneTec.SystemDesk.LMCouple;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    internal class ApplicationPrimitiveDataTypeTreeNode : PackageableElementTreeNode<IApplicationPrimitiveDataType>
    {
        /// <summary>
        /// Set while a deferred refresh is pending, so that several reference changes in one
        /// transaction subscribe to OuterUserTransactionFinished only once.
        /// </summary>
        private bool reloadDispatched;

        public ApplicationPrimitiveDataTypeTreeNode(TreeNode owner, IApplicationPrimitiveDataType entity)
            : base(owner, entity)
        {
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        public override void ConnectEvents()
        {
            base.ConnectEvents();
            // These three subscriptions are removed in DisconnectEvents, and both lists must stay
            // in step or the handler stays attached after the node is disconnected.
            SwDataDefPropsContentStatic.CompuMethodRef.PropertyChanged += EntityPropertyChanged;
            SwDataDefPropsContentStatic.UnitRef.PropertyChanged += EntityPropertyChanged;
            SwDataDefPropsContentStatic.DataConstrRef.PropertyChanged += EntityPropertyChanged;
        }

        public override void DisconnectEvents()
        {
            SwDataDefPropsContentStatic.CompuMethodRef.PropertyChanged -= EntityPropertyChanged;
            SwDataDefPropsContentStatic.UnitRef.PropertyChanged -= EntityPropertyChanged;
            SwDataDefPropsContentStatic.DataConstrRef.PropertyChanged -= EntityPropertyChanged;
            base.DisconnectEvents();
        }

        protected override IEnumerable<ITreeNode> GetChildren()
        {
            // Each reference that is null is skipped, so an entity with no references yields no
            // children. Each child gets the matching Remove method as its removal callback.
            ICompuMethod thisCompuMethod = base.Entity.CompuMethod;
            if (thisCompuMethod != null)
            {
                yield return new TypeRefTreeNode<ICompuMethod>(this, thisCompuMethod, RemoveCompuMethod);
            }
            IUnit thisUnit = base.Entity.Unit;
            if (thisUnit != null)
            {
                yield return new TypeRefTreeNode<IUnit>(this, thisUnit, RemoveUnit);
            }
            IDataConstr thisDataConstr = base.Entity.DataConstr;
            if (thisDataConstr != null)
            {
                yield return new TypeRefTreeNode<IDataConstr>(this, thisDataConstr, RemoveDataConstr);
            }
        }

        protected override void AddChildElement(object entity)
        {
            if (entity is ICompuMethod compuMethod)
            {
                // The compu method always goes to index 0, matching its first place in
                // GetChildren.
                base.Children.Insert(0, new TypeRefTreeNode<ICompuMethod>(this, compuMethod, RemoveCompuMethod));
            }
            else if (entity is IUnit unit)
            {
                // The unit goes right after a compu method node if there is one, and otherwise to
                // the top. For example, children [CompuMethod, DataConstr] receive the unit at
                // index 1.
                ITreeNode lastTypeRefTreeNode = base.Children.LastOrDefault((ITreeNode item) => item is TypeRefTreeNode<ICompuMethod>);
                if (lastTypeRefTreeNode != null)
                {
                    int insertIndex = base.Children.IndexOf(lastTypeRefTreeNode) + 1;
                    base.Children.Insert(insertIndex, new TypeRefTreeNode<IUnit>(this, unit, RemoveUnit));
                }
                else
                {
                    base.Children.Insert(0, new TypeRefTreeNode<IUnit>(this, unit, RemoveUnit));
                }
            }
            else if (entity is IDataConstr dataConstr)
            {
                // The data constraint is always appended last.
                base.Children.Add(new TypeRefTreeNode<IDataConstr>(this, dataConstr, RemoveDataConstr));
            }
        }

        /// <summary>
        /// Clears the entity's compu method by setting it to null, and ignores the result of
        /// TrySetCompuMethod.
        /// </summary>
        internal void RemoveCompuMethod(ICompuMethod compuMethod)
        {
            ((IAutosarDataTypeCommonBase)base.Entity).TrySetCompuMethod(null);
        }

        internal void RemoveUnit(IUnit unit)
        {
            base.Entity.TrySetUnit(null);
        }

        internal void RemoveDataConstr(IDataConstr dataConstr)
        {
            ((IAutosarDataTypeCommonBase)base.Entity).TrySetDataConstr(null);
        }

        protected override void EntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A node that is not loaded skips the special cases and goes straight to base
            // handling.
            if (base.IsLoaded)
            {
                // If the entity's SwDataDefProps is cleared entirely, all three references vanish
                // at once, so the node refreshes immediately instead of waiting for a transaction
                // to end.
                if (sender == base.Entity && e.PropertyName == "SwDataDefProps" && ((IAutosarDataType)base.Entity).SwDataDefProps.Value == null)
                {
                    RefreshData();
                    return;
                }
                // This branch only handles reference changes on content whose owner's owner is
                // this node's entity. Any other sender or property falls through to the base
                // handler.
                if (sender is ISwDataDefPropsContent swDataDefPropsContent && swDataDefPropsContent.Owner != null && swDataDefPropsContent.Owner.Owner == base.Entity && (e.PropertyName == "CompuMethodRef" || e.PropertyName == "UnitRef" || e.PropertyName == "DataConstrRef"))
                {
                    // The first change inside a transaction schedules one refresh for the end of
                    // the outermost transaction. Later changes in the same transaction find
                    // reloadDispatched already set and only return.
                    if (!reloadDispatched && UserTransactionManager.TransactionsInCurrentThread.Any())
                    {
                        reloadDispatched = true;
                        UserTransactionManager.OuterUserTransactionFinished += OuterUserTransactionFinished;
                    }
                    return;
                }
            }
            base.EntityPropertyChanged(sender, e);
        }

        private void OuterUserTransactionFinished(UserTransaction obj)
        {
            // Unsubscribes first, so the handler runs once for each refresh that was scheduled.
            UserTransactionManager.OuterUserTransactionFinished -= OuterUserTransactionFinished;
            // RefreshData runs inside its own transaction, labelled by the RefreshDataTransaction
            // resource.
            using (UserTransactionManager.CreateTransaction("RefreshData", Resources.RefreshDataTransaction, UserTransactionType.Normal, true, false))
            {
                RefreshData();
            }
            // The flag is reset only after the refresh. A reference change raised inside
            // RefreshData's own transaction therefore finds it still set and does not schedule
            // another refresh.
            reloadDispatched = false;
        }

        public override void DragOver(DragEventArgs e)
        {
            base.DragOver(e);
            // The node only considers data marked as coming from the project manager, and only
            // while an AUTOSAR Classic license is present. Otherwise the effects set by
            // base.DragOver stand.
            if (!e.Data.GetDataPresent("CF_DragSource") || e.Data.GetData("CF_DragSource") as string != "ProjectManager" || !LMCouple.CheckLicense(LicenseType.AUTOSAR_Classic, false))
            {
                return;
            }
            IBaseElement[] droppedElements = DragDropHelper.GetDomainElements(e.Data);
            // A drop of zero elements or of several elements leaves the effects unchanged.
            if (droppedElements == null || droppedElements.Length != 1)
            {
                return;
            }
            // The Check calls run inside a transaction, and Link is OR-ed onto whatever
            // base.DragOver already set.
            using (UserTransactionManager.CreateTransaction("DragOver(ARView)", "DragOver(ARView)", UserTransactionType.Normal, false, false))
            {
                if (droppedElements[0] is ICompuMethod compuMethod)
                {
                    if (((IAutosarDataTypeCommonBase)base.Entity).CheckSetCompuMethod(compuMethod))
                    {
                        e.Effects |= DragDropEffects.Link;
                    }
                }
                else if (droppedElements[0] is IUnit unit)
                {
                    if (base.Entity.CheckSetUnit(unit))
                    {
                        e.Effects |= DragDropEffects.Link;
                    }
                }
                else if (droppedElements[0] is IDataConstr dataConstr && ((IAutosarDataTypeCommonBase)base.Entity).CheckSetDataConstr(dataConstr))
                {
                    e.Effects |= DragDropEffects.Link;
                }
            }
        }

        public override void Drop(DragEventArgs e)
        {
            if (!e.Data.GetDataPresent("CF_DragSource") || e.Data.GetData("CF_DragSource") as string != "ProjectManager" || !LMCouple.CheckLicense(LicenseType.AUTOSAR_Classic, false))
            {
                return;
            }
            // Unlike DragOver, the transaction is opened before the dropped elements are read, and
            // it uses the SetTrefTransaction resource as its label.
            using (UserTransactionManager.CreateTransaction("Drop(ARView)", Resources.SetTrefTransaction, UserTransactionType.FlushAndHighPriority, true, false))
            {
                IBaseElement[] droppedElements = DragDropHelper.GetDomainElements(e.Data);
                if (droppedElements == null || droppedElements.Length != 1)
                {
                    return;
                }
                // This result stays Empty when the single dropped element is none of the three
                // supported kinds.
                ElementCheckResult elementCheckResult = ElementCheckResult.Empty;
                if (droppedElements[0] is ICompuMethod compuMethod)
                {
                    elementCheckResult = ((IAutosarDataTypeCommonBase)base.Entity).TrySetCompuMethod(compuMethod);
                }
                else if (droppedElements[0] is IUnit unit)
                {
                    elementCheckResult = base.Entity.TrySetUnit(unit);
                }
                else if (droppedElements[0] is IDataConstr dataConstr)
                {
                    elementCheckResult = ((IAutosarDataTypeCommonBase)base.Entity).TrySetDataConstr(dataConstr);
                }
                // A failed result is shown to the user unless its exception is a
                // UserCanceledOperationException.
                if (!elementCheckResult && !(elementCheckResult.Exception is UserCanceledOperationException))
                {
                    elementCheckResult.Message.Submit().Display();
                }
            }
        }
    }
}
