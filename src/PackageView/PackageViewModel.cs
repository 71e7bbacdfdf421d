/*
 * Drives a project tree of AUTOSAR packages: a PackageRootTreeNode built from the project sits
 * first in Elements, and one EcuConfigurationRootTreeNode per ECU configuration may follow it,
 * kept in step with the project's EcuConfigurations collection through its change event, Refresh
 * and ReloadEcuConfigurations. Focus and selection changes publish the selected tags as the global
 * selection, record navigation history and set the can-execute state of the shared copy, paste,
 * delete, move, sort and export commands. ModifyContextMenu builds the right-click menu from the
 * current selection. Its click handlers and the PreviewKeyDown shortcuts run copy, paste, delete,
 * rename, validate, export and help, with copy, paste and delete gated by a developer licence
 * check. Dragging selected elements out and dropping .arxml files for import are handled at the
 * end, and the project field used throughout is cleared on Dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using torneTec.LibModelDesk.Services;
using torneTec.SystemDesk.ComponentFoundation;
using torneTec.SystemDesk.Components.ARView.Messages;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.Core.UndoRedo;
using torneTec.SystemDesk.DomainDialogs.EntityFoundation.Dialogs.SelectionDialog;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AutosarTopLevelStructure;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using torneTec.SystemDesk.DomainModel.Diagram;
using torneTec.SystemDesk.DomainModel.EntityFoundation;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainModel.Services;
using torneTec.SystemDesk.DomainModel.Services.ProjectResources;
using torneTec.SystemDesk.Entities.EntityFoundation.Core;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;
using torneTec.SystemDesk.GuiFoundation.Navigation;
using torneTec.SystemDesk.SystemConfigurator;
using MessageBox = System.Windows.MessageBox;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    /// <summary>
    /// Class, which handles the Mvp for the Package View
    /// </summary>
    [SuppressMessage("Sonar Code Smell", "csharpsquid:S3220:Method calls should not resolve ambiguously to overloads with 'params'", Justification = "false positive")]
    [SuppressMessage("Design", "CA1000:Do not declare static members on generic types", Justification = "needed for class")]
    sealed class PackageViewModel : ArViewModel
    {
        #region Fields

        /// <summary>
        /// Project passed to the constructor. ECU configuration syncing, the wizards, clean-up,
        /// copy, delete and LocateElement all read it. Dispose sets it to null, after which
        /// ReloadEcuConfigurations only removes nodes and no longer rebuilds them.
        /// </summary>
        private IProject project;

        #endregion

        #region CTOR

        /// <summary>
        /// Initializes a new instance of the <see cref="PackageViewModel"/>
        /// class.
        /// </summary>   
        public PackageViewModel(IProject project)
        {
            this.project = project;

            MaxLevel = 50;

            // create root node
            PackageRootTreeNode treeItem = new PackageRootTreeNode(project, this);

            // The root node is added before any ECU configuration node, so it stays at index 0.
            // RefreshEcuConfigurations depends on this when it inserts at the project index plus
            // one.
            Elements.Add(treeItem);

            // Each tree node is first added to Elements and then has ConnectEvents called. Every
            // ECU configuration node created below follows the same order.
            treeItem.ConnectEvents();

            // A project without an EcuConfigurations collection gets neither ECU configuration
            // nodes nor a change subscription. Dispose repeats the null check before it
            // unsubscribes.
            if (project.EcuConfigurations != null)
            {
                ReloadEcuConfigurations();

                // event handlers for clean up stuff
                project.EcuConfigurations.CollectionChanged += EcuConfigurationsOnCollectionChanged;
            }
        }

        #endregion

        #region Refreshing


        /// <summary>
        /// The refresh.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            // After the base refresh, ECU configuration nodes are diffed by Id instead of rebuilt.
            // Nodes that still match their configuration are kept as they are.
            RefreshEcuConfigurations();
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Release all managed resources.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                // LostFocus clears HasFocus, disables the commands and detaches the selection
                // handler, so a disposed model stops driving the shared commands.
                LostFocus();

                // remove all data from the SystemDesk clipboard
                ServiceProvider.TryGetService<IProjectClipboardService>().ClearData();

                // Clean up the project if it was changed in the meantime
                if ((project != null) && (project.EcuConfigurations != null))
                {
                    // Detaching the handler stops the project's collection from holding a
                    // reference to this model and calling into it after disposal.
                    project.EcuConfigurations.CollectionChanged -= EcuConfigurationsOnCollectionChanged;
                }

                project = null;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the tags of the selected nodes that are of type T, cast to T, and skips all
        /// other nodes. The query is lazy, so every enumeration reads the selection again. A null
        /// selection gives an empty sequence.
        /// </summary>
        internal IEnumerable<T> GetSelectedElements<T>()
        {
            if (SelectedElementsInternal == null)
            {
                return Enumerable.Empty<T>();
            }

            return SelectedElementsInternal.Where(item => item.Tag is T)
                .Select(item => (T)item.Tag);
        }

        /// <summary>
        /// Unlike the generic overload, this keeps every tag, including null tags and tags of
        /// disposed nodes, in selection order.
        /// </summary>
        internal IEnumerable<object> GetSelectedElements()
        {
            if (SelectedElementsInternal == null)
            {
                return Enumerable.Empty<object>();
            }

            return SelectedElementsInternal.Select(item => item.Tag);
        }

        /// <summary>
        /// True between GotFocus and LostFocus. Dispose also clears it through LostFocus.
        /// </summary>
        internal bool HasFocus { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the ArPackages -View can be sorted.
        /// </summary>
        public override bool CanSort
        {
            get { return true; }
        }

        public override bool CanSortViaDragDrop
        {
            get { return true; }
        }
        #endregion

        #region Events

        /// <summary>
        /// The got focus.
        /// </summary>
        public override void GotFocus()
        {
            HasFocus = true;

            base.GotFocus();

            // Removing the handler before adding it keeps it attached only once when GotFocus runs
            // again without a LostFocus in between.
            SelectionChanged -= PackageViewModel_SelectionChanged;
            SelectionChanged += PackageViewModel_SelectionChanged;
            // Raising the event at once recomputes the command states and the global selection for
            // whatever is already selected when focus returns.
            OnSelectionChanged();
        }

        /// <summary>
        /// The lost focus.
        /// </summary>
        public override void LostFocus()
        {
            HasFocus = false;

            base.LostFocus();
            DisableCommands();

            // After this, selection changes made while another view has focus no longer change the
            // shared commands or the global selection.
            SelectionChanged -= PackageViewModel_SelectionChanged;
        }

        /// <summary>
        /// Switches off every shared edit command. The null-conditional chain lets this run when
        /// the part or a command does not exist yet, for example during Dispose. The RefreshCan
        /// methods dereference the same members directly.
        /// </summary>
        private void DisableCommands()
        {
            ARViewComponent.ARViewPart?.CopyCommand?.SetCanExecute(false);
            ARViewComponent.ARViewPart?.PasteCommand?.SetCanExecute(false);
            ARViewComponent.ARViewPart?.DeleteCommand?.SetCanExecute(false);
            ARViewComponent.ARViewPart?.MoveUpCommand?.SetCanExecute(false);
            ARViewComponent.ARViewPart?.MoveDownCommand?.SetCanExecute(false);
            ARViewComponent.ARViewPart?.SortCommand?.SetCanExecute(false);
            ARViewComponent.ARViewPart?.ExportAutosarCommand?.SetCanExecute(false);
        }

        /// <summary>
        /// The parameter data editor is shown
        /// </summary>
        public override void ShowingEditor()
        {
            base.ShowingEditor();
            // While the parameter editor is shown, tree commands such as Delete must not act on
            // the tree selection, so all of them are switched off.
            DisableCommands();
        }

        /// <summary>
        /// The parameter data editor is hidden
        /// </summary>
        public override void HiddenEditor()
        {
            base.HiddenEditor();

            // Raise selection changed event to refresh commands and
            // to get back our latest selection.
            OnSelectionChanged();
        }

        #endregion

        /// <summary>
        /// Mirrors changes to the project's ECU configuration list in the tree. Added
        /// configurations get a node only while the manager shows ECU configurations, and that node
        /// is appended at the end of Elements whatever its index in the project list. Removed ones
        /// are matched by Equals on the node's EcuConfiguration, taken out of Elements and then
        /// disposed, and ones without a node are ignored. Every other action (Replace, Move, Reset)
        /// rebuilds the whole ECU part of the tree.
        /// </summary>
        private void EcuConfigurationsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                if (EcuConfigurationManagerComponentAccess.EcuConfigurationManager.ShowEcuConfigurationsInProjectManager)
                {
                    foreach (var newItem in e.NewItems)
                    {
                        var ecuConfigurationNode = new EcuConfigurationRootTreeNode(project, (IEcuConfiguration)newItem, this);
                        Elements.Add(ecuConfigurationNode);
                        ecuConfigurationNode.ConnectEvents();
                    }
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var item in e.OldItems)
                {
                    // FirstOrDefault returns null when the manager hid ECU configurations and no
                    // node was ever created, so that removal is skipped.
                    ITreeNode removableItem = Elements.OfType<EcuConfigurationRootTreeNode>().FirstOrDefault(elem => elem.EcuConfiguration.Equals(item));
                    if (removableItem != null)
                    {
                        Elements.Remove(removableItem);
                        removableItem.Dispose();
                    }
                }
            }
            else
            {
                // reset: creates the complete list new
                ReloadEcuConfigurations();
            }
        }

        /// <summary>
        /// This method should be called if the structure of the project changes. 
        /// </summary>
        internal void ReloadEcuConfigurations()
        {
            // Rebuilds the ECU configuration part of the tree from scratch. The root node is left
            // in place.
            if (Elements == null)
            {
                return;
            }

            if (Elements.Any())
            {
                // ToList takes a snapshot, so removing nodes from Elements does not change the
                // sequence being enumerated. Nodes are disposed before they are removed.
                foreach (var rootTreeNode in Elements.OfType<EcuConfigurationRootTreeNode>().ToList())
                {
                    rootTreeNode.Dispose();
                    Elements.Remove(rootTreeNode);
                }
            }

            // The old nodes are removed before this check. A disposed model (project null) or an
            // empty configuration list therefore ends with only the root node.
            if (project == null || !project.EcuConfigurations.Any())
            {
                return;
            }

            // refill the list
            if (EcuConfigurationManagerComponentAccess.EcuConfigurationManager.ShowEcuConfigurationsInProjectManager)
            {
                foreach (var ecuConfiguration in project.EcuConfigurations)
                {
                    EcuConfigurationRootTreeNode ecuConfigurationNode = new EcuConfigurationRootTreeNode(project, ecuConfiguration, this);
                    Elements.Add(ecuConfigurationNode);
                    ecuConfigurationNode.ConnectEvents();
                }
            } 
        }

        /// <summary>
        /// Brings the ECU configuration nodes in line with the project without rebuilding nodes
        /// that still match. Example: the project holds A and B and Elements is [root, A].
        /// Temporary A is found by Id and dropped from the dictionary. Temporary B is missing, so a
        /// fresh node goes to index IndexOf(B)+1 = 2. The dictionary ends empty, so nothing is
        /// stale. When the manager hides ECU configurations, nothing changes here, unlike
        /// ReloadEcuConfigurations, which removes them.
        /// </summary>
        internal void RefreshEcuConfigurations()
        {
            if (Elements == null)
                return;
            if (EcuConfigurationManagerComponentAccess.EcuConfigurationManager.ShowEcuConfigurationsInProjectManager)
            {
                if (project?.EcuConfigurations != null)
                {
                    // refill the list
                    List<EcuConfigurationRootTreeNode> newNodes = project.EcuConfigurations
                        .Select(item => new EcuConfigurationRootTreeNode(project, item, this)).ToList();

                    // Existing nodes keyed by Id. Whatever is still in this dictionary after the
                    // loop has no matching configuration and is treated as stale. ToDictionary
                    // throws if two existing nodes share an Id.
                    Dictionary<Guid, EcuConfigurationRootTreeNode> nodes =
                        Elements.OfType<EcuConfigurationRootTreeNode>().ToDictionary(k => k.Id, v => v);

                    foreach (EcuConfigurationRootTreeNode node in newNodes)
                    {

                        if (!nodes.ContainsKey(node.Id))
                        {
                            // The temporary node only provides the Id for the lookup. A separate
                            // node is created, connected and inserted, and the temporary one is
                            // disposed below in both branches.
                            EcuConfigurationRootTreeNode insertedNode = new EcuConfigurationRootTreeNode(project, node.EcuConfiguration, this);
                            insertedNode.ConnectEvents();
                            // The +1 skips the root node at index 0. The position matches the
                            // project order only if the nodes for earlier configurations are
                            // already in place, as they are when the loop runs in project order.
                            Elements.Insert(project.EcuConfigurations.IndexOf(node.EcuConfiguration) + 1, insertedNode);
                        }
                        else
                        {
                            nodes.Remove(node.Id);
                        }
                        node.Dispose();
                    }
                    
                    // Disposed before removal, in the same order as ReloadEcuConfigurations.
                    foreach (var staleNode in nodes.Values)
                    {
                        staleNode.Dispose();
                        Elements.Remove(staleNode);
                    }

                    newNodes.Clear();
                    nodes.Clear();
                }
            }
        }

        #region Create

        /// <summary>
        /// Opens the wizard for creating a virtual ECU.
        /// </summary>
        internal void OpenCreateVEcuWizard()
        {
            // The using declaration keeps the transaction open until the method returns, so the
            // wizard and any message run inside it.
            using var transaction = UserTransactionManager.CreateTransaction(
                "OpenCreateVEcuWizard(ARView)",
                Properties.Resources.OpenCreateVEcuWizardTransaction,
                UserTransactionType.DomainEditing);

            // Only a single selected SWC seeds the wizard with that component. Any other single
            // element, and any empty or multiple selection, opens the project-wide wizard,
            // provided CanCreateVEcu() allows it.
            if (GetSelectedElements().Count() == 1)
            {
                // create virtual ECU from SWC (= prototype)
                var element = GetSelectedElements().First();
                if (element is ISwComponentType swc)
                {
                    // open wizard to create virtual ECU
                    if (SystemConfiguratorComponentAccess.SystemConfigurator.CanCreateVEcu(swc))
                        SystemConfiguratorComponentAccess.SystemConfigurator.OpenCreateVEcuWizard(swc);
                    else
                    {
                        // When CanCreateVEcu rejects the component, a message is shown only for
                        // compositions (reported as circular) and parameter components. Other SWC
                        // kinds are refused without a message.
                        if (element is ICompositionSwComponentType)
                        {
                            ArViewMessages.CompositionIsCircularMessage(swc).Submit().Display();
                        }
                        else if (element is IParameterSwComponentType)
                        {
                            ArViewMessages.OpenCreateVEcuWizardFromParameterComponentMessage().Submit().Display();
                        }
                    }
                }
                else
                {
                    // open wizard
                    if (SystemConfiguratorComponentAccess.SystemConfigurator.CanCreateVEcu())
                        SystemConfiguratorComponentAccess.SystemConfigurator.OpenCreateVEcuWizard(project);
                }
            }
            else
            {
                // open wizard
                if (SystemConfiguratorComponentAccess.SystemConfigurator.CanCreateVEcu())
                    SystemConfiguratorComponentAccess.SystemConfigurator.OpenCreateVEcuWizard(project);
            }
        }

        /// <summary>
        /// Opens the wizard for creating an executable.
        /// </summary>
        internal void OpenCreateExecutableDialog()
        {
            using var transaction = UserTransactionManager.CreateTransaction(
                "OpenCreateExecutableDialog(ARView)",
                Properties.Resources.OpenCreateExecutableDialogTransaction,
                UserTransactionType.DomainEditing);

            // Acts only on a single selection. The as-cast passes null when that tag is not an
            // IBaseElement.
            if (GetSelectedElements().Count() == 1)
            {
#pragma warning disable S2259 // Null pointers should not be dereferenced
                SystemConfiguratorComponentAccess.SystemConfigurator.OpenExecutablesDialog(GetSelectedElements().First() as IBaseElement);
#pragma warning restore S2259 // Null pointers should not be dereferenced
            }
        }

        /// <summary>
        /// Called when the port connector wizard is started.
        /// </summary>
        internal void OpenPortConnectorWizard()
        {
            // Works from the project manager's global selection, which
            // PackageViewModel_SelectionChanged fills, and not from this view's own selection.
            // Without exactly one globally selected object, the wizard opens for the whole
            // project.
            if (ProjectManagerComponentAccess.ProjectManager != null && ProjectManagerComponentAccess.ProjectManager.GloballySelectedObjects != null &&
                ProjectManagerComponentAccess.ProjectManager.GloballySelectedObjects.Length == 1)
            {
                object firstSelectedElement = ProjectManagerComponentAccess.ProjectManager.GloballySelectedObjects.First();

                ICompositionSwComponentType composition = firstSelectedElement as ICompositionSwComponentType;
                IRootSwCompositionPrototype rootPrototype = firstSelectedElement as IRootSwCompositionPrototype;
                IGraphicalCompositionDiagram diagram = firstSelectedElement as IGraphicalCompositionDiagram;

                // detect whether element is contained in an ECU configuration
                IEcuConfiguration ecuConfig = firstSelectedElement as IEcuConfiguration;
                // The ECU configuration is either the selected object itself or the root of the
                // AUTOSAR tree holding that object. Objects that are not IARObject give none.
                if (!(firstSelectedElement is IEcuConfiguration))
                {
                    ecuConfig = (firstSelectedElement as IARObject)?.RootAutosar as IEcuConfiguration;
                }

                // The checks below run in sequence, so a later match overrides an earlier one. An
                // ECU configuration wins over a diagram, a diagram over a root prototype, and a
                // root prototype over a composition. Example: a diagram inside an ECU
                // configuration takes the ECU flat view type for the circularity check, but the
                // wizard still opens on the diagram.
                ICompositionSwComponentType swComponenttemplate = null;
                if (composition != null)
                {
                    swComponenttemplate = composition;
                }

                if (rootPrototype != null)
                {
                    swComponenttemplate = rootPrototype.GetPrototypeType() as ICompositionSwComponentType;
                }

                if (diagram != null)
                {
                    swComponenttemplate = diagram.Composition;
                }

                if (ecuConfig != null)
                {
                    swComponenttemplate = ecuConfig.GetEcuFlatViewType();
                }

                if (swComponenttemplate != null)
                {
                    // A circular composition stops the wizard with a message. No project-wide
                    // fallback is used in that case.
                    if (swComponenttemplate.CheckIsCirculary())
                    {
                        ArViewMessages.PortConnectorCompositionIsCircularMessage(swComponenttemplate).Submit().Display();
                        return;
                    }

                    if (diagram != null)
                    {
                        SystemConfiguratorComponentAccess.SystemConfigurator.OpenPortConnectorWizard(diagram);
                    }
                    else
                    {
                        SystemConfiguratorComponentAccess.SystemConfigurator.OpenPortConnectorWizard(swComponenttemplate);
                    }
                }
                else
                {
                    SystemConfiguratorComponentAccess.SystemConfigurator.OpenPortConnectorWizard(project);
                }
            }
            else
            {
                SystemConfiguratorComponentAccess.SystemConfigurator.OpenPortConnectorWizard(project);
            }
        }

        #endregion

        /// <summary>
        /// Shows a selection dialog rooted at the project. Only an explicit true result deletes the
        /// chosen ICanBeCleanedUp items and removes references to them. Cancel (false) or a closed
        /// dialog (null) leaves the project unchanged, and all of it runs inside one transaction.
        /// </summary>
        internal void CleanUpProject()
        {
            using (var transaction = UserTransactionManager.CreateTransaction("CleanUp(ARView)", Properties.Resources.CleanUpTransaction, UserTransactionType.DomainEditing, true))
            {
                CleanUpSelectionViewModel viewModel = new CleanUpSelectionViewModel();
                bool? result = DialogManagerComponentAccess.DialogManager.ShowSelectionDialog(viewModel, new GuiFoundation.Helper.Dialogs.SelectionDialogConfiguration { RootElement = project });

                if (result != null && result.Value == true)
                {
                    IEnumerable<ICanBeCleanedUp> selectedItems = viewModel.GetSelectedElements<ICanBeCleanedUp>();
                    project.DeleteElementsForComfortableAccess(selectedItems, DeletionConfirmationMode.RemoveReferences);
                }
            }
        }

        #region Commands

        /// <summary>
        /// Attached only while the view has focus. It publishes the selection globally, records
        /// navigation history and recomputes the command states.
        /// </summary>
        private void PackageViewModel_SelectionChanged(object sender, EventArgs e)
        {
            if (SelectedElementsInternal == null || SelectedElementsInternal.Count < 1)
            {
                // An empty selection clears the global selection instead of leaving the previous
                // objects published.
                ProjectManagerComponentAccess.ProjectManager.GloballySelectedObjects = null;
                DisableCommands();
                return;
            }

            // Disposed nodes and nodes without a tag are not published. The global selection
            // becomes null when none remain. This filter is lazy and is evaluated again by each
            // Any, Select and FirstOrDefault.
            IEnumerable<ITreeNode> nodes = SelectedElementsInternal.Where(item => !item.IsDisposed && item.Tag != null);
            ProjectManagerComponentAccess.ProjectManager.GloballySelectedObjects = nodes.Any() ? nodes.Select(node => node.Tag).ToArray() : null;
            ITreeNode firstNode = nodes.FirstOrDefault();
            if (firstNode != null)
            {
                // Only the first live node is recorded. NavigateToElement is the callback used
                // when the history entry is opened again.
                ProjectManagerComponentAccess.NavigationManager.AddToNavigationHistory(new TreeNodeNavigationElement(firstNode), NavigateToElement);
            }

            // The global selection and the history are updated before this check, so they still
            // follow the tree without a developer licence. Only the commands stay disabled.
            if (!LMCouple.CheckLicense(LicenseType.Developer, false))
            {
                DisableCommands();
                return;
            }

            // The refresh calls read node and domain state inside one non-editing transaction.
            using (UserTransactionManager.CreateTransaction("SelectionChanged(ARView)", "SelectionChanged(ARView)", UserTransactionType.Other))
            {
                RefreshCanCopyCommand();
                RefreshCanPasteCommand();
                RefreshCanDeleteCommand();
                RefreshCanMoveUpCommand();
                RefreshCanMoveDownCommand();
                RefreshCanSortCommand();
                RefreshCanExportCommand();
            }
        }

        /// <summary>
        /// Internal because ExecuteCopy calls it through ARViewPart.PackageViewModel after filling
        /// the clipboard. It needs exactly one live node that implements ICopyPasteContextTreeNode
        /// and reports CanPaste. Count is checked first, so index 0 is never read on an empty
        /// selection.
        /// </summary>
        internal void RefreshCanPasteCommand()
        {
            bool canPaste = SelectedElementsInternal.Count == 1 && SelectedElementsInternal[0].IsDisposed == false && SelectedElementsInternal[0] is ICopyPasteContextTreeNode && ((ICopyPasteContextTreeNode)SelectedElementsInternal[0]).CanPaste;
            ARViewComponent.ARViewPart.PasteCommand.SetCanExecute(canPaste);
        }

        private void RefreshCanCopyCommand()
        {
            // Copy is enabled as soon as one live BaseElementTreeNode supports copy/paste and can
            // be copied. Other selected nodes do not block it.
            bool canCopy = SelectedElementsInternal.OfType<BaseElementTreeNode>().Any(node => node.IsDisposed == false && node is ICopyPasteContextTreeNode && node.CanCopy);
            ARViewComponent.ARViewPart.CopyCommand.SetCanExecute(canCopy);
        }

        private void RefreshCanDeleteCommand()
        {
            // Any selected node type counts here. Delete_Click and ExecuteDelete act only on
            // BaseElementTreeNode items.
            bool canDelete = SelectedElementsInternal.Any(node => node.IsDisposed == false && node.CanDelete);
            ARViewComponent.ARViewPart.DeleteCommand.SetCanExecute(canDelete);
        }

        private void RefreshCanMoveUpCommand()
        {
            // Only checks that a live node is selected. Moving down and sorting use the same test.
            bool canMoveUp = SelectedElementsInternal.Any(node => node.IsDisposed == false);

            ARViewComponent.ARViewPart.MoveUpCommand.SetCanExecute(canMoveUp);
        }

        private void RefreshCanMoveDownCommand()
        {
            bool canMoveDown = SelectedElementsInternal.Any(node => node.IsDisposed == false);

            ARViewComponent.ARViewPart.MoveDownCommand.SetCanExecute(canMoveDown);
        }

        private void RefreshCanSortCommand()
        {
            bool canSort = SelectedElementsInternal.Any(node => node.IsDisposed == false);

            ARViewComponent.ARViewPart.SortCommand.SetCanExecute(canSort);
        }

        /// <summary>
        /// Export is allowed for exactly one project, exactly one ECU configuration, or a selection
        /// whose tags are all packages or packageable elements. A null tag fails the All test and
        /// disables export.
        /// </summary>
        private void RefreshCanExportCommand()
        {
            List<object> list = GetSelectedElements().ToList();
            bool retVal = false;

            if (list.Count == 1 && list.First() is IProject)
            {
                retVal = true;
            }
            else if (list.Count == 1 && list.First() is IEcuConfiguration)
            {
                retVal = true;
            }
            else if (list.All(e => e is IPackageableElement || e is IARPackage))
            {
                retVal = true;
            }
            
            ARViewComponent.ARViewPart.ExportAutosarCommand.SetCanExecute(retVal);
        }

        /// <summary>
        /// Called when a navigation history entry is revisited. Anything other than a
        /// NavigationElement reports failure without trying to locate it.
        /// </summary>
        private bool NavigateToElement(object element)
        {
            DoAssert.IfArgumentNull(element, nameof(element));

            NavigationElement navigationElement = element as NavigationElement;
            if (navigationElement == null)
            {
                return false;
            }

            return ARViewComponent.ARViewPart.LocateByNavigationElement(navigationElement);
        }
        /// <summary>
        /// This menu item is added only when the single typed selection holds a composition, so
        /// First finds one. A null event argument is tolerated.
        /// </summary>
        private void ImportDiagram_Click(object sender, RoutedEventArgs e)
        {
            IEnumerable<ICompositionSwComponentType> candidates =
                SelectedElementsInternal.OfType<BaseElementTreeNode>().
                    Where(item => item.Tag is ICompositionSwComponentType).
                    Select(item => (ICompositionSwComponentType)item.Tag);

            DiagramManagerComponentAccess.DiagramManager.ImportDiagram(candidates.First(), true);

            if (e != null)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Creates the context menu for the element.
        /// </summary>
        public override void ModifyContextMenu(ItemCollection contextMenuItems)
        {
            // An empty selection adds nothing at all, not even the disabled placeholder entry
            // added at the end.
            if (SelectedElementsInternal.Count < 1)
            {
                return;
            }

            bool multi = SelectedElementsInternal.Count > 1;

            // The default entries appear only if every selected node (multiple selection) or the
            // single node has a default menu. Otherwise only the node's own entries or the Remove
            // entry below are added.
            if ((multi && SelectedElementsInternal.TrueForAll(node => node.HasDefaultMenu))
                || (!multi && SelectedElementsInternal[0].HasDefaultMenu))
            {
                var typedSelection = SelectedElementsInternal.OfType<BaseElementTreeNode>();

                if (typedSelection.Any(node => node.Tag is IARPackage || node.Tag is IPackageableElement))
                {
                    // The count covers every selected BaseElementTreeNode. The import entry
                    // therefore needs exactly one such node, and it must hold a composition.
                    if (typedSelection.Count() == 1) // if only one of those types is selected, add an export menu
                    {
                        if (typedSelection.Any(node => node.Tag is ICompositionSwComponentType))
                        {
                            // import SwComponent
                            MenuItem importMenu = MenuHelper.AddMenuItem(MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.Import).Items, Properties.Resources.ImportDiagramSubitemCaption, ImportDiagram_Click);
                            // Import stays visible but is disabled if any selected node sits under
                            // an ECU configuration root.
                            importMenu.IsEnabled = !SelectedElementsInternal.Any(y => y.Root.Tag is IEcuConfiguration);
                        }
                    }
                    MenuItem subitem = MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.Export);
                    MenuHelper.AddMenuItem(subitem.Items, Properties.Resources.ExportAutosar, ExportAutosar_Click, ContextMenuIcons.ExportAutosar);
                    // System extract export is offered only for a single selection whose first
                    // typed node holds an ISystem.
                    if (!multi && typedSelection.First().Tag is ISystem)
                    {
                        MenuHelper.AddMenuItem(subitem.Items, Properties.Resources.ExportSystemExtract, ExportSystemExtract_Click, ContextMenuIcons.ExportSystemExtract);
                    }
                    MenuHelper.AddSeparator(contextMenuItems);
                }

                // Read once for the whole menu. Without a licence, Copy, Paste and Delete are
                // still listed but disabled, while Rename and Validate do not depend on it.
                bool licenseOk = LMCouple.CheckLicense(LicenseType.Developer, false);

                if (typedSelection.Any(node => node is ICopyPasteContextTreeNode && ((ICopyPasteContextTreeNode)node).HasCopyMenu))
                {
                    var item = MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.Copy, Copy_Click, ContextMenuIcons.Copy, Properties.Resources.CopyGesture);

                    // disable the copy menu if there is nothing to copy here
                    if (!SelectedElementsInternal.Any(node => node.CanCopy) || !licenseOk)
                    {
                        item.IsEnabled = false;
                    }
                }

                // Only the first selected node is tested. The Delete entry is left out whenever
                // the selection starts with the project root, even in a multiple selection.
                bool isPackageRootNode = SelectedElementsInternal[0] is PackageRootTreeNode;
                if (!multi && SelectedElementsInternal[0] is ICopyPasteContextTreeNode && ((ICopyPasteContextTreeNode)SelectedElementsInternal[0]).HasPasteMenu)
                {
                    var item = MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.Paste, Paste_Click, ContextMenuIcons.Paste, Properties.Resources.PasteGesture);

                    // disable the paste menu if there is nothing to paste here
                    if (SelectedElementsInternal[0].CanPaste == false || !licenseOk)
                    {
                        item.IsEnabled = false;
                    }
                }

                if (!isPackageRootNode)
                {
                    var item = MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.Delete, Delete_Click, ContextMenuIcons.Delete, Properties.Resources.DeleteGesture);

                    if (!SelectedElementsInternal.Any(node => node.CanDelete) || !licenseOk)
                    {
                        item.IsEnabled = false;
                    }
                }
                
                if (!multi)
                {
                    var item = MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.Rename, Rename_Click, null, Properties.Resources.RenameGesture);

                    if (!SelectedElementsInternal[0].CanRename)
                    {
                        item.IsEnabled = false;
                    }
                }
                MenuHelper.AddSeparator(contextMenuItems);

                // Null when the first node is not a BaseElementTreeNode. In that case the
                // extra-manager, resource-locator, copy-path and help entries are skipped.
                BaseElementTreeNode baseTreeNode = SelectedElementsInternal[0] as BaseElementTreeNode;

                // special handling: single selection of a base tree node
                if (!multi && baseTreeNode != null)
                {
                    ExtraManagerComponentAccess.ExtraManager?.ModifyContextMenu(baseTreeNode.Tag as IBaseElement, contextMenuItems);

                    if (!isPackageRootNode)
                    {
                        IReferrable referrable = baseTreeNode.Tag as IReferrable;
                        if (referrable != null)
                        {
                            // The resource locator entries are left out for the project root node,
                            // even when its tag is referrable.
                            ProjectResourceLocatorComponentAccess.ProjectResourceLocator?.ModifyContextMenu(referrable, contextMenuItems);
                        }
                    }
                    
                    if (baseTreeNode.Tag is IReferrable)
                    {
                        MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.CopyPath, CopyPath_Click);
                    }

                }

                // Reference information is offered only if every selected tag is referrable. A
                // null tag removes the entry.
                if (SelectedElementsInternal.All(o => o.Tag is IReferrable))
                {
                    MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.ShowReferenceInformation, ShowRefInfo_Click, ContextMenuIcons.RefInfo);
                }

                // Projects and ECU configurations are counted together. Example: selecting a
                // project and an ECU configuration gives 2, so no Validate entry appears. One of
                // either, plus any number of other elements, keeps it.
                if (SelectedElementsInternal.Count(o => o.Tag is IEcuConfiguration
                                                        || o.Tag is IProject) < 2)
                {
                    var item = MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.Validate, Validate_Click, ContextMenuIcons.Validate, Properties.Resources.ValidateGesture);

                    var node = SelectedElementsInternal.FirstOrDefault();
                    if (node != null)
                    {
                        IGraphicalCompositionDiagram diag = SelectedElementsInternal.FirstOrDefault()?.Tag as IGraphicalCompositionDiagram;
                        if (diag != null)
                        {
                            // Only the first selected node is inspected. If it holds a diagram
                            // with nothing in it, Validate is disabled.
                            item.IsEnabled = !DiagramManagerComponentAccess.DiagramManager.IsDiagramEmpty(diag);
                        }
                    }
                }


                if (!multi && baseTreeNode != null)
                {
                    MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.Help, Help_Click, ContextMenuIcons.Help);
                }
            }

            // add custom context menu
            if (!multi)
            {
                // A single node adds its own entries, even when it has no default menu. A multiple
                // selection gets a Remove entry only if every node is a mapped SWC implementation,
                // and that entry is enabled by the developer licence.
                SelectedElementsInternal[0].ModifyContextMenu(contextMenuItems);
            }
            else if (SelectedElementsInternal.TrueForAll(
                element => element is MappedSwcImplementationTreeNode))
            {
                MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.Remove, Remove_Click, ContextMenuIcons.Delete, Properties.Resources.RemoveGesture).IsEnabled = LMCouple.CheckLicense(LicenseType.Developer, false);
            }

            // clean up unnecessary separators
            if (contextMenuItems.Count > 0 && contextMenuItems[0] is Separator)
            {
                contextMenuItems.RemoveAt(0);
            }

            if (contextMenuItems.Count > 0 && contextMenuItems[contextMenuItems.Count - 1] is Separator)
            {
                contextMenuItems.RemoveAt(contextMenuItems.Count - 1);
            }

            if (contextMenuItems.Count == 0)
            {
                // A disabled placeholder keeps the menu from opening empty.
                MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.EmptyContextMenuEntry).IsEnabled = false;
            }
        }

        private void ShowRefInfo_Click(object sender, RoutedEventArgs e)
        {
            // Reference information is shown once for each referrable tag in the selection.
            foreach (var item in GetSelectedElements<IReferrable>())
            {
                ARViewComponent.ARViewPart.ShowReferenceInformation(item);
            }
        }

        private void Remove_Click(object sender, RoutedEventArgs e)
        {
            // get the multiple selections
            IEnumerable<MappedSwcImplementationTreeNode> candidates = SelectedElementsInternal.OfType<MappedSwcImplementationTreeNode>(); // only selected elements can be deleted

            foreach (MappedSwcImplementationTreeNode item in candidates)
            {
                // delete the element
                item.Delete();
            }
        }

        /// <summary>
        /// Called when the export menu button is clicked
        /// </summary>
        private void ExportAutosar_Click(object sender, RoutedEventArgs e)
        {
            IEnumerable<IARPackage> arPackageCandidates =
                    SelectedElementsInternal.OfType<BaseElementTreeNode>().
                        Where(item => item.Tag is IARPackage).
                        Select(item => (IARPackage)item.Tag);

            IEnumerable<IPackageableElement> packageableCandidates =
                SelectedElementsInternal.OfType<BaseElementTreeNode>().
                    Where(item => item.Tag is IPackageableElement).
                    Select(item => (IPackageableElement)item.Tag);

            // The first selected package is preferred as the source of the AUTOSAR root, with a
            // packageable element as the fallback. If neither is selected, nothing is exported,
            // but the event is still marked handled.
            IARObject firstParent = arPackageCandidates.FirstOrDefault();

            if (firstParent == default)
            {
                firstParent = packageableCandidates.FirstOrDefault();
            }

            if (firstParent != default)
            {
                // The lazy candidate queries are turned into lists here, so the serializer gets
                // fixed snapshots of the packages and packageable elements.
                AutosarSerializerComponentAccess.AutosarSerializer.ExportElementsUserDriven(arPackageCandidates.ToList(), packageableCandidates.ToList(), firstParent.RootAutosar);
            }

            e.Handled = true;
        }

        private void ExportSystemExtract_Click(object sender, RoutedEventArgs e)
        {
            // usually there cannot be multi-selection for system extract export
            ITreeNode candidate = SelectedElementsInternal.FirstOrDefault(node => node.Tag is ISystem);

            if (candidate == null)
                return;

            SystemExtractComponentAccess.CreateSystemExtracts.CreateSystemExtract(candidate.Tag);
            e.Handled = true;
        }

        private void Copy_Click(object sender, RoutedEventArgs e)
        {
            // Also called from PreviewKeyDown with the key event. A null argument is accepted.
            ExecuteCopy();
            if (e != null)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Deep-copies the copyable selected elements. The clones go to the project clipboard
        /// service, and their Ids plus metadata go to the system clipboard. No licence means no
        /// copy at all.
        /// </summary>
        internal void ExecuteCopy()
        {
            if (!LMCouple.CheckLicense(LicenseType.Developer, false))
            {
                return;
            }

            // Disable undo/redo tracking while serializing entities to clipboard
            using (UndoRedoManager.IgnoreUndoRedoTracking())
            {
                using (var transaction = UserTransactionManager.CreateTransaction("Copy(ARView)", Properties.Resources.CopyTransaction, UserTransactionType.DomainEditing, true))
                {
                    // Create deep copies of selected elements (clipboard)
                    IBaseElement[] clonedelements = null;
                    List<IBaseElement> baseElements = new List<IBaseElement>();
                    Dictionary<Guid, Guid> entityToOwner = new Dictionary<Guid, Guid>();
                    // The graphical clipboard is emptied before anything else. It ends empty even
                    // if no node turns out to be copyable.
                    DiagramManagerComponentAccess.DiagramManager.ClearGraphicalClipboardData();
                    // Clones are created while target resolution is delayed. The same
                    // cloneProtocol variable is passed by ref to each DeepCopy, so later copies
                    // see what earlier ones left in it.
                    using (project.DelayTargetResolve())
                    {
                        ICloneProtocol cloneProtocol = null;
                        foreach (BaseElementTreeNode node in SelectedElementsInternal.OfType<BaseElementTreeNode>().Where(node => node.CanCopy))
                        {
                            IBaseElement clone = ((ICloneableEntity)node.Tag).DeepCopy<IBaseElement>(ref cloneProtocol);
                            baseElements.Add(clone);
                            if (node.Owner is BaseElementTreeNode ownerNode)
                            {
                                // Maps each clone's Id to the Id of the original owner element.
                                // This is recorded only when the owner node is itself a
                                // BaseElementTreeNode.
                                entityToOwner.Add(clone.SdId, ((IBaseElement)ownerNode.Tag).SdId);
                            }
                        }
                    }

                    clonedelements = baseElements.ToArray();

                    Guid[] mogIds = clonedelements.Select(item => item.SdId).ToArray();

                    // Uses the same filter and order as the cloning loop, so position i here and
                    // in mogIds refer to the same element: original and clone.
                    Guid[] originalIds = SelectedElementsInternal.OfType<BaseElementTreeNode>().Where(item => item.CanCopy).Select(item => ((IBaseElement)item.Tag).SdId).ToArray();
                    // One entry per distinct clone type. Example: two packages and one component
                    // give two types.
                    Type[] mogTypes = clonedelements.GroupBy(item => item.GetType()).Select(temp => temp.Key).ToArray();

                    // With no copyable nodes, the system clipboard and the project clipboard
                    // service keep their earlier contents.
                    if (mogIds.Length != 0 && clonedelements.Length != 0)
                    {
                        // metadata in addition to the MOG data so we can support selective paste
                        DataObject data = new DataObject("CF_EntityIds", mogIds);
                        data.SetData("CF_EntityTypes", mogTypes);
                        data.SetData("CF_OriginalEntityIds", originalIds);
                        data.SetData("CF_EntityToOwnerIds", entityToOwner);
                        data.SetData("CF_AutosarRootId", project.RootAUTOSAR.Value.SdId);
                        // The plain-text form is each display name followed by a new line, so
                        // other applications receive a readable list.
                        data.SetText(string.Join("", SelectedElementsInternal.OfType<BaseElementTreeNode>().Where(item => item.CanCopy).Select(item => item.DisplayName + Environment.NewLine)));
                        ClipboardManager.SetDataObject(data, false);
                        ServiceProvider.TryGetService<IProjectClipboardService>().SetData(clonedelements);
                    }

                    // Paste availability depends on what was just put on the clipboard, so it is
                    // recomputed at once.
                    ARViewComponent.ARViewPart.PackageViewModel.RefreshCanPasteCommand();
                }
            }
        }

        private void Paste_Click(object sender, RoutedEventArgs e)
        {
            ExecutePaste();
            if (e != null)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Pastes only into a single selected node that accepts paste, and only with a licence. Any
        /// other case does nothing silently.
        /// </summary>
        internal void ExecutePaste()
        {
            if (SelectedElementsInternal.Count == 1 && LMCouple.CheckLicense(LicenseType.Developer, false))
            {
                if (SelectedElementsInternal[0].CanPaste)
                {
                    using (var transaction = UserTransactionManager.CreateTransaction("AddElement(ARView)", Properties.Resources.PasteTransaction, UserTransactionType.DomainEditing, true))
                    {
                        SelectedElementsInternal[0].Paste();
                        // Recomputed inside the transaction after the paste, because the target's
                        // CanPaste may have changed.
                        RefreshCanPasteCommand();
                    }
                }
            }
        }

        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            if (LMCouple.CheckLicense(LicenseType.Developer, false))
            {
                using (var transaction = UserTransactionManager.CreateTransaction("Delete(ARView)", Properties.Resources.DeleteTransaction, UserTransactionType.DomainEditing, true))
                {
                    // get the multiple selections
                    List<BaseElementTreeNode> itemsToRemove = SelectedElementsInternal.
                        OfType<BaseElementTreeNode>().
                        Where(item => item.CanDelete).
                        ToList();

                    // Nodes that support batch deletion go to the project in one call, which also
                    // removes references. All other nodes delete themselves one by one afterwards.
                    // The Cast cannot fail, because every item comes from the list of
                    // BaseElementTreeNode.
                    var canBeBatchDeleted = itemsToRemove.OfType<ICanBeBatchDeleted<IReferrable>>().ToList();
                    var canNotBeBatchDeleted = itemsToRemove.Except(canBeBatchDeleted.Cast<BaseElementTreeNode>()).ToList();
                    
                    project.DeleteElementsForComfortableAccess(canBeBatchDeleted.Select(item => item.Entity), DeletionConfirmationMode.RemoveReferences);


                    foreach (var item in canNotBeBatchDeleted)
                    {
                        // delete the element
                        item.Delete();
                    }

                }
            }
            // The event is marked handled even without a licence, so Shift+Delete goes no further
            // than this view.
            if (e != null)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same deletion as Delete_Click, for callers that have no routed event.
        /// </summary>
        internal void ExecuteDelete()
        {
            if (LMCouple.CheckLicense(LicenseType.Developer, false))
            {
                using (var transaction = UserTransactionManager.CreateTransaction("Delete(ARView)", Properties.Resources.DeleteTransaction, UserTransactionType.DomainEditing, true))
                {
                    // get the multiple selections
                    List<BaseElementTreeNode> itemsToRemove = SelectedElementsInternal.
                        OfType<BaseElementTreeNode>().
                        Where(item => item.CanDelete).
                        ToList();

                    var canBeBatchDeleted = itemsToRemove.OfType<ICanBeBatchDeleted<IReferrable>>().ToList();
                    var canNotBeBatchDeleted = itemsToRemove.Except(canBeBatchDeleted.Cast<BaseElementTreeNode>()).ToList();

                    project.DeleteElementsForComfortableAccess(canBeBatchDeleted.Select(item => item.Entity), DeletionConfirmationMode.RemoveReferences);

                    foreach (var item in canNotBeBatchDeleted)
                    {
                        // delete the element
                        item.Delete();
                    }
                }
            }
        }

        private void Rename_Click(object sender, RoutedEventArgs e)
        {
            if ((SelectedElementsInternal.Count == 1) && SelectedElementsInternal[0].CanRename)
            {
                EditElement(SelectedElementsInternal[0]);
            }
            // Marked handled even when nothing can be renamed, so F2 always ends here.
            e.Handled = true;
        }

        private void Validate_Click(object sender, RoutedEventArgs e)
        {
            // Ordinary nodes add their tag. Project nodes add the project's AUTOSAR root, and
            // diagram nodes add the elements the diagram manager returns for validation. Tags must
            // be IBaseElement, otherwise the cast throws.
            IEnumerable<BaseElementTreeNode> nodes = SelectedElementsInternal.OfType<BaseElementTreeNode>().Where(node => !(node is PackageRootTreeNode) && !(node is GraphicalCompositionDiagramTreeNode));
            List<PackageRootTreeNode> projectNodes = SelectedElementsInternal.OfType<PackageRootTreeNode>().ToList();
            List<GraphicalCompositionDiagramTreeNode> diagramNodes = SelectedElementsInternal.OfType<GraphicalCompositionDiagramTreeNode>().ToList();
            List<IBaseElement> candidates = nodes.Select(item => (IBaseElement)item.Tag).ToList();

            if (projectNodes.Any())
            {
                // get the autosar object to validate start from the project root
                using (UserTransactionManager.CreateTransaction("GetRootAUTOSAR(ARView)", string.Empty))
                {
                    candidates.AddRange(projectNodes.Select(item => ((IProject)item.Tag).RootAUTOSAR.Value));
                }
            }

            if (diagramNodes.Any())
            {
                // get the elements of the diagrams to validate
                using (UserTransactionManager.CreateTransaction("GetDiagramElements(ARView)", string.Empty))
                {
                    foreach (var node in diagramNodes)
                    {
                        List<IBaseElement> elements = DiagramManagerComponentAccess.DiagramManager.GetDiagramElementsForValidation(node.Entity, null);

                        if ((elements != null) && elements.Any())
                        {
                            candidates.AddRange(elements);
                        }
                    }
                }
            }

            // Set before the empty check, so F7 counts as handled even when there is nothing to
            // validate.
            e.Handled = true;

            if (candidates.Count < 1)
            {
                return;
            }

            // A lone system or ECU configuration is also passed as the second argument. Example:
            // only an ECU configuration passes that configuration, while an ECU configuration plus
            // a package passes null.
            if (candidates.Count == 1 && ((candidates[0] is ISystem) || (candidates[0] is IEcuConfiguration)))
            {
                ValidationManagerComponentAccess.ValidationManager.ValidateUserDriven(candidates, candidates[0]);
            }
            else
            {
                ValidationManagerComponentAccess.ValidationManager.ValidateUserDriven(candidates, null);
            }
        }

        private void Help_Click(object sender, RoutedEventArgs e)
        {
            // A single base element node opens its own help context, or nothing if it has none.
            // Any other selection, including an empty one, opens the index page.
            if (SelectedElementsInternal.Count == 1 && SelectedElementsInternal[0] is BaseElementTreeNode)
            {
                IHelpContext context = ((IBaseElement)((BaseElementTreeNode)SelectedElementsInternal[0]).Tag).GetHelpContext();

                if (context != null)
                {
                    context.Show();
                }
            }
            else
            {
                HelpManager.ShowIndexPage();
            }
            e.Handled = true;
        }

        private void CopyPath_Click(object sender, RoutedEventArgs e)
        {
            // Disable undo/redo tracking during this transaction
            using (UndoRedoManager.IgnoreUndoRedoTracking())
            {
                using (var transaction = UserTransactionManager.CreateTransaction("CopyPath(ARView)", Properties.Resources.CopyPath, UserTransactionType.DomainEditing, true))
                {
                    // Acts only on a single referrable node with a non-blank AUTOSAR path. All
                    // other selections do nothing.
                    if (SelectedElementsInternal.Count == 1 && SelectedElementsInternal[0].Tag is IReferrable)
                    {
                        IReferrable tag = (IReferrable)SelectedElementsInternal[0].Tag;

                        if (!string.IsNullOrWhiteSpace(tag.AUTOSARPathName))
                        {
                            try
                            {
                                ClipboardManager.SetText(tag.AUTOSARPathName);
                            }
                            catch (System.Runtime.InteropServices.COMException ex)
                            {
                                // A COM error from the clipboard is shown as a message and does
                                // not propagate out of the click handler.
                                ArViewMessages.GenericErrorMessage(ex.ToString()).Submit().Display();
                            }
                        }
                    }
                }
            }
        }

        public override void PreviewKeyDown(KeyEventArgs e)
        {
            // Modifiers must match exactly, so Ctrl+Shift+C does not copy. Ctrl+C or Ctrl+Insert
            // copies, Ctrl+V or Shift+Insert pastes, Shift+Delete deletes, F2 renames and F7
            // validates.
            if ((e.Key == Key.C || e.Key == Key.Insert) && Keyboard.Modifiers == ModifierKeys.Control /* C or INS with (CTRL) */)
            {
                Copy_Click(this, e);
            }
            else if (e.Key == Key.V && Keyboard.Modifiers == ModifierKeys.Control /* V with (CTRL) */||
                     e.Key == Key.Insert && Keyboard.Modifiers == ModifierKeys.Shift /* INS with (SHIFT) */)
            {
                Paste_Click(this, e);
            }
            else if (e.Key == Key.Delete && Keyboard.Modifiers == ModifierKeys.Shift)
            {
                Delete_Click(this, e);
            }
            else if (e.Key == Key.F2 && Keyboard.Modifiers == ModifierKeys.None)
            {
                Rename_Click(this, e);
            }
            else if (e.Key == Key.F7 && Keyboard.Modifiers == ModifierKeys.None)
            {
                Validate_Click(this, e);
            }
            else if (e.Key == Key.F1 && Keyboard.Modifiers == ModifierKeys.None)
            {
                // F1 returns early, so neither the base class nor the selected node sees it.
                return;
            }
            // Reached after the shortcuts above as well, so the base class and a single selected
            // node still receive a key event that may already be marked handled.
            base.PreviewKeyDown(e);

            // The selected node gets the key for its own shortcuts, e.g. Alt+Enter.
            if (SelectedElementsInternal != null && SelectedElementsInternal.Count == 1)
            {
                SelectedElementsInternal[0].PreviewKeyDown(e);
            }
        }

        #endregion

        public override ITreeNode LocateElement(object element, bool exactMatch)
        {
            // When ECU configurations are hidden, elements from another AUTOSAR root cannot be
            // shown. The user gets a message and null is returned. Objects that are not IARObject,
            // and all elements while ECU configurations are shown, go to the base lookup.
            if ((!EcuConfigurationManagerComponentAccess.EcuConfigurationManager.ShowEcuConfigurationsInProjectManager) && (project != null))
            {
                IARObject elementObj = element as IARObject;
                if ((elementObj != null) && (elementObj.RootAutosar != project.RootAUTOSAR.Value))
                {
                    ElementNameHelper.GetMessageInfos(elementObj, out string elementName, out _);
                    ArViewMessages.EcuConfigNotVisibleMessage(elementName).Submit().Display();
                    return null;
                }
            }

            return base.LocateElement(element, exactMatch);
        }
        #region Drag & Drop

        public override System.Windows.DragDropEffects GetDragAction()
        {
            // Combines the drag effects of every selected base node with a bitwise OR. An empty
            // selection gives None.
            System.Windows.DragDropEffects result = System.Windows.DragDropEffects.None;

            foreach (BaseElementTreeNode node in SelectedElementsInternal.OfType<BaseElementTreeNode>())
            {
                result |= node.GetDragAction();
                // Once the combination reaches All, no further node can add anything, so the loop
                // stops.
                if (result == System.Windows.DragDropEffects.All)
                {
                    break;
                }
            }

            return result;
        }
        public override DataObject GetDataObject()
        {
            // Lazy query, evaluated by both Any and SetDomainElements. Only elements whose nodes
            // allow a drag are included, although SetTreeNodes below receives the whole selection.
            IEnumerable<IBaseElement> draggedElements = SelectedElementsInternal.OfType<BaseElementTreeNode>().Where(item => item.GetDragAction() != System.Windows.DragDropEffects.None).
                Select(item => (IBaseElement)item.Tag);

            // get generic data
            DataObject retVal = base.GetDataObject();

            // When nothing draggable is selected, only the base data is returned, without the
            // domain elements or the drag-source marker.
            if (draggedElements.Any())
            {
                // self defined drawing specific data
                retVal.SetDomainElements(draggedElements);

                // self defined tree specific data
                retVal.SetTreeNodes(SelectedElementsInternal);

                // own defined data format
                retVal.SetData("CF_DragSource", "ProjectManager");
            }

            return retVal;
        }
        public override void DragOver(DragEventArgs e)
        {
            // Accepts only when drop is allowed and at least one dropped file ends in .arxml,
            // compared without regard to case. Other drags are left unhandled, with their effects
            // unchanged.
            if (BarKeeperComponentAccess.BarKeeper.IsDropAllowed && e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                string[] validFiles = files.Where(file => string.Compare(Path.GetExtension(file), ".arxml", true) == 0).ToArray();
                if (validFiles.Any())
                {
                    e.Effects = DragDropEffects.Copy;
                    e.Handled = true;
                }
            }
        }

        public override void Drop(DragEventArgs e)
        {
            if (BarKeeperComponentAccess.BarKeeper.IsDropAllowed && e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                // Only .arxml files are passed on. The other files in the same drop are ignored.
                string[] validFiles = files.Where(file => string.Compare(Path.GetExtension(file), ".arxml", StringComparison.OrdinalIgnoreCase) == 0).ToArray();
                if (validFiles.Any())
                {
                    // out of sync with D&D but is needed to repaint the TreeView ?!?
                    Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                       {
                           AutosarSerializerComponentAccess.AutosarSerializer.ImportElementsUserDriven(validFiles);
                           return;
                       }), DispatcherPriority.Normal);
                    e.Handled = true;
                    // A handled file drop skips base.Drop. Drops without .arxml files, or when
                    // dropping is not allowed, fall through to the base handling.
                    return;
                }
            }
            base.Drop(e);
        }

        #endregion
    }
}
