/*
 * Shows a mode declaration group in the package tree with one copyable child node per mode
 * declaration. The user can copy mode declarations into it by clipboard paste or by Ctrl-drag from
 * the project manager, or create a new one from the context menu. CanPaste and DragOver only test
 * whether every candidate is a mode declaration the group accepts as a copy. Paste and Drop then
 * add the copies through AddModeDeclarationCopy inside an undoable transaction. GetChildren builds
 * the first children from ModeDeclarations, and AddChildElement builds the same node type for
 * entries added to that collection later.
 */
using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.Services;
using torneTec.SystemDesk.GuiFoundation.Helper;
using System.Linq;
using System.Windows;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    /// <summary>
    /// Tree node for a ModeDeclarationGroup.
    /// </summary>
    internal class ModeDeclarationGroupTreeNode : PackageableElementTreeNode<IModeDeclarationGroup>
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="ModeDeclarationGroupTreeNode"/> class.
        /// </summary>
        /// <param name="owner">
        /// The owner of the instance.
        /// </param>
        /// <param name="entity">
        /// The associated model entity.
        /// </param>
        public ModeDeclarationGroupTreeNode(GuiFoundation.Controls.TreeListControl.TreeNode owner, IModeDeclarationGroup entity) : base(owner, entity) { }

        #endregion

        #region Copy & Paste

        /// <summary>
        /// Gets a value indicating whether this tree node has a paste context menu.
        /// </summary>
        public override bool HasPasteMenu 
        {
            get
            {
                // Always true, so the paste entry is offered for this node; CanPaste decides
                // whether it is enabled.
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether any element of the internal clipboard is 
        /// allowed to be pasted into this <see cref="ModeDeclarationGroupTreeNode"/>.
        /// </summary>
        public override bool CanPaste
        {
            get
            {
                // Reads the project clipboard as a map from id to element; only its values are
                // inspected.
                System.Collections.Generic.IDictionary<System.Guid, DomainModel.EntityFoundation.Core.IBaseElement> dataCandidate = ServiceProvider.TryGetService<IProjectClipboardService>().GetData();
                // Rejects a null or empty clipboard and any mixed content before the cast in the
                // next check can run; e.g. two mode declarations plus one data type yields false
                // without consulting the group.
                if (dataCandidate == null || dataCandidate.Count < 1 || !System.Linq.Enumerable.All(dataCandidate.Values, item => item is IModeDeclaration))
                {
                    return false;
                }
                // Every copied declaration must pass the group's own copy check; one refusal
                // disables paste for the whole set.
                return System.Linq.Enumerable.All(dataCandidate.Values, item => Entity.CheckAddModeDeclarationCopy((IModeDeclaration)item));
            }
        }

        /// <summary>
        /// Adds a copy of each mode declaration on the clipboard in one undoable transaction
        /// labeled as a paste; OfType skips elements of any other type.
        /// </summary>
        public override void Paste()
        {
            System.Collections.Generic.IDictionary<System.Guid, DomainModel.EntityFoundation.Core.IBaseElement> dataCandidate = ServiceProvider.TryGetService<IProjectClipboardService>().GetData();
            using (UserTransactionManager.CreateTransaction("AddElementCopy(ARView)", Resources.PasteTransaction, UserTransactionType.Undoable, true, false))
            {
                foreach (IModeDeclaration item in dataCandidate.Values.OfType<IModeDeclaration>())
                {
                    Entity.AddModeDeclarationCopy(item);
                }
            }
        }

        #endregion

        #region ITreeNode Members

        protected override void AddChildElement(object entity)
        {
            if (entity is IModeDeclaration modeDeclaration)
            {
                // Builds the same node type as GetChildren, so a declaration added after load
                // looks like one present at load.
                Children.Add(new CopyableIdentifiableTreeNode(this, modeDeclaration));
            }
        }

        protected override System.Collections.Generic.IEnumerable<System.Collections.Specialized.INotifyCollectionChanged> GetObservedCollections()
        {
            // Only ModeDeclarations is reported as an observed collection for this node.
            yield return Entity.ModeDeclarations;
        }

        protected override System.Collections.Generic.IEnumerable<GuiFoundation.Controls.TreeListControl.ITreeNode> GetChildren()
        {
            // One child per mode declaration, in collection order.
            foreach (IModeDeclaration entity in Entity.ModeDeclarations)
            {
                yield return new CopyableIdentifiableTreeNode(this, entity);
            }
            yield break;
        }

        #endregion

        #region Drag & Drop

        /// <summary>
        /// Overrides DragOver.
        /// </summary>
        public override void DragOver(DragEventArgs e)
        {
            // The base result is kept and is only widened by OR-ing in Copy below.
            base.DragOver(e);

            // Only drags started from the project manager, marked by the CF_DragSource string, are
            // considered.
            if (!e.Data.GetDataPresent("CF_DragSource") || e.Data.GetData("CF_DragSource") as string != "ProjectManager")
            {
                return;
            }

            // Without a Component license the effects from the base call are left as they are.
            if (!DomainModel.LMCouple.LMCouple.CheckLicense(DomainModel.LicenseType.Component))
            {
                return;
            }

            DomainModel.EntityFoundation.Core.IBaseElement[] draggedElements = DragDropHelper.GetDomainElements(e.Data);

            // Copy is offered only while Ctrl is held and all dragged elements are mode
            // declarations, matching the paste rule.
            if (e.KeyStates.HasFlag(DragDropKeyStates.ControlKey)
                && draggedElements != null && draggedElements.Length > 0
                && System.Linq.Enumerable.All(draggedElements, item => item is IModeDeclaration))
            {
                // The copy checks run inside a RedoOnly transaction named for DragOver.
                using (UserTransactionManager.CreateTransaction("DragOver(ARView)", "DragOver(ARView)", UserTransactionType.RedoOnly, false, false))
                {
                    if (System.Linq.Enumerable.All(draggedElements, item => Entity.CheckAddModeDeclarationCopy((IModeDeclaration)item)))
                    {
                        e.Effects |= DragDropEffects.Copy;
                    }
                }
            }
        }

        /// <summary>
        /// Overrides Drop.
        /// </summary>
        public override void Drop(DragEventArgs e)
        {
            // Same source and license gates as DragOver; failing either returns before any
            // transaction is opened.
            if (!e.Data.GetDataPresent("CF_DragSource") || e.Data.GetData("CF_DragSource") as string != "ProjectManager")
            {
                return;
            }

            if (!DomainModel.LMCouple.LMCouple.CheckLicense(DomainModel.LicenseType.Component))
            {
                return;
            }


            // Reading the dragged elements and adding the copies happen in one undoable
            // transaction labeled as a paste.
            using (UserTransactionManager.CreateTransaction("AddElement(ARView)", Resources.PasteTransaction, UserTransactionType.Undoable, true, false))
            {
                DomainModel.EntityFoundation.Core.IBaseElement[] draggedElements = DragDropHelper.GetDomainElements(e.Data);

                // A copy needs Ctrl, at least one element, and every element being a mode
                // declaration the group accepts. The type test and the check are joined, so the
                // check only ever sees mode declarations.
                if (draggedElements != null
                    && draggedElements.Length > 0
                    && e.KeyStates.HasFlag(DragDropKeyStates.ControlKey)
                    && draggedElements.Length > 0
                    && System.Linq.Enumerable.All(draggedElements, item => item is IModeDeclaration modeDeclaration
                                                                         && Entity.CheckAddModeDeclarationCopy(modeDeclaration)))
                {
                    foreach (IModeDeclaration item in draggedElements.OfType<IModeDeclaration>())
                    {
                        Entity.AddModeDeclarationCopy(item);
                    }
                }
                else
                {
                    // Otherwise nothing is added and the event is marked handled.
                    e.Handled = true;
                }
            }
        }
        #endregion

        #region Context Menu
        
        /// <summary>
        /// Overrides ModifyContextMenu.
        /// </summary>
        public override void ModifyContextMenu(System.Windows.Controls.ItemCollection contextMenuItems)
        {
            base.ModifyContextMenu(contextMenuItems);

            // Inserts the New submenu at index 0 of the context menu.
            System.Windows.Controls.MenuItem newMenu = MenuHelper.InsertMenuItem(contextMenuItems, 0, Resources.New);

            _ = AddMenuItem(newMenu.Items, Resources.ModeDeclaration, DomainModel.Properties.DomainImages.ModeDeclaration, NewModeDeclaration_Click, null);
        }

        #region Command implementations

        private IModeDeclaration NewModeDeclaration_Click()
        {
            // Adds a new mode declaration to the group and returns it.
            return Entity.ModeDeclarations.AddNew();
        }
        #endregion Command implementations

        #endregion Context Menu
    }
}
