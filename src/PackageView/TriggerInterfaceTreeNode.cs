/*
 * Tree node for a trigger interface that lists the interface's triggers as copyable child nodes.
 * Triggers can be added through New > Trigger, by pasting from the project clipboard, or by
 * Ctrl-dragging them from the Project Manager. Paste and drop copy with AddTriggerCopy, and the
 * pre-checks require CheckAddTriggerCopy to accept every element. A selection that mixes triggers
 * with anything else is rejected as a whole.
 */
using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.TriggerDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.Services;
using torneTec.SystemDesk.GuiFoundation.Helper;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.Core;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;
using System.Linq;
namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    internal class TriggerInterfaceTreeNode : PackageableElementTreeNode<ITriggerInterface>
    {
        /// <summary>
        /// The paste entry is always shown; CanPaste decides whether it is enabled.
        /// </summary>
        public override bool HasPasteMenu => true;

        public override bool CanPaste
        {
            get
            {
                IDictionary<Guid, IBaseElement> data = ServiceProvider.TryGetService<IProjectClipboardService>().GetData();
                // An empty clipboard or any non-trigger item disables paste. For example, two
                // triggers plus one port gives false even if both triggers would pass the copy
                // check.
                if (data == null || data.Count < 1 || !data.Values.All((IBaseElement item) => item is ITrigger))
                {
                    return false;
                }

                return data.Values.All((IBaseElement item) => base.Entity.CheckAddTriggerCopy((ITrigger)item));
            }
        }

        public TriggerInterfaceTreeNode(TreeNode owner, ITriggerInterface entity)
            : base(owner, entity)
        {
        }

        public override void Paste()
        {
            // Paste does not repeat the CanPaste checks; OfType skips non-trigger items, and all
            // copies are made within one transaction.
            IDictionary<Guid, IBaseElement> data = ServiceProvider.TryGetService<IProjectClipboardService>().GetData();
            using (UserTransactionManager.CreateTransaction("AddElementCopy(ARView)", Resources.PasteTransaction, UserTransactionType.ViewState, true))
            {
                foreach (ITrigger item in data.Values.OfType<ITrigger>())
                {
                    base.Entity.AddTriggerCopy(item);
                }
            }
        }

        protected override void AddChildElement(object entity)
        {
            // Only triggers get child nodes; other added entities are ignored.
            if (entity is ITrigger trigger)
            {
                base.Children.Add(new CopyableIdentifiableTreeNode(this, trigger));
            }
        }

        protected override IEnumerable<INotifyCollectionChanged> GetObservedCollections()
        {
            // Triggers is the collection this node watches for changes.
            yield return base.Entity.Triggers;
        }

        protected override IEnumerable<ITreeNode> GetChildren()
        {
            foreach (ITrigger trigger in base.Entity.Triggers)
            {
                yield return new CopyableIdentifiableTreeNode(this, trigger);
            }
        }

        /// <summary>
        /// The base handler runs first. The Copy effect is added only when the source is
        /// "ProjectManager", the license check passes, Ctrl is held, and every dragged element is a
        /// trigger that CheckAddTriggerCopy accepts; otherwise the effects set by the base are left
        /// unchanged.
        /// </summary>
        public override void DragOver(DragEventArgs e)
        {
            base.DragOver(e);
            if (!e.Data.GetDataPresent("CF_DragSource") || e.Data.GetData("CF_DragSource") as string != "ProjectManager")
            {
                return;
            }

            if (!LMCouple.CheckLicense(LicenseType.Standard, false))
            {
                return;
            }

            IBaseElement[] domainElements = DragDropHelper.GetDomainElements(e.Data);
            if (!e.KeyStates.HasFlag(DragDropKeyStates.ControlKey))
            {
                return;
            }

            if (domainElements != null && domainElements.Length != 0 && domainElements.All((IBaseElement item) => item is ITrigger))
            {
                using UserTransaction userTransaction = UserTransactionManager.CreateTransaction("DragOver(ARView)", "DragOver(ARView)");
                if (domainElements.All((IBaseElement item) => base.Entity.CheckAddTriggerCopy((ITrigger)item)))
                {
                    e.Effects |= DragDropEffects.Copy;
                }
            }
        }

        public override void Drop(DragEventArgs e)
        {
            if (!e.Data.GetDataPresent("CF_DragSource") || e.Data.GetData("CF_DragSource") as string != "ProjectManager")
            {
                return;
            }

            if (!LMCouple.CheckLicense(LicenseType.Standard, false))
            {
                return;
            }

            bool isCopy = e.KeyStates.HasFlag(DragDropKeyStates.ControlKey);
            // The transaction name shows a paste when Ctrl is held and a reference change
            // otherwise.
            string name = Resources.SetTrefTransaction;
            if (isCopy)
            {
                name = Resources.PasteTransaction;
            }

            using UserTransaction userTransaction = UserTransactionManager.CreateTransaction("SetTypeTref(ARView)", name, UserTransactionType.ViewState);
            // The base drop runs inside the same transaction before any copying.
            base.Drop(e);
            IBaseElement[] domainElements = DragDropHelper.GetDomainElements(e.Data);
            // Copies are made only on a Ctrl drop where every element is a trigger accepted by
            // CheckAddTriggerCopy; a plain drop does only the base drop.
            if (domainElements != null && isCopy && domainElements.Length != 0 && domainElements.All(delegate (IBaseElement item)
            {
                ITrigger trigger = item as ITrigger;
                return trigger != null && base.Entity.CheckAddTriggerCopy(trigger);
            }))
            {
                foreach (ITrigger trigger in domainElements.OfType<ITrigger>())
                {
                    base.Entity.AddTriggerCopy(trigger);
                }
            }
        }

        public override void ModifyContextMenu(System.Windows.Controls.ItemCollection contextMenuItems)
        {
            base.ModifyContextMenu(contextMenuItems);

            var newMenu = MenuHelper.InsertMenuItem(contextMenuItems, 0, Resources.New);
            base.AddMenuItem(newMenu.Items, Resources.Trigger, AddNewTrigger, null);
        }

        private object AddNewTrigger()
        {
            // The new trigger is returned to the menu helper that invoked this callback.
            return base.Entity.Triggers.AddNew(true);
        }
    }
}
