using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;

using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.ComplexDeviceDriverSwComponentTypeSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.GuiFoundation.Controls.PropertyGrid;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;

using DevExpress.Xpf.Grid;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    /// <summary>
    /// This class wraps the <see cref="IComplexDeviceDriverSwComponentType"/> into a 
    /// tree node.
    /// </summary>
    internal class ComplexDeviceDriverSwComponentTypeTreeNode :
        AtomicSwComponentTypeTreeNode<IComplexDeviceDriverSwComponentType>
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ComplexDeviceDriverSwComponentTypeTreeNode" /> class.
        /// </summary>
        /// <param name="owner">The parent tree node.</param>
        /// <param name="entity">The underlying domain entity.</param>
        public ComplexDeviceDriverSwComponentTypeTreeNode(TreeNode owner,
            IComplexDeviceDriverSwComponentType entity)
            : base(owner, entity)
        {
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes this object.
        /// </summary>
        /// <param name="disposing">Pass <b>true</b> to dispose any 
        /// managed resources and <b>false</b> otherwise.</param>
        protected override void Dispose(bool disposing)
        {
            // Next call the base class method.
            base.Dispose(disposing);
        }
        #endregion
        #region Child node handling
        /// <summary>
        /// Factory method for creating child nodes.
        /// </summary>
        protected override void AddChildElement(object entity)
        {
            // Behaviors and ports are passed to the atomic component base; this class adds only
            // hardware element references.
            if ((entity is ISwcInternalBehavior) || (entity is IPortPrototype))
            {
                base.AddChildElement(entity);
                return;
            }
            // Any other entity type gets no child node.
            var hardwareElementRefs = entity as IHardwareElementRefs;
            if (hardwareElementRefs != null)
            {
                this.Children.Add(new HwDescriptionEntityRefTreeNode(this, hardwareElementRefs));
            }
        }

        /// <inheritdoc />
        protected override IEnumerable<INotifyCollectionChanged> GetObservedCollections()
        {
            return base.GetObservedCollections().Append(Entity.HardwareElementRefs);
        }

        /// <summary>
        /// Get the child tree nodes on demand. Creation of child node.
        /// </summary>
        protected override IEnumerable<ITreeNode> GetChildren()
        {
            // Base children come first, so hardware reference nodes always follow ports and
            // behavior.
            foreach (var child in base.GetChildren())
            {
                yield return child;
            }
            // One node per hardware element reference, in the entity's order.
            foreach (var hardwareElementRefs in Entity.HardwareElementRefs)
            {
                yield return new HwDescriptionEntityRefTreeNode(this, hardwareElementRefs);
            }
        }
        #endregion

        
        #region Drag & Drop

        /// <summary>
        /// The command moves the item under the mouse caret
        /// </summary>
        /// <param name="e">Defines the used mouse event.</param>
        public override void DragOver(DragEventArgs e)
        {
            // The base effects, such as a port copy, are kept; Link is added on top of them.
            base.DragOver(e);

            // Only Project Manager drags are considered for linking hardware.
            if (!e.Data.GetDataPresent("CF_DragSource") ||
                e.Data.GetData("CF_DragSource") as string != "ProjectManager")
            {
                // The drag event did not come from the Project Manager
                return;
            }

            // Without a Standard license no link effect is added.
            if (!LMCouple.CheckLicense(LicenseType.Standard, false))
            {
                return;
            }

            var droppedObjects = DragDropHelper.GetDomainElements(e.Data);
            // Hardware references are linked without Ctrl, unlike the port and operation copies.
            if (droppedObjects != null && droppedObjects.Length > 0 &&
                droppedObjects.All(entity => entity is IHardwareElementRefs))
            {
                // The compatibility check reads the model, so it runs inside a read-only
                // transaction.
                using (
                    UserTransactionManager.CreateTransaction(
                    "DragOver(ARView)",
                    "DragOver(ARView)",
                    UserTransactionType.ReadOperationOnSystemDesk,
                    false,
                    false))
                {
                    // Link is offered only if every reference can be added to the collection.
                    if (droppedObjects.OfType<IHardwareElementRefs>().All(
                        item => Entity.HardwareElementRefs.CheckAdd(item, null, null)))
                    {
                        // Link rather than Copy: the reference itself is added, not a copy of it.
                        e.Effects |= DragDropEffects.Link;
                    }
                }
            }
        }

        /// <summary>
        /// This method is executed, when the drop event of this tree node is
        /// invoked.
        /// </summary>
        /// <param name="e">The event data.</param>
        public override void Drop(DragEventArgs e)
        {
            if (!e.Data.GetDataPresent("CF_DragSource") ||
                e.Data.GetData("CF_DragSource") as string != "ProjectManager")
            {
                // The drag event did not come from the Project Manager
                return;
            }
            if (!LMCouple.CheckLicense(LicenseType.Standard, false))
            {
                return;
            }
            // The base drop and the hardware additions share one write transaction, so the whole
            // drop is a single user action.
            using (UserTransactionManager.CreateTransaction(
                    "AddElement(ARView)",
                    Resources.AddElementsTransaction,
                    UserTransactionType.WriteOperationOnSystemDesk,
                    true,
                    false))
            {
                // The base drop runs first and may copy ports; hardware references are added
                // afterwards in the same transaction.
                base.Drop(e);
                var objectsToDrop = DragDropHelper.GetDomainElements(e.Data);
                if (objectsToDrop != null && objectsToDrop.Length > 0)
                {
                    // TryAdd is used per element, so a reference that cannot be added is skipped
                    // instead of aborting the rest.
                    foreach (var hardwareElementRefs in objectsToDrop.OfType<IHardwareElementRefs>())
                    {
                        Entity.HardwareElementRefs.TryAdd(hardwareElementRefs, null, null);
                    }
                }
            }
        }
        #endregion

        #region Data Handling
        /// <summary>
        /// Removal happens only when the reference is present and the collection allows it;
        /// otherwise the call does nothing.
        /// </summary>
        internal void RemoveHwDescriptionEntity(IHardwareElementRefs entity)
        {
            if (Entity.HardwareElementRefs.Contains(entity) && Entity.HardwareElementRefs.CheckRemove(entity) ==
                true)
            {
                Entity.HardwareElementRefs.Remove(entity);
            }
        }
        #endregion
    }
}
