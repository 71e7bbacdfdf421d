/*
 * Tree nodes for the package view. The ECU configuration root node shows the AR packages of its
 * root AUTOSAR as children, follows property changes of the configuration to refresh its name and
 * image, and adds context-menu actions that hand the configuration to the ECU configuration
 * manager, serializer and dialog manager. It also accepts packages dragged from the project
 * manager and copies or moves them inside one user transaction. The computation method node shows
 * its unit reference as a child and sets it from a single dropped unit. When that reference
 * changes inside a transaction, it waits for the outer transaction to finish and then reloads
 * once. Event handlers are attached in ConnectEvents and removed in DisconnectEvents.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using torneTec.SystemDesk.Components.ARView.Messages;
using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.Components.AutosarSerializer.ExportedTypes;
using torneTec.SystemDesk.Components.DialogManager.ExportedTypes;
using torneTec.SystemDesk.Components.EcuConfigurationManager.ExportedTypes;
using torneTec.SystemDesk.Components.ProjectManager.ExportedTypes;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.Core.ServiceLocation;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Units;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AutosarTopLevelStructure;
using torneTec.SystemDesk.DomainModel.AUTOSAR.ClassBasedModel;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.Implementation;
using torneTec.SystemDesk.DomainModel.AUTOSAR.MultilanguageReferrable;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore;
using torneTec.SystemDesk.DomainModel.EntityFoundation;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.GuiFoundation;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;
using torneTec.SystemDesk.Windows;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    /// <summary>
    /// The root tree node for the ar view.
    /// </summary>
    internal sealed class EcuConfigurationRootTreeNode : RootTreeNode
    {
        /// <summary>
        /// The ECU configuration shown by this node.
        /// </summary>
        internal IEcuConfiguration EcuConfiguration { get; set; }

        /// <summary>
        /// Root AUTOSAR of the configuration, captured in the constructor and released in Dispose;
        /// the other members read EcuConfiguration.RootAutosar directly.
        /// </summary>
        private IAutosar rootAutosar;

        /// <summary>
        /// Initializes a new instance of the <see cref="torneTec.SystemDesk.Components.ARView.PackageView.EcuConfigurationRootTreeNode"/> class.
        /// </summary>
        /// <param name="project">the corresponding project<see cref="IProject" /></param>
        /// <param name="ecuConfig">the current Ecu configuration</param>
        /// <param name="viewModel"><see cref="PackageViewModel" /> that manages the tree node</param>
        public EcuConfigurationRootTreeNode(IProject project, IEcuConfiguration ecuConfig, PackageViewModel viewModel)
            : base(project, viewModel)
        {
            // The configuration must be non-null here, because its root and name are read right
            // away to fill the cached fields.
            EcuConfiguration = ecuConfig;
            rootAutosar = EcuConfiguration.RootAutosar;
            // The plain name is cached in the base display-name field; the getter below may add
            // the element type when type info is shown.
            displayName = EcuConfiguration.Name.Value;
        }

        /// <summary>
        /// Called when the EcuConfigurationRootTreeNode was disposed.
        /// </summary>
        /// <param name="disposing">If <c>dispose</c> is <c>true</c>, application is shutting down. Otherwise, page is closed.</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Clearing the references lets the configuration be collected; DisconnectEvents and
            // the other members that read EcuConfiguration rely on it not being disposed yet.
            EcuConfiguration = null;
            rootAutosar = null;
        }

        /// <inheritdoc />
        public override void RefreshData()
        {
            base.RefreshData();
            // The name is re-read only while the configuration is still alive, so a deleted
            // configuration keeps its last shown name.
            if (EcuConfiguration.CheckIsAlive())
            {
                displayName = EcuConfiguration.Name.Value;
                OnPropertyChanged("DisplayName");
            }
        }

        /// <inheritdoc />
        public override void ConnectEvents()
        {
            base.ConnectEvents();
            // Subscribed here and removed in DisconnectEvents, so each ConnectEvents call must be
            // paired with one DisconnectEvents call to avoid duplicate handlers.
            EcuConfiguration.PropertyChanged += EcuConfiguration_PropertyChanged;
        }

        /// <inheritdoc />
        public override void DisconnectEvents()
        {
            // Dispose clears the configuration, so it is checked before the handler is removed.
            if (EcuConfiguration != null)
            {
                EcuConfiguration.PropertyChanged -= EcuConfiguration_PropertyChanged;
            }

            base.DisconnectEvents();
        }

        /// <summary>
        /// Updates the display name and image when the ECU configuration changes.
        /// </summary>
        /// <param name="sender">The <see cref="object"/></param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/></param>
        private void EcuConfiguration_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Either name property changes the shown text, so both refresh the cached name and
            // notify bindings of DisplayName.
            if (e.PropertyName == "Name" || e.PropertyName == "ShortName")
            {
                displayName = EcuConfiguration.Name.Value;
                OnPropertyChanged("DisplayName");
                return;
            }

            // Lock and async state only change the icon, so only ImageSource is re-raised and the
            // name stays cached.
            if (e.PropertyName == "IsLocked" || e.PropertyName == "IsAsync")
            {
                OnPropertyChanged("ImageSource");
                return;
            }
        }

        /// <summary>
        /// Gets the tag of this node.
        /// </summary>
        public override object Tag
        {
            get
            {
                return EcuConfiguration;
            }
        }

        /// <summary>
        /// Gets the GUID of this node.
        /// </summary>
        public override Guid Id
        {
            get
            {
                return EcuConfiguration.SdId;
            }
        }

        /// <inheritdoc />
        public override string DisplayName
        {
            get
            {
                // Type info is left out while the node is being edited, so the edit box holds only
                // the bare name; for example a configuration named Ecu1 shows "Ecu1 (<element
                // type>)" otherwise.
                if (IsEditing == false && ArViewModel.ShowTypeInfo)
                {
                    return $"{base.DisplayName} ({EcuConfiguration.ElementType})";
                }
                else
                {
                    return base.DisplayName;
                }
            }
            set
            {
                // Renaming runs in its own undoable transaction whose caption is built from the
                // current display text and the new value, and it does not refresh automatically.
                using (UserTransactionManager.CreateTransaction("SetDisplayName(ARView)", string.Format(Resources.RenameTransaction, this.DisplayName, value), automaticRefresh: false))
                {
                    EcuConfiguration.Name.Set(value);
                    base.DisplayName = value;
                }
            }
        }

        /// <inheritdoc />
        protected override bool CheckSetElementName(string value)
        {
            // The new name must be unique among all ECU configurations of the project; the
            // configuration itself is passed so its own current name does not count as a clash.
            return ElementNameHelper.CheckIsNameUnique(EcuConfiguration.GetProject().EcuConfigurations, value, EcuConfiguration);
        }

        /// <summary>
        /// The image for this node type.
        /// </summary>
        public override ImageSource ImageSource
        {
            get
            {
                return EcuConfiguration.ActualWpfImage.Source;
            }
        }

        /// <inheritdoc />
        public override bool CanRename
        {
            get
            {
                // Renaming is allowed only when the configuration can be written.
                return EcuConfiguration.CheckIsWriteable() ? true : false;
            }
        }

        /// <inheritdoc />
        public override bool CanDelete
        {
            get
            {
                return EcuConfiguration.CheckIsWriteable();
            }
        }

        /// <inheritdoc />
        public override void Delete()
        {
            // Deletion is handed to the domain element; the node is not removed here.
            EcuConfiguration.DeleteForComfortableAccess();
        }

        /// <inheritdoc />
        public override void ModifyContextMenu(System.Windows.Controls.ItemCollection contextMenuItems)
        {
            base.ModifyContextMenu(contextMenuItems);

            // Entries are inserted at fixed positions 0 to 4 in front of the base menu items:
            // locate, separator, Import submenu, Export submenu, separator.
            MenuHelper.InsertMenuItem(contextMenuItems, 0, Resources.LocateInEcuCMgr, LocateInEcuConfigurationManager_Click);
            MenuHelper.InsertSeparator(contextMenuItems, 1);
            // InsertMenuItem returns the new parent item, whose Items collection receives the
            // actual import command, so the command appears as a submenu entry.
            MenuHelper.AddMenuItem(MenuHelper.InsertMenuItem(contextMenuItems, 2, Resources.Import).Items, Resources.ImportAutosarFiles, ImportAutosar_Click, ContextMenuIcons.ImportAutosar);
            MenuHelper.AddMenuItem(MenuHelper.InsertMenuItem(contextMenuItems, 3, Resources.Export).Items, Resources.ExportAutosar, ExportAutosar_Click, ContextMenuIcons.ExportAutosar);
            MenuHelper.InsertSeparator(contextMenuItems, 4);

            // Properties is the default action of the node, so it is shown bold.
            MenuHelper.AddPropertiesMenuItem(contextMenuItems, Properties_Click).FontWeight = FontWeights.Bold;
        }

        /// <summary>
        /// Locates the ecu configuration in the ecu configuration manager.
        /// </summary>
        /// <param name="sender">The <see cref="object"/></param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/></param>
        private void LocateInEcuConfigurationManager_Click(object sender, RoutedEventArgs e)
        {
            // The locate action is wrapped in a user transaction with the locate-element caption.
            using (UserTransactionManager.CreateTransaction("LocateInEcuConfigurationManager(ARView)", Properties.Resources.LocateElement))
            {
                EcuConfigurationManagerComponentAccess.EcuConfigurationManager.OpenWithConfiguration(EcuConfiguration);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Imports AUTOSAR elements into the ECU configuration.
        /// </summary>
        /// <param name="sender">The <see cref="object"/></param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/></param>
        private void ImportAutosar_Click(object sender, RoutedEventArgs e)
        {
            // The import dialog and the import itself are left to the serializer, with this
            // configuration as the target.
            AutosarSerializerComponentAccess.AutosarSerializer.ImportElementsUserDriven(EcuConfiguration);
            e.Handled = true;
        }

        /// <summary>
        /// Exports the packages of the ECU configuration as AUTOSAR.
        /// </summary>
        /// <param name="sender">The <see cref="object"/></param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/></param>
        private void ExportAutosar_Click(object sender, RoutedEventArgs e)
        {
            using (UserTransactionManager.CreateTransaction("ExportAutosar(ARView)", "ExportAutosar(ARView)", automaticRefresh: false))
            {
                // All packages of the configuration are copied into a list before export, so the
                // export works on a snapshot; null is passed for the second argument.
                AutosarSerializerComponentAccess.AutosarSerializer.ExportElementsUserDriven(EcuConfiguration.ArPackages.ToList(), null, EcuConfiguration);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Shows the properties dialog of the ECU configuration.
        /// </summary>
        /// <param name="sender">The <see cref="object"/></param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/></param>
        private void Properties_Click(object sender, RoutedEventArgs e)
        {
            DialogManagerComponentAccess.DialogManager.ShowDialog(EcuConfiguration);

            // The event args are null when called from ExecuteDefault, so Handled is set only for
            // a real routed event.
            if (e != null)
            {
                e.Handled = true;
            }
        }

        /// <inheritdoc />
        public override void PreviewKeyDown(KeyEventArgs e)
        {
            base.PreviewKeyDown(e);
            // With Alt held, WPF reports the key as Key.System, so Alt+Enter is found by checking
            // that Alt is the only modifier and that Enter is down; it opens the properties
            // dialog.
            if (e.Key == Key.System && (Keyboard.Modifiers == ModifierKeys.Alt) && ((Keyboard.GetKeyStates(Key.Enter) & KeyStates.Down) == KeyStates.Down))
            {
                this.Properties_Click(this, e);
                return;
            }
        }

        /// <inheritdoc />
        public override void ExecuteDefault()
        {
            base.ExecuteDefault();
            // Double-click or Enter runs the default action, which opens the same properties
            // dialog, with no routed event to mark as handled.
            this.Properties_Click(this, null);
        }

        /// <inheritdoc />
        protected override IEnumerable<INotifyCollectionChanged> GetObservedCollections()
        {
            // Changes to the root package collection make the base class update the children.
            yield return EcuConfiguration.RootAutosar.ArPackages;
        }

        /// <inheritdoc />
        protected override IEnumerable<ITreeNode> GetChildren()
        {
            // When the configuration or its root has been deleted, the base children are returned
            // instead of reading packages from a dead element.
            if (EcuConfiguration.CheckIsAlive() && EcuConfiguration.RootAutosar.CheckIsAlive())
            {
                // Deleted packages are filtered out, and each live package becomes a package node.
                // The query is lazy, so nodes are created when the base class enumerates it.
                return EcuConfiguration.RootAutosar.ArPackages.Where(item => item.CheckIsAlive()).Select(item => new ArPackageTreeNode(this, item));
            }
            else
            {
                return base.GetChildren();
            }
        }

        /// <inheritdoc />
        public override void DragOver(DragEventArgs e)
        {
            base.DragOver(e);
            // Only drags that start in the project manager are handled; any other source keeps the
            // effects set by the base class.
            if (!e.Data.GetDataPresent("CF_DragSource") || ((e.Data.GetData("CF_DragSource") as string) != "ProjectManager"))
            {
                return;
            }

            var dragData = DragDropHelper.GetDomainElements(e.Data);
            if (dragData != null && dragData.Length > 0)
            {
                // The drag is accepted only when every element is a package; mixed selections keep
                // the base effects.
                if (dragData.All(item => item is IARPackage))
                {
                    // The dragged packages must belong to this same root AUTOSAR; packages from
                    // another root give no drop effect.
                    if (dragData.OfType<IARObject>().Any(arObj => arObj.RootAutosar != this.EcuConfiguration))
                    {
                        e.Effects = DragDropEffects.None;
                        return;
                    }

                    // If every package already sits directly under this configuration, a drop
                    // would change nothing, so no effect is offered. A mix of direct and nested
                    // packages is still accepted.
                    if (dragData.All(entity => entity.Owner == this.EcuConfiguration))
                    {
                        e.Effects = DragDropEffects.None;
                        return;
                    }

                    // Ctrl selects copy and otherwise the drop moves; Drop reads the same key
                    // state to choose between copy and move.
                    if (e.KeyStates.HasFlag(DragDropKeyStates.ControlKey))
                    {
                        e.Effects = DragDropEffects.Copy;
                    }
                    else
                    {
                        e.Effects = DragDropEffects.Move;
                    }
                }
            }
        }

        /// <inheritdoc />
        public override void Drop(DragEventArgs e)
        {
            if (!e.Data.GetDataPresent("CF_DragSource") || ((e.Data.GetData("CF_DragSource") as string) != "ProjectManager"))
            {
                return;
            }

            // Counts moved packages whose names clash at the target, so that one names-not-unique
            // message can be shown after all packages are handled.
            int countNamesNotUnique = 0;

            var dragData = DragDropHelper.GetDomainElements(e.Data);
            if (dragData != null && dragData.Length > 0)
            {
                // Collects one child message for each failed move; it is shown only if at least
                // one child is added.
                RawMessage failedMoveMessage = ArViewMessages.GenericErrorMessage(Properties.Resources.DragDropErrorMessage);
                bool isCopy = e.KeyStates.HasFlag(DragDropKeyStates.ControlKey);

                string transaction = Properties.Resources.MoveElementsTransaction;

                if (isCopy)
                {
                    transaction = Properties.Resources.PasteTransaction;
                }

                // All copies or moves form one user transaction, so a multi-package drop is undone
                // as a single step.
                using (UserTransactionManager.CreateTransaction("CopyOrMoveToPackage(ARView)", transaction))
                {
                    // The configuration itself serves as the destination root AUTOSAR for every
                    // dropped package.
                    IAutosar destAutosar = EcuConfiguration;
                    foreach (IARPackage sourceArPackage in dragData.OfType<IARPackage>())
                    {
                        if (isCopy)
                        {
                            // Copies are added whatever the current owner is, even packages
                            // already at the top level, and are not checked for name clashes here.
                            destAutosar.AddPackageCopy(sourceArPackage);
                        }
                        else if (sourceArPackage.Owner != destAutosar)
                        {
                            var sourcePackage = sourceArPackage.Owner as IARPackage;
                            ElementCheckResult result;
                            if (sourcePackage != null)
                            {
                                // dragging a package from a package in another or even the same root
                                result = sourcePackage.TryMovePackageTo(sourceArPackage, destAutosar);
                                // On failure the reason is recorded and the name check is skipped,
                                // because the package stayed where it was.
                                if (!result)
                                {
                                    failedMoveMessage.AddChild(result.Message);
                                    continue;
                                }
                            }
                            else
                            {
                                // or dragging a package from the toplevel autosar in another or even the same root
                                var sourceTopLevelAutosar = sourceArPackage.Owner as IAutosar;
                                // An owner that is neither a package nor an AUTOSAR root is not
                                // moved, but still goes through the name check below.
                                if (sourceTopLevelAutosar != null)
                                {
                                    result = sourceTopLevelAutosar.TryMovePackageTo(sourceArPackage, destAutosar);
                                    if (!result)
                                    {
                                        failedMoveMessage.AddChild(result.Message);
                                        continue;
                                    }
                                }
                            }

                            // After a move the name is checked against the destination; for
                            // example, moving packages A and B into a root that already holds A
                            // counts 1 clash.
                            if (!ElementNameHelper.CheckUniqueName(destAutosar, sourceArPackage))
                            {
                                countNamesNotUnique++;
                            }
                        }
                    }
                }

                // Failures and name clashes end up in one message: the clash notice is appended as
                // another child; with no failures, clashes alone get their own message.
                if (failedMoveMessage.ChildMessages.Any())
                {
                    if (countNamesNotUnique > 0)
                    {
                        failedMoveMessage.AddChild(ArViewMessages.NamesNotUniqueMessage());
                    }

                    failedMoveMessage.Submit().Display();
                }
                else
                {
                    if (countNamesNotUnique > 0)
                    {
                        ArViewMessages.NamesNotUniqueMessage().Submit().Display();
                    }
                }
            }

            // Handled is set even when no domain elements are found, but not when the drag came
            // from a source other than the project manager.
            e.Handled = true;
        }

        /// <inheritdoc />
        protected override void AddChildElement(object entity)
        {
            // Called for items added to an observed collection; only packages get a child node,
            // and other items are ignored.
            if (entity is IARPackage arPackage)
            {
                this.Children.Add(new ArPackageTreeNode(this, arPackage));
            }
        }
    }

    /// <summary>
    /// Node for an identifiable element that offers Copy in its context menu but never Paste, and
    /// that can be part of a batch delete.
    /// </summary>
    internal class CopyableIdentifiableTreeNode : ReferrableTreeNode<IIdentifiable>, ICanBeBatchDeleted<IIdentifiable>, ICopyPasteContextTreeNode
    {
        public CopyableIdentifiableTreeNode(TreeNode owner, IIdentifiable entity)
            : base(owner, entity)
        {
        }

        public bool HasCopyMenu
        {
            get
            {
                return true;
            }
        }

        public bool HasPasteMenu
        {
            get
            {
                return false;
            }
        }

        // Disambiguate the base class constrained generic method call in derived types
        /// <inheritdoc />
        IIdentifiable ICanBeBatchDeleted<IIdentifiable>.Entity
        {
            get
            {
                return Entity;
            }
        }
    }

    /// <summary>
    /// Tree node for a computation method, showing its unit reference as child.
    /// </summary>
    internal class CompuMethodTreeNode : PackageableElementTreeNode<ICompuMethod>
    {
        /// <summary>
        /// Set while a refresh is waiting for the outer transaction to finish, so several
        /// unit-reference changes in one transaction subscribe only once.
        /// </summary>
        private bool reloadDispatched;

        public CompuMethodTreeNode(TreeNode owner, ICompuMethod entity)
            : base(owner, entity)
        {
        }

        /// <inheritdoc />
        protected override IEnumerable<ITreeNode> GetChildren()
        {
            // At most one child: the referenced unit, which is dropped when the reference is
            // empty. RemoveUnitRef is passed so that the child can clear the reference.
            if (Entity.UnitRef.Value != null)
            {
                yield return new TypeRefTreeNode<IUnit>(this, Entity.UnitRef.Value, RemoveUnitRef);
            }
        }

        /// <inheritdoc />
        protected override void AddChildElement(object entity)
        {
            // Only units become child nodes; other added items are ignored.
            if (entity is IUnit entityRef)
            {
                this.Children.Add(new TypeRefTreeNode<IUnit>(this, entityRef, RemoveUnitRef));
            }
        }

        /// <inheritdoc />
        protected override void EntityPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Unit-reference changes are handled here only after the node is loaded, and the base
            // handler is not called for them. If no transaction is running in this thread, no
            // reload is scheduled either.
            if (IsLoaded && e.PropertyName == nameof(ICompuMethod.UnitRef))
            {
                if (reloadDispatched == false && UserTransactionManager.TransactionsInCurrentThread.Any())
                {
                    // wait for the complete outer transaction to avoid a reload of a complete new ar-view when several objects were changed
                    reloadDispatched = true;
                    // The handler unsubscribes itself when it runs, so it fires once for this
                    // outer transaction.
                    UserTransactionManager.OuterUserTransactionFinished += this.OuterUserTransactionFinished;
                }

                return;
            }

            base.EntityPropertyChanged(sender, e);
        }

        /// <summary>
        /// Refreshes this node once the outer transaction has finished.
        /// </summary>
        private void OuterUserTransactionFinished(UserTransaction obj)
        {
            // Unsubscribing first makes the reload run only once, even if the event is raised
            // again.
            UserTransactionManager.OuterUserTransactionFinished -= this.OuterUserTransactionFinished;
            // The refresh runs in an internal transaction with automatic refresh, so the tree
            // shows the new unit reference.
            using (UserTransactionManager.CreateTransaction("RefreshData", Resources.RefreshDataTransaction, UserTransactionType.Internal, automaticRefresh: true))
            {
                this.RefreshData();
            }

            // Reset after the reload, so a change in a later transaction schedules a new one.
            reloadDispatched = false;
        }

        /// <inheritdoc />
        public override void DragOver(DragEventArgs e)
        {
            base.DragOver(e);

            if (!e.Data.GetDataPresent("CF_DragSource") || ((e.Data.GetData("CF_DragSource") as string) != "ProjectManager"))
            {
                return;
            }

            // Without the ARVIEW license the drag keeps the base effects and no link is offered.
            if (!LMCouple.CheckLicense(LicenseType.ARVIEW, false))
            {
                return;
            }

            var domainElements = DragDropHelper.GetDomainElements(e.Data);
            // Exactly one dropped element is accepted; empty or multi-element drags are ignored.
            if (domainElements is { Length: 1 })
            {
                if (domainElements[0] is IUnit unit)
                {
                    // CheckSet is tried inside an internal transaction that does not refresh, so
                    // testing whether the reference may be set leaves no trace in the undo
                    // history.
                    using (UserTransactionManager.CreateTransaction("DragOver(ARView)", "DragOver(ARView)", UserTransactionType.Internal, automaticRefresh: false))
                    {
                        if (Entity.UnitRef.CheckSet(unit))
                        {
                            // Link is OR-ed into the effects, so effects already set by the base
                            // class are kept.
                            e.Effects |= DragDropEffects.Link;
                        }
                    }
                }
            }
        }

        /// <inheritdoc />
        public override void Drop(DragEventArgs e)
        {
            if (!e.Data.GetDataPresent("CF_DragSource") || ((e.Data.GetData("CF_DragSource") as string) != "ProjectManager"))
            {
                return;
            }

            if (!LMCouple.CheckLicense(LicenseType.ARVIEW, false))
            {
                return;
            }

            // The base drop handling and setting the unit reference share one transaction, so they
            // are undone together.
            using (UserTransactionManager.CreateTransaction("SetUnitRef(ARView)", Resources.SetTrefTransaction))
            {
                base.Drop(e);
                var domainElements = DragDropHelper.GetDomainElements(e.Data);
                if (domainElements is { Length: 1 })
                {
                    if (domainElements[0] is IUnit unit)
                    {
                        // Setting UnitRef raises the property change handled above, which
                        // schedules the reload of this node.
                        Entity.UnitRef.Set(unit);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the unit reference if it refers to the given unit.
        /// </summary>
        internal void RemoveUnitRef(IUnit unitRef)
        {
            // A null unit fails the assertion at once rather than being compared with the current
            // reference.
            DoAssert.IfArgumentNull(unitRef, nameof(unitRef));
            // Cleared only if the node's unit is still the current reference, so a stale child
            // cannot clear a newer one.
            if (Entity.UnitRef.Value == unitRef)
            {
                Entity.UnitRef.Clear();
            }
        }
    }

    /// <summary>
    /// Node for an ECU instance that adds nothing to the packageable-element behavior of its base
    /// class.
    /// </summary>
    internal class EcuInstanceTreeNode : PackageableElementTreeNode<IEcuInstance>
    {
        public EcuInstanceTreeNode(TreeNode owner, IEcuInstance entity)
            : base(owner, entity)
        {

        }
    }
}
