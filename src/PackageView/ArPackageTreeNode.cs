/*
 * Shows one package of the model as a tree node whose children are its subpackages, always in a
 * block ahead of its packageable elements, with each element wrapped in a node type chosen by the
 * first interface it matches. Clipboard paste and drag-and-drop copy or move packages and elements
 * into the package inside one user transaction, with target resolution held back until every item
 * has been handled. Failures and name clashes are gathered into one message that is shown after
 * the transaction closes. Reload, insert, move up or down, sort and restoring a stored order all
 * keep the packages-before-elements block. A context-menu text box filters submenu items by header
 * text, and the many one-line factories each create one element kind in this package.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using DevExpress.Mvvm.Native;

using torneTec.SystemDesk.Components.ARView.Messages;
using torneTec.SystemDesk.Components.ProjectManager;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.ApplicationStructure;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.Deployment.Machine;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Units;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AutosarTopLevelStructure;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.Services;
using torneTec.SystemDesk.DomainModel.Utility;
using torneTec.SystemDesk.Entities.EntityFoundation.Core;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;
using torneTec.SystemDesk.LMCouple;
using torneTec.SystemDesk.SystemAnalysis;

using DomainProperties = torneTec.SystemDesk.DomainModel.Properties;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    #region ArPackageTreeNode
    internal sealed partial class ArPackageTreeNode : ReferrableTreeNode<IARPackage>, ICanBeBatchDeleted<IARPackage>, ICopyPasteContextTreeNode
    {
        #region Members
        /// <summary>
        /// Menu item whose Items collection is filtered by FilterContextMenuItems. While it is
        /// null, FilterTextBox_TextChanged does nothing. Dispose clears its items and removes its
        /// filter before dropping the reference.
        /// </summary>
        private MenuItem _filterItem;
        /// <summary>
        /// Text box whose text drives FilterContextMenuItems; its TextChanged event is wired to
        /// FilterTextBox_TextChanged. While it is null, the predicate lets every item through, so
        /// the menu shows unfiltered.
        /// </summary>
        private TextBox _filterTextBox;
        #endregion

        #region Constructor
        /// <summary>
        /// Holds no state of its own beyond the two filter fields. The owner node and the package
        /// entity go straight to the base, which exposes the package as Entity to every member
        /// below.
        /// </summary>
        public ArPackageTreeNode(ITreeNode owner, IARPackage entity)
            : base(owner, entity)
        { }
        #endregion

        #region Browse

        #region ArPackage
        /// <summary>
        /// Package nodes always offer the copy menu. This does not depend on clipboard state or
        /// selection.
        /// </summary>
        public bool HasCopyMenu
        {
            get { return true; }
        }

        /// <summary>
        /// The paste menu is always offered. Whether pasting can actually run is decided separately
        /// by CanPaste.
        /// </summary>
        public bool HasPasteMenu
        {
            get { return true; }
        }

        /// <summary>
        /// True only when the node is not disposed and the clipboard service returns at least one
        /// entry whose value is a package or a packageable element. A null clipboard result and an
        /// empty clipboard result both give false.
        /// </summary>
        public override bool CanPaste
        {
            get
            {
                if (IsDisposed)
                {
                    return false;
                }

                // Clipboard entries are key/value pairs, and only the Value is inspected. The same
                // lookup is repeated in Paste, so the answer there reflects the clipboard at paste
                // time rather than at the time this check ran.
                var clipboardData = ServiceProvider.TryGetService<IProjectClipboardService>().GetData();
                if (clipboardData == null || clipboardData.Count < 1)
                {
                    return false;
                }

                // One matching entry is enough to enable paste. Entries of other types may sit
                // alongside it; Paste filters them out by type and never touches them.
                return clipboardData.Any(item => item.Value is IARPackage || item.Value is IPackageableElement);
            }
        }

        /// <summary>
        /// Copies every clipboard package and packageable element into this package. All packages
        /// are copied first, then all elements, so a clipboard holding package P and element E
        /// yields P's copy before E's. An empty or null clipboard returns before any transaction is
        /// opened, so nothing is recorded.
        /// </summary>
        public override void Paste()
        {
            var clipboardData = ServiceProvider.TryGetService<IProjectClipboardService>().GetData();
            if (clipboardData == null || clipboardData.Count < 1)
            {
                return;
            }

            // All copies of one paste are grouped into a single user transaction of the
            // model-elements type, titled with the paste resource string.
            using (UserTransactionManager.CreateTransaction("AddElementCopy(ARView)", Properties.Resources.PasteTransaction, UserTransactionType.ModelElements, true, false))
            {
                // Opened inside the transaction and held across both loops, so target resolution
                // is deferred until every copy has been added. Disposal happens before the
                // transaction closes.
                using (Entity.GetProject().DelayTargetResolve())
                {
                    // Starts as null and is passed by ref into every AddPackageCopy and
                    // AddElementCopy call. Whatever value one call leaves in it is handed to the
                    // next, so all copies made in one paste share it.
                    ICloneProtocol cloneProtocol = null;

                    // The cast is safe because the Where clause has already filtered by
                    // IARPackage. Element copies follow only after every package copy.
                    foreach (var package in clipboardData.Where(item => item.Value is IARPackage).Select(item => (IARPackage)item.Value))
                    {
                        Entity.AddPackageCopy(package, ref cloneProtocol);
                    }

                    // Any entry that is both a package and a packageable element would pass both
                    // filters. Entries matching neither filter are skipped silently.
                    foreach (var element in clipboardData.Where(item => item.Value is IPackageableElement).Select(item => (IPackageableElement)item.Value))
                    {
                        Entity.AddElementCopy(element, ref cloneProtocol);
                    }
                }
            }
        }

        /// <summary>
        /// Disposal tears down the filter menu only when disposing is true and a filter item
        /// exists. In that case it clears the item's children, removes the filter predicate,
        /// unhooks the text box handler and nulls both fields. The base Dispose runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _filterItem != null)
            {
                // Items are cleared before the filter is set to null, so the predicate is not run
                // again over a collection that is about to be emptied.
                _filterItem.Items.Clear();
                _filterItem.Items.Filter = null;
                _filterItem = null;

                if (_filterTextBox != null)
                {
                    // The text box event holds a reference to this node through the handler
                    // delegate. Removing the handler lets the node be collected even if the text
                    // box lives on.
                    _filterTextBox.TextChanged -= FilterTextBox_TextChanged;
                }

                _filterTextBox = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The open-folder image is shown only when the node is expanded and has at least one
        /// child. A collapsed node, a node whose Children is null, and an expanded but empty
        /// package all show the closed folder.
        /// </summary>
        public override ImageSource ImageSource
        {
            get
            {
                if (IsExpanded && Children != null && Children.Any())
                {
                    return DomainProperties.DomainImages.FolderBlueOpen.Source;
                }
                return DomainProperties.DomainImages.FolderBlue.Source;
            }
        }

        /// <summary>
        /// Decides the drag effect for items dragged from a source tagged "ProjectManager" while
        /// the bar keeper allows drops. The checks run in a fixed order, and the first match sets
        /// None: a cross-root move without Ctrl, a move where every item is already directly owned
        /// here, dropping the package on itself, or dropping an ancestor onto its own descendant.
        /// Only after all of these pass does the code choose between Copy and Move.
        /// </summary>
        public override void DragOver(DragEventArgs e)
        {
            if (BarKeeperComponentAccess.BarKeeper.IsDropAllowed && e.Data.GetDataPresent("CF_DragSource"))
            {
                if (e.Data.GetData("CF_DragSource") as string == "ProjectManager")
                {
                    // Elements and tree nodes are extracted from the same drag data. The nodes are
                    // needed only for the Ctrl-copy check below. A null or empty element array
                    // leaves the event unhandled.
                    var elements = DragDropHelper.GetDomainElements(e.Data);
                    var nodes = DragDropHelper.GetTreeNodes(e.Data);

                    if (elements != null && elements.Length > 0)
                    {
                        // Every dragged item must be a package or a packageable element. A mixed
                        // selection containing anything else leaves Effects and Handled untouched
                        // for other handlers.
                        if (elements.All(item => item is IARPackage || item is IPackageableElement))
                        {
                            // Items coming from a different root model than this package can be
                            // copied with Ctrl held, but never moved. Without Ctrl, any cross-root
                            // item turns the whole drop into None.
                            if (elements.OfType<IARObject>().Any(arObj => arObj.RootAutosar != Entity.RootAutosar) && !e.KeyStates.HasFlag(DragDropKeyStates.ControlKey))
                            {
                                e.Effects = DragDropEffects.None;
                            }
                            else if (elements.All(entity => entity.Owner == Entity && !e.KeyStates.HasFlag(DragDropKeyStates.ControlKey)))
                            {
                                // Every dragged item is already a direct child of this package and
                                // Ctrl is not held, so a move would change nothing. The length
                                // check above guarantees the array is non-empty, so All is not
                                // vacuously true here.
                                e.Effects = DragDropEffects.None;
                            }
                            else if (elements.Any(entity => entity == Entity))
                            {
                                // The package being dragged onto itself is refused, whether or not
                                // Ctrl is held.
                                e.Effects = DragDropEffects.None;
                            }
                            else if (elements.Intersect(GetOwners(Entity)).Any()) //Cyclic nesting
                            {
                                // Refuses dropping an ancestor into its own descendant. For
                                // example, dragging package A onto its grandchild C: GetOwners(C)
                                // yields B, then A, then further owners, and the intersection
                                // contains A, so the effect is None.
                                e.Effects = DragDropEffects.None;
                            }
                            else
                            {
                                // Ctrl means copy. Copy is allowed only if every dragged element
                                // has a matching node in the drag data with CanCopy set. Two
                                // dragged elements with only one copyable node give None. Without
                                // Ctrl the drop is a move.
                                if (e.KeyStates.HasFlag(DragDropKeyStates.ControlKey))
                                {
                                    if (elements.All(entity => nodes.OfType<BaseElementTreeNode>().Any(node => node.Tag == entity && node.CanCopy)))
                                    {
                                        e.Effects = DragDropEffects.Copy;
                                    }
                                    else
                                    {
                                        e.Effects = DragDropEffects.None;
                                    }
                                }
                                else
                                {
                                    e.Effects = DragDropEffects.Move;
                                }
                            }
                            // Handled is set whenever the type check passed, even when Effects was
                            // set to None. This stops outer handlers from overriding the refusal.
                            e.Handled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the owner chain upward lazily and yields each owner but never the element itself.
        /// It stops at a null element, at a null owner, or at an element that owns itself, which
        /// keeps a self-owning root from looping forever. A null argument yields nothing.
        /// </summary>
        private static IEnumerable<IBaseElement> GetOwners(IBaseElement element)
        {
            while (element != null && element.Owner != null && element.Owner != element)
            {
                element = element.Owner;
                yield return element;
            }
        }

        /// <summary>
        /// Applies the same bar-keeper and source-tag checks as DragOver, then hands the elements,
        /// the nodes and the Ctrl state as the copy flag to DropAction. Handled is set only when
        /// the source tag matched.
        /// </summary>
        public override void Drop(DragEventArgs e)
        {
            if (BarKeeperComponentAccess.BarKeeper.IsDropAllowed && e.Data.GetDataPresent("CF_DragSource"))
            {
                if (e.Data.GetData("CF_DragSource") as string == "ProjectManager")
                {
                    var elements = DragDropHelper.GetDomainElements(e.Data);
                    var nodes = DragDropHelper.GetTreeNodes(e.Data);

                    DropAction(elements, nodes, e.KeyStates.HasFlag(DragDropKeyStates.ControlKey));
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Copies or moves the given packages and then the given packageable elements into this
        /// package. Everything runs inside one transaction with deferred target resolution. A
        /// failed move adds its message under one top error and skips that item, and a name clash
        /// after a move is counted. Messages are shown only after the transaction and the
        /// resolution scope have both closed. A null or empty entities array does nothing at all.
        /// </summary>
        internal void DropAction(torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement[] entities, ITreeNode[] treeNodes, bool copy)
        {
            // Counts items moved here whose name check reports a clash with existing content.
            // Items that are copied never increase it.
            var namesNotUnique = 0;
            if (entities != null && entities.Length > 0)
            {
                // The transaction title is the move text for drag-moves and the paste text for
                // Ctrl-copies. Both share the same transaction key and type.
                var transactionName = Properties.Resources.MoveElementsTransaction;
                if (copy)
                {
                    transactionName = Properties.Resources.PasteTransaction;
                }

                // Created before any work so that failures can be attached as children. It is
                // displayed only if at least one child was added.
                var topErrorMessage = ArViewMessages.GenericErrorMessage(Properties.Resources.DragDropErrorMessage);

                using (UserTransactionManager.CreateTransaction("CopyOrMoveToPackage(ARView)", transactionName, UserTransactionType.ModelElements, true, false))
                {
                    using (Entity.GetProject().DelayTargetResolve())
                    {
                        foreach (var entity in entities.OfType<IARPackage>())
                        {
                            // Dropping the package into itself is skipped quietly. No error
                            // message is recorded for it.
                            if (entity == Entity)
                            {
                                continue;
                            }

                            if (copy)
                            {
                                // Packages are copied whenever copy is set, without consulting the
                                // dragged nodes. The CanCopy filter applies only to packageable
                                // elements below.
                                Entity.AddPackageCopy(entity);
                            }
                            else
                            {
                                // A package already owned here needs no move and no name check.
                                if (entity.Owner != Entity)
                                {
                                    // The old owner may be another package or the top-level root.
                                    // Each exposes TryMovePackageTo, and a failed result supplies
                                    // the message that is added under the top error.
                                    var oldParentPackage = entity.Owner as IARPackage;
                                    if (oldParentPackage != null)
                                    {
                                        var result = oldParentPackage.TryMovePackageTo(entity, Entity);
                                        if (!result)
                                        {
                                            topErrorMessage.AddChild(result.Message);
                                            // After a failed move the name check is skipped,
                                            // because the package never arrived here.
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        // Handles packages that currently sit directly under the
                                        // top-level root rather than inside another package.
                                        var autosarTopLevelStructureRoot = entity.Owner as IAutosar;
                                        if (autosarTopLevelStructureRoot != null)
                                        {
                                            var result = autosarTopLevelStructureRoot.TryMovePackageTo(entity, Entity);
                                            if (!result)
                                            {
                                                topErrorMessage.AddChild(result.Message);
                                                continue;
                                            }
                                        }
                                    }

                                    // Runs after a successful move. A clash only increments the
                                    // counter and the moved package stays where it is.
                                    if (!ElementNameHelper.CheckUniqueName(Entity, entity))
                                    {
                                        namesNotUnique++;
                                    }
                                }
                            }
                        }

                        // Elements are processed after all packages, so packages moved earlier in
                        // the same drop are already in place.
                        foreach (var element in entities.OfType<IPackageableElement>())
                        {
                            if (copy)
                            {
                                // An element is copied only when the drag data holds a node tagged
                                // with that element whose CanCopy is true. Elements without such a
                                // node are skipped with no message.
                                if (treeNodes.OfType<BaseElementTreeNode>().Any(node => node.Tag == element && node.CanCopy))
                                {
                                    Entity.AddElementCopy(element);
                                }
                            }
                            else
                            {
                                // Elements already owned here are left alone. Only elements whose
                                // current owner is a package are moved; elements with any other
                                // owner are left where they are.
                                if (element.Owner != Entity)
                                {
                                    var oldParentPackage = element.Owner as IARPackage;
                                    if (oldParentPackage != null)
                                    {
                                        var result = oldParentPackage.TryMoveElementTo(element, Entity);
                                        if (!result)
                                        {
                                            topErrorMessage.AddChild(result.Message);
                                            continue;
                                        }
                                        // Checked only after a successful move, the same way as
                                        // for packages.
                                        if (!ElementNameHelper.CheckUniqueName(Entity, element))
                                        {
                                            namesNotUnique++;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Runs after the transaction closes. If any failure was recorded, the name-clash
                // notice is appended as a further child, so one dialog shows everything. For
                // example, one failed move and two clashes give a single error with two children.
                // With no failures, clashes alone produce a standalone notice, and with neither
                // nothing is shown.
                if (topErrorMessage.ChildMessages.Any())
                {
                    if (namesNotUnique > 0)
                    {
                        topErrorMessage.AddChild(ArViewMessages.NamesNotUniqueMessage());
                    }
                    topErrorMessage.Submit().Display();
                }
                else
                {
                    if (namesNotUnique > 0)
                    {
                        ArViewMessages.NamesNotUniqueMessage().Submit().Display();
                    }
                }
            }
        }

        /// <summary>
        /// Reconciles the existing child nodes with the model without rebuilding nodes that still
        /// match. A node is kept when its Tag is a current subpackage or element, a node is created
        /// for each entity that has none, and leftover nodes are removed and disposed. View updates
        /// are suspended for the whole pass and resumed with true at the end.
        /// </summary>
        protected override void ReloadChildren()
        {
            ViewModel.SuspendUpdate();

            // Both model collections are snapshotted with ToList so the loops are not affected by
            // changes made while nodes are added.
            var arPackages = Entity.ArPackages.ToList();
            var packageableElements = Entity.Elements.ToList();
            // A working copy of the current element nodes. Every node that still matches is
            // removed from it, so whatever remains at the end is stale. Child nodes that are not
            // BaseElementTreeNode never enter this list and so are never removed here.
            var children = Children.OfType<BaseElementTreeNode>().ToList();

            foreach (var arPackage in arPackages)
            {
                // The match is by reference equality on Tag, found by linear search. Each entity
                // costs a scan of the remaining nodes.
                var node = children.FirstOrDefault(element => element.Tag == arPackage);
                if (node != null)
                {
                    children.Remove(node);
                }
                else
                {
                    // A new package goes through AddChildElement, which inserts it at the end of
                    // the package block and not at the end of all children.
                    AddChildElement(arPackage);
                }
            }

            foreach (var packageableElement in packageableElements)
            {
                var node = children.FirstOrDefault(element => element.Tag == packageableElement);
                if (node != null)
                {
                    children.Remove(node);
                }
                else
                {
                    // A new element is appended at the end. If GetChildElement returns null for
                    // it, no node is added.
                    AddChildElement(packageableElement);
                }
            }

            // Stale nodes leave the visible collection and are then disposed, so their own
            // subscriptions are released.
            foreach (var removeElement in children)
            {
                Children.Remove(removeElement);
                removeElement.Dispose();
            }

            // Resumes updates that were suspended at the start; the true argument is passed on to
            // the view model as given.
            ViewModel.ResumeUpdate(true);
        }

        /// <summary>
        /// Picks the node type for a model entity by the first interface it matches, in the order
        /// written. The more specific component, interface, data type and deployment types come
        /// before the IPackageableElement fallback. An ISystem entity, for example, becomes a
        /// SystemTreeNode. An entity matching two checked interfaces gets the node of whichever
        /// check comes first.
        /// </summary>
        private ITreeNode GetChildElement(object entity)
        {
            if (entity is IApplicationSwComponentType applicationSwComponentType)
            {
                return new ApplicationSwComponentTypeTreeNode(this, applicationSwComponentType);
            }
            if (entity is ICompositionSwComponentType compositionSwComponentType)
            {
                return new CompositionSwComponentTypeTreeNode(this, compositionSwComponentType);
            }
            if (entity is IParameterSwComponentType parameterSwComponentType)
            {
                return new ParameterSwComponentTypeTreeNode(this, parameterSwComponentType);
            }
            if (entity is IComplexDeviceDriverSwComponentType complexDeviceDriverSwComponentType)
            {
                return new ComplexDeviceDriverSwComponentTypeTreeNode(this, complexDeviceDriverSwComponentType);
            }
            if (entity is INvBlockSwComponentType nvBlockSwComponentType)
            {
                return new NvBlockSwComponentTypeTreeNode(this, nvBlockSwComponentType);
            }
            if (entity is ISensorActuatorSwComponentType sensorActuatorSwComponentType)
            {
                return new SensorActuatorSwComponentTypeTreeNode(this, sensorActuatorSwComponentType);
            }
            if (entity is IServiceProxySwComponentType serviceProxySwComponentType)
            {
                return new ServiceProxySwComponentTypeTreeNode(this, serviceProxySwComponentType);
            }
            if (entity is IServiceSwComponentType serviceSwComponentType)
            {
                return new ServiceSwComponentTypeTreeNode(this, serviceSwComponentType);
            }
            if (entity is IEcuAbstractionSwComponentType ecuAbstractionSwComponentType)
            {
                // This kind has no dedicated node class and uses the generic atomic component
                // node, closed over its interface.
                return new AtomicSwComponentTypeTreeNode<IEcuAbstractionSwComponentType>(this, ecuAbstractionSwComponentType);
            }
            if (entity is IAdaptiveApplicationSwComponentType adaptiveApplicationSwComponentType)
            {
                // The adaptive application component also uses a generic node class, closed over
                // its own interface.
                return new AdaptiveApplicationSwComponentTypeTreeNode<IAdaptiveApplicationSwComponentType>(this, adaptiveApplicationSwComponentType);
            }
            if (entity is ISenderReceiverInterface senderReceiverInterface)
            {
                return new SenderReceiverInterfaceTreeNode(this, senderReceiverInterface);
            }
            if (entity is IClientServerInterface clientServerInterface)
            {
                return new ClientServerInterfaceTreeNode(this, clientServerInterface);
            }
            if (entity is IModeSwitchInterface modeSwitchInterface)
            {
                return new ModeSwitchInterfaceTreeNode(this, modeSwitchInterface);
            }
            if (entity is IParameterInterface parameterInterface)
            {
                return new ParameterInterfaceTreeNode(this, parameterInterface);
            }
            if (entity is INvDataInterface nvDataInterface)
            {
                return new NvDataInterfaceTreeNode(this, nvDataInterface);
            }
            if (entity is ITriggerInterface triggerInterface)
            {
                return new TriggerInterfaceTreeNode(this, triggerInterface);
            }
            if (entity is IServiceInterface serviceInterface)
            {
                return new ServiceInterfaceTreeNode(this, serviceInterface);
            }
            if (entity is IPersistencyFileStorageInterface persistencyFileStorageInterface)
            {
                return new PersistencyFileStorageInterfaceTreeNode(this, persistencyFileStorageInterface);
            }
            if (entity is IPersistencyKeyValueStorageInterface persistencyKeyValueStorageInterface)
            {
                return new PersistencyKeyValueStorageInterfaceTreeNode(this, persistencyKeyValueStorageInterface);
            }
            // Implementation data types are tested before the application data types. The order
            // only matters for entities that implement more than one of these interfaces.
            if (entity is IImplementationDataType implementationDataType)
            {
                return new ImplementationDataTypeTreeNode(this, implementationDataType);
            }
            if (entity is IApplicationPrimitiveDataType applicationPrimitiveDataType)
            {
                return new ApplicationPrimitiveDataTypeTreeNode(this, applicationPrimitiveDataType);
            }
            if (entity is IApplicationArrayDataType applicationArrayDataType)
            {
                return new ApplicationArrayDataTypeTreeNode(this, applicationArrayDataType);
            }
            if (entity is IApplicationRecordDataType applicationRecordDataType)
            {
                return new ApplicationRecordDataTypeTreeNode(this, applicationRecordDataType);
            }
            if (entity is IModeDeclarationGroup modeDeclarationGroup)
            {
                return new ModeDeclarationGroupTreeNode(this, modeDeclarationGroup);
            }
            // System, computation method, unit, ECU instance, machine, executable and mapping
            // entities each have their own node type.
            if (entity is ISystem system)
            {
                return new SystemTreeNode(this, system);
            }
            if (entity is ICompuMethod compuMethod)
            {
                return new CompuMethodTreeNode(this, compuMethod);
            }
            if (entity is IUnit unit)
            {
                return new UnitTreeNode(this, unit);
            }
            if (entity is IEcuInstance ecuInstance)
            {
                return new EcuInstanceTreeNode(this, ecuInstance);
            }
            if (entity is IMachine machine)
            {
                return new MachineTreeNode(this, machine);
            }
            if (entity is IExecutable executable)
            {
                return new ExecutableTreeNode(this, executable);
            }
            if (entity is IPortInterfaceToDataTypeMapping portInterfaceToDataTypeMapping)
            {
                return new PortInterfaceToDataTypeMappingTreeNode(this, portInterfaceToDataTypeMapping);
            }
            // Catch-all for every packageable element without a dedicated node. It must stay last,
            // or it would hide every specific case below it.
            if (entity is IPackageableElement packageableElement)
            {
                return new PackageableElementTreeNode(this, packageableElement);
            }
            // Anything that is not a packageable element yields null. Both AddChildElement and
            // GetChildren drop a null result instead of adding it.
            return null;
        }

        /// <summary>
        /// Inserts a node for one entity. A package goes at the index equal to the current number
        /// of package nodes: with 3 package nodes and 5 element nodes, the new package lands at
        /// index 3, just before the first element. Other entities are appended at the end. An
        /// entity with no node type is ignored.
        /// </summary>
        protected override void AddChildElement(object entity)
        {
            var arPackage = entity as IARPackage;
            if (arPackage != null)
            {
                var count = Children.OfType<ArPackageTreeNode>().Count();
                Children.Insert(count, new ArPackageTreeNode(this, arPackage));
            }
            else
            {
                var childElement = GetChildElement(entity);
                if (childElement != null)
                {
                    Children.Add(childElement);
                }
            }
        }

        #region Context menu

        /// <summary>
        /// Creates a new system in this package through TryAddNewSystem. A failed result is turned
        /// into a thrown exception taken from the result, and on success the created system is
        /// returned.
        /// </summary>
        private ISystem AddNewSystem()
        {
            ISystem system;
            var result = Entity.Elements.TryAddNewSystem(out system, true);
            if (!result)
            {
                throw result.Exception;
            }
            return system;
        }

        /// <summary>
        /// Each submenu helper adds a header item to the given collection and fills that header's
        /// Items with the matching set of entries. The headers come from resources.
        /// </summary>
        private void AddSystemItemsSubMenu(ItemCollection contextMenuItems)
        {
            var menuItem = MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.NewSystemT);
            AddSystemContextMenuItem(menuItem.Items, true);
        }

        private void AddEcuConfigurationItemsSubMenu(ItemCollection contextMenuItems)
        {
            var menuItem = MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.NewECUConfigurationT);
            AddEcuConfigurationContextMenuItems(menuItem.Items);
        }

        private void AddEcuResourceItemsSubMenu(ItemCollection contextMenuItems)
        {
            var menuItem = MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.NewECUResourceT);
            AddEcuResourceContextMenuItems(menuItem.Items);
        }

        private void AddGenericItemsSubMenu(ItemCollection contextMenuItems)
        {
            var menuItem = MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.NewGenericT);
            AddGenericContextMenuItems(menuItem.Items);
        }

        /// <summary>
        /// Same pattern as the helpers above: one header item, filled by its matching item method.
        /// </summary>
        private void AddDiagnosticItemsSubMenu(ItemCollection contextMenuItems)
        {
            var menuItem = MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.NewDiagnosticExtractT);
            AddDiagnosticContextMenuItems(menuItem.Items);
        }

        /// <summary>
        /// Adaptive design entries are always built. The submenu is then enabled or disabled by a
        /// license check, so without the license the entries exist but cannot be opened.
        /// </summary>
        private void AddAdaptiveDesignItemsSubMenu(ItemCollection contextMenuItems)
        {
            var menuItem = MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.NewAdaptiveTDesign);
            AddAdaptiveDesignContextMenuItems(menuItem.Items);
            menuItem.IsEnabled = LMCouple.CheckLicense(LicenseType.Adaptive, false);
        }

        /// <summary>
        /// The abstract platform submenu has no license gate of its own.
        /// </summary>
        private void AddAbstractPlatformItemsSubMenu(ItemCollection contextMenuItems)
        {
            var menuItem = MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.NewAbstractPlatform);
            AddAbstractPlatformContextMenuItems(menuItem.Items);
        }

        /// <summary>
        /// The adaptive deployment submenu is built with no license check, unlike the adaptive
        /// design submenu.
        /// </summary>
        private void AddAdaptiveDeploymentItemsSubMenu(ItemCollection contextMenuItems)
        {
            var menuItem = MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.NewAdaptiveTDeployment);
            AddAdaptiveDeploymentContextMenuItems(menuItem.Items);
        }

        #endregion

        #region Generate Elements

        /// <summary>
        /// Element factories. Each one creates exactly one element kind in this package's Elements
        /// collection, passing true, and returns the new element as object. Because they all have
        /// the same parameterless, object-returning shape, any of them can be used where one
        /// delegate type is expected.
        /// </summary>
        private object AddNewApplicationArrayDataType() => Entity.Elements.AddNewApplicationArrayDataType(true);
        private object AddNewApplicationPrimitiveDataType() => Entity.Elements.AddNewApplicationPrimitiveDataType(true);
        private object AddNewApplicationRecordDataType() => Entity.Elements.AddNewApplicationRecordDataType(true);
        private object AddNewImplementationDataType() => Entity.Elements.AddNewImplementationDataType(true);
        private object AddNewCompuMethod() => Entity.Elements.AddNewCompuMethod(true);
        private object AddNewDataConstr() => Entity.Elements.AddNewDataConstr(true);
        private object AddNewPhysicalDimension() => Entity.Elements.AddNewPhysicalDimension(true);
        private object AddNewSwBaseType() => Entity.Elements.AddNewSwBaseType(true);
        private object AddNewUnit() => Entity.Elements.AddNewUnit(true);
        private object AddNewUnitGroup() => Entity.Elements.AddNewUnitGroup(true);
        private object AddNewConstantSpecification() => Entity.Elements.AddNewConstantSpecification(true);
        private object AddNewApplicationSwComponentType() => Entity.Elements.AddNewApplicationSwComponentType(true);
        private object AddNewCompositionSwComponentType() => Entity.Elements.AddNewCompositionSwComponentType(true);
        private object AddNewParameterSwComponentType() => Entity.Elements.AddNewParameterSwComponentType(true);
        private object AddNewSensorActuatorSwComponentType() => Entity.Elements.AddNewSensorActuatorSwComponentType(true);
        private object AddNewNvBlockSwComponentType() => Entity.Elements.AddNewNvBlockSwComponentType(true);
        private object AddNewServiceProxySwComponentType() => Entity.Elements.AddNewServiceProxySwComponentType(true);
        private object AddNewServiceSwComponentType() => Entity.Elements.AddNewServiceSwComponentType(true);
        private object AddNewComplexDeviceDriverSwComponentType() => Entity.Elements.AddNewComplexDeviceDriverSwComponentType(true);
        private object AddNewEcuAbstractionSwComponentType() => Entity.Elements.AddNewEcuAbstractionSwComponentType(true);
        private object AddNewSenderReceiverInterface() => Entity.Elements.AddNewSenderReceiverInterface(true);
        private object AddNewClientServerInterface() => Entity.Elements.AddNewClientServerInterface(true);
        private object AddNewModeSwitchInterface() => Entity.Elements.AddNewModeSwitchInterface(true);
        private object AddNewParameterInterface() => Entity.Elements.AddNewParameterInterface(true);
        private object AddNewNvDataInterface() => Entity.Elements.AddNewNvDataInterface(true);
        private object AddNewTriggerInterface() => Entity.Elements.AddNewTriggerInterface(true);
        private object AddNewModeDeclarationGroup() => Entity.Elements.AddNewModeDeclarationGroup(true);
        private object AddNewServiceInterface() => Entity.Elements.AddNewServiceInterface(true);
        private object AddNewSwcImplementation() => Entity.Elements.AddNewSwcImplementation(true);
        private object AddNewCalibrationParameterValueSet() => Entity.Elements.AddNewCalibrationParameterValueSet(true);
        private object AddNewDataTypeMappingSet() => Entity.Elements.AddNewDataTypeMappingSet(true);
        private object AddNewEndToEndProtectionSet() => Entity.Elements.AddNewEndToEndProtectionSet(true);
        private object AddNewInterpolationRoutineMappingSet() => Entity.Elements.AddNewInterpolationRoutineMappingSet(true);
        private object AddNewPortInterfaceMappingSet() => Entity.Elements.AddNewPortInterfaceMappingSet(true);
        private object AddNewConstantSpecificationMappingSet() => Entity.Elements.AddNewConstantSpecificationMappingSet(true);
        private object AddNewSwAddrMethod() => Entity.Elements.AddNewSwAddrMethod(true);
        private object AddNewSwAxisType() => Entity.Elements.AddNewSwAxisType(true);
        private object AddNewSwRecordLayout() => Entity.Elements.AddNewSwRecordLayout(true);
        private object AddNewMcFunction() => Entity.Elements.AddNewMcFunction(true);
        private object AddNewMcGroup() => Entity.Elements.AddNewMcGroup(true);
        private object AddNewModeDeclarationMappingSet() => Entity.Elements.AddNewModeDeclarationMappingSet(true);
        private object AddNewPhysicalDimensionMappingSet() => Entity.Elements.AddNewPhysicalDimensionMappingSet(true);
        /// <summary>
        /// Same pattern for ECU instances, gateways, signals, clusters, frames and transport
        /// configurations. Each call adds one element of the named kind.
        /// </summary>
        private object AddNewEcuInstance() => Entity.Elements.AddNewEcuInstance(true);
        private object AddNewGateway() => Entity.Elements.AddNewGateway(true);
        private object AddNewSystemSignal() => Entity.Elements.AddNewSystemSignal(true);
        private object AddNewSystemSignalGroup() => Entity.Elements.AddNewSystemSignalGroup(true);
        private object AddNewCanCluster() => Entity.Elements.AddNewCanCluster(true);
        private object AddNewCanFrame() => Entity.Elements.AddNewCanFrame(true);
        private object AddNewCanTpConfig() => Entity.Elements.AddNewCanTpConfig(true);
        private object AddNewTtcanCluster() => Entity.Elements.AddNewTtcanCluster(true);
        private object AddNewEthernetCluster() => Entity.Elements.AddNewEthernetCluster(true);
        private object AddNewGenericEthernetFrame() => Entity.Elements.AddNewGenericEthernetFrame(true);
        private object AddNewUserDefinedEthernetFrame() => Entity.Elements.AddNewUserDefinedEthernetFrame(true);
        private object AddNewCouplingElement() => Entity.Elements.AddNewCouplingElement(true);
        private object AddNewConsumedProvidedServiceInstanceGroup() => Entity.Elements.AddNewConsumedProvidedServiceInstanceGroup(true);
        private object AddNewCryptoEllipticCurveProps() => Entity.Elements.AddNewCryptoEllipticCurveProps(true);
        private object AddNewCryptoServiceCertificate() => Entity.Elements.AddNewCryptoServiceCertificate(true);
        private object AddNewCryptoServiceKey() => Entity.Elements.AddNewCryptoServiceKey(true);
        private object AddNewCryptoServicePrimitive() => Entity.Elements.AddNewCryptoServicePrimitive(true);
        private object AddNewCryptoServiceQueue() => Entity.Elements.AddNewCryptoServiceQueue(true);
        private object AddNewCryptoSignatureScheme() => Entity.Elements.AddNewCryptoSignatureScheme(true);
        private object AddNewEthTpConfig() => Entity.Elements.AddNewEthTpConfig(true);
        private object AddNewIPSecConfigProps() => Entity.Elements.AddNewIPSecConfigProps(true);
        private object AddNewIPv6ExtHeaderFilterSet() => Entity.Elements.AddNewIPv6ExtHeaderFilterSet(true);
        private object AddNewServiceInstanceCollectionSet() => Entity.Elements.AddNewServiceInstanceCollectionSet(true);
        private object AddNewSoAdRoutingGroup() => Entity.Elements.AddNewSoAdRoutingGroup(true);
        private object AddNewSocketConnectionIpduIdentifierSet() => Entity.Elements.AddNewSocketConnectionIpduIdentifierSet(true);
        private object AddNewSomeipTpConfig() => Entity.Elements.AddNewSomeipTpConfig(true);
        private object AddNewTcpOptionFilterSet() => Entity.Elements.AddNewTcpOptionFilterSet(true);
        private object AddNewTlsConnectionGroup() => Entity.Elements.AddNewTlsConnectionGroup(true);
        private object AddNewEthernetWakeupSleepOnDatalineConfigSet() => Entity.Elements.AddNewEthernetWakeupSleepOnDatalineConfigSet(true);
        private object AddNewEthIpProps() => Entity.Elements.AddNewEthIpProps(true);
        private object AddNewEthTcpIpIcmpProps() => Entity.Elements.AddNewEthTcpIpIcmpProps(true);
        private object AddNewEthTcpIpProps() => Entity.Elements.AddNewEthTcpIpProps(true);
        private object AddNewFlexrayCluster() => Entity.Elements.AddNewFlexrayCluster(true);
        private object AddNewFlexrayFrame() => Entity.Elements.AddNewFlexrayFrame(true);
        private object AddNewFlexrayTpConfig() => Entity.Elements.AddNewFlexrayTpConfig(true);
        private object AddNewFlexrayArTpConfig() => Entity.Elements.AddNewFlexrayArTpConfig(true);
        private object AddNewIeee1722TpEthernetFrame() => Entity.Elements.AddNewIeee1722TpEthernetFrame(true);
        private object AddNewIEEE1722TpAafConnection() => Entity.Elements.AddNewIEEE1722TpAafConnection(true);
        private object AddNewIEEE1722TpAcfConnection() => Entity.Elements.AddNewIEEE1722TpAcfConnection(true);
        private object AddNewIEEE1722TpConfig() => Entity.Elements.AddNewIEEE1722TpConfig(true);
        private object AddNewIEEE1722TpCrfConnection() => Entity.Elements.AddNewIEEE1722TpCrfConnection(true);
        private object AddNewIEEE1722TpIidcConnection() => Entity.Elements.AddNewIEEE1722TpIidcConnection(true);
        private object AddNewIEEE1722TpRvfConnection() => Entity.Elements.AddNewIEEE1722TpRvfConnection(true);
        private object AddNewJ1939Cluster() => Entity.Elements.AddNewJ1939Cluster(true);
        private object AddNewJ1939TpConfig() => Entity.Elements.AddNewJ1939TpConfig(true);
        private object AddNewJ1939DcmIPdu() => Entity.Elements.AddNewJ1939DcmIPdu(true);
        private object AddNewJ1939ControllerApplication() => Entity.Elements.AddNewJ1939ControllerApplication(true);
        private object AddNewLinCluster() => Entity.Elements.AddNewLinCluster(true);
        private object AddNewLinEventTriggeredFrame() => Entity.Elements.AddNewLinEventTriggeredFrame(true);
        private object AddNewLinSporadicFrame() => Entity.Elements.AddNewLinSporadicFrame(true);
        private object AddNewLinUnconditionalFrame() => Entity.Elements.AddNewLinUnconditionalFrame(true);
        private object AddNewLinTpConfig() => Entity.Elements.AddNewLinTpConfig(true);
        private object AddNewMacSecGlobalKayProps() => Entity.Elements.AddNewMacSecGlobalKayProps(true);
        private object AddNewMacSecParticipantSet() => Entity.Elements.AddNewMacSecParticipantSet(true);
        private object AddNewUserDefinedCluster() => Entity.Elements.AddNewUserDefinedCluster(true);
        private object AddNewISignal() => Entity.Elements.AddNewISignal(true);
        private object AddNewISignalGroup() => Entity.Elements.AddNewISignalGroup(true);
        private object AddNewISignalIPdu() => Entity.Elements.AddNewISignalIPdu(true);
        private object AddNewISignalIPduGroup() => Entity.Elements.AddNewISignalIPduGroup(true);
        private object AddNewContainerIPdu() => Entity.Elements.AddNewContainerIPdu(true);
        private object AddNewDcmIPdu() => Entity.Elements.AddNewDcmIPdu(true);
        private object AddNewGeneralPurposeIPdu() => Entity.Elements.AddNewGeneralPurposeIPdu(true);
        private object AddNewMultiplexedIPdu() => Entity.Elements.AddNewMultiplexedIPdu(true);
        private object AddNewNPdu() => Entity.Elements.AddNewNPdu(true);
        private object AddNewUserDefinedIPdu() => Entity.Elements.AddNewUserDefinedIPdu(true);
        private object AddNewSecuredIPdu() => Entity.Elements.AddNewSecuredIPdu(true);
        private object AddNewPdurIPduGroup() => Entity.Elements.AddNewPdurIPduGroup(true);
        private object AddNewGeneralPurposePdu() => Entity.Elements.AddNewGeneralPurposePdu(true);
        private object AddNewNmPdu() => Entity.Elements.AddNewNmPdu(true);
        private object AddNewUserDefinedPdu() => Entity.Elements.AddNewUserDefinedPdu(true);
        private object AddNewApplicationPartition() => Entity.Elements.AddNewApplicationPartition(true);
        private object AddNewBusMirrorChannelMappingCan() => Entity.Elements.AddNewBusMirrorChannelMappingCan(true);
        private object AddNewBusMirrorChannelMappingFlexray() => Entity.Elements.AddNewBusMirrorChannelMappingFlexray(true);
        private object AddNewBusMirrorChannelMappingIp() => Entity.Elements.AddNewBusMirrorChannelMappingIp(true);
        private object AddNewBusMirrorChannelMappingUserDefined() => Entity.Elements.AddNewBusMirrorChannelMappingUserDefined(true);
        private object AddNewClientIdDefinitionSet() => Entity.Elements.AddNewClientIdDefinitionSet(true);
        private object AddNewCpSoftwareCluster() => Entity.Elements.AddNewCpSoftwareCluster(true);
        private object AddNewCpSoftwareClusterBinaryManifestDescriptor() => Entity.Elements.AddNewCpSoftwareClusterBinaryManifestDescriptor(true);
        private object AddNewCpSoftwareClusterMappingSet() => Entity.Elements.AddNewCpSoftwareClusterMappingSet(true);
        private object AddNewCpSoftwareClusterResourcePool() => Entity.Elements.AddNewCpSoftwareClusterResourcePool(true);
        private object AddNewDataTransformationSet() => Entity.Elements.AddNewDataTransformationSet(true);
        private object AddNewDoIpTpConfig() => Entity.Elements.AddNewDoIpTpConfig(true);
        private object AddNewE2EProfileCompatibilityProps() => Entity.Elements.AddNewE2EProfileCompatibilityProps(true);
        private object AddNewFlatMap() => Entity.Elements.AddNewFlatMap(true);
        private object AddNewGeneralPurposeConnection() => Entity.Elements.AddNewGeneralPurposeConnection(true);
        private object AddNewGlobalTimeDomain() => Entity.Elements.AddNewGlobalTimeDomain(true);
        private object AddNewIdsDesign() => Entity.Elements.AddNewIdsDesign(true);
        private object AddNewIdsmInstance() => Entity.Elements.AddNewIdsmInstance(true);
        private object AddNewIdsmProperties() => Entity.Elements.AddNewIdsmProperties(true);
        private object AddNewNmConfig() => Entity.Elements.AddNewNmConfig(true);
        private object AddNewOsTaskProxy() => Entity.Elements.AddNewOsTaskProxy(true);
        private object AddNewSwComponentMappingConstraints() => Entity.Elements.AddNewSwComponentMappingConstraints(true);
        private object AddNewSecureCommunicationPropsSet() => Entity.Elements.AddNewSecureCommunicationPropsSet(true);
        private object AddNewSecurityEventContextMappingApplication() => Entity.Elements.AddNewSecurityEventContextMappingApplication(true);
        private object AddNewSecurityEventContextMappingBswModule() => Entity.Elements.AddNewSecurityEventContextMappingBswModule(true);
        private object AddNewSecurityEventContextMappingCommConnector() => Entity.Elements.AddNewSecurityEventContextMappingCommConnector(true);
        private object AddNewSecurityEventContextMappingFunctionalCluster() => Entity.Elements.AddNewSecurityEventContextMappingFunctionalCluster(true);
        private object AddNewSecurityEventDefinition() => Entity.Elements.AddNewSecurityEventDefinition(true);
        private object AddNewSecurityEventFilterChain() => Entity.Elements.AddNewSecurityEventFilterChain(true);
        private object AddNewSignalServiceTranslationPropsSet() => Entity.Elements.AddNewSignalServiceTranslationPropsSet(true);
        private object AddNewEcuTiming() => Entity.Elements.AddNewEcuTiming(true);
        private object AddNewSwcTiming() => Entity.Elements.AddNewSwcTiming(true);
        private object AddNewSystemTiming() => Entity.Elements.AddNewSystemTiming(true);
        private object AddNewVfbTiming() => Entity.Elements.AddNewVfbTiming(true);
        private object AddNewTransformationPropsSet() => Entity.Elements.AddNewTransformationPropsSet(true);
        private object AddNewBswEntryRelationshipSet() => Entity.Elements.AddNewBswEntryRelationshipSet(true);
        private object AddNewBswImplementation() => Entity.Elements.AddNewBswImplementation(true);
        private object AddNewBswModuleDescription() => Entity.Elements.AddNewBswModuleDescription(true);
        private object AddNewBswModuleEntry() => Entity.Elements.AddNewBswModuleEntry(true);
        private object AddNewBswModuleTiming() => Entity.Elements.AddNewBswModuleTiming(true);
        private object AddNewSwcBswMapping() => Entity.Elements.AddNewSwcBswMapping(true);
        private object AddNewEcucDefinitionCollection() => Entity.Elements.AddNewEcucDefinitionCollection(true);
        private object AddNewEcucDestinationUriDefSet() => Entity.Elements.AddNewEcucDestinationUriDefSet(true);
        private object AddNewEcucModuleConfigurationValues() => Entity.Elements.AddNewEcucModuleConfigurationValues(true);
        private object AddNewEcucModuleDef() => Entity.Elements.AddNewEcucModuleDef(true);
        private object AddNewEcucValueCollection() => Entity.Elements.AddNewEcucValueCollection(true);
        private object AddNewHwCategory() => Entity.Elements.AddNewHwCategory(true);
        private object AddNewHwElement() => Entity.Elements.AddNewHwElement(true);
        private object AddNewHwType() => Entity.Elements.AddNewHwType(true);
        private object AddNewCollection() => Entity.Elements.AddNewCollection(true);
        private object AddNewDocumentation() => Entity.Elements.AddNewDocumentation(true);
        private object AddNewEvaluatedVariantSet() => Entity.Elements.AddNewEvaluatedVariantSet(true);
        private object AddNewPostBuildVariantCriterion() => Entity.Elements.AddNewPostBuildVariantCriterion(true);
        private object AddNewPostBuildVariantCriterionValueSet() => Entity.Elements.AddNewPostBuildVariantCriterionValueSet(true);
        private object AddNewPredefinedVariant() => Entity.Elements.AddNewPredefinedVariant(true);
        private object AddNewSwSystemconstantValueSet() => Entity.Elements.AddNewSwSystemconstantValueSet(true);
        private object AddNewBlueprintMappingSet() => Entity.Elements.AddNewBlueprintMappingSet(true);
        private object AddNewKeywordSet() => Entity.Elements.AddNewKeywordSet(true);
        private object AddNewPortPrototypeBlueprint() => Entity.Elements.AddNewPortPrototypeBlueprint(true);
        private object AddNewAliasNameSet() => Entity.Elements.AddNewAliasNameSet(true);
        private object AddNewSwSystemconst() => Entity.Elements.AddNewSwSystemconst(true);
        private object AddNewAclObjectSet() => Entity.Elements.AddNewAclObjectSet(true);
        private object AddNewAclOperation() => Entity.Elements.AddNewAclOperation(true);
        private object AddNewAclPermission() => Entity.Elements.AddNewAclPermission(true);
        private object AddNewAclRole() => Entity.Elements.AddNewAclRole(true);
        private object AddNewBuildActionManifest() => Entity.Elements.AddNewBuildActionManifest(true);
        private object AddNewConsistencyNeedsBlueprintSet() => Entity.Elements.AddNewConsistencyNeedsBlueprintSet(true);
        private object AddNewFMFeature() => Entity.Elements.AddNewFMFeature(true);
        private object AddNewFMFeatureMap() => Entity.Elements.AddNewFMFeatureMap(true);
        private object AddNewFMFeatureModel() => Entity.Elements.AddNewFMFeatureModel(true);
        private object AddNewFMFeatureSelectionSet() => Entity.Elements.AddNewFMFeatureSelectionSet(true);
        private object AddNewLifeCycleInfoSet() => Entity.Elements.AddNewLifeCycleInfoSet(true);
        private object AddNewLifeCycleStateDefinitionGroup() => Entity.Elements.AddNewLifeCycleStateDefinitionGroup(true);
        private object AddNewRapidPrototypingScenario() => Entity.Elements.AddNewRapidPrototypingScenario(true);
        private object AddNewViewMapSet() => Entity.Elements.AddNewViewMapSet(true);
        private object AddNewClientServerInterfaceToBswModuleEntryBlueprintMapping() => Entity.Elements.AddNewClientServerInterfaceToBswModuleEntryBlueprintMapping(true);
        private object AddNewDataExchangePoint() => Entity.Elements.AddNewDataExchangePoint(true);
        private object AddNewEnumerationMappingTable() => Entity.Elements.AddNewEnumerationMappingTable(true);
        private object AddNewSdgDef() => Entity.Elements.AddNewSdgDef(true);
        private object AddNewBswCompositionTiming() => Entity.Elements.AddNewBswCompositionTiming(true);
        private object AddNewApplicabilityInfoSet() => Entity.Elements.AddNewApplicabilityInfoSet(true);
        private object AddNewImpositionTimeDefinitionGroup() => Entity.Elements.AddNewImpositionTimeDefinitionGroup(true);
        /// <summary>
        /// The same one-line pattern continues through the diagnostic element kinds. Each call adds
        /// one new element of the named kind.
        /// </summary>
        private object AddNewDiagnosticAccessPermission() => Entity.Elements.AddNewDiagnosticAccessPermission(true);
        private object AddNewDiagnosticAging() => Entity.Elements.AddNewDiagnosticAging(true);
        private object AddNewDiagnosticClearDiagnosticInformation() => Entity.Elements.AddNewDiagnosticClearDiagnosticInformation(true);
        private object AddNewDiagnosticClearDiagnosticInformationClass() => Entity.Elements.AddNewDiagnosticClearDiagnosticInformationClass(true);
        private object AddNewDiagnosticComControl() => Entity.Elements.AddNewDiagnosticComControl(true);
        private object AddNewDiagnosticComControlClass() => Entity.Elements.AddNewDiagnosticComControlClass(true);
        private object AddNewDiagnosticConnection() => Entity.Elements.AddNewDiagnosticConnection(true);
        private object AddNewDiagnosticContributionSet() => Entity.Elements.AddNewDiagnosticContributionSet(true);
        private object AddNewDiagnosticControlDTCSetting() => Entity.Elements.AddNewDiagnosticControlDTCSetting(true);
        private object AddNewDiagnosticControlDTCSettingClass() => Entity.Elements.AddNewDiagnosticControlDTCSettingClass(true);
        private object AddNewDiagnosticCustomServiceClass() => Entity.Elements.AddNewDiagnosticCustomServiceClass(true);
        private object AddNewDiagnosticDataIdentifier() => Entity.Elements.AddNewDiagnosticDataIdentifier(true);
        private object AddNewDiagnosticDataIdentifierSet() => Entity.Elements.AddNewDiagnosticDataIdentifierSet(true);
        private object AddNewDiagnosticDataTransfer() => Entity.Elements.AddNewDiagnosticDataTransfer(true);
        private object AddNewDiagnosticDataTransferClass() => Entity.Elements.AddNewDiagnosticDataTransferClass(true);
        private object AddNewDiagnosticDemProvidedDataMapping() => Entity.Elements.AddNewDiagnosticDemProvidedDataMapping(true);
        private object AddNewDiagnosticDynamicDataIdentifier() => Entity.Elements.AddNewDiagnosticDynamicDataIdentifier(true);
        private object AddNewDiagnosticDynamicallyDefineDataIdentifier() => Entity.Elements.AddNewDiagnosticDynamicallyDefineDataIdentifier(true);
        private object AddNewDiagnosticDynamicallyDefineDataIdentifierClass() => Entity.Elements.AddNewDiagnosticDynamicallyDefineDataIdentifierClass(true);
        private object AddNewDiagnosticEcuReset() => Entity.Elements.AddNewDiagnosticEcuReset(true);
        private object AddNewDiagnosticEcuResetClass() => Entity.Elements.AddNewDiagnosticEcuResetClass(true);
        private object AddNewDiagnosticEnableCondition() => Entity.Elements.AddNewDiagnosticEnableCondition(true);
        private object AddNewDiagnosticEnableConditionGroup() => Entity.Elements.AddNewDiagnosticEnableConditionGroup(true);
        private object AddNewDiagnosticEnableConditionPortMapping() => Entity.Elements.AddNewDiagnosticEnableConditionPortMapping(true);
        private object AddNewDiagnosticEvent() => Entity.Elements.AddNewDiagnosticEvent(true);
        private object AddNewDiagnosticEventPortMapping() => Entity.Elements.AddNewDiagnosticEventPortMapping(true);
        private object AddNewDiagnosticEventToDebounceAlgorithmMapping() => Entity.Elements.AddNewDiagnosticEventToDebounceAlgorithmMapping(true);
        private object AddNewDiagnosticEventToEnableConditionGroupMapping() => Entity.Elements.AddNewDiagnosticEventToEnableConditionGroupMapping(true);
        private object AddNewDiagnosticEventToOperationCycleMapping() => Entity.Elements.AddNewDiagnosticEventToOperationCycleMapping(true);
        private object AddNewDiagnosticEventToStorageConditionGroupMapping() => Entity.Elements.AddNewDiagnosticEventToStorageConditionGroupMapping(true);
        private object AddNewDiagnosticEventToTroubleCodeUdsMapping() => Entity.Elements.AddNewDiagnosticEventToTroubleCodeUdsMapping(true);
        private object AddNewDiagnosticExtendedDataRecord() => Entity.Elements.AddNewDiagnosticExtendedDataRecord(true);
        private object AddNewDiagnosticFreezeFrame() => Entity.Elements.AddNewDiagnosticFreezeFrame(true);
        private object AddNewDiagnosticIOControl() => Entity.Elements.AddNewDiagnosticIOControl(true);
        private object AddNewDiagnosticIndicator() => Entity.Elements.AddNewDiagnosticIndicator(true);
        private object AddNewDiagnosticIoControlClass() => Entity.Elements.AddNewDiagnosticIoControlClass(true);
        private object AddNewDiagnosticMemoryDestinationPrimary() => Entity.Elements.AddNewDiagnosticMemoryDestinationPrimary(true);
        private object AddNewDiagnosticMemoryDestinationUserDefined() => Entity.Elements.AddNewDiagnosticMemoryDestinationUserDefined(true);
        private object AddNewDiagnosticMemoryIdentifier() => Entity.Elements.AddNewDiagnosticMemoryIdentifier(true);
        private object AddNewDiagnosticOperationCycle() => Entity.Elements.AddNewDiagnosticOperationCycle(true);
        private object AddNewDiagnosticOperationCyclePortMapping() => Entity.Elements.AddNewDiagnosticOperationCyclePortMapping(true);
        private object AddNewDiagnosticReadDTCInformation() => Entity.Elements.AddNewDiagnosticReadDTCInformation(true);
        private object AddNewDiagnosticReadDTCInformationClass() => Entity.Elements.AddNewDiagnosticReadDTCInformationClass(true);
        private object AddNewDiagnosticReadDataByIdentifier() => Entity.Elements.AddNewDiagnosticReadDataByIdentifier(true);
        private object AddNewDiagnosticReadDataByIdentifierClass() => Entity.Elements.AddNewDiagnosticReadDataByIdentifierClass(true);
        private object AddNewDiagnosticReadDataByPeriodicID() => Entity.Elements.AddNewDiagnosticReadDataByPeriodicID(true);
        private object AddNewDiagnosticReadDataByPeriodicIDClass() => Entity.Elements.AddNewDiagnosticReadDataByPeriodicIDClass(true);
        private object AddNewDiagnosticReadMemoryByAddress() => Entity.Elements.AddNewDiagnosticReadMemoryByAddress(true);
        private object AddNewDiagnosticReadMemoryByAddressClass() => Entity.Elements.AddNewDiagnosticReadMemoryByAddressClass(true);
        private object AddNewDiagnosticRequestDownload() => Entity.Elements.AddNewDiagnosticRequestDownload(true);
        private object AddNewDiagnosticRequestDownloadClass() => Entity.Elements.AddNewDiagnosticRequestDownloadClass(true);
        private object AddNewDiagnosticRequestFileTransfer() => Entity.Elements.AddNewDiagnosticRequestFileTransfer(true);
        private object AddNewDiagnosticRequestFileTransferClass() => Entity.Elements.AddNewDiagnosticRequestFileTransferClass(true);
        private object AddNewDiagnosticRequestUpload() => Entity.Elements.AddNewDiagnosticRequestUpload(true);
        private object AddNewDiagnosticRequestUploadClass() => Entity.Elements.AddNewDiagnosticRequestUploadClass(true);
        private object AddNewDiagnosticResponseOnEvent() => Entity.Elements.AddNewDiagnosticResponseOnEvent(true);
        private object AddNewDiagnosticResponseOnEventClass() => Entity.Elements.AddNewDiagnosticResponseOnEventClass(true);
        private object AddNewDiagnosticRoutine() => Entity.Elements.AddNewDiagnosticRoutine(true);
        private object AddNewDiagnosticRoutineControl() => Entity.Elements.AddNewDiagnosticRoutineControl(true);
        private object AddNewDiagnosticRoutineControlClass() => Entity.Elements.AddNewDiagnosticRoutineControlClass(true);
        private object AddNewDiagnosticSecurityAccess() => Entity.Elements.AddNewDiagnosticSecurityAccess(true);
        private object AddNewDiagnosticSecurityAccessClass() => Entity.Elements.AddNewDiagnosticSecurityAccessClass(true);
        private object AddNewDiagnosticSecurityLevel() => Entity.Elements.AddNewDiagnosticSecurityLevel(true);
        private object AddNewDiagnosticServiceDataMapping() => Entity.Elements.AddNewDiagnosticServiceDataMapping(true);
        private object AddNewDiagnosticServiceSwMapping() => Entity.Elements.AddNewDiagnosticServiceSwMapping(true);
        private object AddNewDiagnosticServiceTable() => Entity.Elements.AddNewDiagnosticServiceTable(true);
        private object AddNewDiagnosticSession() => Entity.Elements.AddNewDiagnosticSession(true);
        private object AddNewDiagnosticSessionControl() => Entity.Elements.AddNewDiagnosticSessionControl(true);
        private object AddNewDiagnosticSessionControlClass() => Entity.Elements.AddNewDiagnosticSessionControlClass(true);
        private object AddNewDiagnosticStorageCondition() => Entity.Elements.AddNewDiagnosticStorageCondition(true);
        private object AddNewDiagnosticStorageConditionGroup() => Entity.Elements.AddNewDiagnosticStorageConditionGroup(true);
        private object AddNewDiagnosticStorageConditionPortMapping() => Entity.Elements.AddNewDiagnosticStorageConditionPortMapping(true);
        private object AddNewDiagnosticTransferExit() => Entity.Elements.AddNewDiagnosticTransferExit(true);
        private object AddNewDiagnosticTransferExitClass() => Entity.Elements.AddNewDiagnosticTransferExitClass(true);
        private object AddNewDiagnosticTroubleCodeGroup() => Entity.Elements.AddNewDiagnosticTroubleCodeGroup(true);
        private object AddNewDiagnosticTroubleCodeJ1939() => Entity.Elements.AddNewDiagnosticTroubleCodeJ1939(true);
        private object AddNewDiagnosticTroubleCodeObd() => Entity.Elements.AddNewDiagnosticTroubleCodeObd(true);
        private object AddNewDiagnosticTroubleCodeProps() => Entity.Elements.AddNewDiagnosticTroubleCodeProps(true);
        private object AddNewDiagnosticTroubleCodeUds() => Entity.Elements.AddNewDiagnosticTroubleCodeUds(true);
        private object AddNewDiagnosticWriteDataByIdentifier() => Entity.Elements.AddNewDiagnosticWriteDataByIdentifier(true);
        private object AddNewDiagnosticWriteDataByIdentifierClass() => Entity.Elements.AddNewDiagnosticWriteDataByIdentifierClass(true);
        private object AddNewDiagnosticWriteMemoryByAddress() => Entity.Elements.AddNewDiagnosticWriteMemoryByAddress(true);
        private object AddNewDiagnosticWriteMemoryByAddressClass() => Entity.Elements.AddNewDiagnosticWriteMemoryByAddressClass(true);
        private object AddNewDiagnosticClearResetEmissionRelatedInfo() => Entity.Elements.AddNewDiagnosticClearResetEmissionRelatedInfo(true);
        private object AddNewDiagnosticClearResetEmissionRelatedInfoClass() => Entity.Elements.AddNewDiagnosticClearResetEmissionRelatedInfoClass(true);
        private object AddNewDiagnosticEcuInstanceProps() => Entity.Elements.AddNewDiagnosticEcuInstanceProps(true);
        private object AddNewDiagnosticEnvironmentalCondition() => Entity.Elements.AddNewDiagnosticEnvironmentalCondition(true);
        private object AddNewDiagnosticFimAliasEvent() => Entity.Elements.AddNewDiagnosticFimAliasEvent(true);
        private object AddNewDiagnosticFimAliasEventGroup() => Entity.Elements.AddNewDiagnosticFimAliasEventGroup(true);
        private object AddNewDiagnosticFimAliasEventGroupMapping() => Entity.Elements.AddNewDiagnosticFimAliasEventGroupMapping(true);
        private object AddNewDiagnosticFimAliasEventMapping() => Entity.Elements.AddNewDiagnosticFimAliasEventMapping(true);
        private object AddNewDiagnosticFimEventGroup() => Entity.Elements.AddNewDiagnosticFimEventGroup(true);
        private object AddNewDiagnosticFimFunctionMapping() => Entity.Elements.AddNewDiagnosticFimFunctionMapping(true);
        private object AddNewDiagnosticFunctionIdentifier() => Entity.Elements.AddNewDiagnosticFunctionIdentifier(true);
        private object AddNewDiagnosticFunctionIdentifierInhibit() => Entity.Elements.AddNewDiagnosticFunctionIdentifierInhibit(true);
        private object AddNewDiagnosticInfoType() => Entity.Elements.AddNewDiagnosticInfoType(true);
        private object AddNewDiagnosticInhibitSourceEventMapping() => Entity.Elements.AddNewDiagnosticInhibitSourceEventMapping(true);
        private object AddNewDiagnosticIumpr() => Entity.Elements.AddNewDiagnosticIumpr(true);
        private object AddNewDiagnosticIumprDenominatorGroup() => Entity.Elements.AddNewDiagnosticIumprDenominatorGroup(true);
        private object AddNewDiagnosticIumprGroup() => Entity.Elements.AddNewDiagnosticIumprGroup(true);
        private object AddNewDiagnosticJ1939ExpandedFreezeFrame() => Entity.Elements.AddNewDiagnosticJ1939ExpandedFreezeFrame(true);
        private object AddNewDiagnosticJ1939FreezeFrame() => Entity.Elements.AddNewDiagnosticJ1939FreezeFrame(true);
        private object AddNewDiagnosticJ1939Node() => Entity.Elements.AddNewDiagnosticJ1939Node(true);
        private object AddNewDiagnosticJ1939Spn() => Entity.Elements.AddNewDiagnosticJ1939Spn(true);
        private object AddNewDiagnosticJ1939SpnMapping() => Entity.Elements.AddNewDiagnosticJ1939SpnMapping(true);
        private object AddNewDiagnosticJ1939SwMapping() => Entity.Elements.AddNewDiagnosticJ1939SwMapping(true);
        private object AddNewDiagnosticMeasurementIdentifier() => Entity.Elements.AddNewDiagnosticMeasurementIdentifier(true);
        private object AddNewDiagnosticParameterIdentifier() => Entity.Elements.AddNewDiagnosticParameterIdentifier(true);
        private object AddNewDiagnosticPowertrainFreezeFrame() => Entity.Elements.AddNewDiagnosticPowertrainFreezeFrame(true);
        private object AddNewDiagnosticProtocol() => Entity.Elements.AddNewDiagnosticProtocol(true);
        private object AddNewDiagnosticRequestControlOfOnBoardDevice() => Entity.Elements.AddNewDiagnosticRequestControlOfOnBoardDevice(true);
        private object AddNewDiagnosticRequestControlOfOnBoardDeviceClass() => Entity.Elements.AddNewDiagnosticRequestControlOfOnBoardDeviceClass(true);
        private object AddNewDiagnosticRequestCurrentPowertrainData() => Entity.Elements.AddNewDiagnosticRequestCurrentPowertrainData(true);
        private object AddNewDiagnosticRequestCurrentPowertrainDataClass() => Entity.Elements.AddNewDiagnosticRequestCurrentPowertrainDataClass(true);
        private object AddNewDiagnosticRequestEmissionRelatedDTC() => Entity.Elements.AddNewDiagnosticRequestEmissionRelatedDTC(true);
        private object AddNewDiagnosticRequestEmissionRelatedDTCClass() => Entity.Elements.AddNewDiagnosticRequestEmissionRelatedDTCClass(true);
        private object AddNewDiagnosticRequestEmissionRelatedDTCPermanentStatus() => Entity.Elements.AddNewDiagnosticRequestEmissionRelatedDTCPermanentStatus(true);
        private object AddNewDiagnosticRequestEmissionRelatedDTCPermanentStatusClass() => Entity.Elements.AddNewDiagnosticRequestEmissionRelatedDTCPermanentStatusClass(true);
        private object AddNewDiagnosticRequestOnBoardMonitoringTestResults() => Entity.Elements.AddNewDiagnosticRequestOnBoardMonitoringTestResults(true);
        private object AddNewDiagnosticRequestOnBoardMonitoringTestResultsClass() => Entity.Elements.AddNewDiagnosticRequestOnBoardMonitoringTestResultsClass(true);
        private object AddNewDiagnosticRequestPowertrainFreezeFrameData() => Entity.Elements.AddNewDiagnosticRequestPowertrainFreezeFrameData(true);
        private object AddNewDiagnosticRequestPowertrainFreezeFrameDataClass() => Entity.Elements.AddNewDiagnosticRequestPowertrainFreezeFrameDataClass(true);
        private object AddNewDiagnosticRequestVehicleInfo() => Entity.Elements.AddNewDiagnosticRequestVehicleInfo(true);
        private object AddNewDiagnosticRequestVehicleInfoClass() => Entity.Elements.AddNewDiagnosticRequestVehicleInfoClass(true);
        private object AddNewDiagnosticTestResult() => Entity.Elements.AddNewDiagnosticTestResult(true);
        private object AddNewDiagnosticTestRoutineIdentifier() => Entity.Elements.AddNewDiagnosticTestRoutineIdentifier(true);
        private object AddNewDiagnosticTroubleCodeUdsToTroubleCodeObdMapping() => Entity.Elements.AddNewDiagnosticTroubleCodeUdsToTroubleCodeObdMapping(true);
        private object AddNewDiagnosticEventToTroubleCodeJ1939Mapping() => Entity.Elements.AddNewDiagnosticEventToTroubleCodeJ1939Mapping(true);
        private object AddNewDiagnosticReadScalingDataByIdentifier() => Entity.Elements.AddNewDiagnosticReadScalingDataByIdentifier(true);
        private object AddNewDiagnosticReadScalingDataByIdentifierClass() => Entity.Elements.AddNewDiagnosticReadScalingDataByIdentifierClass(true);
        private object AddNewDiagnosticClearConditionPortMapping() => Entity.Elements.AddNewDiagnosticClearConditionPortMapping(true);
        private object AddNewDiagnosticConditionInterface() => Entity.Elements.AddNewDiagnosticConditionInterface(true);
        private object AddNewDiagnosticDTCInformationInterface() => Entity.Elements.AddNewDiagnosticDTCInformationInterface(true);
        private object AddNewDiagnosticDataElementInterface() => Entity.Elements.AddNewDiagnosticDataElementInterface(true);
        private object AddNewDiagnosticDataIdentifierGenericInterface() => Entity.Elements.AddNewDiagnosticDataIdentifierGenericInterface(true);
        private object AddNewDiagnosticDataIdentifierInterface() => Entity.Elements.AddNewDiagnosticDataIdentifierInterface(true);
        private object AddNewDiagnosticDoIPGroupIdentificationInterface() => Entity.Elements.AddNewDiagnosticDoIPGroupIdentificationInterface(true);
        private object AddNewDiagnosticDoIPPowerModeInterface() => Entity.Elements.AddNewDiagnosticDoIPPowerModeInterface(true);
        private object AddNewDiagnosticDownloadInterface() => Entity.Elements.AddNewDiagnosticDownloadInterface(true);
        private object AddNewDiagnosticEventInterface() => Entity.Elements.AddNewDiagnosticEventInterface(true);
        private object AddNewDiagnosticGenericUdsInterface() => Entity.Elements.AddNewDiagnosticGenericUdsInterface(true);
        private object AddNewDiagnosticIndicatorInterface() => Entity.Elements.AddNewDiagnosticIndicatorInterface(true);
        private object AddNewDiagnosticIndicatorPortMapping() => Entity.Elements.AddNewDiagnosticIndicatorPortMapping(true);
        private object AddNewDiagnosticMemoryDestinationPortMapping() => Entity.Elements.AddNewDiagnosticMemoryDestinationPortMapping(true);
        private object AddNewDiagnosticMonitorInterface() => Entity.Elements.AddNewDiagnosticMonitorInterface(true);
        private object AddNewDiagnosticOperationCycleInterface() => Entity.Elements.AddNewDiagnosticOperationCycleInterface(true);
        private object AddNewDiagnosticProvidedDataMapping() => Entity.Elements.AddNewDiagnosticProvidedDataMapping(true);
        private object AddNewDiagnosticRoutineGenericInterface() => Entity.Elements.AddNewDiagnosticRoutineGenericInterface(true);
        private object AddNewDiagnosticRoutineInterface() => Entity.Elements.AddNewDiagnosticRoutineInterface(true);
        private object AddNewDiagnosticSecurityLevelInterface() => Entity.Elements.AddNewDiagnosticSecurityLevelInterface(true);
        private object AddNewDiagnosticSecurityLevelPortMapping() => Entity.Elements.AddNewDiagnosticSecurityLevelPortMapping(true);
        private object AddNewDiagnosticServiceValidationInterface() => Entity.Elements.AddNewDiagnosticServiceValidationInterface(true);
        private object AddNewDiagnosticUploadInterface() => Entity.Elements.AddNewDiagnosticUploadInterface(true);
        private object AddNewDiagnosticEventToSecurityEventMapping() => Entity.Elements.AddNewDiagnosticEventToSecurityEventMapping(true);
        private object AddNewDiagnosticMasterToSlaveEventMapping() => Entity.Elements.AddNewDiagnosticMasterToSlaveEventMapping(true);
        private object AddNewDiagnosticSecurityEventReportingModeMapping() => Entity.Elements.AddNewDiagnosticSecurityEventReportingModeMapping(true);
        private object AddNewCpSwClusterResourceToDiagDataElemMapping() => Entity.Elements.AddNewCpSwClusterResourceToDiagDataElemMapping(true);
        private object AddNewCpSwClusterResourceToDiagFunctionIdMapping() => Entity.Elements.AddNewCpSwClusterResourceToDiagFunctionIdMapping(true);
        private object AddNewCpSwClusterToDiagEventMapping() => Entity.Elements.AddNewCpSwClusterToDiagEventMapping(true);
        private object AddNewCpSwClusterToDiagRoutineSubfunctionMapping() => Entity.Elements.AddNewCpSwClusterToDiagRoutineSubfunctionMapping(true);
        private object AddNewDiagnosticAuthRole() => Entity.Elements.AddNewDiagnosticAuthRole(true);
        private object AddNewDiagnosticAuthenticationClass() => Entity.Elements.AddNewDiagnosticAuthenticationClass(true);
        private object AddNewDiagnosticAuthenticationConfiguration() => Entity.Elements.AddNewDiagnosticAuthenticationConfiguration(true);
        private object AddNewDiagnosticAuthenticationInterface() => Entity.Elements.AddNewDiagnosticAuthenticationInterface(true);
        private object AddNewDiagnosticAuthenticationPortMapping() => Entity.Elements.AddNewDiagnosticAuthenticationPortMapping(true);
        private object AddNewDiagnosticComControlInterface() => Entity.Elements.AddNewDiagnosticComControlInterface(true);
        private object AddNewDiagnosticDataPortMapping() => Entity.Elements.AddNewDiagnosticDataPortMapping(true);
        private object AddNewDiagnosticDeAuthentication() => Entity.Elements.AddNewDiagnosticDeAuthentication(true);
        private object AddNewDiagnosticExternalAuthenticationInterface() => Entity.Elements.AddNewDiagnosticExternalAuthenticationInterface(true);
        private object AddNewDiagnosticExternalAuthenticationPortMapping() => Entity.Elements.AddNewDiagnosticExternalAuthenticationPortMapping(true);
        private object AddNewDiagnosticIumprToFunctionIdentifierMapping() => Entity.Elements.AddNewDiagnosticIumprToFunctionIdentifierMapping(true);
        private object AddNewDiagnosticMonitorPortMapping() => Entity.Elements.AddNewDiagnosticMonitorPortMapping(true);
        private object AddNewDiagnosticProofOfOwnership() => Entity.Elements.AddNewDiagnosticProofOfOwnership(true);
        private object AddNewDiagnosticServiceValidationMapping() => Entity.Elements.AddNewDiagnosticServiceValidationMapping(true);
        private object AddNewDiagnosticVerifyCertificateBidirectional() => Entity.Elements.AddNewDiagnosticVerifyCertificateBidirectional(true);
        private object AddNewDiagnosticVerifyCertificateUnidirectional() => Entity.Elements.AddNewDiagnosticVerifyCertificateUnidirectional(true);
        private object AddNewDiagnosticDoIPEntityIdentificationInterface() => Entity.Elements.AddNewDiagnosticDoIPEntityIdentificationInterface(true);
        private object AddNewDiagnosticRequestFileTransferInterface() => Entity.Elements.AddNewDiagnosticRequestFileTransferInterface(true);
        private object AddNewDiagnosticSovdAuthorizationInterface() => Entity.Elements.AddNewDiagnosticSovdAuthorizationInterface(true);
        private object AddNewDiagnosticSovdAuthorizationPortMapping() => Entity.Elements.AddNewDiagnosticSovdAuthorizationPortMapping(true);
        private object AddNewDiagnosticSovdLock() => Entity.Elements.AddNewDiagnosticSovdLock(true);
        private object AddNewDiagnosticSovdProximityChallengeInterface() => Entity.Elements.AddNewDiagnosticSovdProximityChallengeInterface(true);
        private object AddNewDiagnosticSovdProximityChallengePortMapping() => Entity.Elements.AddNewDiagnosticSovdProximityChallengePortMapping(true);
        private object AddNewDiagnosticAuthTransmitCertificate() => Entity.Elements.AddNewDiagnosticAuthTransmitCertificate(true);
        private object AddNewDiagnosticAuthTransmitCertificateMapping() => Entity.Elements.AddNewDiagnosticAuthTransmitCertificateMapping(true);
        private object AddNewDiagnosticMultipleConditionInterface() => Entity.Elements.AddNewDiagnosticMultipleConditionInterface(true);
        private object AddNewDiagnosticMultipleConditionPortMapping() => Entity.Elements.AddNewDiagnosticMultipleConditionPortMapping(true);
        private object AddNewDiagnosticMultipleEventInterface() => Entity.Elements.AddNewDiagnosticMultipleEventInterface(true);
        private object AddNewDiagnosticMultipleEventPortMapping() => Entity.Elements.AddNewDiagnosticMultipleEventPortMapping(true);
        private object AddNewDiagnosticMultipleMonitorInterface() => Entity.Elements.AddNewDiagnosticMultipleMonitorInterface(true);
        private object AddNewDiagnosticMultipleMonitorPortMapping() => Entity.Elements.AddNewDiagnosticMultipleMonitorPortMapping(true);
        private object AddNewDiagnosticSecureCodingMapping() => Entity.Elements.AddNewDiagnosticSecureCodingMapping(true);
        private object AddNewDiagnosticSovdBulkData() => Entity.Elements.AddNewDiagnosticSovdBulkData(true);
        private object AddNewDiagnosticSovdBulkDataInterface() => Entity.Elements.AddNewDiagnosticSovdBulkDataInterface(true);
        private object AddNewDiagnosticSovdBulkDataPortMapping() => Entity.Elements.AddNewDiagnosticSovdBulkDataPortMapping(true);
        private object AddNewDiagnosticSovdConfigurationBulkData() => Entity.Elements.AddNewDiagnosticSovdConfigurationBulkData(true);
        private object AddNewDiagnosticSovdConfigurationDataIdentifierMapping() => Entity.Elements.AddNewDiagnosticSovdConfigurationDataIdentifierMapping(true);
        private object AddNewDiagnosticSovdConfigurationInterface() => Entity.Elements.AddNewDiagnosticSovdConfigurationInterface(true);
        private object AddNewDiagnosticSovdConfigurationParameter() => Entity.Elements.AddNewDiagnosticSovdConfigurationParameter(true);
        private object AddNewDiagnosticSovdConfigurationPortMapping() => Entity.Elements.AddNewDiagnosticSovdConfigurationPortMapping(true);
        private object AddNewDiagnosticSovdLog() => Entity.Elements.AddNewDiagnosticSovdLog(true);
        private object AddNewDiagnosticSovdMethod() => Entity.Elements.AddNewDiagnosticSovdMethod(true);
        private object AddNewDiagnosticSovdServiceValidationInterface() => Entity.Elements.AddNewDiagnosticSovdServiceValidationInterface(true);
        private object AddNewDiagnosticSovdServiceValidationPortMapping() => Entity.Elements.AddNewDiagnosticSovdServiceValidationPortMapping(true);
        private object AddNewDiagnosticSovdUpdate() => Entity.Elements.AddNewDiagnosticSovdUpdate(true);
        private object AddNewDiagnosticSovdUpdateInterface() => Entity.Elements.AddNewDiagnosticSovdUpdateInterface(true);
        private object AddNewDiagnosticSovdUpdatePortMapping() => Entity.Elements.AddNewDiagnosticSovdUpdatePortMapping(true);
        /// <summary>
        /// The same pattern continues for adaptive application, persistency, error, cluster design,
        /// deployment and mapping kinds.
        /// </summary>
        private object AddNewAdaptiveApplicationSwComponentType() => Entity.Elements.AddNewAdaptiveApplicationSwComponentType(true);
        private object AddNewAllocator() => Entity.Elements.AddNewAllocator(true);
        private object AddNewApplicationAssocMapDataType() => Entity.Elements.AddNewApplicationAssocMapDataType(true);
        private object AddNewExecutable() => Entity.Elements.AddNewExecutable(true);
        private object AddNewPersistencyFileStorageInterface() => Entity.Elements.AddNewPersistencyFileStorageInterface(true);
        private object AddNewPersistencyKeyValueStorageInterface() => Entity.Elements.AddNewPersistencyKeyValueStorageInterface(true);
        private object AddNewPortInterfaceToDataTypeMapping() => Entity.Elements.AddNewPortInterfaceToDataTypeMapping(true);
        private object AddNewApApplicationError() => Entity.Elements.AddNewApApplicationError(true);
        private object AddNewApApplicationErrorDomain() => Entity.Elements.AddNewApApplicationErrorDomain(true);
        private object AddNewApApplicationErrorSet() => Entity.Elements.AddNewApApplicationErrorSet(true);
        private object AddNewCustomCppImplementationDataType() => Entity.Elements.AddNewCustomCppImplementationDataType(true);
        private object AddNewPhmHealthChannelInterface() => Entity.Elements.AddNewPhmHealthChannelInterface(true);
        private object AddNewPhmSupervisedEntityInterface() => Entity.Elements.AddNewPhmSupervisedEntityInterface(true);
        private object AddNewProcessDesign() => Entity.Elements.AddNewProcessDesign(true);
        private object AddNewStdCppImplementationDataType() => Entity.Elements.AddNewStdCppImplementationDataType(true);
        private object AddNewSoftwareCluster() => Entity.Elements.AddNewSoftwareCluster(true);
        private object AddNewSomeipDataPrototypeTransformationProps() => Entity.Elements.AddNewSomeipDataPrototypeTransformationProps(true);
        private object AddNewDiagnosticClearCondition() => Entity.Elements.AddNewDiagnosticClearCondition(true);
        private object AddNewDiagnosticClearConditionGroup() => Entity.Elements.AddNewDiagnosticClearConditionGroup(true);
        private object AddNewDiagnosticCustomServiceInstance() => Entity.Elements.AddNewDiagnosticCustomServiceInstance(true);
        private object AddNewDiagnosticDoIPActivationLineInterface() => Entity.Elements.AddNewDiagnosticDoIPActivationLineInterface(true);
        private object AddNewDiagnosticDoIPTriggerVehicleAnnouncementInterface() => Entity.Elements.AddNewDiagnosticDoIPTriggerVehicleAnnouncementInterface(true);
        private object AddNewDiagnosticTroubleCodeUdsToClearConditionGroupMapping() => Entity.Elements.AddNewDiagnosticTroubleCodeUdsToClearConditionGroupMapping(true);
        private object AddNewMachineDesign() => Entity.Elements.AddNewMachineDesign(true);
        private object AddNewSoftwareClusterDesign() => Entity.Elements.AddNewSoftwareClusterDesign(true);
        private object AddNewComEventGrantDesign() => Entity.Elements.AddNewComEventGrantDesign(true);
        private object AddNewComFieldGrantDesign() => Entity.Elements.AddNewComFieldGrantDesign(true);
        private object AddNewComMethodGrantDesign() => Entity.Elements.AddNewComMethodGrantDesign(true);
        private object AddNewComOfferServiceGrantDesign() => Entity.Elements.AddNewComOfferServiceGrantDesign(true);
        private object AddNewSoftwarePackage() => Entity.Elements.AddNewSoftwarePackage(true);
        private object AddNewCompositionPPortToExecutablePPortMapping() => Entity.Elements.AddNewCompositionPPortToExecutablePPortMapping(true);
        private object AddNewCompositionRPortToExecutableRPortMapping() => Entity.Elements.AddNewCompositionRPortToExecutableRPortMapping(true);
        private object AddNewPhmRecoveryActionInterface() => Entity.Elements.AddNewPhmRecoveryActionInterface(true);
        private object AddNewProvidedServiceInstanceToSwClusterDesignPPortPrototypeMapping() => Entity.Elements.AddNewProvidedServiceInstanceToSwClusterDesignPPortPrototypeMapping(true);
        private object AddNewRawDataStreamGrantDesign() => Entity.Elements.AddNewRawDataStreamGrantDesign(true);
        private object AddNewRequiredServiceInstanceToSwClusterDesignRPortPrototypeMapping() => Entity.Elements.AddNewRequiredServiceInstanceToSwClusterDesignRPortPrototypeMapping(true);
        private object AddNewServiceInterfacePedigree() => Entity.Elements.AddNewServiceInterfacePedigree(true);
        private object AddNewTlvDataIdDefinitionSet() => Entity.Elements.AddNewTlvDataIdDefinitionSet(true);
        private object AddNewCryptoCertificateInterface() => Entity.Elements.AddNewCryptoCertificateInterface(true);
        private object AddNewCryptoKeySlotInterface() => Entity.Elements.AddNewCryptoKeySlotInterface(true);
        private object AddNewCryptoProviderInterface() => Entity.Elements.AddNewCryptoProviderInterface(true);
        private object AddNewCryptoTrustMasterInterface() => Entity.Elements.AddNewCryptoTrustMasterInterface(true);
        private object AddNewDiagnosticEcuResetInterface() => Entity.Elements.AddNewDiagnosticEcuResetInterface(true);
        private object AddNewDiagnosticServiceGenericMapping() => Entity.Elements.AddNewDiagnosticServiceGenericMapping(true);
        private object AddNewIpIamRemoteSubject() => Entity.Elements.AddNewIpIamRemoteSubject(true);
        private object AddNewIPSecIamRemoteSubject() => Entity.Elements.AddNewIPSecIamRemoteSubject(true);
        private object AddNewPhmHealthChannelRecoveryNotificationInterface() => Entity.Elements.AddNewPhmHealthChannelRecoveryNotificationInterface(true);
        private object AddNewPhmSupervisionRecoveryNotificationInterface() => Entity.Elements.AddNewPhmSupervisionRecoveryNotificationInterface(true);
        private object AddNewRawDataStreamClientInterface() => Entity.Elements.AddNewRawDataStreamClientInterface(true);
        private object AddNewRawDataStreamServerInterface() => Entity.Elements.AddNewRawDataStreamServerInterface(true);
        private object AddNewSecurityEventReportInterface() => Entity.Elements.AddNewSecurityEventReportInterface(true);
        private object AddNewSecurityEventReportToSecurityEventDefinitionMapping() => Entity.Elements.AddNewSecurityEventReportToSecurityEventDefinitionMapping(true);
        private object AddNewSynchronizedTimeBaseConsumerInterface() => Entity.Elements.AddNewSynchronizedTimeBaseConsumerInterface(true);
        private object AddNewSynchronizedTimeBaseProviderInterface() => Entity.Elements.AddNewSynchronizedTimeBaseProviderInterface(true);
        private object AddNewTlsIamRemoteSubject() => Entity.Elements.AddNewTlsIamRemoteSubject(true);
        private object AddNewArtifactChecksumToCryptoProviderMapping() => Entity.Elements.AddNewArtifactChecksumToCryptoProviderMapping(true);
        private object AddNewComTriggerGrantDesign() => Entity.Elements.AddNewComTriggerGrantDesign(true);
        private object AddNewInterfaceMapping() => Entity.Elements.AddNewInterfaceMapping(true);
        private object AddNewLogAndTraceInterface() => Entity.Elements.AddNewLogAndTraceInterface(true);
        private object AddNewProcessDesignToMachineDesignMapping() => Entity.Elements.AddNewProcessDesignToMachineDesignMapping(true);
        private object AddNewServiceInstanceToSignalMapping() => Entity.Elements.AddNewServiceInstanceToSignalMapping(true);
        private object AddNewServiceInterfaceEventMapping() => Entity.Elements.AddNewServiceInterfaceEventMapping(true);
        private object AddNewServiceInterfaceFieldMapping() => Entity.Elements.AddNewServiceInterfaceFieldMapping(true);
        private object AddNewServiceInterfaceMethodMapping() => Entity.Elements.AddNewServiceInterfaceMethodMapping(true);
        private object AddNewServiceInterfaceTriggerMapping() => Entity.Elements.AddNewServiceInterfaceTriggerMapping(true);
        private object AddNewTransformationPropsToServiceInterfaceElementMapping() => Entity.Elements.AddNewTransformationPropsToServiceInterfaceElementMapping(true);
        private object AddNewFirewallStateSwitchInterface() => Entity.Elements.AddNewFirewallStateSwitchInterface(true);
        private object AddNewSomeipRemoteMulticastConfig() => Entity.Elements.AddNewSomeipRemoteMulticastConfig(true);
        private object AddNewSomeipRemoteUnicastConfig() => Entity.Elements.AddNewSomeipRemoteUnicastConfig(true);
        private object AddNewCanXlProps() => Entity.Elements.AddNewCanXlProps(true);
        private object AddNewStateManagemenPhmErrorInterface() => Entity.Elements.AddNewStateManagemenPhmErrorInterface(true);
        private object AddNewStateManagementDiagTriggerInterface() => Entity.Elements.AddNewStateManagementDiagTriggerInterface(true);
        private object AddNewStateManagementEmErrorInterface() => Entity.Elements.AddNewStateManagementEmErrorInterface(true);
        private object AddNewStateManagementFunctionGroupSwitchNotificationInterface() => Entity.Elements.AddNewStateManagementFunctionGroupSwitchNotificationInterface(true);
        private object AddNewIdsmContextProviderInterface() => Entity.Elements.AddNewIdsmContextProviderInterface(true);
        private object AddNewIdsmTimestampProviderInterface() => Entity.Elements.AddNewIdsmTimestampProviderInterface(true);
        private object AddNewNetworkManagementPortInterface() => Entity.Elements.AddNewNetworkManagementPortInterface(true);
        private object AddNewApplicationDeferredDataType() => Entity.Elements.AddNewApplicationDeferredDataType(true);
        private object AddNewApplicationInterface() => Entity.Elements.AddNewApplicationInterface(true);
        private object AddNewE2EProfileConfigurationSet() => Entity.Elements.AddNewE2EProfileConfigurationSet(true);
        private object AddNewMachine() => Entity.Elements.AddNewMachine(true);
        private object AddNewPhmContributionToMachineMapping() => Entity.Elements.AddNewPhmContributionToMachineMapping(true);
        private object AddNewPlatformHealthManagementContribution() => Entity.Elements.AddNewPlatformHealthManagementContribution(true);
        private object AddNewProcess() => Entity.Elements.AddNewProcess(true);
        private object AddNewProcessToMachineMappingSet() => Entity.Elements.AddNewProcessToMachineMappingSet(true);
        private object AddNewProvidedSomeipServiceInstance() => Entity.Elements.AddNewProvidedSomeipServiceInstance(true);
        private object AddNewProvidedUserDefinedServiceInstance() => Entity.Elements.AddNewProvidedUserDefinedServiceInstance(true);
        private object AddNewRequiredSomeipServiceInstance() => Entity.Elements.AddNewRequiredSomeipServiceInstance(true);
        private object AddNewRequiredUserDefinedServiceInstance() => Entity.Elements.AddNewRequiredUserDefinedServiceInstance(true);
        private object AddNewServiceInstanceToPortPrototypeMapping() => Entity.Elements.AddNewServiceInstanceToPortPrototypeMapping(true);
        private object AddNewSomeipServiceInstanceToMachineMapping() => Entity.Elements.AddNewSomeipServiceInstanceToMachineMapping(true);
        private object AddNewSomeipServiceInterfaceDeployment() => Entity.Elements.AddNewSomeipServiceInterfaceDeployment(true);
        private object AddNewUserDefinedServiceInstanceToMachineMapping() => Entity.Elements.AddNewUserDefinedServiceInstanceToMachineMapping(true);
        private object AddNewUserDefinedServiceInterfaceDeployment() => Entity.Elements.AddNewUserDefinedServiceInterfaceDeployment(true);
        private object AddNewDdsProvidedServiceInstance() => Entity.Elements.AddNewDdsProvidedServiceInstance(true);
        private object AddNewDdsRequiredServiceInstance() => Entity.Elements.AddNewDdsRequiredServiceInstance(true);
        private object AddNewDdsServiceInstanceToMachineMapping() => Entity.Elements.AddNewDdsServiceInstanceToMachineMapping(true);
        private object AddNewDdsServiceInterfaceDeployment() => Entity.Elements.AddNewDdsServiceInterfaceDeployment(true);
        private object AddNewSomeipSdClientEventGroupTimingConfig() => Entity.Elements.AddNewSomeipSdClientEventGroupTimingConfig(true);
        private object AddNewSomeipSdClientServiceInstanceConfig() => Entity.Elements.AddNewSomeipSdClientServiceInstanceConfig(true);
        private object AddNewSomeipSdServerEventGroupTimingConfig() => Entity.Elements.AddNewSomeipSdServerEventGroupTimingConfig(true);
        private object AddNewSomeipSdServerServiceInstanceConfig() => Entity.Elements.AddNewSomeipSdServerServiceInstanceConfig(true);
        private object AddNewTimeSyncPortPrototypeToTimeBaseMapping() => Entity.Elements.AddNewTimeSyncPortPrototypeToTimeBaseMapping(true);
        /// <summary>
        /// Grant, deployment, crypto, persistency, log and firewall kinds follow, still one element
        /// per call.
        /// </summary>
        private object AddNewComEventGrant() => Entity.Elements.AddNewComEventGrant(true);
        private object AddNewComFieldGrant() => Entity.Elements.AddNewComFieldGrant(true);
        private object AddNewComMethodGrant() => Entity.Elements.AddNewComMethodGrant(true);
        private object AddNewComOfferServiceGrant() => Entity.Elements.AddNewComOfferServiceGrant(true);
        private object AddNewEthernetRawDataStreamGrant() => Entity.Elements.AddNewEthernetRawDataStreamGrant(true);
        private object AddNewRawDataStreamDeployment() => Entity.Elements.AddNewRawDataStreamDeployment(true);
        private object AddNewVehiclePackage() => Entity.Elements.AddNewVehiclePackage(true);
        private object AddNewComCertificateToCryptoCertificateMapping() => Entity.Elements.AddNewComCertificateToCryptoCertificateMapping(true);
        private object AddNewComKeyToCryptoKeySlotMapping() => Entity.Elements.AddNewComKeyToCryptoKeySlotMapping(true);
        private object AddNewComSecOcToCryptoKeySlotMapping() => Entity.Elements.AddNewComSecOcToCryptoKeySlotMapping(true);
        private object AddNewCryptoCertificateToPortPrototypeMapping() => Entity.Elements.AddNewCryptoCertificateToPortPrototypeMapping(true);
        private object AddNewCryptoKeySlotToPortPrototypeMapping() => Entity.Elements.AddNewCryptoKeySlotToPortPrototypeMapping(true);
        private object AddNewCryptoProviderToPortPrototypeMapping() => Entity.Elements.AddNewCryptoProviderToPortPrototypeMapping(true);
        private object AddNewExecutableTiming() => Entity.Elements.AddNewExecutableTiming(true);
        private object AddNewFunctionGroupSet() => Entity.Elements.AddNewFunctionGroupSet(true);
        private object AddNewMachineTiming() => Entity.Elements.AddNewMachineTiming(true);
        private object AddNewPersistencyDeploymentElementToCryptoKeySlotMapping() => Entity.Elements.AddNewPersistencyDeploymentElementToCryptoKeySlotMapping(true);
        private object AddNewPersistencyDeploymentToCryptoKeySlotMapping() => Entity.Elements.AddNewPersistencyDeploymentToCryptoKeySlotMapping(true);
        private object AddNewPersistencyFileStorage() => Entity.Elements.AddNewPersistencyFileStorage(true);
        private object AddNewPersistencyKeyValueStorage() => Entity.Elements.AddNewPersistencyKeyValueStorage(true);
        private object AddNewPersistencyPortPrototypeToFileStorageMapping() => Entity.Elements.AddNewPersistencyPortPrototypeToFileStorageMapping(true);
        private object AddNewPersistencyPortPrototypeToKeyValueStorageMapping() => Entity.Elements.AddNewPersistencyPortPrototypeToKeyValueStorageMapping(true);
        private object AddNewPlatformModuleEthernetEndpointConfiguration() => Entity.Elements.AddNewPlatformModuleEthernetEndpointConfiguration(true);
        private object AddNewProcessExecutionError() => Entity.Elements.AddNewProcessExecutionError(true);
        private object AddNewRecoveryNotificationToPPortPrototypeMapping() => Entity.Elements.AddNewRecoveryNotificationToPPortPrototypeMapping(true);
        private object AddNewSecurityEventMapping() => Entity.Elements.AddNewSecurityEventMapping(true);
        private object AddNewServiceTiming() => Entity.Elements.AddNewServiceTiming(true);
        private object AddNewTDCpSoftwareClusterMappingSet() => Entity.Elements.AddNewTDCpSoftwareClusterMappingSet(true);
        private object AddNewTimeBaseProviderToPersistencyMapping() => Entity.Elements.AddNewTimeBaseProviderToPersistencyMapping(true);
        private object AddNewDdsSecureComProps() => Entity.Elements.AddNewDdsSecureComProps(true);
        private object AddNewDdsSecureGovernance() => Entity.Elements.AddNewDdsSecureGovernance(true);
        private object AddNewDdsTopicAccessRule() => Entity.Elements.AddNewDdsTopicAccessRule(true);
        private object AddNewDltApplicationToProcessMapping() => Entity.Elements.AddNewDltApplicationToProcessMapping(true);
        private object AddNewDltContext() => Entity.Elements.AddNewDltContext(true);
        private object AddNewDltEcu() => Entity.Elements.AddNewDltEcu(true);
        private object AddNewDltLogSink() => Entity.Elements.AddNewDltLogSink(true);
        private object AddNewDltLogSinkToPortPrototypeMapping() => Entity.Elements.AddNewDltLogSinkToPortPrototypeMapping(true);
        private object AddNewEthernetRawDataStreamClientMapping() => Entity.Elements.AddNewEthernetRawDataStreamClientMapping(true);
        private object AddNewEthernetRawDataStreamServerMapping() => Entity.Elements.AddNewEthernetRawDataStreamServerMapping(true);
        private object AddNewLogAndTraceMessageCollectionSet() => Entity.Elements.AddNewLogAndTraceMessageCollectionSet(true);
        private object AddNewNmHandleToFunctionGroupStateMapping() => Entity.Elements.AddNewNmHandleToFunctionGroupStateMapping(true);
        private object AddNewPersistencyDeploymentToDltLogSinkMapping() => Entity.Elements.AddNewPersistencyDeploymentToDltLogSinkMapping(true);
        private object AddNewSecOcSecureComProps() => Entity.Elements.AddNewSecOcSecureComProps(true);
        private object AddNewStartupConfig() => Entity.Elements.AddNewStartupConfig(true);
        private object AddNewTlsSecureComProps() => Entity.Elements.AddNewTlsSecureComProps(true);
        private object AddNewAdaptiveFirewallToPortPrototypeMapping() => Entity.Elements.AddNewAdaptiveFirewallToPortPrototypeMapping(true);
        private object AddNewFirewallRule() => Entity.Elements.AddNewFirewallRule(true);
        private object AddNewFunctionalClusterInteractsWithPersistencyDeploymentMapping() => Entity.Elements.AddNewFunctionalClusterInteractsWithPersistencyDeploymentMapping(true);
        private object AddNewLTMessageCollectionToPortPrototypeMapping() => Entity.Elements.AddNewLTMessageCollectionToPortPrototypeMapping(true);
        private object AddNewRecoveryNotification() => Entity.Elements.AddNewRecoveryNotification(true);
        private object AddNewSoftwareClusterDiagnosticDeploymentProps() => Entity.Elements.AddNewSoftwareClusterDiagnosticDeploymentProps(true);
        private object AddNewStateDependentFirewall() => Entity.Elements.AddNewStateDependentFirewall(true);
        private object AddNewUcmToTimeBaseResourceMapping() => Entity.Elements.AddNewUcmToTimeBaseResourceMapping(true);
        private object AddNewComTriggerGrant() => Entity.Elements.AddNewComTriggerGrant(true);
        private object AddNewDdsCpConfig() => Entity.Elements.AddNewDdsCpConfig(true);
        private object AddNewFunctionalClusterToSecurityEventDefinitionMapping() => Entity.Elements.AddNewFunctionalClusterToSecurityEventDefinitionMapping(true);
        private object AddNewIdsmContextProviderMapping() => Entity.Elements.AddNewIdsmContextProviderMapping(true);
        private object AddNewIdsmTimestampProviderMapping() => Entity.Elements.AddNewIdsmTimestampProviderMapping(true);
        private object AddNewNetworkHandlePortMapping() => Entity.Elements.AddNewNetworkHandlePortMapping(true);
        private object AddNewNmInteractsWithSmMapping() => Entity.Elements.AddNewNmInteractsWithSmMapping(true);
        private object AddNewSmInteractsWithNmMapping() => Entity.Elements.AddNewSmInteractsWithNmMapping(true);

        /// <summary>
        /// These filter-menu variants make the same Elements calls as the matching factories above
        /// and create the same element types. Only their names differ, so each menu can bind its
        /// own methods.
        /// </summary>
        private object AddNewApplicationSwComponentTypeInFilterMenu() => Entity.Elements.AddNewApplicationSwComponentType(true);
        private object AddNewCompositionSwComponentTypeInFilterMenu() => Entity.Elements.AddNewCompositionSwComponentType(true);
        private object AddNewSenderReceiverInterfaceInFilterMenu() => Entity.Elements.AddNewSenderReceiverInterface(true);
        private object AddNewClientServerInterfaceInFilterMenu() => Entity.Elements.AddNewClientServerInterface(true);
        private object AddNewModeSwitchInterfaceInFilterMenu() => Entity.Elements.AddNewModeSwitchInterface(true);
        private object AddNewSwcImplementationInFilterMenu() => Entity.Elements.AddNewSwcImplementation(true);
        private object AddNewCompuMethodInFilterMenu() => Entity.Elements.AddNewCompuMethod(true);
        private object AddNewUnitInFilterMenu() => Entity.Elements.AddNewUnit(true);
        private object AddNewApplicationPrimitiveDataTypeInFilterMenu() => Entity.Elements.AddNewApplicationPrimitiveDataType(true);
        private object AddNewImplementationDataTypeInFilterMenu() => Entity.Elements.AddNewImplementationDataType(true);
        private object AddNewPhysicalDimensionInFilterMenu() => Entity.Elements.AddNewPhysicalDimension(true);
        private object AddNewParameterInterfaceInFilterMenu() => Entity.Elements.AddNewParameterInterface(true);
        private object AddNewNvDataInterfaceInFilterMenu() => Entity.Elements.AddNewNvDataInterface(true);
        private object AddNewTriggerInterfaceInFilterMenu() => Entity.Elements.AddNewTriggerInterface(true);
        private object AddNewModeDeclarationGroupInFilterMenu() => Entity.Elements.AddNewModeDeclarationGroup(true);
        private object AddNewApplicationArrayDataTypeInFilterMenu() => Entity.Elements.AddNewApplicationArrayDataType(true);
        private object AddNewApplicationRecordDataTypeInFilterMenu() => Entity.Elements.AddNewApplicationRecordDataType(true);
        private object AddNewDataConstrInFilterMenu() => Entity.Elements.AddNewDataConstr(true);
        private object AddNewSwBaseTypeInFilterMenu() => Entity.Elements.AddNewSwBaseType(true);
        private object AddNewUnitGroupInFilterMenu() => Entity.Elements.AddNewUnitGroup(true);
        private object AddNewConstantSpecificationInFilterMenu() => Entity.Elements.AddNewConstantSpecification(true);
        private object AddNewParameterSwComponentTypeInFilterMenu() => Entity.Elements.AddNewParameterSwComponentType(true);
        private object AddNewSensorActuatorSwComponentTypeInFilterMenu() => Entity.Elements.AddNewSensorActuatorSwComponentType(true);
        private object AddNewNvBlockSwComponentTypeInFilterMenu() => Entity.Elements.AddNewNvBlockSwComponentType(true);
        private object AddNewServiceProxySwComponentTypeInFilterMenu() => Entity.Elements.AddNewServiceProxySwComponentType(true);
        private object AddNewServiceSwComponentTypeInFilterMenu() => Entity.Elements.AddNewServiceSwComponentType(true);
        private object AddNewComplexDeviceDriverSwComponentTypeInFilterMenu() => Entity.Elements.AddNewComplexDeviceDriverSwComponentType(true);
        private object AddNewEcuAbstractionSwComponentTypeInFilterMenu() => Entity.Elements.AddNewEcuAbstractionSwComponentType(true);
        private object AddNewCalibrationParameterValueSetInFilterMenu() => Entity.Elements.AddNewCalibrationParameterValueSet(true);
        private object AddNewDataTypeMappingSetInFilterMenu() => Entity.Elements.AddNewDataTypeMappingSet(true);
        private object AddNewEndToEndProtectionSetInFilterMenu() => Entity.Elements.AddNewEndToEndProtectionSet(true);
        private object AddNewInterpolationRoutineMappingSetInFilterMenu() => Entity.Elements.AddNewInterpolationRoutineMappingSet(true);
        private object AddNewPortInterfaceMappingSetInFilterMenu() => Entity.Elements.AddNewPortInterfaceMappingSet(true);
        private object AddNewConstantSpecificationMappingSetInFilterMenu() => Entity.Elements.AddNewConstantSpecificationMappingSet(true);
        private object AddNewSwAddrMethodInFilterMenu() => Entity.Elements.AddNewSwAddrMethod(true);
        private object AddNewSwAxisTypeInFilterMenu() => Entity.Elements.AddNewSwAxisType(true);
        private object AddNewSwRecordLayoutInFilterMenu() => Entity.Elements.AddNewSwRecordLayout(true);
        private object AddNewMcFunctionInFilterMenu() => Entity.Elements.AddNewMcFunction(true);
        private object AddNewMcGroupInFilterMenu() => Entity.Elements.AddNewMcGroup(true);
        private object AddNewModeDeclarationMappingSetInFilterMenu() => Entity.Elements.AddNewModeDeclarationMappingSet(true);
        private object AddNewPhysicalDimensionMappingSetInFilterMenu() => Entity.Elements.AddNewPhysicalDimensionMappingSet(true);

        /// <summary>
        /// The only factory that adds to ArPackages rather than Elements; it creates a subpackage
        /// inside this package.
        /// </summary>
        private object AddNewArPackage() => Entity.ArPackages.AddNew(true);

        /// <summary>
        /// Quick-menu variants, again making the same Elements calls as the matching factories
        /// above.
        /// </summary>
        private object AddNewApplicationSwComponentTypeInQuickMenu() => Entity.Elements.AddNewApplicationSwComponentType(true);
        private object AddNewCompositionSwComponentTypeInQuickMenu() => Entity.Elements.AddNewCompositionSwComponentType(true);
        private object AddNewSenderReceiverInterfaceInQuickMenu() => Entity.Elements.AddNewSenderReceiverInterface(true);
        private object AddNewClientServerInterfaceInQuickMenu() => Entity.Elements.AddNewClientServerInterface(true);
        private object AddNewModeSwitchInterfaceInQuickMenu() => Entity.Elements.AddNewModeSwitchInterface(true);
        private object AddNewSwcImplementationInQuickMenu() => Entity.Elements.AddNewSwcImplementation(true);
        private object AddNewCompuMethodInQuickMenu() => Entity.Elements.AddNewCompuMethod(true);
        private object AddNewUnitInQuickMenu() => Entity.Elements.AddNewUnit(true);
        private object AddNewApplicationPrimitiveDataTypeInQuickMenu() => Entity.Elements.AddNewApplicationPrimitiveDataType(true);
        private object AddNewImplementationDataTypeInQuickMenu() => Entity.Elements.AddNewImplementationDataType(true);
        private object AddNewPhysicalDimensionInQuickMenu() => Entity.Elements.AddNewPhysicalDimension(true);
        #endregion
        #region EventHandler

        #region Counting structures and elements
        /// <summary>
        /// Recursively adds the direct subpackage and element counts of a package, then recurses
        /// into each subpackage. The starting package itself is not counted. For a root holding 4
        /// elements and 2 subpackages with 3 elements each and no further nesting, the result is 2
        /// packages and 10 elements. Recursion depth equals package nesting depth.
        /// </summary>
        private void CountElements(IARPackage package, ref int packageCount, ref int elementCount)
        {
            packageCount += package.ArPackages.Count;
            elementCount += package.Elements.Count;

            foreach (var childPackage in package.ArPackages)
            {
                CountElements(childPackage, ref packageCount, ref elementCount);
            }
        }

        /// <summary>
        /// Counts the whole subtree under this node's package. The wait cursor is shown during the
        /// count and reset before the message box opens, so the dialog does not appear under a busy
        /// cursor.
        /// </summary>
        private void CountElements_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            int countPackages = 0, countElements = 0;
            CountElements(Entity, ref countPackages, ref countElements);

            Mouse.OverrideCursor = null;
            // The text is an inline string, not a resource, and reports both totals.
            MessageBox.Show($"The selected package contains {countPackages} packages and {countElements} elements.");
        }
        #endregion
        #region Context menu filter
        /// <summary>
        /// Assigning the predicate to the item collection's Filter makes WPF run it again over
        /// every item, so the visible set follows each keystroke. The submenu is forced open so
        /// typing does not leave it closed. After Dispose has nulled the filter item, the event is
        /// ignored.
        /// </summary>
        private void FilterTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (_filterItem == null)
            {
                return;
            }

            _filterItem.Items.Filter = FilterContextMenuItems;
            _filterItem.IsSubmenuOpen = true;
        }

        /// <summary>
        /// Routed event handler that moves keyboard focus into the filter box, so the user can type
        /// straight away.
        /// </summary>
        private void FocusFilterTextBox(object sender, RoutedEventArgs e)
        {
            _filterTextBox.Focus();
        }

        /// <summary>
        /// Filter predicate for the submenu items. With no text box, everything is visible. With
        /// empty text, only items that are not MenuItems stay, which hides every entry. With text,
        /// a MenuItem with a non-empty string header matches case-insensitively with spaces
        /// removed. Items without a string header, and items that are not MenuItems, stay visible.
        /// </summary>
        private bool FilterContextMenuItems(object item)
        {
            if (_filterTextBox == null)
            {
                return true;
            }

            // With an empty text box, only the text box stays visible.
            if (_filterTextBox.Text.Length >= 1)
            {
                var menuItem = item as MenuItem;

                if (menuItem != null)
                {
                    if (menuItem.Header is string header && !string.IsNullOrEmpty(header))
                    {
                        // Spaces are stripped from both strings, so "ecu res" becomes "ecures" and
                        // still matches a header such as "New ECU Resource".
                        var filterText = _filterTextBox.Text.ToLowerInvariant().Replace(" ", string.Empty);
                        var currentHeaderText = header.ToLowerInvariant().Replace(" ", string.Empty);

                        // When the filter text has no hyphen, hyphens are ignored in both strings,
                        // so "ecures" matches "New ECU-Resource". When the filter contains a
                        // hyphen, hyphens must match literally: "ecu-res" matches "New
                        // ECU-Resource" but not "New ECU Resource".
                        if (!filterText.Contains('-'))
                        {
                            return currentHeaderText.Replace("-", string.Empty).Contains(filterText.Replace("-", string.Empty));
                        }
                        return currentHeaderText.Contains(filterText);
                    }
                }
                // During filtering, separators, the text box and items whose header is not a
                // non-empty string are never hidden.
                return true;
            }
            // Reached only with empty text: every MenuItem is hidden and everything else stays
            // visible.
            return !(item is MenuItem);
        }
        #endregion
        #region ICanBeBatchDeleted
        /// <summary>
        /// The batch-delete interface gets the same package instance that the node exposes as
        /// Entity.
        /// </summary>
        IARPackage ICanBeBatchDeleted<IARPackage>.Entity => Entity;
        #endregion

        #endregion

        #endregion

        #endregion

        #region Update

        /// <inheritdoc />
        protected override IEnumerable<INotifyCollectionChanged> GetObservedCollections()
        {
            // Yields exactly the two model collections that GetChildren and ReloadChildren read,
            // subpackages first and then elements.
            yield return Entity.ArPackages;
            yield return Entity.Elements;
        }

        /// <summary>
        /// Builds the initial child list in order: an entity that is no longer alive gives no
        /// children. Otherwise live subpackages come first, sorted by short name with the default
        /// string comparer, then live elements sorted the same way. Elements that GetChildElement
        /// cannot map are skipped, so the package block always stays in front.
        /// </summary>
        protected override IEnumerable<ITreeNode> GetChildren()
        {
            if (!Entity.CheckIsAlive())
            {
                yield break;
            }
            foreach (var package in Entity.ArPackages.Where(package => package.CheckIsAlive()).OrderBy(package => package.ShortName.Value))
            {
                yield return new ArPackageTreeNode(this, package);
            }
            foreach (var element in Entity.Elements.Where(element => element.CheckIsAlive()).OrderBy(element => element.ShortName.Value))
            {
                var childElement = GetChildElement(element);
                if (childElement != null)
                {
                    yield return childElement;
                }
            }
        }

        /// <summary>
        /// Package nodes are moved up by the base logic. An element node moves up only if it stays
        /// below the package block. With packages at 0 and 1, an element at index 2 gives count 2,
        /// and 2 &gt; 2 fails, so it stays put; an element at index 3 moves to 2. A null child
        /// fails the type test and reaches the throw. After a successful move the order is saved.
        /// </summary>
        protected override void MoveUpChild(TreeNode child)
        {
            if (child is ArPackageTreeNode)
            {
                base.MoveUpChild(child);
            }
            else
            {
                if (child == null)
                {
                    throw new ArgumentNullException(nameof(child));
                }

                if (IsLoaded && Children != null && Children.Count > 1)
                {
                    var childIndex = Children.IndexOf(child);
                    if (childIndex > 0)
                    {
                        var count = Children.OfType<ArPackageTreeNode>().Count();
                        // An element at index count is already the first element, directly after
                        // the last package, and is not allowed to move up into the package block.
                        if (childIndex > count)
                        {
                            Children.Move(childIndex, childIndex - 1);
                            SaveSorting();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Package nodes are moved down only within the package block. With 3 packages at indexes 0
        /// to 2, the one at index 1 passes 1 &lt; 2 and moves to 2, while the one at index 2 stays.
        /// Element nodes go to the base logic. A successful move saves the order.
        /// </summary>
        protected override void MoveDownChild(TreeNode child)
        {
            if (child is ArPackageTreeNode)
            {
                if (child == null)
                {
                    throw new ArgumentNullException(nameof(child));
                }

                if (IsLoaded && Children != null && Children.Count > 1)
                {
                    var childIndex = Children.IndexOf(child);
                    var count = Children.OfType<ArPackageTreeNode>().Count();
                    if (childIndex < count - 1)
                    {
                        Children.Move(childIndex, childIndex + 1);
                        SaveSorting();
                    }
                }
            }
            else
            {
                base.MoveDownChild(child);
            }
        }

        /// <summary>
        /// Returns the stored order for the owner as a new list. When nothing is stored, the
        /// default is package node Ids sorted by display name followed by every other node's Id
        /// sorted by display name, so the packages-first rule holds in the fallback too.
        /// </summary>
        protected override IList<Guid> GetSorting(IBaseElement owner)
        {
            var sorting = ARViewPart.GetSorting(owner);
            if (sorting == null)
            {
                var packageIds = from item in Children.OfType<ArPackageTreeNode>().OrderBy(item => item.DisplayName) select item.Id;
                var elementIds = from item in Children.Where(node => !(node is ArPackageTreeNode)).OrderBy(item => item.DisplayName) select item.Id;
                return packageIds.Concat(elementIds).ToList();
            }
            return sorting.ToList();
        }

        /// <summary>
        /// Runs only when the node is loaded and has more than one child. It rebuilds Children as
        /// packages sorted by display name followed by the other nodes sorted by display name, then
        /// clears the stored order so the alphabetical order is what remains.
        /// </summary>
        public override void SortChildren()
        {
            if (IsLoaded && Children != null && Children.Count > 1)
            {
                var packages = Children.OfType<ArPackageTreeNode>().OrderBy(item => item.DisplayName).ToList();
                var elements = Children.Where(node => !(node is ArPackageTreeNode)).OrderBy(item => item.DisplayName).ToList();

                // Both sorted lists are materialised before the clear, so no node is lost when
                // Children is emptied and refilled.
                Children.Clear();

                packages.Concat(elements).ForEach(e => Children.Add(e));

                ClearSorting();
            }
        }

        /// <summary>
        /// Applies a stored order in two passes and skips the work when sorting is off, the node
        /// has no Id, it is not loaded, or it has at most one child. The first pass moves package
        /// nodes to the front in stored order, and the second places other nodes from the end of
        /// the package block onward. Stored Ids that are missing are ignored, and unlisted nodes
        /// stay behind the placed ones within their own block.
        /// </summary>
        protected override void LoadSorting()
        {
            if (!ViewModel.CanSort || Id == Guid.Empty || !IsLoaded || Children == null || Children.Count <= 1)
            {
                return;
            }

            // GetSorting never returns null here because it falls back to the default order. The
            // null check below only guards against that changing.
            IEnumerable<Guid> sortList = GetSorting(Entity);

            if (sortList == null)
            {
                return;
            }

            int index = 0;

            // Package node Ids must be unique, since ToDictionary throws on a duplicate key.
            var packageDictionary = Children.OfType<ArPackageTreeNode>().ToDictionary(item => item.Id, item => item);

            foreach (var id in sortList)
            {
                ArPackageTreeNode referenceElement;
                if (packageDictionary.TryGetValue(id, out referenceElement))
                {
                    var moveIndex = Children.IndexOf(referenceElement);

                    // Worked example: Children [P1,P2,E1,E2] with stored order [E2,P2,P1,E1]. This
                    // pass moves P2 from index 1 to 0, giving [P2,P1,E1,E2], and P1 is already at
                    // index 1. Elements are skipped here even though E2 comes first in the stored
                    // list.
                    if (moveIndex != index)
                    {
                        Children.Move(moveIndex, index);
                    }

                    index++;
                }
            }

            // Every non-package node, not only BaseElementTreeNode, goes into this dictionary, so
            // its Ids must also be unique.
            var otherDictionary = Children.Where(item => !(item is ArPackageTreeNode)).ToDictionary(item => item.Id, item => item);

            // The element pass starts right after the package block. It uses the full package
            // count, so unlisted packages keep their places inside that block.
            index = packageDictionary.Count;

            foreach (var id in sortList)
            {
                ITreeNode otherElement;
                if (otherDictionary.TryGetValue(id, out otherElement))
                {
                    var moveIndex = Children.IndexOf(otherElement);

                    // Continuing the example: index starts at 2, E2 moves from 3 to 2, and E1 is
                    // then already at 3, giving [P2,P1,E2,E1].
                    if (moveIndex != index)
                    {
                        Children.Move(moveIndex, index);
                    }

                    index++;
                }
            }
        }
        #endregion
    }
    #endregion
}
