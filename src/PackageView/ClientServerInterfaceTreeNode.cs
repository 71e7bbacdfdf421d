using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;

using DevExpress.Xpf.Grid;

using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.Services;
using torneTec.SystemDesk.GuiFoundation.Controls.PropertyGrid;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;


namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    /// <summary>
    /// This class represents the treenode for <see cref="IClientServerInterface"/>.
    /// <remarks>
    /// This class is required to handle child nodes which are <see cref="IClientServerOperation"/>
    /// correctly.
    /// </remarks>
    /// </summary>
    internal class ClientServerInterfaceTreeNode
        : PackageableElementTreeNode<IClientServerInterface>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="owner">The parent tree node.</param>
        /// <param name="entity">The resource this tree node is associated with.</param>
        public ClientServerInterfaceTreeNode(TreeNode owner, IClientServerInterface entity)
            : base(owner, entity)
        {
        }

        #region Paste
        /// <summary>
        /// Returns whether a Paste context menu entry should be displayed or not when context menu is opened.
        /// </summary>
        /// <remarks>
        /// Returns always <c>true</c>.
        /// </remarks>
        public override bool HasPasteMenu
        {
            // The Paste entry is always shown; CanPaste decides whether it is enabled.
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns whether Paste menu entry in context menu is clickable or not.
        /// </summary>
        /// <remarks>
        /// Returns <c>true</c> if the clipboard content is pasteable.
        /// This implies that it contains only <see cref="IClientServerOperation"/> instances.
        /// </remarks>
        public override bool CanPaste
        {
            get
            {
                // TryGetService implies the service may be missing, but the result is used without
                // a null check.
                var projectClipboardService = ServiceProvider.TryGetService<IProjectClipboardService>();
                IDictionary<System.Guid, IBaseElement> clipboardItems = projectClipboardService.GetData();
                // The type check has to come first, because the next line casts every item to
                // IClientServerOperation.
                if (clipboardItems == null || clipboardItems.Count < 1 || !clipboardItems.Values.All(item => item is IClientServerOperation))
                {
                    return false;
                }

                // A single operation the interface cannot accept disables paste for the whole
                // clipboard.
                return clipboardItems.Values.All(item => this.Entity.CheckAddOperationCopy((IClientServerOperation)item));
            }
        }

        /// <summary>
        /// This method is used to paste the current clipboard content below this tree node.
        /// It uses the overridden Paste method of project clipboard service.
        /// </summary>
        /// <remarks>
        /// Elements of type <see cref="IClientServerOperation"/> which are contained in the clipboard data are copied to this tree node.
        /// </remarks>
        public override void Paste()
        {
            var projectClipboardService = ServiceProvider.TryGetService<IProjectClipboardService>();
            // Unlike the component paste, there is no empty or null guard here, so this relies on
            // CanPaste having been checked first.
            IDictionary<System.Guid, IBaseElement> clipboardItems = projectClipboardService.GetData();
            // All operation copies share one write transaction, so one paste counts as one user
            // action.
            using (UserTransactionManager.CreateTransaction(
                "AddElementCopy(ARView)",
                Resources.PasteTransaction,
                UserTransactionType.WriteOperationOnSystemDesk,
                true,
                false))
            {
                foreach (var clientServerOperation in
                    clipboardItems.Values.OfType<IClientServerOperation>())
                {
                    this.Entity.AddOperationCopy(clientServerOperation);
                }
            }
            return;
        }
        #endregion

        #region Child node handling
        /// <summary>
        /// Factory method for creating child nodes.
        /// </summary>
        protected override void AddChildElement(object entity)
        {
            var clientServerOperation = entity as IClientServerOperation;
            if (clientServerOperation != null)
            {
                // Operations appear as generic copyable nodes, which lets them be copied out of
                // the tree again.
                this.Children.Add(new CopyableIdentifiableTreeNode(this, clientServerOperation));
            }
        }

        /// <inheritdoc />
        protected override IEnumerable<INotifyCollectionChanged> GetObservedCollections()
        {
            yield return this.Entity.Operations;
        }

        /// <summary>
        /// Get the child tree nodes on demand. Creation of child node.
        /// </summary>
        protected override IEnumerable<ITreeNode> GetChildren()
        {
            // Children are created lazily, in the entity's operation order.
            foreach (var operation in this.Entity.Operations)
            {
                yield return new CopyableIdentifiableTreeNode(this, operation);
            }
        }

        /// <summary>
        /// Adds a new operation to the interface and returns it to the caller.
        /// </summary>
        private object AddOperation()
        {
            return this.Entity.Operations.AddNew(true);
        }

        #endregion

        #region Context menu
        /// <summary>
        /// Adds the entries of the interface to the context menu.
        /// </summary>
        /// <param name="contextMenuItems">The context menu items.</param>
        public override void ModifyContextMenu(System.Windows.Controls.ItemCollection contextMenuItems)
        {
            base.ModifyContextMenu(contextMenuItems);

            var newMenu = MenuHelper.InsertMenuItem(contextMenuItems, 0, Resources.New);
            this.AddMenuItem(newMenu.Items, Resources.ClientServerOperation, this.AddOperation, null);
        }
        #endregion


        #region Drag & Drop

        /// <summary>
        /// The command moves the item under the mouse caret
        /// </summary>
        /// <param name="e">Defines the used mouse event.</param>
        public override void DragOver(DragEventArgs e)
        {
            base.DragOver(e);

            // Only Project Manager drags are considered; other sources keep the effects set by the
            // base class.
            if (!e.Data.GetDataPresent("CF_DragSource")
                || e.Data.GetData("CF_DragSource") as string != "ProjectManager")
            {
                // The drag event did not come from the Project Manager
                return;
            }

            // Without a Standard license no copy effect is added.
            if (!LMCouple.CheckLicense(LicenseType.Standard, false))
            {
                return;
            }

            var transferElements = DragDropHelper.GetDomainElements(e.Data);
            // A copy is offered only with Ctrl held and a non-empty selection.
            if (e.KeyStates.HasFlag(DragDropKeyStates.ControlKey) && transferElements != null
                && transferElements.Length > 0)
            {
                // Every dragged element must be an operation before any cast takes place.
                if (transferElements.All(item => item is IClientServerOperation))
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
                        // One operation the interface rejects blocks the copy for the whole
                        // selection.
                        if (transferElements.All(item => this.Entity.CheckAddOperationCopy((IClientServerOperation)item)))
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
            // Drop repeats the source and license checks, because a drop can still arrive when
            // DragOver offered no effect.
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

            // All operation copies from one drop share a single write transaction.
            using (UserTransactionManager.CreateTransaction(
                "AddElement(ARView)",
                Resources.PasteTransaction,
                UserTransactionType.WriteOperationOnSystemDesk,
                true,
                false))
            {
                var transferElements = DragDropHelper.GetDomainElements(e.Data);
                if (transferElements != null && transferElements.Length > 0)
                {
                    // The `is` check short-circuits before the cast, so a non-operation element
                    // makes this false instead of throwing.
                    if (e.KeyStates.HasFlag(DragDropKeyStates.ControlKey)
                        && transferElements.Length > 0 && transferElements.All(
                        item => item is IClientServerOperation && this.Entity.CheckAddOperationCopy((IClientServerOperation)item)))
                    {
                        foreach (var clientServerOperation in transferElements.OfType<IClientServerOperation>())
                        {
                            this.Entity.AddOperationCopy(clientServerOperation);
                        }
                        // After a successful copy the event stays unhandled; it is marked handled
                        // only when nothing was copied.
                        return;
                    }
                }

                e.Handled = true;
            }
        }

        #endregion
    }
}
