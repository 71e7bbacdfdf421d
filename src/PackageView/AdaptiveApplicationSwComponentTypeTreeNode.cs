/*
 * Shows an adaptive application software component type as a tree node whose children are nodes
 * for its mapped executables, followed by the children the base class supplies. It subscribes to a
 * static property-change event for the ApplicationTypeTref of every root software component
 * prototype. It refreshes when a changed reference concerns this component or one of its shown
 * executables. Drag-and-drop from the project manager maps executables to this component by
 * setting their root application type reference, and asks the user before taking over an
 * executable mapped elsewhere. The context menu adds commands to create executables and ports and
 * to open the adaptive VEcu wizard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using torneTec.SystemDesk.Components.ARView.Messages;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.ApplicationStructure;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    /// <summary>
    /// The type parameter types Entity as the concrete adaptive component interface, so
    /// Executables, Ports and OwningPackage can be used without casts.
    /// </summary>
    internal class AdaptiveApplicationSwComponentTypeTreeNode<TAdaptiveApplicationSwComponentType> : BaseSwComponentTypeTreeNode<TAdaptiveApplicationSwComponentType>
      where TAdaptiveApplicationSwComponentType : class, IAdaptiveApplicationSwComponentType
    {
        /// <summary>
        /// Initializes a new instance of a node for an AdaptiveApplicationSwComponentType element.
        /// </summary>
        public AdaptiveApplicationSwComponentTypeTreeNode(ITreeNode owner, TAdaptiveApplicationSwComponentType entity)
          : base(owner, entity)
        {
        }

        /// <inheritdoc />
        public override void ConnectEvents()
        {
            base.ConnectEvents();
            // The event is static and raised for changes on any prototype, so the handler filters
            // by itself; the static event keeps this node referenced until DisconnectEvents
            // removes the handler.
            RootSwComponentPrototypeStatic.ApplicationTypeTref.PropertyChanged += ExecutablesApplicationTypeTrefOnPropertyChanged;
        }

        /// <inheritdoc />
        public override void DisconnectEvents()
        {
            // Unsubscribes before the base disconnects, the reverse of the order in ConnectEvents.
            RootSwComponentPrototypeStatic.ApplicationTypeTref.PropertyChanged -= ExecutablesApplicationTypeTrefOnPropertyChanged;
            base.DisconnectEvents();
        }

        private void ExecutablesApplicationTypeTrefOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Senders that are not root prototypes are ignored.
            if (!(sender is IRootSwComponentPrototype rootSwComponent))
            {
                return;
            }

            // The first test catches a mapping to this component, and the second catches a
            // prototype of an executable that is already shown. For example, an executable moved
            // from this component to another fails the first test but passes the second, so this
            // node still refreshes.
            if (rootSwComponent.ApplicationTypeTref.Value == Entity || Children.OfType<MappedExecutableTreeNode>().Any(node => node.Entity == rootSwComponent.Owner))
            {
                RefreshData();
            }
        }

        protected override IEnumerable<ITreeNode> GetChildren()
        {
            // Mapped executables come first and ports follow, the order that SortChildren keeps.
            foreach (IExecutable executable in Entity.Executables)
            {
                // Each call builds fresh nodes from the current Executables collection.
                yield return new MappedExecutableTreeNode(this, executable);
            }

            foreach (var child in base.GetChildren())
            {
                yield return child;
            }
        }

        protected override void AddChildElement(object entity)
        {
            // The executable node is added first, so it lands before anything the base adds for
            // the same call.
            if (entity is IExecutable executable)
            {
                Children.Add(new MappedExecutableTreeNode(this, executable));
            }

            // Always runs, including after an executable was handled, so the base can still add
            // its own nodes.
            base.AddChildElement(entity);
        }

        /// <summary>
        /// The mapped executable nodes stay first, in their order, and the port nodes follow,
        /// ordered by name.
        /// </summary>
        public override void SortChildren()
        {
            // Lists with fewer than two children are already in order, and unloaded nodes have
            // nothing to sort.
            if (IsLoaded && Children != null && Children.Count > 1)
            {
                // Executables keep their current relative order and ports are sorted by
                // DisplayName. For example, children E1, E2, port "b", port "a" become E1, E2,
                // "a", "b".
                List<ITreeNode> mappedExecutables = Children.Where(child => child is MappedExecutableTreeNode).ToList();
                List<ITreeNode> sortedPorts = Children.Where(child => child is PortPrototypeTreeNode).OrderBy(child => child.DisplayName).ToList();

                // The list is rebuilt from the two copies taken above, because they are
                // materialized before clearing.
                Children.Clear();
                mappedExecutables.Concat(sortedPorts).ToList().ForEach(e => Children.Add(e));

                ClearSorting();
            }
        }

        /// <summary>
        /// A stored sorting for the owner wins, and otherwise a default is built.
        /// </summary>
        protected override IList<Guid> GetSorting(IBaseElement owner) 
        {
            // check if there is already a sorting defined and use it else make the default sorting.
            IEnumerable<Guid> sortedGuidList = ARViewPart.GetSorting(owner);

            if (sortedGuidList == default)
            {
                // The default lists only port node Ids by display name; executable nodes are not
                // part of it.
                sortedGuidList = Children.Where(child => child is PortPrototypeTreeNode).OrderBy(child => child.DisplayName ).Select(child => child.Id);
            }

            // The default query is deferred, so ToList reads Children at this point.
            return sortedGuidList.ToList();
        }

        public override void DragOver(DragEventArgs e)
        {
            base.DragOver(e);

            // Only drags tagged with the string "ProjectManager" are handled; for others the
            // effect set by base.DragOver stands.
            if (!e.Data.GetDataPresent("CF_DragSource") || (e.Data.GetData("CF_DragSource") as string != "ProjectManager"))
            {
                return;
            }

            if (!LMCouple.CheckLicense(LicenseType.DragOperation, false))
            {
                return;
            }

            IBaseElement[] transferredEntities = DragDropHelper.GetDomainElements(e.Data);

            if (transferredEntities == null || transferredEntities.Length == 0)
            {
                return;
            }

            using (UserTransactionManager.CreateTransaction("DragOver(ARView)", "DragOver(ARView)", UserTransactionType.IndirectObservable, false, false))
            {
                // A single element that is not an unmapped executable from the same RootAutosar
                // blocks the link for the whole drag. Effects is assigned here rather than
                // combined with the base result.
                if (transferredEntities.All(item => item is IExecutable executable && !Entity.Executables.Contains(executable) && executable.RootAutosar == Entity.RootAutosar))
                {
                    e.Effects = DragDropEffects.Link;
                }
            }
        }

        public override void Drop(DragEventArgs e)
        {
            base.Drop(e);

            if (!e.Data.GetDataPresent("CF_DragSource") || (e.Data.GetData("CF_DragSource") as string != "ProjectManager"))
            {
                return;
            }

            if (!LMCouple.CheckLicense(LicenseType.DragOperation, false))
            {
                return;
            }

            IBaseElement[] transferredEntities = DragDropHelper.GetDomainElements(e.Data);

            if (transferredEntities == null || transferredEntities.Length == 0)
            {
                return;
            }

            // All mappings of one drop share a single observable transaction.
            using (var transaction = UserTransactionManager.CreateTransaction("SetRef(ARView)", torneTec.SystemDesk.Components.ARView.Properties.Resources.SetTrefTransaction, UserTransactionType.Observable, false, false))
            {
                // Dropped elements that are not executables are skipped.
                foreach (IExecutable executable in transferredEntities.Where(entity => entity is IExecutable).Select(entity => (IExecutable)entity))
                {
                    // Executables already mapped to this component are left alone.
                    if (!Entity.Executables.Contains(executable))
                    {
                        if (executable.GetRootApplicationTypeTref() != default)
                        {
                            // Any answer other than Yes skips only this executable; the remaining
                            // ones are still mapped.
                            if (ArViewMessages.ExecutableAlreadyMappedMessage(executable.ShortName.Value, executable.GetRootApplicationTypeTref().ShortName.Value, Entity.ShortName.Value).Submit().Display().DialogResult != DialogResultCode.Yes)
                            {
                                continue;
                            }
                        }

                        // Setting the reference raises the static ApplicationTypeTref event, and
                        // the handler above refreshes this node.
                        executable.SetRootApplicationTypeTref(Entity);
                    }                   
                }
            }
        }

        /// <inheritdoc />
        public override void ModifyContextMenu(System.Windows.Controls.ItemCollection contextMenuItems)
        {
            base.ModifyContextMenu(contextMenuItems);

            // With these insert positions the menu starts with New, then Create Adaptive VEcu,
            // then a separator, followed by the base items.
            var newMenu = MenuHelper.InsertMenuItem(contextMenuItems, 0, Properties.Resources.New);
            AddMenuItem(newMenu.Items, Properties.Resources.Executable, AddNewExecutable, CheckAddNewExecutable);
            MenuHelper.AddSeparator(newMenu.Items);
            // Port items pass no check function, unlike the executable item.
            AddMenuItem(newMenu.Items, Properties.Resources.PortPrototypeP, AddNewPPortPrototype, null);
            AddMenuItem(newMenu.Items, Properties.Resources.PortPrototypeR, AddNewRPortPrototype, null);
            AddMenuItem(newMenu.Items, Properties.Resources.PortPrototypePR, AddNewPRPortPrototype, null);

            MenuHelper.InsertMenuItem(contextMenuItems, 1, Properties.Resources.CreateAdaptiveVEcu, CreateAdaptiveVEcu_Click, ContextMenuIcons.CreateAdaptiveVEcu);
            MenuHelper.InsertSeparator(contextMenuItems, 2);
        }

        private object AddNewExecutable()
        {
            // The executable is created in the component's own package and mapped to this
            // component at once, so it appears as a child.
            var newExecutable = Entity.OwningPackage.Elements.AddNewExecutable(true);
            newExecutable.SetRootApplicationTypeTref(Entity);

            return newExecutable;
        }

        private ElementCheckResult CheckAddNewExecutable()
        {
            return Entity.OwningPackage.Elements.CheckAddNewExecutable();
        }

        private void CreateAdaptiveVEcu_Click(object sender, RoutedEventArgs e)
        {
            SystemConfiguratorComponentAccess.SystemConfigurator.OpenCreateAdaptiveVEcuWizard(Entity);

            // The click handler can be called without event arguments; it marks a real routed
            // event as handled.
            if (e != default)
            {
                e.Handled = true;
            }
        }

        private object AddNewPPortPrototype()
        {
            return Entity.Ports.AddNewPPortPrototype(true);
        }

        private object AddNewRPortPrototype()
        {
            return Entity.Ports.AddNewRPortPrototype(true);
        }

        private object AddNewPRPortPrototype()
        {
            return Entity.Ports.AddNewPRPortPrototype(true);
        }
    }
}
