/*
 * Shows a unit's physical dimension reference as a tree child and lets the user set it by dropping
 * one physical dimension dragged from the ProjectManager. The child node gets
 * RemovePhysicalDimensionRef as its callback for clearing the reference. A PhysicalDimensionRef
 * change made during a user transaction in the current thread does not refresh at once. The node
 * subscribes once to OuterUserTransactionFinished and refreshes after the outer transaction ends,
 * with reloadDispatched blocking a second subscription in the meantime.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.Components.AutosarSerializer;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.Core.EntityFoundationHelper.TransactionHelper;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Units;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.GuiFoundation.Controls.Data.Helper;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Dialogs;
using torneTec.SystemDesk.GuiFoundation.Helper;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    internal class UnitTreeNode : PackageableElementTreeNode<IUnit>
    {
        #region ctor
        public UnitTreeNode(TreeNode owner, IUnit entity)
            : base(owner, entity)
        {
        }
        #endregion

        #region Protected methods

        /// <summary>
        /// Yields no child when the reference is empty and exactly one reference node otherwise.
        /// </summary>
        protected override IEnumerable<ITreeNode> GetChildren()
        {
            if (Entity.PhysicalDimensionRef.Value != null)
            {
                yield return new TypeRefTreeNode<IPhysicalDimension>(this, Entity.PhysicalDimensionRef.Value, RemovePhysicalDimensionRef);
            }
        }

        /// <summary>
        /// Entities that are not physical dimensions are ignored, so no child is added for them.
        /// </summary>
        protected override void AddChildElement(object entity)
        {
            IPhysicalDimension physicalDimension = entity as IPhysicalDimension;
            if (physicalDimension != null)
            {
                Children.Add(new TypeRefTreeNode<IPhysicalDimension>(this, physicalDimension, RemovePhysicalDimensionRef));
            }
        }
        #endregion
        #region Internal methods

        /// <summary>
        /// Clears the reference only while it still points to the given dimension; a call with any
        /// other dimension leaves the reference unchanged.
        /// </summary>
        internal void RemovePhysicalDimensionRef(IPhysicalDimension physicalDimension)
        {
            DoAssert.IfArgumentNull(physicalDimension, "physicalDimension");
            if (Entity.PhysicalDimensionRef.Value == physicalDimension)
            {
                Entity.PhysicalDimensionRef.Clear();
            }
        }
        #endregion

        protected override void EntityPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // While loaded, a PhysicalDimensionRef change skips the base handler entirely. Other
            // properties, or any change before loading, go to the base handler.
            if (IsLoaded && e.PropertyName == "PhysicalDimensionRef")
            {
                // A refresh is scheduled only if a transaction is open in this thread and none is
                // already pending. Several changes within one outer transaction therefore produce
                // a single subscription and a single refresh.
                if (!this.reloadDispatched && UserTransactionManager.TransactionsInCurrentThread.Any())
                {
                    this.reloadDispatched = true;
                    UserTransactionManager.OuterUserTransactionFinished += OuterUserTransactionFinished; // --> delay refresh
                }
            }
            else
            {
                base.EntityPropertyChanged(sender, e);
            }
        }

        /// <summary>
        /// True from the moment a deferred refresh is scheduled until it has run.
        /// </summary>
        private bool reloadDispatched = false;
        /// <summary>
        /// Unsubscribes first so the handler fires once per scheduling. It then refreshes inside a
        /// transaction of its own and finally clears the flag so later changes can schedule again.
        /// </summary>
        private void OuterUserTransactionFinished(UserTransaction obj)
        {
            UserTransactionManager.OuterUserTransactionFinished -= OuterUserTransactionFinished;
            using (UserTransactionManager.CreateTransaction("RefreshData", Resources.RefreshDataTransaction))
            {
                this.RefreshData();
            }
            this.reloadDispatched = false;
        }

        #region Public methods

        /// <summary>
        /// Adds the Copy effect on top of the base result only if every check passes. The drag must
        /// come from the ProjectManager, the AUTOSAR license must be present, and the drag must
        /// carry exactly one physical dimension that CheckSet accepts.
        /// </summary>
        public override void DragOver(DragEventArgs e)
        {
            base.DragOver(e);

            if (e.Data.GetDataPresent("CF_DragSource")
                 && (e.Data.GetData("CF_DragSource") as string) == "ProjectManager")
            {
                if (LMCouple.CheckLicense(LicenseType.AUTOSAR))
                {

                    IBaseElement[] dropElements = DragDropHelper.GetDomainElements(e.Data);
                    // Drops of zero or several elements get no Copy effect.
                    if (dropElements != null && dropElements.Length == 1)
                    {
                        if (dropElements[0] is IPhysicalDimension)
                        {
                            // The CheckSet test runs inside a dedicated transaction.
                            using (UserTransactionManager.CreateTransaction("DragOver(ARView)", "DragOver(ARView)"))
                            {
                                if (Entity.PhysicalDimensionRef.CheckSet(dropElements[0] as IPhysicalDimension))
                                {
                                    e.Effects |= DragDropEffects.Copy;
                                }
                            }
                        }
                    }
                }
            }
        }


        public override void Drop(DragEventArgs e)
        {
            if (e.Data.GetDataPresent("CF_DragSource")
                 && (e.Data.GetData("CF_DragSource") as string) == "ProjectManager")
            {
                if (LMCouple.CheckLicense(LicenseType.AUTOSAR))
                {
                    // The domain elements are read and the reference is set inside this one
                    // transaction.
                    using (UserTransactionManager.CreateTransaction("SetUnitRef(ARView)", Resources.SetTrefTransaction, UserTransactionType.Realtimesteplocked | UserTransactionType.LongTransaction))
                    {
                        IBaseElement[] dropElements = DragDropHelper.GetDomainElements(e.Data);
                        // Only a drop carrying exactly one physical dimension changes the
                        // reference; anything else leaves it as it was.
                        if (dropElements != null && dropElements.Length == 1)
                        {
                            if (dropElements[0] is IPhysicalDimension)
                            {
                                this.Entity.PhysicalDimensionRef.Set(dropElements[0] as IPhysicalDimension);
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
