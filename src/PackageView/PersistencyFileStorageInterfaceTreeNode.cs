/*
 * Shows a persistency file-storage interface as a tree node whose children are its file elements,
 * and lets the user add such elements by paste, by Ctrl drag-and-drop from the project manager, or
 * by a "New" context-menu entry. Clipboard and drag content is accepted only when every item is a
 * file element and the entity accepts a copy of each one. All copies are added inside a single
 * Paste-type user transaction. Child nodes are built from Entity.FileElements, which is also the
 * collection reported as observed.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.Services;
using torneTec.SystemDesk.DomainModel.ServicesAccessLayer.BaseOperations;
using torneTec.SystemDesk.DomainModel.ServicesAccessLayer.Commands.DomainServicesCommands;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    internal class PersistencyFileStorageInterfaceTreeNode : PackageableElementTreeNode<IPersistencyFileStorageInterface>
    {
        public PersistencyFileStorageInterfaceTreeNode(TreeNode owner, IPersistencyFileStorageInterface entity) : base(owner, entity)
        {
        }

        public override bool HasPasteMenu => true;

        /// <summary>
        /// Accepts nothing when the clipboard data is null or empty. A mixed selection fails at the
        /// type test, so one file element plus one data element gives false. Two file elements
        /// where one fails CheckAddFileElementCopy also give false.
        /// </summary>
        public override bool CanPaste
        {
            get
            {
                var items = ServiceProvider.TryGetService<IProjectClipboardService>().GetData();
                if (items == null || items.Count < 1)
                {
                    return false;
                }
                if (!items.Values.All(item => item is IPersistencyFileElement))
                {
                    return false;
                }
                return items.Values.OfType<IPersistencyFileElement>().All(item => Entity.CheckAddFileElementCopy(item));
            }
        }

        /// <summary>
        /// Unlike CanPaste, this rechecks neither type nor CheckAddFileElementCopy. Non-file items
        /// are skipped by OfType, and every file element found is copied into the entity.
        /// </summary>
        public override void Paste()
        {
            IDictionary<Guid, IBaseElement> items = ServiceProvider.TryGetService<IProjectClipboardService>().GetData();
            using (UserTransactionManager.CreateTransaction("AddElementCopy(ARView)", Resources.PasteTransaction, UserTransactionType.Paste, addDelegate: true, copyChildrenEnabled: false))
            {
                foreach (IPersistencyFileElement item in items.Values.OfType<IPersistencyFileElement>())
                {
                    Entity.AddFileElementCopy(item);
                }
            }
        }

        /// <summary>
        /// Items that are not file elements are ignored, so only file elements ever get a child
        /// node here.
        /// </summary>
        protected override void AddChildElement(object entity)
        {
            if (entity is IPersistencyFileElement item)
            {
                Children.Add(new CopyableIdentifiableTreeNode(this, item));
            }
        }

        protected override IEnumerable<INotifyCollectionChanged> GetObservedCollections()
        {
            yield return Entity.FileElements;
        }

        protected override IEnumerable<ITreeNode> GetChildren()
        {
            foreach (IPersistencyFileElement item in Entity.FileElements)
            {
                yield return new CopyableIdentifiableTreeNode(this, item);
            }
        }

        /// <summary>
        /// Used as the menu callback below; it returns the element that AddNew created in the
        /// entity's file-element collection.
        /// </summary>
        private object AddFileElement()
        {
            return Entity.FileElements.AddNew(true);
        }

        public override void ModifyContextMenu(System.Windows.Controls.ItemCollection contextMenuItems)
        {
            base.ModifyContextMenu(contextMenuItems);

            // Index 0 puts the "New" submenu first, ahead of the entries the base class added just
            // before.
            var newMenu = MenuHelper.InsertMenuItem(contextMenuItems, 0, Resources.New);
            AddMenuItem(newMenu.Items, Resources.FileElement, AddFileElement, null);
        }

        public override void DragOver(DragEventArgs e)
        {
            base.DragOver(e);
            // Only drags whose source tag is the string "ProjectManager" can get a copy effect;
            // any other drag keeps whatever effect the base set.
            if (!e.Data.GetDataPresent("CF_DragSource") || e.Data.GetData("CF_DragSource") as string != "ProjectManager")
            {
                return;
            }

            if (!LMCouple.CheckLicense(LicenseType.AdaptiveAutosar, false))
            {
                return;
            }

            IBaseElement[] content = DragDropHelper.GetDomainElements(e.Data);
            // Copy needs the Ctrl key held and a non-empty selection made up only of file
            // elements.
            if (e.KeyStates.HasFlag(DragDropKeyStates.ControlKey) && content != null && content.Length != 0 && content.All(item => item is IPersistencyFileElement))
            {
                // The per-item CheckAddFileElementCopy tests run inside their own AddOrRemove
                // transaction. The Copy flag is OR-ed into the existing effects, not assigning
                // them.
                using (UserTransactionManager.CreateTransaction("DragOver(ARView)", "DragOver(ARView)", UserTransactionType.AddOrRemove, addDelegate: false, copyChildrenEnabled: false))
                {
                    if (content.OfType<IPersistencyFileElement>().All(item => Entity.CheckAddFileElementCopy(item)))
                    {
                        e.Effects |= DragDropEffects.Copy;
                    }
                }
            }
        }

        /// <summary>
        /// Passes the same source-tag and license gates as DragOver. Inside a Paste transaction it
        /// copies the elements when the Ctrl, non-empty and all-file-element conditions hold.
        /// Otherwise it adds nothing and marks the event handled.
        /// </summary>
        public override void Drop(DragEventArgs e)
        {
            if (!e.Data.GetDataPresent("CF_DragSource") || e.Data.GetData("CF_DragSource") as string != "ProjectManager")
            {
                return;
            }

            if (!LMCouple.CheckLicense(LicenseType.AdaptiveAutosar, false))
            {
                return;
            }

            using (UserTransactionManager.CreateTransaction("AddElement(ARView)", Resources.PasteTransaction, UserTransactionType.Paste, addDelegate: true, copyChildrenEnabled: false))
            {
                IBaseElement[] content = DragDropHelper.GetDomainElements(e.Data);
                if (content != null && content.Length != 0 && e.KeyStates.HasFlag(DragDropKeyStates.ControlKey) && content.All(item => item is IPersistencyFileElement))
                {
                    foreach (IPersistencyFileElement item in content.OfType<IPersistencyFileElement>())
                    {
                        Entity.AddFileElementCopy(item);
                    }
                }
                else
                {
                    e.Handled = true;
                }
            }
        }
    }
}
