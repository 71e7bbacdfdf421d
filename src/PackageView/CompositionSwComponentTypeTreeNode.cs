/*
 * Tree node for a composition software component type in the package view. It builds child nodes
 * for the composition's diagrams, mapped executables, component prototypes and ports. It keeps
 * those four groups in that order when building, inserting, sorting and moving children, and it
 * refreshes when a root prototype's type reference changes to or from this composition. Paste, and
 * drag-and-drop from the project manager, either copy prototypes, ports or diagrams into the
 * composition (Ctrl held) or link component types as new prototypes and map executables to it,
 * each inside a user transaction. The context menu adds creation entries, diagram and wizard
 * commands, and ComSpec and data type mapping set propagation.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using DevExpress.Mvvm.Native;
using torneTec.SystemDesk.ComponentFoundation;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.ApplicationStructure;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.Diagram;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.Services;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;
using torneTec.SystemDesk.GuiFoundation.ViewModels.ContextMenus;
using torneTec.SystemDesk.Components.ARView.Messages;
using torneTec.SystemDesk.SystemAnalysis.ComSpecPropagation;
using torneTec.SystemDesk.Components.ARView.Dialogs;
using LMCoupleAccess = torneTec.SystemDesk.LMCouple.LMCouple;
using DialogManagerComponentAccess = torneTec.SystemDesk.ComponentFoundation.ComponentAccess<torneTec.SystemDesk.GuiFoundation.ViewModels.Dialogs.IDialogManager>;
using SystemConfiguratorComponentAccess = torneTec.SystemDesk.ComponentFoundation.ComponentAccess<torneTec.SystemDesk.SystemConfigurator.ExportedTypes.ISystemConfigurator>;
using DiagramManagerComponentAccess = torneTec.SystemDesk.ComponentFoundation.ComponentAccess<torneTec.SystemDesk.DiagramManager.ExportedTypes.IDiagramManager>;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    /// <summary>
    /// Entity is the composition this node shows; Children holds the child nodes, grouped as
    /// diagrams first, then executables, component prototypes and ports.
    /// </summary>
    internal class CompositionSwComponentTypeTreeNode : PackageableElementTreeNode<ICompositionSwComponentType>
    {
        /// <summary>
        /// Passes owner and entity to the base; the extra event wiring happens later in
        /// ConnectEvents.
        /// </summary>
        public CompositionSwComponentTypeTreeNode(TreeNode owner, ICompositionSwComponentType entity) : base(owner, entity)
        {
        }

        /// <summary>
        /// Must be paired with DisconnectEvents, because the handler below is attached to a static
        /// event rather than to the entity.
        /// </summary>
        public override void ConnectEvents()
        {
            base.ConnectEvents();
            // The static descriptor reports the type reference of every root component prototype
            // in the model; the handler filters for executables that concern this composition.
            RootSwComponentPrototypeStatic.ApplicationTypeTref.PropertyChanged += ExecutablesApplicationTypeTrefOnPropertyChanged;
        }

        public override void DisconnectEvents()
        {
            // Detached before the base disconnects, so the static event no longer holds this node.
            RootSwComponentPrototypeStatic.ApplicationTypeTref.PropertyChanged -= ExecutablesApplicationTypeTrefOnPropertyChanged;
            base.DisconnectEvents();
        }

        /// <summary>
        /// Refreshes when the changed prototype now points to this composition, or when its owner
        /// is an executable already listed under it, so newly mapped and unmapped executables both
        /// update the children.
        /// </summary>
        private void ExecutablesApplicationTypeTrefOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Senders that are not root prototypes are ignored.
            var rootSwComponentPrototype = sender as IRootSwComponentPrototype;
            if (rootSwComponentPrototype == null)
            {
                return;
            }

            // Example: an executable listed here is remapped to another composition; the new
            // reference no longer equals Entity, but its owner matches an existing
            // MappedExecutableTreeNode, so the node still refreshes and drops it.
            if (rootSwComponentPrototype.ApplicationTypeTref.Value == Entity ||
                    Children.OfType<MappedExecutableTreeNode>().Any(node => node.Entity == rootSwComponentPrototype.Owner))
            {
                RefreshData();
            }
        }

        /// <summary>
        /// The paste entry is always offered; CanPaste decides for the current clipboard content
        /// whether pasting is possible.
        /// </summary>
        public override bool HasPasteMenu
        {
            get { return true; }
        }

        public override bool CanPaste
        {
            get
            {
                // An absent or empty project clipboard rules out pasting before any other check.
                var projectClipboardService = ServiceProvider.TryGetService<IProjectClipboardService>();
                var baseElements = projectClipboardService.GetData();
                if (baseElements == null || baseElements.Count < 1)
                {
                    return false;
                }

                // When a data object is present, its stored root id must equal this composition's
                // AUTOSAR root id, so elements copied under another root are refused.
                if (ClipboardManager.CheckGetDataObject())
                {
                    if (!Entity.RootAutosar.SdId.Equals(ClipboardManager.GetDataFromDataObject("CF_AutosarRootId")))
                    {
                        return false;
                    }
                }
                
                // The type checks on clipboard elements run inside a read-only transaction.
                using (UserTransactionManager.CreateTransaction("CompatibilityCheck(ARView)", Properties.Resources.CompatibilityCheck, UserTransactionType.ReadOnly))
                {
                    // A single component prototype or port prototype in the clipboard is enough to
                    // allow pasting, whatever else is in it.
                    if (baseElements.Values.OfType<ISwComponentPrototype>().Any()
                        || baseElements.Values.OfType<IPortPrototype>().Any())
                    {
                        return true;
                    }
                    
                    // Diagrams may only be pasted back into the composition they were copied from;
                    // the data object carries a map from each copied entity id to its owner id.
                    if (baseElements.Values.OfType<IGraphicalCompositionDiagram>().Any())
                    {
                        var entityToOwnerIds = ClipboardManager.GetDataFromDataObject("CF_EntityToOwnerIds") as Dictionary<Guid, Guid>;
                        if (entityToOwnerIds == null)
                        {
                            return false;
                        }

                        // Example: a diagram with id D copied from composition C puts D -> C into
                        // the map; pasting into C finds a clipboard element with SdId D whose
                        // owner is C's SdId and gives true, while any other composition gives
                        // false.
                        return baseElements.Values.Any(
                            baseElement => entityToOwnerIds.Any(
                                entityToOwnerId => baseElement.SdId == entityToOwnerId.Key &&
                                                        entityToOwnerId.Value == Entity.SdId)
                            );
                    }

                    // The clipboard holds neither prototypes, ports nor diagrams.
                    return false;
                }
            }
        }

        /// <summary>
        /// Copies clipboard elements into the composition within one transaction, grouped by kind:
        /// component prototypes first, then ports, then diagrams; elements of any other type are
        /// skipped.
        /// </summary>
        public override void Paste()
        {
            // Returns without opening a transaction when the clipboard is empty.
            var data = ServiceProvider.TryGetService<IProjectClipboardService>().GetData();
            if (data == null || data.Count < 1)
            {
                return;
            }

            using (UserTransactionManager.CreateTransaction("AddElementCopy(ARView)", Properties.Resources.PasteTransaction))
            {
                foreach (var swComponentPrototype in data.Where(item => item.Value is ISwComponentPrototype).Select(item => (ISwComponentPrototype)item.Value))
                {
                    Entity.AddSwComponentPrototypeCopy(swComponentPrototype);
                }

                foreach (var portPrototype in data.Where(item => item.Value is IPortPrototype).Select(item => (IPortPrototype)item.Value))
                {
                    Entity.AddPortPrototypeCopy(portPrototype);
                }

                foreach (var diagram in data.Where(item => item.Value is IGraphicalCompositionDiagram).Select(item => (IGraphicalCompositionDiagram)item.Value))
                {
                    Entity.AddGraphicalCompositionDiagramCopy(diagram);
                }

                return;
            }
        }

        /// <summary>
        /// Sets the allowed drag effect: Copy for Ctrl-drags of prototypes, ports or diagrams the
        /// composition accepts, Link for component types or executables; otherwise the effect left
        /// by the base call stands.
        /// </summary>
        public override void DragOver(System.Windows.DragEventArgs e)
        {
            base.DragOver(e);
            // Only drags whose data object marks the project manager as source are considered.
            if (!e.Data.GetDataPresent("CF_DragSource") || e.Data.GetData("CF_DragSource") as string != "ProjectManager")
            {
                return;
            }

            // Without the system analysis license nothing beyond the base effect is offered.
            if (!LMCoupleAccess.CheckLicense(LicenseType.SystemAnalysisFeatureSet, false))
            {
                return;
            }
            
            var draggedEntities = DragDropHelper.GetDomainElements(e.Data);
            var draggedTreeNodes = DragDropHelper.GetTreeNodes(e.Data);
            // Ctrl held means copy; each copy case needs every dragged element to be of that one
            // kind.
            if (e.KeyStates.HasFlag(DragDropKeyStates.ControlKey))
            {
                // Every dragged element must be a component prototype; the composition then checks
                // each copy inside a read-only transaction.
                if (draggedEntities != null && draggedEntities.Length != 0 && draggedEntities.All(item => item is ISwComponentPrototype))
                {
                    using (UserTransactionManager.CreateTransaction(
                                "DragOver(ARView)",
                                "DragOver(ARView)",
                                UserTransactionType.ReadOnly,
                                false))
                    {
                            if (draggedEntities.All(item => Entity.CheckAddComponentCopy((ISwComponentPrototype)item)))
                        {
                            // Copy is added with |= so effects set by the base call are kept, and
                            // the return skips the link checks below.
                            e.Effects |= DragDropEffects.Copy;
                            return;
                        }
                    }
                }

                if (draggedEntities != null && draggedEntities.Length != 0 && draggedEntities.All(item => item is IPortPrototype))
                {
                    using (UserTransactionManager.CreateTransaction(
                            "DragOver(ARView)",
                            "DragOver(ARView)",
                            UserTransactionType.ReadOnly,
                            false))
                    {
                        if (draggedEntities.All(item => Entity.CheckAddPortCopy((IPortPrototype)item)))
                        {
                            e.Effects |= DragDropEffects.Copy;
                            return;
                        }
                    }
                }

                // A diagram copy also needs a dragged tree node whose owner node carries the same
                // Tag as this node.
                if (draggedEntities != null && draggedEntities.Length != 0 &&
                    draggedEntities.All(item => item is IGraphicalCompositionDiagram && draggedTreeNodes.OfType<BaseElementTreeNode>().Any(treeNode => ((treeNode.Owner as BaseElementTreeNode)?.Tag == Tag))))
                {
                    using (UserTransactionManager.CreateTransaction(
                            "DragOver(ARView)",
                            "DragOver(ARView)",
                            UserTransactionType.ReadOnly,
                            false))
                    {
                        if (draggedEntities.All(item => Entity.CheckAddGraphicalCompositionDiagramCopy((IGraphicalCompositionDiagram)item)))
                        {
                            e.Effects |= DragDropEffects.Copy;
                            return;
                        }
                    }
                }
            }

            // Reached for plain drags and for Ctrl-drags that matched no copy case.
            if (draggedEntities != null && draggedEntities.Length != 0)
            {
                using (UserTransactionManager.CreateTransaction(
                        "DragOver(ARView)",
                        "DragOver(ARView)",
                        UserTransactionType.ReadOnly,
                        false))
                {
                    // Link needs every dragged item to be a component type the composition accepts
                    // as a new prototype; a single other item rejects this case. The assignment
                    // replaces any earlier effect.
                    if (draggedEntities.All(item => item is ISwComponentType && Entity.CheckAddNewComponentPrototype((ISwComponentType)item)))
                    {
                        e.Effects = DragDropEffects.Link;
                    }

                    // Executables are linkable only for adaptive or neutral compositions, when
                    // none of them is already mapped here and all share this AUTOSAR root; this
                    // check can set Link even when the one above did not.
                    if (Entity.IsAdaptiveOrNeutral() && draggedEntities.All(item => item is IExecutable && !Entity.Executables.Contains((IExecutable)item) && ((IExecutable)item).RootAutosar == Entity.RootAutosar))
                    {
                        e.Effects = DragDropEffects.Link;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors DragOver: with Ctrl it copies the first matching kind and returns; otherwise, or
        /// when no copy case matched, it adds component types as new prototypes and then maps
        /// executables in a separate transaction.
        /// </summary>
        public override void Drop(System.Windows.DragEventArgs e)
        {
            if (!e.Data.GetDataPresent("CF_DragSource") || e.Data.GetData("CF_DragSource") as string != "ProjectManager")
            {
                return;
            }

            if (!LMCoupleAccess.CheckLicense(LicenseType.SystemAnalysisFeatureSet, false))
            {
                return;
            }

            // The Ctrl state picks both the transaction label and whether the copy branches are
            // tried.
            var isCopy = e.KeyStates.HasFlag(DragDropKeyStates.ControlKey);
            var transactionLabel = Properties.Resources.AddElementsTransaction;
            if (isCopy)
            {
                transactionLabel = Properties.Resources.PasteTransaction;
            }

            var draggedEntities = DragDropHelper.GetDomainElements(e.Data);
            var draggedTreeNodes = DragDropHelper.GetTreeNodes(e.Data);

            if (draggedEntities != null && draggedEntities.Length != 0)
            {
                using (UserTransactionManager.CreateTransaction("AddElement(ARView)", transactionLabel))
                {
                    if (isCopy)
                    {
                        // Each copy branch runs only when every dragged element is of its kind and
                        // passes its check; it then returns, closing the transaction and skipping
                        // the executable mapping below.
                        if (draggedEntities.Length != 0 && draggedEntities.All(item => item is ISwComponentPrototype && Entity.CheckAddComponentCopy((ISwComponentPrototype)item)))
                        {
                            foreach (var swComponentPrototype in draggedEntities.OfType<ISwComponentPrototype>())
                            {
                                Entity.AddComponentCopy(swComponentPrototype);
                            }
                            return;
                        }

                        if (draggedEntities.Length != 0 && draggedEntities.All(item => item is IPortPrototype && Entity.CheckAddPortCopy((IPortPrototype)item)))
                        {
                            foreach (var portPrototype in draggedEntities.OfType<IPortPrototype>())
                            {
                                Entity.AddPortCopy(portPrototype);
                            }
                            return;
                        }

                        // Same Tag condition as in DragOver; the pattern variable lets the check
                        // use the cast diagram directly.
                        if (draggedEntities.Length != 0 && 
                            draggedEntities.All(item => item is IGraphicalCompositionDiagram diagram && 
                            draggedTreeNodes.OfType<BaseElementTreeNode>().Any(treeNode => ((treeNode.Owner as BaseElementTreeNode)?.Tag == Tag)) &&
                            Entity.CheckAddGraphicalCompositionDiagramCopy(diagram)))
                        {
                            foreach (var diagram in draggedEntities.OfType<IGraphicalCompositionDiagram>())
                            {
                                Entity.AddGraphicalCompositionDiagramCopy(diagram);
                            }
                            return;
                        }
                    }

                    // Items that are not component types are skipped; each component type goes to
                    // TryAddNewComponentPrototype.
                    foreach (var component in draggedEntities.Where(item => item is ISwComponentType).Select(item => (ISwComponentType)item))
                    {
                        Entity.TryAddNewComponentPrototype(component);
                    }
                }

                // Executables are mapped in their own read-write transaction, opened after the
                // first one has closed.
                using (UserTransactionManager.CreateTransaction("SetRef(ARView)", Properties.Resources.SetTrefTransaction, UserTransactionType.ReadWrite, false))
                {
                    foreach (var executable in draggedEntities.Where(item => item is IExecutable).Select(item => (IExecutable)item))
                    {
                        // Executables already mapped to this composition are left as they are.
                        if (!Entity.Executables.Contains(executable))
                        {
                            // An unmapped executable is mapped directly; one mapped to another
                            // composition is remapped only if the user answers Yes to the message
                            // naming the executable, its current composition and this one.
                            if (executable.GetRootApplicationTypeTref() == null || 
                                ArViewMessages
                                .ExecutableAlreadyMappedMessage(executable.ShortName.Value, executable.GetRootApplicationTypeTref().ShortName.Value, Entity.ShortName.Value)
                                .Submit().Display().DialogResult == DialogResultCode.Yes)
                            {
                                executable.SetRootApplicationTypeTref(Entity);
                            }
                        }
                    }
                }
                // The drop is marked handled whenever domain elements were dragged, even if none
                // was added.
                e.Handled = true;
        }
        }

        /// <summary>
        /// Adds one child node for an entity that appeared in an observed collection; entities of
        /// other types add nothing.
        /// </summary>
        protected override void AddChildElement(object entity)
        {
            var executable = entity as IExecutable;
            if (executable != null)
            {
                Children.Add(new MappedExecutableTreeNode(this, executable));
                return;
            }
            var component = entity as ISwComponentPrototype;
            if (component != null)
            {
                Children.Add(new SwComponentPrototypeTreeNode(this, component));
                return;
            }
            var port = entity as IPortPrototype;
            if (port != null)
            {
                Children.Add(new PortPrototypeTreeNode(this, port));
                return;
            }
            var diagram = entity as IGraphicalCompositionDiagram;
            if (diagram != null)
            {
                // Inserting at the current diagram count keeps diagrams on top: with two diagram
                // nodes, the new one goes to index 2, right after them and before the first
                // executable.
                int numberOfDiagrams = Children.OfType<GraphicalCompositionDiagramTreeNode>().Count();
                Children.Insert(numberOfDiagrams, new GraphicalCompositionDiagramTreeNode(this, diagram));
                return;
            }
        }

        /// <summary>
        /// Only diagrams, components and ports are watched here; executables reach the tree through
        /// the static ApplicationTypeTref handler and its RefreshData call.
        /// </summary>
        protected override IEnumerable<INotifyCollectionChanged> GetObservedCollections()
        {
            yield return Entity.CompositionDiagrams;
            yield return Entity.Components;
            yield return Entity.Ports;
        }

        /// <summary>
        /// Yields the child nodes lazily, one group after another.
        /// </summary>
        protected override IEnumerable<ITreeNode> GetChildren()
        {
            // GraphicalCompositionDiagrams are always above all other nodes
            foreach (var diagram in Entity.CompositionDiagrams)
            {
                yield return new GraphicalCompositionDiagramTreeNode(this, diagram);
            }

            // Executables follow the diagrams, then component prototypes, then ports; SortChildren
            // and GetSorting keep the same group order.
            foreach (var executable in Entity.Executables)
            {
                yield return new MappedExecutableTreeNode(this, executable);
            }

            foreach (var component in Entity.Components)
            {
                yield return new SwComponentPrototypeTreeNode(this, component);
            }

            foreach (var port in Entity.Ports)
            {
                yield return new PortPrototypeTreeNode(this, port);
            }
        }

        /// <summary>
        /// Sorts by display name within each group while keeping the group order, then calls
        /// ClearSorting.
        /// </summary>
        public override void SortChildren()
        {
            // Nothing to sort before loading or with fewer than two children.
            if (!IsLoaded || Children == null || Children.Count <= 1)
            {
                return;
            }

            // Each group is copied into a list before Children.Clear, because the queries read
            // Children and would yield nothing if evaluated afterwards.
            var diagramNodes = (from child in Children
                                where child is GraphicalCompositionDiagramTreeNode
                                orderby child.DisplayName
                                select child).ToList();

            var executableNodes = (from child in Children
                                   where child is MappedExecutableTreeNode
                                   orderby child.DisplayName
                                   select child).ToList();

            var componentNodes = (from child in Children
                                  where child is SwComponentPrototypeTreeNode
                                  orderby child.DisplayName
                                  select child).ToList();
            
            var portNodes = (from child in Children
                             where child is PortPrototypeTreeNode
                             orderby child.DisplayName
                             select child).ToList();

            Children.Clear();
            // Children of any other node type are not in these four lists and so are not added
            // back after the clear.
            diagramNodes.Concat(executableNodes).Concat(componentNodes).Concat(portNodes).ForEach(e => Children.Add(e));

            ClearSorting();
        }

        /// <summary>
        /// Returns the stored order of child ids for owner, or builds the default grouped,
        /// name-sorted order when none is stored; the result is always a new list.
        /// </summary>
        protected override IList<Guid> GetSorting(IBaseElement owner)
        {
            var sortingIds = ARViewPart.GetSorting(owner);

            // Default order is diagram, executable, component, port,
            // in case no sorting is found for the current displayed Node List
            if (sortingIds == null)
            {
                // These queries read Children, not owner, and only run when ToList is called
                // below.
                var orderedDiagrams = from child in Children
                                      where child is GraphicalCompositionDiagramTreeNode
                                      orderby child.DisplayName
                                      select child.Id;
                
                var orderedExecutables = from child in Children
                                         where child is MappedExecutableTreeNode
                                         orderby child.DisplayName
                                         select child.Id;

                var orderedComponents = from child in Children
                                        where child is SwComponentPrototypeTreeNode
                                        orderby child.DisplayName
                                        select child.Id;
                
                var orderedPorts = from child in Children
                                   where child is PortPrototypeTreeNode
                                   orderby child.DisplayName
                                   select child.Id;

                sortingIds = orderedDiagrams.Concat(orderedExecutables).Concat(orderedComponents).Concat(orderedPorts).ToList();
            }

            return sortingIds.ToList();
        }

        /// <summary>
        /// Diagram nodes use the base move; any other node can move up only while it stays below
        /// the diagram block.
        /// </summary>
        protected override void MoveUpChild(TreeNode child)
        {
            // The type test comes before the null check, so a null child falls through to the
            // exception.
            if (child is GraphicalCompositionDiagramTreeNode)
            {
                base.MoveUpChild(child);
                return;
            }
            if (child == null)
            {
                throw new ArgumentNullException(nameof(child));
            }
            if (!IsLoaded || Children == null || Children.Count < 2)
            {
                return;
            }

            int index = Children.IndexOf(child);
            if (index > 0)
            {
                var numberOfDiagrams = Children.OfType<GraphicalCompositionDiagramTreeNode>().Count();
                // Example: with two diagrams, a node at index 2 fails index > numberOfDiagrams and
                // stays first after the diagrams, while a node at index 3 moves to 2.
                if (index > numberOfDiagrams)
                {
                    Children.Move(index, index - 1);
                    // The sorting is saved only when a move actually happened.
                    SaveSorting();
                }
            }
        }

        /// <summary>
        /// Diagram nodes move down only within the diagram block; all other nodes use the base
        /// move.
        /// </summary>
        protected override void MoveDownChild(TreeNode child)
        {
            if (child is GraphicalCompositionDiagramTreeNode)
            {
                if (child == null)
                {
                    throw new ArgumentNullException(nameof(child));
                }
                if (!IsLoaded || Children == null || Children.Count < 2)
                {
                    return;
                }

                int index = Children.IndexOf(child);
                var numberOfDiagrams = Children.OfType<GraphicalCompositionDiagramTreeNode>().Count();
                // Example: with three diagrams, the ones at indices 0 and 1 can move down, but the
                // last one at index 2 stays, so it never swaps with the first executable.
                if (index < numberOfDiagrams - 1)
                {
                    Children.Move(index, index + 1);
                    SaveSorting();
                }
            }
            else
            {
                base.MoveDownChild(child);
            }
        }

        /// <summary>
        /// Inserts entries at fixed positions 0 to 10, ahead of the entries the base added: a New
        /// submenu, diagram openers, wizards and propagation commands, with separators between the
        /// groups.
        /// </summary>
        public override void ModifyContextMenu(System.Windows.Controls.ItemCollection contextMenuItems)
        {
            base.ModifyContextMenu(contextMenuItems);

            var newMenu = MenuHelper.InsertMenuItem(contextMenuItems, 0, Properties.Resources.New);
            // The last argument is a check delegate; only the executable entry has one.
            AddMenuItem(newMenu.Items, Properties.Resources.CompositionDiagram, AddDiagram, null);
            AddMenuItem(newMenu.Items, Properties.Resources.EmptyCompositionDiagram, AddEmptyDiagram, null);
            MenuHelper.AddSeparator(newMenu.Items);
            AddMenuItem(newMenu.Items, Properties.Resources.Executable, AddNewExecutable, CheckAddNewExecutable);
            MenuHelper.AddSeparator(newMenu.Items);
            AddMenuItem(newMenu.Items, Properties.Resources.PortPrototypeP, AddNewPPort, null);
            AddMenuItem(newMenu.Items, Properties.Resources.PortPrototypeR, AddNewRPort, null);
            AddMenuItem(newMenu.Items, Properties.Resources.PortPrototypePR, AddNewPRPort, null);

            MenuHelper.InsertMenuItem(contextMenuItems, 1, Properties.Resources.OpenDefaultDiagram, OpenDefaultDiagram_Click, ContextMenuIcons.DefaultCompositionDiagram);
            MenuHelper.InsertMenuItem(contextMenuItems, 2, Properties.Resources.OpenComponentDiagram, OpenComponentDiagram_Click);
            MenuHelper.InsertSeparator(contextMenuItems, 3);

            MenuHelper.InsertMenuItem(contextMenuItems, 4, Properties.Resources.OpenCreateVEcuWizard, OpenCreateVEcuWizard_Click, ContextMenuIcons.OpenCreateVEcuWizard);
            MenuHelper.InsertMenuItem(contextMenuItems, 5, Properties.Resources.CreateAdaptiveVEcu, OpenCreateAdaptiveVEcuWizard_Click, ContextMenuIcons.CreateAdaptiveVEcu);
            MenuHelper.InsertMenuItem(contextMenuItems, 6, Properties.Resources.OpenPortConnectorWizard, OpenPortConnectorWizard_Click, ContextMenuIcons.PortConnector);
            MenuHelper.InsertSeparator(contextMenuItems, 7);

            // Propagation copies the ComSpecs of the composition's own ports, so without any the
            // entry is shown disabled.
            MenuHelper.InsertMenuItem(contextMenuItems, 8, Properties.Resources.PropagateComSpecs, PropagateComSpecsClick).IsEnabled = AnyComSpecsPresent();
            MenuHelper.InsertMenuItem(contextMenuItems, 9, Properties.Resources.PropagateDataTypeMappingSets, Populate_Click);
            MenuHelper.InsertSeparator(contextMenuItems, 10);
        }

        /// <summary>
        /// True as soon as one port has a non-empty provided or required ComSpec list; a
        /// composition without ports gives false.
        /// </summary>
        private bool AnyComSpecsPresent()
        {
            foreach (var port in Entity.Ports)
            {
                if ((port.GetProvidedComSpecs() != null && port.GetProvidedComSpecs().Count > 0)
                    || (port.GetRequiredComSpecs() != null && port.GetRequiredComSpecs().Count > 0))
                {
                    return true;
                }
            }
            return false;
        }

        private IGraphicalCompositionDiagram AddDiagram()
        {
            return DiagramManagerComponentAccess.DiagramManager.CreateCompositionDiagram(Entity, false);
        }

        private IGraphicalCompositionDiagram AddEmptyDiagram()
        {
            return DiagramManagerComponentAccess.DiagramManager.CreateCompositionDiagram(Entity, true);
        }

        private void OpenDefaultDiagram_Click(object sender, RoutedEventArgs e)
        {
            // Falls back to a newly created empty diagram when no default diagram is set, so there
            // is a diagram to open.
            var diagram = Entity.DefaultDiagram.Value ?? AddEmptyDiagram();
            DiagramManagerComponentAccess.DiagramManager.OpenGraphicalCompositionDiagram(diagram, null, true);
            // The null check lets the handler be called without event arguments.
            if (e != null)
            {
                e.Handled = true;
            }
        }

        private void OpenComponentDiagram_Click(object sender, RoutedEventArgs e)
        {
            DiagramManagerComponentAccess.DiagramManager.OpenGraphicalComponentDiagram(Entity, null);
            if (e != null)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The executable is created in the composition's owning package, not inside the
        /// composition, and is mapped to this composition right away.
        /// </summary>
        private object AddNewExecutable()
        {
            var executable = Entity.OwningPackage.Elements.AddNewExecutable(true);
            executable.SetRootApplicationTypeTref(Entity);
            return executable;
        }

        /// <summary>
        /// The check is made on the owning package, where AddNewExecutable creates the element.
        /// </summary>
        private ElementCheckResult CheckAddNewExecutable()
        {
            return Entity.OwningPackage.Elements.CheckAddNewExecutable();
        }

        private void OpenCreateVEcuWizard_Click(object sender, RoutedEventArgs e)
        {
            SystemConfiguratorComponentAccess.SystemConfigurator.OpenCreateVEcuWizard(Entity);
            if (e != null)
            {
                e.Handled = true;
            }
        }

        private void OpenCreateAdaptiveVEcuWizard_Click(object sender, RoutedEventArgs e)
        {
            SystemConfiguratorComponentAccess.SystemConfigurator.OpenCreateAdaptiveVEcuWizard(Entity);
            if (e != null)
            {
                e.Handled = true;
            }
        }


        private void OpenPortConnectorWizard_Click(object sender, RoutedEventArgs e)
        {
            SystemConfiguratorComponentAccess.SystemConfigurator.OpenPortConnectorWizard(Entity);
            if (e != null)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Everything runs in one read-write transaction: gather propagation data, ask for
        /// confirmation if existing ComSpecs would be replaced, then replace them and report.
        /// </summary>
        private void PropagateComSpecsClick(object sender, RoutedEventArgs e)
        {
            using (UserTransactionManager.CreateTransaction("PropagateComSpecs", Properties.Resources.PropagateComSpecs, UserTransactionType.ReadWrite))
            {
                var data = new ComSpecPropagationData(Entity);
                if (AskForComSpecPropagation(data))
                {
                    // The result message is passed to Replace; if it ends up with child messages
                    // they are shown, otherwise a message that nothing was propagated is shown
                    // with its details open.
                    var result = ArViewMessages.ComSpecPopulationMessage(Entity);
                    data.Replace(result);
                    if (result.ChildMessages.Any())
                    {
                        result.Submit().Display();
                    }
                    else
                    {
                        var submittedMessage = ArViewMessages.NoComSpecsPropagatedMessage(Entity).Submit();
                        submittedMessage.ShowDetails();
                        submittedMessage.Display();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true without asking when no target already has a matching ComSpec; otherwise
        /// shows the confirmation dialog and treats a null dialog result as false.
        /// </summary>
        private bool AskForComSpecPropagation(ComSpecPropagationData data)
        {
            // Collect all entries (port -> interface element) whose existing ComSpec would be replaced
            var result = new List<ConfirmComSpecUpdateViewModel>();
            foreach (var replacementData in data.Data)
            {
                foreach (var item in replacementData.Targets)
                {
                    TryAddComSpecReplacementEntry(result, item.Key, item.Value);
                }
            }

            if (result.Count > 0)
            {
                var viewModel = new ConfirmComSpecUpdateViewModel.ConfirmDeletionDialogViewModel();
                viewModel.Elements = result;
                return DialogManagerComponentAccess.DialogManager.ShowDialog(viewModel, null).GetValueOrDefault();
            }
            return true;
        }

        /// <summary>
        /// Adds up to two entries per port and interface element, one for the first matching
        /// provided ComSpec and one for the first matching required ComSpec; a null list is
        /// skipped.
        /// </summary>
        private void TryAddComSpecReplacementEntry(
            List<ConfirmComSpecUpdateViewModel> result,
            IPortPrototype port,
            IReferrable interfaceElement)
        {
            if (port.GetProvidedComSpecs() != null)
            {
                var existingComSpec = port.GetProvidedComSpecs().FirstOrDefault(item => item.RelatedInterfaceElement() == interfaceElement);
                if (existingComSpec != null)
                {
                    result.Add(new ConfirmComSpecUpdateViewModel(port, interfaceElement, existingComSpec));
                }
            }
            if (port.GetRequiredComSpecs() != null)
            {
                var existingComSpec = port.GetRequiredComSpecs().FirstOrDefault(item => item.RelatedInterfaceElement() == interfaceElement);
                if (existingComSpec != null)
                {
                    result.Add(new ConfirmComSpecUpdateViewModel(port, interfaceElement, existingComSpec));
                }
            }
        }

        /// <summary>
        /// Propagates data type mapping sets to the children and shows the resulting message inside
        /// the same transaction.
        /// </summary>
        private void Populate_Click(object sender, RoutedEventArgs e)
        {
            using (UserTransactionManager.CreateTransaction("PropagateDataTypeMappingSets", Properties.Resources.PropagateDataTypeMappingSets))
            {
                Entity.TryPropagateDataTypeMappingSetsToChildren();

                ArViewMessages.DataTypeMappingPopulationMessage(Entity).Submit().Display();
            }
        }

        /// <summary>
        /// The three port factories add a P, R or PR port prototype to the composition's ports and
        /// return it.
        /// </summary>
        private object AddNewPPort()
        {
            return Entity.Ports.AddNewPPortPrototype(true);
        }

        private object AddNewRPort()
        {
            return Entity.Ports.AddNewRPortPrototype(true);
        }

        private object AddNewPRPort()
        {
            return Entity.Ports.AddNewPRPortPrototype(true);
        }
    }
}
