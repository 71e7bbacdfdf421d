using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;

using DevExpress.Xpf.Grid;

using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainModel.Services;
using torneTec.SystemDesk.GuiFoundation.Controls.PropertyGrid;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    /// <summary>
    /// Tree node for a software component type; its children are one node per port prototype, and
    /// ports can be pasted or Ctrl-dragged in as copies.
    /// </summary>
    internal class BaseSwComponentTypeTreeNode<TSwComponentType> : PackageableElementTreeNode<TSwComponentType>
        where TSwComponentType : class, ISwComponentType
    {
        #region Constructors and Destructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="owner">The parent tree node.</param>
        /// <param name="entity">The resource this tree node is associated with.</param>
        public BaseSwComponentTypeTreeNode(ITreeNode owner, TSwComponentType entity)
            : base(owner, entity)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Factory method for creating child nodes.
        /// </summary>
        /// <param name="entity">The entity to create a child node for.</param>
        protected override void AddChildElement(object entity)
        {
            // Entities other than port prototypes get no child node here; subclasses handle their
            // own kinds before falling back to this method.
            var port = entity as IPortPrototype;
            if (port != null)
            {
                this.Children.Add(new PortPrototypeTreeNode(this, port));
            }
        }

        /// <inheritdoc />
        protected override IEnumerable<INotifyCollectionChanged> GetObservedCollections()
        {
            yield return this.Entity.Ports;
        }

        /// <summary>
        /// Get the child tree nodes on demand. Creation of child node.
        /// </summary>
        protected override IEnumerable<ITreeNode> GetChildren()
        {
            // Children are built lazily, one node per port, in the order the entity lists its
            // ports.
            foreach (IPortPrototype port in this.Entity.Ports)
            {
                yield return new PortPrototypeTreeNode(this, port);
            }
        }

        /// <summary>
        /// Command executed for the component element tree node context menu
        /// entry 'Open component diagram'
        /// </summary>
        protected void OpenComponentDiagram_Click(object sender, RoutedEventArgs e)
        {
            DiagramManagerComponentAccess.DiagramManager.OpenGraphicalComponentDiagram
                (this.Entity, null);
            // The handler can also be called with no event args, so Handled is only set when there
            // is an event to mark.
            if (e != null)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The command moves the item under the mouse caret
        /// </summary>
        /// <param name="e">Defines the used mouse event.</param>
        public override void DragOver(DragEventArgs e)
        {
            base.DragOver(e);

            // Only drags that start in the Project Manager are considered; any other source keeps
            // the effects set by the base class.
            if (!e.Data.GetDataPresent("CF_DragSource")
                || e.Data.GetData("CF_DragSource") as string != "ProjectManager")
            {
                // The drag event did not come from the Project Manager
                return;
            }

            // Without a Standard license the copy effect is never offered, so the drop cursor
            // stays unchanged.
            if (!LMCouple.CheckLicense(LicenseType.Standard, false))
            {
                return;
            }

            var transferElements = DragDropHelper.GetDomainElements(e.Data);
            // A copy is only offered while Ctrl is held, and only for a non-empty selection.
            if (e.KeyStates.HasFlag(DragDropKeyStates.ControlKey) && transferElements != null
                && transferElements.Length > 0)
            {
                // A mixed selection is rejected as a whole; every dragged element must be a port
                // prototype.
                if (transferElements.All(item => item is IPortPrototype))
                {
                    // The compatibility check reads the model, so it runs inside a read-only
                    // transaction.
                    using (UserTransactionManager.CreateTransaction(
                        "DragOver(ARView)",
                        "DragOver(ARView)",
                        UserTransactionType.ReadOperationOnSystemDesk,
                        false,
                        false))
                    {
                        // Copy is added to the effects only when every port can be copied here;
                        // one failing port blocks the whole drag.
                        if (transferElements.All(item => this.Entity.CheckAddPortCopy((IPortPrototype)item)))
                        {
                            e.Effects |= DragDropEffects.Copy;
                        }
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
            // Drop repeats the source and license checks from DragOver, so a drop that bypasses
            // the cursor feedback still cannot write.
            if (!e.Data.GetDataPresent("CF_DragSource")
                || e.Data.GetData("CF_DragSource") as string != "ProjectManager")
            {
                // The drag event did not come from the Project Manager
                return;
            }

            if (!LMCouple.CheckLicense(LicenseType.Standard, false))
            {
                return;
            }

            // All port copies go into one write transaction, so a multi-port drop is a single user
            // action.
            using (UserTransactionManager.CreateTransaction(
                "AddElement(ARView)",
                Resources.PasteTransaction,
                UserTransactionType.WriteOperationOnSystemDesk,
                true,
                false))
            {
                var transferElements = DragDropHelper.GetDomainElements(e.Data);
                // The same all-or-nothing rule as DragOver: Ctrl held and every element a port
                // that passes CheckAddPortCopy.
                if (e.KeyStates.HasFlag(DragDropKeyStates.ControlKey) && transferElements != null && transferElements.Length > 0
                    && transferElements.All(
                        item => item is IPortPrototype port && this.Entity.CheckAddPortCopy(port)))
                {
                    foreach (var port in transferElements.OfType<IPortPrototype>())
                    {
                        this.Entity.AddPortCopy(port);
                    }
                    // After a successful copy the event is left unhandled; it is marked handled
                    // only on the path where nothing was added.
                    return;
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Indicates whether a Paste context menu entry should be displayed or not when context menu is opened
        /// </summary>
        public override bool HasPasteMenu
        {
            get { return true; }
        }

        /// <summary>
        /// True if paste entry in context menu is cickable; otherwise false
        /// </summary>
        public override bool CanPaste
        {
            // The check is shared with CanPastePort so menus on other nodes can apply the same
            // paste rule to a component.
            get { return CanPastePort(this.Entity); }
        }

        /// <summary>
        /// Checks if all ports prototypes in clipboard can be added to given swComponentType.
        /// </summary>
        /// <param name="swComponentType">target swComponentType to add ports prototypes to</param>
        internal static bool CanPastePort(ISwComponentType swComponentType)
        {
            // TryGetService implies the service may be missing, but the result is used without a
            // null check.
            var projectClipboardService = ServiceProvider.TryGetService<IProjectClipboardService>();
            IDictionary<Guid, IBaseElement> clipboardItems = projectClipboardService.GetData();
            // An empty or missing clipboard disables paste without opening a transaction.
            if (clipboardItems == null || clipboardItems.Count < 1)
            {
                return false;
            }

            using (UserTransactionManager.CreateTransaction(
                "CompatibilityCheck(ARView)",
                Resources.CompatibilityCheck,
                UserTransactionType.ReadOperationOnSystemDesk,
                true,
                false))
            {
                // Paste is enabled only if every clipboard item is a port prototype accepted by
                // the target; any other item type disables it.
                if (clipboardItems.Values.All(
                    item => item is IPortPrototype port && swComponentType.CheckAddPortCopy(port)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// This method is used to paste the current clipboard content below this tree node.
        /// </summary>
        public override void Paste()
        {
            PastePort(this.Entity);
        }

        /// <summary>
        /// This method is used to paste the current clipboard content below swComponentType.
        /// </summary>
        internal static void PastePort(ISwComponentType swComponentType)
        {
            var projectClipboardService = ServiceProvider.TryGetService<IProjectClipboardService>();
            IDictionary<Guid, IBaseElement> clipboardItems = projectClipboardService.GetData();
            if (clipboardItems == null || clipboardItems.Count < 1)
            {
                return;
            }

            // Every port is added inside one write transaction, so one paste counts as one user
            // action.
            using (UserTransactionManager.CreateTransaction(
                "AddElementCopy(ARView)",
                Resources.PasteTransaction,
                UserTransactionType.WriteOperationOnSystemDesk,
                true,
                false))
            {
                // Non-port clipboard items are skipped here, since CanPaste has already required
                // that all items be ports.
                foreach (var port in
                    clipboardItems.Where(item => item.Value is IPortPrototype).Select(item => (IPortPrototype)item.Value))
                {
                    // Paste uses AddPortPrototypeCopy, while drop uses AddPortCopy and the check
                    // uses CheckAddPortCopy.
                    swComponentType.AddPortPrototypeCopy(port);
                }
            }
        }
        #endregion
    }
}
