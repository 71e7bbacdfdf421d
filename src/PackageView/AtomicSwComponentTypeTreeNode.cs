/*
 * A package-view tree node for an atomic software component type that shows the component's
 * internal behaviors as children alongside the nodes the base class supplies, and lets the user
 * create, drag in or paste internal behaviors. GetChildren builds the first child list,
 * GetObservedCollections adds the internal behaviors to the watched collections, and
 * AddChildElement turns a newly added entity into a node. Sorting and GetSorting both use one
 * default order: internal-behavior nodes first, then port-prototype nodes, each group by display
 * name. Drag-over and CanPaste accept an internal-behavior copy only while the component has none
 * and CheckAddInternalBehaviorCopy agrees, testing inside temporary transactions; Drop and Paste
 * make their changes inside standard transactions.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using DevExpress.Mvvm.Native;
using torneTec.SystemDesk.ComponentFoundation;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.Services;
using torneTec.SystemDesk.GuiFoundation.Commands;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;
using torneTec.SystemDesk.GuiFoundation.Icons;
using torneTec.SystemDesk.Components.ARView.Properties;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    /// <summary>
    /// Generic over the concrete atomic component type, so Entity is typed as that component and
    /// its InternalBehaviors and Ports are reachable directly.
    /// </summary>
    internal class AtomicSwComponentTypeTreeNode<TAtomicSwComponentType> :
        BaseSwComponentTypeTreeNode<TAtomicSwComponentType>
        where TAtomicSwComponentType : class, IAtomicSwComponentType
    {
        public AtomicSwComponentTypeTreeNode(ITreeNode owner, TAtomicSwComponentType entity) : base(owner, entity)
        {
        }

        /// <summary>
        /// An internal behavior gets its own node here, and the entity is still passed to the base
        /// so that the base handling runs for every entity, whatever its kind.
        /// </summary>
        protected override void AddChildElement(object entity)
        {
            ISwcInternalBehavior internalBehaviourEntity = entity as ISwcInternalBehavior;
            if (internalBehaviourEntity != null)
            {
                Children.Add(new SwcInternalBehaviorTreeNode(this, internalBehaviourEntity));
            }
            base.AddChildElement(entity);
        }

        protected override IEnumerable<INotifyCollectionChanged> GetObservedCollections()
        {
            // Appending the internal behaviors means changes to that collection are observed
            // together with the collections the base class already watches.
            return base.GetObservedCollections().Append(Entity.InternalBehaviors);
        }

        protected override IEnumerable<ITreeNode> GetChildren()
        {
            // Internal behaviors are yielded before the base children, so on first load they
            // appear above everything else.
            foreach (ISwcInternalBehavior intBehavior in Entity.InternalBehaviors)
            {
                yield return new SwcInternalBehaviorTreeNode(this, intBehavior);
            }

            foreach (ITreeNode childNode in base.GetChildren())
            {
                yield return childNode;
            }
        }

        public override void SortChildren()
        {
            // Only a loaded node with two or more children is reordered; with zero or one child
            // nothing changes.
            if (IsLoaded && Children != null && Children.Count > 1)
            {
                List<ITreeNode> internalBehaviorNodes = Children
                    .Where(child => child is SwcInternalBehaviorTreeNode)
                    .OrderBy(child => child.DisplayName)
                    .ToList();
                List<ITreeNode> portPrototypeNodes = Children
                    .Where(child => child is PortPrototypeTreeNode)
                    .OrderBy(child => child.DisplayName)
                    .ToList();

                // Only the two collected groups are added back. For example, children P2, IB, P1
                // become IB, P1, P2, and a child of any other node type is not re-added.
                Children.Clear();
                internalBehaviorNodes.Concat(portPrototypeNodes).ForEach(e => Children.Add(e));

                this.ClearSorting();
            }
        }

        protected override IList<Guid> GetSorting(IBaseElement owner)
        {
            // A stored order for this owner wins. Without one, the default order is built with the
            // same grouping and name ordering as SortChildren.
            IEnumerable<Guid> guids = ARViewPart.GetSorting(owner);
            if (guids == null)
            {
                IEnumerable<Guid> ibGuids =
                    Children
                    .Where(child => child is SwcInternalBehaviorTreeNode)
                    .OrderBy(child => child.DisplayName)
                    .Select(child => child.Id);
                IEnumerable<Guid> portGuids =
                    Children
                    .Where(child => child is PortPrototypeTreeNode)
                    .OrderBy(child => child.DisplayName)
                    .Select(child => child.Id);
                guids = ibGuids.Concat(portGuids).ToList();
            }
            // ToList returns a new list, whether the order came from storage or was just built.
            return guids.ToList();
        }

        public override void ModifyContextMenu(System.Windows.Controls.ItemCollection contextMenuItems)
        {
            base.ModifyContextMenu(contextMenuItems);

            // The New submenu goes to position 0, followed by the wizard item at 1, the
            // init-values item at 2 and a separator at 3. Together they sit above whatever items
            // the base call added.
            var newMenu = MenuHelper.InsertMenuItem(contextMenuItems, 0, Properties.Resources.New);
            AddMenuItem(newMenu.Items, Properties.Resources.SwcInternalBehavior, AddInternalBehavior, null);
            MenuHelper.AddSeparator(newMenu.Items);
            AddMenuItem(newMenu.Items, Properties.Resources.PortPrototypeP, AddPPortPrototype, null);
            AddMenuItem(newMenu.Items, Properties.Resources.PortPrototypeR, AddRPortPrototype, null);
            AddMenuItem(newMenu.Items, Properties.Resources.PortPrototypePR, AddPRPortPrototype, null);

            MenuHelper.InsertMenuItem(contextMenuItems, 1, Properties.Resources.OpenCreateVEcuWizard, OpenCreateVEcuWizard_Click, ContextMenuIcons.OpenCreateVEcuWizard);
            MenuHelper.InsertMenuItem(contextMenuItems, 2, Properties.Resources.CreateInternalInitValues, CreateInternalInitValues);
            MenuHelper.InsertSeparator(contextMenuItems, 3);
        }

        private void OpenCreateVEcuWizard_Click(object sender, RoutedEventArgs e)
        {
            SystemConfiguratorComponentAccess.SystemConfigurator.OpenCreateVEcuWizard(Entity);
            // The event arguments may be null here, so Handled is set only when they are present.
            if (e != null)
            {
                e.Handled = true;
            }
        }

        private void CreateInternalInitValues(object sender, RoutedEventArgs e)
        {
            using (UserTransactionManager.CreateTransaction("CreateInternalInitValues",
                Properties.Resources.CreateInternalInitValuesTransaction, UserTransactionType.Standard, true, false))
            {
                // Only the first internal behavior is used. At least one must exist, because LINQ
                // First throws on an empty sequence.
                Entity.InternalBehaviors.First().CreateInternalInitValuesForCompoundPrimitiveParameters();
            }

            e.Handled = true;
        }

        public override void DragOver(DragEventArgs e)
        {
            base.DragOver(e);

            // Only drags that carry the string "ProjectManager" under the CF_DragSource format are
            // considered. For all other drags, the effects set by the base call stay as they are.
            if (!e.Data.GetDataPresent("CF_DragSource") ||
                (e.Data.GetData("CF_DragSource") as string) != "ProjectManager")
            {
                return;
            }

            // A SystemConfigurator license is also required. Without one, the base result stands.
            if (!LMCouple.CheckLicense(LicenseType.SystemConfigurator, false))
            {
                return;
            }

            IBaseElement[] draggedElements = DragDropHelper.GetDomainElements(e.Data);

            // Copy is offered only when Ctrl is held, the component has no internal behavior yet,
            // and exactly one dragged element is an internal behavior.
            if (e.KeyStates.HasFlag(DragDropKeyStates.ControlKey))
            {
                if (!Entity.InternalBehaviors.Any())
                {
                    if (draggedElements != null && draggedElements.Length == 1)
                        if (draggedElements.First() is ISwcInternalBehavior ibElement)
                        {
                            using (UserTransactionManager.CreateTransaction("DragOver(ARView)", "DragOver(ARView)",
                                UserTransactionType.Temporary, false, false))
                            {
                                // The copy is tested inside a temporary transaction. On success,
                                // Copy is OR-ed into the effects the base already set.
                                if (Entity.CheckAddInternalBehaviorCopy(ibElement))
                                {
                                    e.Effects |= DragDropEffects.Copy;
                                }
                            }
                        }
                }
            }
        }

        public override void Drop(DragEventArgs e)
        {
            // Drop applies the same source and license gates as DragOver, so drops from elsewhere
            // are left to the base call alone.
            base.Drop(e);

            if (!e.Data.GetDataPresent("CF_DragSource") ||
                (e.Data.GetData("CF_DragSource") as string) != "ProjectManager")
            {
                return;
            }

            if (!LMCouple.CheckLicense(LicenseType.SystemConfigurator, false))
            {
                return;
            }

            using (UserTransactionManager.CreateTransaction("AddElement(ARView)",
                Properties.Resources.PasteTransaction, UserTransactionType.Standard, true, false))
            {
                IBaseElement[] draggedElements = DragDropHelper.GetDomainElements(e.Data);
                if (e.KeyStates.HasFlag(DragDropKeyStates.ControlKey))
                {
                    // These are the same conditions as in DragOver, but the drop does not call
                    // CheckAddInternalBehaviorCopy again.
                    if (!Entity.InternalBehaviors.Any())
                    {
                        if (draggedElements != null && draggedElements.Length == 1)
                            if (draggedElements.First() is ISwcInternalBehavior)
                            {
                                // The array was just checked to hold one internal behavior, so
                                // this loop runs exactly once.
                                foreach (ISwcInternalBehavior internalBehavior in draggedElements.OfType<ISwcInternalBehavior>())
                                {
                                    Entity.AddInternalBehaviorCopy(internalBehavior);
                                }
                            }
                    }
                }

                // Handled is set for every licensed project-manager drop, even when no copy was
                // made.
                e.Handled = true;
            }
        }

        public override bool CanPaste
        {
            get
            {
                IDictionary<Guid, IBaseElement> clipboardData =
                    ServiceProvider.TryGetService<IProjectClipboardService>().GetData();
                // A null or empty clipboard returns false directly, without asking the base.
                if (clipboardData == null || clipboardData.Count < 1)
                    return false;

                using (UserTransactionManager.CreateTransaction("CompatibilityCheck(ARView)",
                    Properties.Resources.CompatibilityCheck, UserTransactionType.Temporary, true, false))
                {
                    // True comes from here only if the component has no internal behavior, the
                    // clipboard holds exactly one internal behavior, and the check passes. Every
                    // other case falls back to base.CanPaste.
                    if (!Entity.InternalBehaviors.Any()
                        && clipboardData.Values.OfType<ISwcInternalBehavior>().Count() == 1)
                    {
                        if (Entity.CheckAddInternalBehaviorCopy(clipboardData.Values.OfType<ISwcInternalBehavior>()
                            .First()))
                            return true;
                    }
                }

                return base.CanPaste;
            }
        }

        public override void Paste()
        {
            IDictionary<Guid, IBaseElement> clipboardData =
                ServiceProvider.TryGetService<IProjectClipboardService>().GetData();
            // With a null or empty clipboard, base.Paste is skipped as well.
            if (clipboardData == null || clipboardData.Count < 1)
                return;

            using (UserTransactionManager.CreateTransaction("AddElementCopy(ARView)",
                Properties.Resources.PasteTransaction, UserTransactionType.Standard, true, false))
            {
                // The first internal behavior on the clipboard is copied without repeating the
                // CanPaste checks. Afterwards, base.Paste runs over the same clipboard.
                ISwcInternalBehavior internalBehavior = clipboardData.Values.OfType<ISwcInternalBehavior>().FirstOrDefault();
                if (internalBehavior != null) Entity.AddInternalBehaviorCopy(internalBehavior);
            }

            base.Paste();
        }

        /// <summary>
        /// Callbacks for the New submenu: each creates one element in the matching component
        /// collection and returns it.
        /// </summary>
        private object AddInternalBehavior()
        {
            return Entity.InternalBehaviors.AddNew(true);
        }

        private object AddPPortPrototype()
        {
            return Entity.Ports.AddNewPPortPrototype();
        }

        private object AddRPortPrototype()
        {
            return Entity.Ports.AddNewRPortPrototype();
        }

        private object AddPRPortPrototype()
        {
            return Entity.Ports.AddNewPRPortPrototype();
        }
    }
}
