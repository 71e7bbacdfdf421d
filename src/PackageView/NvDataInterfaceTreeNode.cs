/*
 * Shows an NvDataInterface in the package tree with one child node per variable data prototype in
 * NvDatas. Elements reach NvDatas in three ways. Pasting adds copies of prototypes from the
 * project clipboard. Dragging from the project manager either copies prototypes with Ctrl held or,
 * on a plain drop, creates one new entry per classic data type. The context menu's New entry adds
 * an entry as well. CanPaste and DragOver only test the candidates; Paste and Drop make the
 * changes inside undoable transactions.
 */
using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AdaptiveHelper.CommonStructure.ImplementationDataType;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.AutosarDataPrototypeSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.Services;
using torneTec.SystemDesk.GuiFoundation.Helper;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    /// <summary>
    /// Tree node whose children mirror the interface's NvDatas collection.
    /// </summary>
    internal class NvDataInterfaceTreeNode : PackageableElementTreeNode<INvDataInterface>
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="NvDataInterfaceTreeNode"/> class.
        /// </summary>
        /// <param name="owner">
        /// The owner of the instance.
        /// </param>
        /// <param name="entity">
        /// The associated model entity.
        /// </param>
        public NvDataInterfaceTreeNode(GuiFoundation.Controls.TreeListControl.TreeNode owner,
                                          INvDataInterface entity) : base(owner, entity) { }

        #endregion Construction

        #region Copy & Paste

        /// <summary>
        /// Gets a value indicating whether this tree node has a paste context menu.
        /// </summary>
        public override bool HasPasteMenu
        {
            get
            {
                // Always true, so the paste entry is offered; CanPaste decides whether it is
                // enabled.
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether any element of the internal clipboard is 
        /// allowed to be pasted into this <see cref="NvDataInterfaceTreeNode"/>.
        /// </summary>
        public override bool CanPaste
        {
            get
            {
                IDictionary<System.Guid, DomainModel.EntityFoundation.Core.IBaseElement> dataCandidate = ServiceProvider.TryGetService<IProjectClipboardService>().GetData();
                // Null, empty or mixed clipboard content returns false before any cast; e.g. one
                // variable data prototype plus one mode declaration gives false.
                if (dataCandidate == null || dataCandidate.Count < 1 || !dataCandidate.Values.All(item => item is IVariableDataPrototype))
                {
                    return false;
                }
                // Each copied prototype must pass CheckAddNvDataCopy; a single refusal blocks the
                // whole paste.
                return dataCandidate.Values.All(item => Entity.CheckAddNvDataCopy((IVariableDataPrototype)item));
            }
        }

        /// <summary>
        /// Adds a copy of every variable data prototype on the clipboard in one undoable
        /// transaction; OfType skips other element types.
        /// </summary>
        public override void Paste()
        {
            IDictionary<System.Guid, DomainModel.EntityFoundation.Core.IBaseElement> dataCandidate = ServiceProvider.TryGetService<IProjectClipboardService>().GetData();
            using (UserTransactionManager.CreateTransaction("AddElementCopy(ARView)", Resources.PasteTransaction, UserTransactionType.Undoable, true, false))
            {
                foreach (IVariableDataPrototype item in dataCandidate.Values.OfType<IVariableDataPrototype>())
                {
                    Entity.AddNvDataCopy(item);
                }
            }
        }

        #endregion

        #region ITreeNode Members

        protected override void AddChildElement(object entity)
        {
            if (entity is IVariableDataPrototype variableDataPrototype)
            {
                // Same node type as GetChildren, so prototypes added after load match those built
                // at load.
                Children.Add(new VariableDataPrototypeTreeNode(this, variableDataPrototype));
            }
        }

        protected override IEnumerable<INotifyCollectionChanged> GetObservedCollections()
        {
            // NvDatas is the only collection reported for observation.
            yield return Entity.NvDatas;
        }

        protected override IEnumerable<GuiFoundation.Controls.TreeListControl.ITreeNode> GetChildren()
        {
            foreach (IVariableDataPrototype entity in Entity.NvDatas)
            {
                yield return new VariableDataPrototypeTreeNode(this, entity);
            }
        }
        #endregion

        #region Drag & Drop
        /// <summary>
        /// Overrides DragOver.
        /// </summary>
        public override void DragOver(DragEventArgs e)
        {
            base.DragOver(e);

            if (!e.Data.GetDataPresent("CF_DragSource") || e.Data.GetData("CF_DragSource") as string != "ProjectManager") { return; }

            if (!DomainModel.LMCouple.LMCouple.CheckLicense(DomainModel.LicenseType.Component)) { return; }

            DomainModel.EntityFoundation.Core.IBaseElement[] draggedElements = DragDropHelper.GetDomainElements(e.Data);

            // First case: every dragged element is a classic AUTOSAR data type, and Link is
            // offered when NvDatas can accept a new entry.
            if (draggedElements != null && draggedElements.Length > 0 && draggedElements.All(item => item is DomainModel.AdaptiveHelper.CommonStructure.ImplementationDataType.IClassicAutosarDataType))
            {
                using (UserTransactionManager.CreateTransaction("DragOver(ARView)", "DragOver(ARView)", UserTransactionType.RedoOnly, false, false))
                {
                    if (Entity.NvDatas.CheckAddNew())
                    {
                        e.Effects |= DragDropEffects.Link;
                    }
                }
            }

            // Second case, tested on its own: with Ctrl held and all elements variable data
            // prototypes, Copy is offered if each passes the copy check. Both effects are OR-ed
            // onto whatever base.DragOver set.
            if (e.KeyStates.HasFlag(DragDropKeyStates.ControlKey)
                && draggedElements != null && draggedElements.Length > 0
                && draggedElements.All(item => item is IVariableDataPrototype))
            {
                using (UserTransactionManager.CreateTransaction("DragOver(ARView)", "DragOver(ARView)", UserTransactionType.RedoOnly, false, false))
                {
                    if (draggedElements.All(item => Entity.CheckAddNvDataCopy((IVariableDataPrototype)item)))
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
            if (!e.Data.GetDataPresent("CF_DragSource") || e.Data.GetData("CF_DragSource") as string != "ProjectManager") { return; }

            if (!DomainModel.LMCouple.LMCouple.CheckLicense(DomainModel.LicenseType.Component)) { return; }

            // base.Drop and the additions below share one undoable transaction.
            using (UserTransactionManager.CreateTransaction("SetTypeTref(ARView)", Resources.SetTrefTransaction, UserTransactionType.Undoable, false, false))
            {
                base.Drop(e);

                DomainModel.EntityFoundation.Core.IBaseElement[] draggedElements = DragDropHelper.GetDomainElements(e.Data);
                if (draggedElements != null)
                {
                    // Ctrl with only acceptable prototypes makes copies; any other drop, including
                    // Ctrl with mixed content, falls through to creating typed entries.
                    if (e.KeyStates.HasFlag(DragDropKeyStates.ControlKey)
                        && draggedElements.Length > 0
                        && draggedElements.All(item => item is IVariableDataPrototype variableDataPrototype
                                                     && Entity.CheckAddNvDataCopy(variableDataPrototype)))
                    {
                        foreach (IVariableDataPrototype item in draggedElements.OfType<IVariableDataPrototype>())
                        {
                            Entity.AddNvDataCopy(item);
                        }
                    }
                    else
                    {
                        // Each dragged element that is an ITypeTref with IsClassicDataType yields
                        // one new NvData typed by it. For example, dropping two classic types and
                        // one other element adds two entries. The null-conditional skips typing
                        // when AddNew returns null.
                        foreach (ITypeTref dataType in draggedElements.OfType<ITypeTref>()
                            .Where(type => type.IsClassicDataType))
                        {
                            Entity.NvDatas.AddNew()?.TypeTref.Set(dataType);
                        }
                    }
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

            // Puts the New submenu at index 0 of the context menu.
            System.Windows.Controls.MenuItem newMenu = MenuHelper.InsertMenuItem(contextMenuItems, 0, Resources.New);

            // Its only entry runs NewNvData_Click.
            AddMenuItem(newMenu.Items, Resources.NvData, NewNvData_Click, null);
        }

        #endregion Context Menu

        #region Command implementations

        private object NewNvData_Click()
        {
            // Adds a new entry to NvDatas and returns it.
            return Entity.NvDatas.AddNew();
        }

        #endregion Command implementations
    }
}
