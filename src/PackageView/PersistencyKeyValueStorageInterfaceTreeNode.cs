/*
 * Shows a persistency key-value storage interface as a tree node whose children are its data
 * elements, and lets the user add data elements by paste, by Ctrl drag-and-drop from the project
 * manager, or by a "New" context-menu entry. Paste and drop are offered only when all items are
 * data elements and CheckAddDataElementCopy accepts each one. Copies are made in one Paste-type
 * user transaction. The children are built from Entity.DataElements, the same collection returned
 * as observed.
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
    internal class PersistencyKeyValueStorageInterfaceTreeNode : PackageableElementTreeNode<IPersistencyKeyValueStorageInterface>
    {
        public PersistencyKeyValueStorageInterfaceTreeNode(TreeNode owner, IPersistencyKeyValueStorageInterface entity) : base(owner, entity)
        {
        }

        public override bool HasPasteMenu => true;

        /// <summary>
        /// Returns false for null or empty clipboard data. It also returns false as soon as one
        /// item is not a data element, or when one data element is refused by
        /// CheckAddDataElementCopy.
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
                if (!items.Values.All(item => item is IPersistencyDataElement))
                {
                    return false;
                }
                return items.Values.OfType<IPersistencyDataElement>().All(item => Entity.CheckAddDataElementCopy(item));
            }
        }

        /// <summary>
        /// Copies every data element on the clipboard without repeating CanPaste's checks. Other
        /// item types are dropped by OfType.
        /// </summary>
        public override void Paste()
        {
            IDictionary<Guid, IBaseElement> items = ServiceProvider.TryGetService<IProjectClipboardService>().GetData();
            using (UserTransactionManager.CreateTransaction("AddElementCopy(ARView)", Resources.PasteTransaction, UserTransactionType.Paste, addDelegate: true, copyChildrenEnabled: false))
            {
                foreach (IPersistencyDataElement item in items.Values.OfType<IPersistencyDataElement>())
                {
                    Entity.AddDataElementCopy(item);
                }
            }
        }

        /// <summary>
        /// Only data elements become child nodes; any other entity passed in adds nothing.
        /// </summary>
        protected override void AddChildElement(object entity)
        {
            if (entity is IPersistencyDataElement item)
            {
                Children.Add(new CopyableIdentifiableTreeNode(this, item));
            }
        }

        protected override IEnumerable<INotifyCollectionChanged> GetObservedCollections()
        {
            yield return Entity.DataElements;
        }

        protected override IEnumerable<ITreeNode> GetChildren()
        {
            foreach (IPersistencyDataElement item in Entity.DataElements)
            {
                yield return new CopyableIdentifiableTreeNode(this, item);
            }
        }

        /// <summary>
        /// Returns the data element created by AddNew in Entity.DataElements; it serves as the
        /// callback of the context-menu entry below.
        /// </summary>
        private object AddDataElement()
        {
            return Entity.DataElements.AddNew(true);
        }

        public override void ModifyContextMenu(System.Windows.Controls.ItemCollection contextMenuItems)
        {
            base.ModifyContextMenu(contextMenuItems);

            // The "New" submenu is inserted at position 0, above the items base.ModifyContextMenu
            // placed.
            var newMenu = MenuHelper.InsertMenuItem(contextMenuItems, 0, Resources.New);
            AddMenuItem(newMenu.Items, Resources.PersistencyDataElement, AddDataElement, null);
        }

        public override void DragOver(DragEventArgs e)
        {
            base.DragOver(e);
            // Drags from sources other than "ProjectManager", or without the AdaptiveAutosar
            // license, leave the effects as the base left them.
            if (!e.Data.GetDataPresent("CF_DragSource") || e.Data.GetData("CF_DragSource") as string != "ProjectManager")
            {
                return;
            }

            if (!LMCouple.CheckLicense(LicenseType.AdaptiveAutosar, false))
            {
                return;
            }

            IBaseElement[] content = DragDropHelper.GetDomainElements(e.Data);
            // Three things must all hold before the per-item test runs: Ctrl is held, the content
            // is non-null and non-empty, and every item is a data element.
            if (e.KeyStates.HasFlag(DragDropKeyStates.ControlKey) && content != null && content.Length != 0 && content.All(item => item is IPersistencyDataElement))
            {
                using (UserTransactionManager.CreateTransaction("DragOver(ARView)", "DragOver(ARView)", UserTransactionType.AddOrRemove, addDelegate: false, copyChildrenEnabled: false))
                {
                    // The Copy flag is added with |=, keeping any effect the base already set.
                    if (content.OfType<IPersistencyDataElement>().All(item => Entity.CheckAddDataElementCopy(item)))
                    {
                        e.Effects |= DragDropEffects.Copy;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same source and license gates as DragOver. If Ctrl is not held or the
        /// content is empty or mixed, nothing is copied and e.Handled is set to true inside the
        /// transaction.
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
                if (content != null && content.Length != 0 && e.KeyStates.HasFlag(DragDropKeyStates.ControlKey) && content.All(item => item is IPersistencyDataElement))
                {
                    foreach (IPersistencyDataElement item in content.OfType<IPersistencyDataElement>())
                    {
                        Entity.AddDataElementCopy(item);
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
