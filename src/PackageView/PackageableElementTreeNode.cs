using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.ComponentModel.Design;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AutosarTopLevelStructure;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.View;
using torneTec.SystemDesk.Entities.EntityFoundation;
using torneTec.SystemDesk.Entities.EntityFoundation.Core;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;
using torneTec.SystemDesk.DomainModel.Services;
using torneTec.SystemDesk.GuiFoundation.Helper.Dialogs;
using torneTec.SystemDesk.DomainModel.View;
using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.Components.DomainEdit;
using torneTec.SystemDesk.Components.ARView.Messages;

#nullable enable

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    /// <summary>
    /// Represents a <see cref="Package"/> tree entry.
    /// </summary>
    internal class PackageableElementTreeNode : PackageableElementTreeNode<IPackageableElement>
    {
        /// <summary>
        /// Creates a new instance of the <see cref="PackageableElementTreeNode"/> class.
        /// </summary>
        /// <param name="owner">The parent of the node.</param>
        /// <param name="entity">The model element.</param>
        public PackageableElementTreeNode(TreeNode owner, IPackageableElement entity)
            : base(owner, entity)
        {
        }
    }

    /// <summary>
    /// Represents a <see cref="Package"/> tree entry.
    /// </summary>
    internal class PackageableElementTreeNode<T> : ReferrableTreeNode<T>, ICanBeBatchDeleted<T>, ICopyPasteContextTreeNode where T : class, IPackageableElement
    {
        /// <summary>
        /// Creates a new instance of the <see cref="PackageableElementTreeNode"/> class.
        /// </summary>
        /// <param name="owner">The parent of the node.</param>
        /// <param name="entity">The model element.</param>
        public PackageableElementTreeNode(ITreeNode owner, T entity)
            : base(owner, entity)
        {

        }

        public virtual bool HasCopyMenu { get => true; }

        public virtual bool HasPasteMenu { get => false; }

        T ICanBeBatchDeleted<T>.Entity => Entity;
    }

    /// <summary>
    /// Represents the root element of the packaging part of the <see cref="ARView"/>.
    /// </summary>
    internal sealed class PackageRootTreeNode : RootTreeNode, ICopyPasteContextTreeNode
    {
        /// <summary>
        /// Creates a new instance of the <see cref="PackageRootTreeNode"/> class.
        /// </summary>
        /// <param name="project">The element represented by the node.</param>
        /// <param name="viewModel">The <see cref="PackageViewModel"/> that the node belongs to.</param>
        public PackageRootTreeNode(IProject project, PackageViewModel viewModel)
            : base(project, viewModel)
        {
            displayName = Project.Name.Value;
        }

        /// <summary>
        /// Is invoked when the tree node is refreshed.
        /// </summary>
        public override void RefreshData()
        {
            base.RefreshData();

            // this code fixes the display name update in the root node (if AUTOSAR service dialog is executed after component initialization!)
            DisplayName = Project.Name.Value;
        }

        /// <summary>
        /// Connects the events of the project, so a rename of the project updates the node.
        /// </summary>
        public override void ConnectEvents()
        {
            base.ConnectEvents();
            Project.PropertyChanged += Project_PropertyChanged;
        }

        /// <summary>
        /// Disconnects the events of the project.
        /// </summary>
        public override void DisconnectEvents()
        {
            // Dispose clears the project, so it is checked before the handler is removed.
            if (Project != null)
            {
                Project.PropertyChanged -= Project_PropertyChanged;
            }

            base.DisconnectEvents();
        }

        /// <summary>
        /// Called when a property of the project is changed.
        /// </summary>
        /// <param name="sender">The element that triggered the event.</param>
        /// <param name="e">The event arguments.</param>
        void Project_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Name and ShortName changes both refresh the shown text, which is always read from
            // Project.Name.
            if (e.PropertyName == nameof(IProject.Name) || e.PropertyName == nameof(IProject.ShortName))
            {
                // The backing field is written directly because the DisplayName setter would start
                // a rename transaction and write the project name back.
                displayName = Project.Name.Value;
                OnPropertyChanged(nameof(DisplayName));
            }
        }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        public override string DisplayName
        {
            get 
            {
                return displayName; 
            }

            set
            {
                // Renaming is one undoable transaction whose text holds the old and the new name;
                // the field is not set here but refreshed from the project afterwards.
                using (UserTransactionManager.CreateTransaction("SetDisplayName(ARView)", string.Format(Resources.RenameTransaction, displayName, value)))
                {
                    Project.Name.Set(value);
                }
            }
        }

        public override bool CanRename
        {
            get
            {
                // Renaming the root is allowed only while the project is writeable.
                return ((IBaseElement)Project).CheckIsWriteable();
            }
        }

        /// <inheritdoc />
        protected override IEnumerable<INotifyCollectionChanged> GetObservedCollections()
        {
            yield return Project.RootAUTOSAR.Value.ArPackages;
        }

        /// <summary>
        /// Gets the children of the tree node.
        /// </summary>
        /// <returns>The children.</returns>
        protected override IEnumerable<ITreeNode> GetChildren()
        {
            foreach (IARPackage package in Project.RootAUTOSAR.Value.ArPackages)
            {
                yield return new ArPackageTreeNode(this, package);
            }
        }

        /// <summary>
        /// Adds a node for an element that was created in a model query.
        /// </summary>
        /// <param name="entity">The element that was created in a model query.</param>
        protected override void AddChildElement(object entity)
        {
            if (entity is IARPackage package)
            {
                Children.Add(new ArPackageTreeNode(this, package));
            }
        }

        /// <summary>
        /// Gets a value indicating whether the element has a copy menu.
        /// </summary>
        public bool HasCopyMenu { get => false; }

        /// <summary>
        /// Gets a value indicating whether the element has a paste menu.
        /// </summary>
        public bool HasPasteMenu { get => true; }

        /// <summary>
        /// Gets a value indicating whether the element can paste the clipboard.
        /// </summary>
        public override bool CanPaste
        {
            get
            {
                // A disposed node no longer reflects the project, so paste is disabled rather than
                // querying the clipboard service.
                if (IsDisposed)
                {
                    return false;
                }

                var projectClipboardService = ServiceProvider.TryGetService<IProjectClipboardService>();
                IDictionary<Guid, IBaseElement>? clipboardElements = projectClipboardService.GetData();

                // A null or empty clipboard disables pasting before the package check runs.
                if (clipboardElements == null || clipboardElements.Count < 1)
                {
                    return false;
                }

                return clipboardElements.Any(item => item.Value is IARPackage);
            }
        }

        /// <summary>
        /// Pastes the contents of the clipboard into the referring <see cref="Package"/> element.
        /// </summary>
        public override void Paste()
        {
            var projectClipboardService = ServiceProvider.TryGetService<IProjectClipboardService>();
            IDictionary<Guid, IBaseElement>? clipboardElements = projectClipboardService.GetData();

            if (clipboardElements == null || clipboardElements.Count < 1)
            {
                return;
            }

            using (UserTransactionManager.CreateTransaction("AddPackageCopy(ARView)", Resources.PasteTransaction, addToHistory: true, silent: false))
            {
                // Target resolution is delayed while pasting so references between the copied
                // packages can be resolved once all copies exist, regardless of their order in the
                // clipboard.
                using (Project.DelayTargetResolve())
                {
                    // One clone protocol is shared across all packages of a paste so the copies
                    // are recorded together; it starts null and is filled by the first
                    // AddPackageCopy call.
                    ICloneProtocol? cloneProtocol = null;

                    // Non-package clipboard entries are ignored here; CanPaste only enables
                    // pasting when at least one package is present.
                    foreach (var arPackage in clipboardElements.Where(item => item.Value is IARPackage)
                            .Select(item => (IARPackage)item.Value))
                    {
                        Project.RootAUTOSAR.Value.AddPackageCopy(arPackage, ref cloneProtocol);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the entries of the project root to the context menu.
        /// </summary>
        /// <param name="contextMenuItems">The context menu items.</param>
        public override void ModifyContextMenu(System.Windows.Controls.ItemCollection contextMenuItems)
        {
            base.ModifyContextMenu(contextMenuItems);

            var newMenu = MenuHelper.InsertMenuItem(contextMenuItems, 0, Resources.New);
            AddMenuItem(newMenu.Items, Resources.Package, CreateNewPackage, null);
            MenuHelper.InsertSeparator(contextMenuItems, 1);

            var importMenu = MenuHelper.InsertMenuItem(contextMenuItems, 2, Resources.Import);
            MenuHelper.AddMenuItem(importMenu.Items, Resources.ImportAutosarFiles, ImportAutosar_Click, ContextMenuIcons.ImportAutosar);
            MenuHelper.AddMenuItem(importMenu.Items, Resources.ImportAutosarTemplates, ImportAutosarTemplates_Click, ContextMenuIcons.ImportAutosarTemplates);
            MenuHelper.AddMenuItem(importMenu.Items, Resources.CatalogImport, ImportCatalog_Click);

            var exportMenu = MenuHelper.InsertMenuItem(contextMenuItems, 3, Resources.Export);
            MenuHelper.AddMenuItem(exportMenu.Items, Resources.ExportAutosar, ExportAutosar_Click, ContextMenuIcons.ExportAutosar);
            // The catalog export stays visible but is disabled while the serializer cannot export
            // a catalog.
            MenuHelper.AddMenuItem(exportMenu.Items, Resources.CatalogExport, ExportCatalog_Click).IsEnabled = ExportCatalogMenuItemEnabled();

            MenuHelper.InsertMenuItem(contextMenuItems, 4, Resources.BindVariants, BindVariants_Click, ContextMenuIcons.BindVariants);
            MenuHelper.InsertSeparator(contextMenuItems, 5);

            // Properties is the default action of the node, so it is shown bold.
            MenuHelper.AddPropertiesMenuItem(contextMenuItems, Properties_Click).FontWeight = FontWeights.Bold;
        }

        /// <summary>
        /// Returns if the item "export autosar catalog" can be executed.
        /// The item is only enabled, if the AutosarSerializer can
        /// export the catalog.
        /// </summary>
        private bool ExportCatalogMenuItemEnabled()
        {
            // The catalog check runs inside a read-only transaction, so the model is read while
            // the menu state is evaluated but not changed.
            using (UserTransactionManager.CreateTransaction("ExportCatalogMenuItemEnabled(ARView)", "ExportCatalogMenuItemEnabled(ARView)", UserTransactionType.ReadOnly))
            {
                return AutosarSerializerComponentAccess.AutosarSerializer.CanExportCatalog();
            }
        }

        /// <summary>
        /// The handler for menu item "export autosar". Shows user driven dialog. Root option 
        /// export all ARPackages together with content is selected.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The events argoments.</param>
        private void ExportAutosar_Click(object sender, RoutedEventArgs e)
        {
            using (UserTransactionManager.CreateTransaction("ExportAutosar(ARView)", "ExportAutosar(ARView)"))
            {
                // The export passes every top-level package, so the whole model below the root is
                // offered for export.
                AutosarSerializerComponentAccess.AutosarSerializer.ExportElementsUserDriven(Project.RootAUTOSAR.Value.ArPackages.ToList(), null, null);
                e.Handled = true;
            }
        }

        /// <summary>
        /// The handler for menu item "Import autosar". Shows user driven dialog. And expands the node.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The events arguments.</param>
        private void ImportAutosar_Click(object sender, RoutedEventArgs e)
        {
            AutosarSerializerComponentAccess.AutosarSerializer.ImportElementsUserDriven();
            e.Handled = true;
            // The node is expanded after import so the newly imported packages are visible.
            IsExpanded = true;
        }

        /// <summary>
        /// The handler for menu item "Import autosar templates". Imports a set of predefined 
        /// autosar templates. And expands the node.
        /// </summary>
        /// <param name="sender">The handler sender.</param>
        /// <param name="e">The events arguments.</param>
        private void ImportAutosarTemplates_Click(object sender, RoutedEventArgs e)
        {
            AutosarSerializerComponentAccess.AutosarSerializer.ImportAutosarTemplates();
            e.Handled = true;
            IsExpanded = true;
        }

        /// <summary>
        /// The handler for menu item "Export autosar catalog". Exports a root catalog to xml file.
        /// </summary>
        /// <param name="sender">The handler sender.</param>
        /// <param name="e">The events arguments.</param>
        private void ExportCatalog_Click(object sender, RoutedEventArgs e)
        {
            AutosarSerializerComponentAccess.AutosarSerializer.ExportCatalog();
            e.Handled = true;
        }

        /// <summary>
        /// The handler for menu item "Import autosar catalog". Imports a root catalog from xml file.
        /// </summary>
        /// <param name="sender">The handler sender.</param>
        /// <param name="e">The events arguments.</param>
        private void ImportCatalog_Click(object sender, RoutedEventArgs e)
        {
            AutosarSerializerComponentAccess.AutosarSerializer.ImportCatalog();
            e.Handled = true;
        }

        /// <summary>
        /// Handles the click event for the properties entry in the context menu
        /// of the <see cref="PackageView"/>.
        /// </summary>
        /// <param name="sender">The handler sender.</param>
        /// <param name="e">The events arguments.</param>
        private void Properties_Click(object? sender, RoutedEventArgs? e)
        {
            DialogManagerComponentAccess.DialogManager.ShowDialog(Project, null, null);

            if (e != null)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Gets called when a key was pressed.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        public override void PreviewKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            base.PreviewKeyDown(e);
            
            // Alt+Enter arrives in WPF as Key.System, so the real key is read from the keyboard
            // state of Return with Alt as the only modifier; with Ctrl or Shift held as well the
            // shortcut does not fire.
            if (e.Key == System.Windows.Input.Key.System && Keyboard.Modifiers == ModifierKeys.Alt && (Keyboard.GetKeyStates(Key.Return) & KeyStates.Down) == KeyStates.Down)
            {
                Properties_Click(this, e);
            }
        }

        /// <summary>
        /// Gets called when the node is double-clicked or Enter is pressed.
        /// </summary>
        public override void ExecuteDefault()
        {
            base.ExecuteDefault();
            // Double-click or Enter opens the project properties dialog; passing null event args
            // skips the Handled flag.
            Properties_Click(this, null);
        }

        /// <summary>
        /// Called when the element wishes for a drop.
        /// </summary>
        /// <param name="e">The event args.</param>
        public override void DragOver(System.Windows.DragEventArgs e)
        {
            base.DragOver(e);

            // Only drags tagged with "ProjectManager" as their drag source carry domain elements;
            // any other drag is passed to the view model when it holds dropped files and is
            // otherwise left with the effect set by the base class.
            if (!e.Data.GetDataPresent("CF_DragSource") 
                || e.Data.GetData("CF_DragSource") as string != "ProjectManager")
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop) && ViewModel != null)
                {
                    ViewModel.DragOver(e);
                }

                return;
            }

            IBaseElement[]? domainElements = GuiFoundation.Helper.DragDropHelper.GetDomainElements(e.Data);

            if (domainElements == null || domainElements.Length == 0)
            {
                return;
            }

            // Mixed selections that hold anything other than packages keep whatever effect the
            // base class chose, because this root only accepts packages.
            if (domainElements.All(item => item is IARPackage))
            {
                // Packages from another AUTOSAR root can only be copied, never moved, so without
                // Ctrl held the drop is refused.
                if (domainElements.OfType<IARObject>().Any(arObj => arObj.RootAutosar != RootAUTOSAR) && !e.KeyStates.HasFlag(DragDropKeyStates.ControlKey))
                {
                    e.Effects = DragDropEffects.None;
                    return;
                }

                // When every dragged package already sits directly under this root, a move would
                // change nothing, so only a Ctrl copy is offered.
                if (domainElements.All(entity => entity.Owner == RootAUTOSAR) && !e.KeyStates.HasFlag(DragDropKeyStates.ControlKey))
                {
                    e.Effects = DragDropEffects.None;
                    return;
                }

                if (e.KeyStates.HasFlag(DragDropKeyStates.ControlKey))
                {
                    e.Effects = DragDropEffects.Copy;
                    return;
                }

                e.Effects = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Called when the element has been dropped.
        /// </summary>
        /// <param name="e">The event args.</param>
        public override void Drop(System.Windows.DragEventArgs e)
        {
            // Same drag-source check as in DragOver; a foreign drop is passed on unchanged to the
            // view model, which may itself be null.
            if (!e.Data.GetDataPresent("CF_DragSource")
                || e.Data.GetData("CF_DragSource") as string != "ProjectManager")
            {
                if (ViewModel != null)
                {
                    ViewModel.Drop(e);
                }

                return;
            }

            int namesNotUnique = 0;
            IBaseElement[]? domainElements = GuiFoundation.Helper.DragDropHelper.GetDomainElements(e.Data);

            if (domainElements != null && domainElements.Length != 0)
            {
                var outerMessage = torneTec.SystemDesk.Components.ARView.Messages.ArViewMessages.GenericErrorMessage(Resources.DragDropErrorMessage);
                // Ctrl decides copy versus move here just as in DragOver, so the effect shown
                // while dragging matches what the drop does.
                var pasteAsCopy = e.KeyStates.HasFlag(DragDropKeyStates.ControlKey);
                string transaction = Resources.MoveElementsTransaction;

                if (pasteAsCopy)
                {
                    transaction = Resources.PasteTransaction;
                }

                // All copies and moves of one drop form a single undoable history step, and the
                // transaction name follows the copy or move choice.
                using (UserTransactionManager.CreateTransaction("CopyOrMoveToPackage(ARView)", transaction, addToHistory: true))
                {
                    IAutosar autosar = Project.RootAUTOSAR.Value;

                    foreach (IARPackage arPackage in domainElements.OfType<IARPackage>())
                    {
                        if (pasteAsCopy)
                        {
                            autosar.AddPackageCopy(arPackage);
                            continue;
                        }

                        // Packages whose owner is already this root are skipped without error,
                        // which is what makes a mixed selection harmless.
                        if (arPackage.Owner == autosar)
                        {
                            // item is already in the target package - do nothing.
                            continue;
                        }

                        // try to move to target package
                        ElementCheckResult result;
                        if (arPackage.Owner is IARPackage ownerPackage)
                        {
                            result = ownerPackage.TryMovePackageTo(arPackage, autosar);

                            // A failed move is collected into the outer message instead of
                            // aborting, so the remaining packages are still processed and all
                            // failures are shown together once the transaction ends.
                            if (!result)
                            {
                                outerMessage.AddChild(result.Message);
                                continue;
                            }
                        }
                        else if (arPackage.Owner is IAutosar owningAutosar)
                        {
                            var autosarResult = owningAutosar.TryMovePackageTo(arPackage, autosar);

                            if (!autosarResult)
                            {
                                outerMessage.AddChild(autosarResult.Message);
                                continue;
                            }
                        }

                        // check validity of name
                        if (!autosar.CheckUniqueName(arPackage))
                        {
                            namesNotUnique++;
                        }
                    }
                }

                // The name notice is attached to the error message when there are errors, so the
                // user sees one dialog at most; it stands alone only when every move succeeded.
                if (outerMessage.ChildMessages.Any())
                {
                    if (namesNotUnique > 0)
                    {
                        outerMessage.AddChild(torneTec.SystemDesk.Components.ARView.Messages.ArViewMessages.NamesNotUniqueMessage());
                    }
                    outerMessage.Submit().Display();
                }
                else if (namesNotUnique > 0)
                {
                    torneTec.SystemDesk.Components.ARView.Messages.ArViewMessages.NamesNotUniqueMessage().Submit().Display();
                }
            }

            // The drop is marked handled even when no domain elements could be read, so the event
            // does not bubble to parent handlers.
            e.Handled = true;
        }

        /// <summary>
        /// Locates an element defined by MAPortRef path expression in the root tree node.
        /// </summary>
        /// <param name="element">The MAPortRef path or the IARObject defining path.</param>
        /// <param name="exactMatch">Specifies whether it's okay to return a match for which the MAPortRef contains the <paramref name="element"/> parameter.</param>
        public override ITreeNode? LocateElement(object element, bool exactMatch)
        {
            // Objects from another AUTOSAR root are never searched for under this node; a path or
            // any other object is left to the base search.
            return element is IARObject arObject && arObject.RootAutosar != Project.RootAUTOSAR.Value
                ? null
                : base.LocateElement(element, exactMatch);
        }

        /// <summary>
        /// Gets the sorting of the children for copy&amp;paste.
        /// </summary>
        /// <param name="owner">The element.</param>
        /// <returns>The sorting of children.</returns>
        protected override IList<Guid> GetSorting(IBaseElement owner)
        {
            // Without a stored order the children are sorted by display name, e.g. packages "B",
            // "A" give the ids of "A" then "B"; the result is copied into a new list so callers
            // cannot alter the stored sorting.
            var sorting = ARViewPart.GetSorting(owner) ?? Children.OrderBy(child => child.DisplayName).Select(child => child.Id).ToList();
            return new List<Guid>(sorting);
        }

        /// <summary>
        /// Sets the sorting of the children for copy&amp;paste.
        /// </summary>
        /// <param name="owner">The element</param>
        /// <param name="children">The sorting of children.</param>
        protected override void SetSorting(IBaseElement owner, IList<Guid> children)
        {
            ARViewComponent.ARViewPart.SetSorting(owner, children);
        }

        /// <summary>
        /// Bind Variants Menu Click. Opens a ProjectManager dialog.
        /// </summary>
        private void BindVariants_Click(object? sender, RoutedEventArgs? e)
        {
            ProjectManagerComponentAccess.ProjectManager.ShowVariantBindingDialog();

            if (e != null)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Creates a new top level package.
        /// </summary>
        /// <returns>The created package.</returns>
        private object CreateNewPackage()
        {
            // The new package is created directly under the AUTOSAR root, so it becomes a
            // top-level package.
            return Project.RootAUTOSAR.Value.ArPackages.AddNew(true);
        }
    }
}
