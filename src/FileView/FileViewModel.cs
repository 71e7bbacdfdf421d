/*
 * Serves as the view model for the file tree, which holds a single root node created in the
 * constructor and beneath it AR files, packages and packageable elements. It builds context menus
 * for multiple selections from the type of the first selected node, and hands menus and key
 * presses to the node itself when exactly one is selected. Read, write and remove-from-project act
 * only on selected AR file nodes that are not the default file, and these commands and deletion
 * each run inside a user transaction. Drag data carries the selected packages and elements plus
 * the AR file that owns the first selected node. Drag-over and drop are passed on to the root node
 * at Elements[0].
 */
namespace torneTec.SystemDesk.Components.ARView.FileView
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using torneTec.SystemDesk.Components.ARView.Messages;
    using torneTec.SystemDesk.Core;
    using torneTec.SystemDesk.Core.Enumerations;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
    using torneTec.SystemDesk.DomainModel.EntityFoundation;
    using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;

    /// <summary>
    /// Class for displaying and modifying masterfiles (ar files) in the AUTOSAR tree.
    /// </summary>
    internal sealed class FileViewModel : ArViewModel
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FileViewModel"/> class.
        /// </summary>
        /// <param name="project">The project.</param>
        public FileViewModel(IProject project)
        {
            // The root node is the only element added here, so DragOver and Drop below can address
            // it as Elements[0].
            Elements.Add(new FileRootTreeNode(project, this));
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Modifies the context menu off the selected items.
        /// </summary>
        /// <param name="contextMenuItems">The context menu item list.</param>
        public override void ModifyContextMenu(ItemCollection contextMenuItems)
        {
            base.ModifyContextMenu(contextMenuItems);

            // With several nodes selected, the kind of menu depends on the first selected node
            // alone. For example, a file followed by a package still gets the file entries, and
            // their handlers then act only on the file nodes picked out by OfType. An empty
            // selection gets only the base entries.
            if (SelectedElementsInternal.Count > 1)
            {
                if (SelectedElementsInternal[0] is ArFileTreeNode)
                {
                    MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.ReadFromDisk, ReadMasterFile);
                    MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.WriteToDisk, WriteMasterFile);
                    MenuHelper.AddSeparator(contextMenuItems);
                    MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.RemoveFromProject, removeFromProject_Click);
                }
                else if (SelectedElementsInternal[0] is PackageableElementTreeNode)
                {
                    MenuItem deleteItem = MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.Delete, delete_Click, ContextMenuIcons.Delete, Properties.Resources.DeleteGesture);
                    // Delete is disabled only when no selected node can be deleted at all. If at
                    // least one can, the entry stays enabled and delete_Click later deletes just
                    // those nodes.
                    if (SelectedElementsInternal.FirstOrDefault(node => node.CanDelete) == null)
                    {
                        deleteItem.IsEnabled = false;
                    }
                }        
            }
            else if (SelectedElementsInternal.Count == 1)
            {
                // A single selection lets the node build its own menu; a
                // PackageableElementTreeNode, for example, adds Delete and Rename.
                SelectedElementsInternal[0].ModifyContextMenu(contextMenuItems);
            }
        }

        #region Event Handlers
        private void removeFromProject_Click(object sender, RoutedEventArgs e)
        {
            // The handler accepts a null event argument and marks only a real one as handled.
            if (e != null)
            {
                e.Handled = true;
            }

            var message = new RemoveArFileMessage();
            // Nothing is removed unless the user answers OK in the confirmation.
            var result = message.Submit().Display();
            if (result.DialogResult == DialogResultCode.OK)
            {
                using (UserTransactionManager.CreateTransaction(UserTransactionType.Run))
                {
                    // The selection is copied into a list so the loop works on a fixed set even if
                    // Delete changes the selection. Default files are never removed: selecting the
                    // default file and one other file removes only the other.
                    var selectedFiles = SelectedElementsInternal
                        .OfType<ArFileTreeNode>()
                        .Where(item => !item.IsDefaultFile)
                            .ToList();

                    foreach (var file in selectedFiles)
                    {
                        file.Delete();
                    }
                }
            }
        }

        private void WriteMasterFile(object sender, RoutedEventArgs e)
        {
            using (UserTransactionManager.CreateTransaction(UserTransactionType.Run))
            {
                // Because default-file nodes are filtered out, SaveMasterFiles receives an empty
                // list when only the default file is selected.
                var arFiles = SelectedElementsInternal
                    .OfType<ArFileTreeNode>()
                    .Where(item => !item.IsDefaultFile)
                    .Select(item => item.ArFile).ToList();

                AutosarSerializerComponentAccess.AutosarSerializer.SaveMasterFiles(arFiles);

                if (e != null)
                {
                    e.Handled = true;
                }
            }
        }

        private void ReadMasterFile(object sender, RoutedEventArgs e)
        {
            using (UserTransactionManager.CreateTransaction(UserTransactionType.Run))
            {
                // The node filter matches WriteMasterFile, so reading and writing always cover the
                // same set of files for a given selection.
                var arFiles = SelectedElementsInternal
                    .OfType<ArFileTreeNode>()
                    .Where(item => !item.IsDefaultFile)
                    .Select(item => item.ArFile).ToList();

                AutosarSerializerComponentAccess.AutosarSerializer.LoadMasterFiles(arFiles);
                if (e != null)
                {
                    e.Handled = true;
                }
            }
        }

        private void delete_Click(object sender, RoutedEventArgs e)
        {
            using (UserTransactionManager.CreateTransaction(UserTransactionType.Run))
            {
                // Unlike the file commands, deletion does not filter out default files; it filters
                // by CanDelete, so a mixed selection deletes only the nodes that allow it.
                var deletableNodes = SelectedElementsInternal
                    .OfType<BaseElementTreeNode>()
                    .Where(item => item.CanDelete)
                    .ToList();

                foreach (var node in deletableNodes)
                {
                    node.Delete();
                }

                if (e != null)
                {
                    e.Handled = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Performs preview key down actions.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        public override void PreviewKeyDown(KeyEventArgs e)
        {
            base.PreviewKeyDown(e);

            // Key handling reaches a node only for a single selection; with no selection or
            // several, only the base handling runs.
            if (SelectedElementsInternal.Count == 1)
            {
                SelectedElementsInternal[0].PreviewKeyDown(e);
            }
        }

        /// <summary>
        /// Gets the drag action.
        /// </summary>
        /// <returns>
        /// The allowed actions.
        /// </returns>
        public override DragDropEffects GetDragAction()
        {
            DragDropEffects result = base.GetDragAction();
            if (SelectedElementsInternal.Count > 0)
            {
                // Move is added only when the first selected node is a package or a packageable
                // element; for any other first node the base effects are returned unchanged.
                if (SelectedElementsInternal[0] is ArPackageTreeNode || SelectedElementsInternal[0] is PackageableElementTreeNode)
                {
                    result |= DragDropEffects.Move;
                }
            }

            return result;
        }

        /// <summary>
        /// Recursively collects the elements under package that belong to file. Subpackages are
        /// entered only when ContainsFileElements reports content from file, and direct elements
        /// are kept only when their ArFileRef points to file. Results from subpackages come before
        /// the package's own elements. Example: package P holds subpackage Q with element a in file
        /// F, plus b in F and c in another file; the result is [a, b].
        /// </summary>
        internal static IEnumerable<IPackageableElement> GetElementsForDragOperation(IARPackage package, IARFile file)
        {
            if (package == null)
            {
                throw new ArgumentNullException("package");
            }

            if (file == null)
            {
                throw new ArgumentNullException("file");
            }

            var result = new List<IPackageableElement>();
            foreach (var child in package.ArPackages)
            {
                if (child.ContainsFileElements(file))
                {
                    result.AddRange(GetElementsForDragOperation(child, file));
                }
            }

            foreach (var element in package.Elements)
            {
                if (element.ArFileRef.Value == file)
                {
                    result.Add(element);
                }
            }

            return result;
        }

        /// <summary>
        /// Gets drag source entities.
        /// </summary>
        /// <returns>
        /// Object.
        /// </returns>
        public override DataObject GetDataObject()
        {
            DataObject result = base.GetDataObject();

            if (SelectedElementsInternal.Count > 0)
            {
                if (SelectedElementsInternal[0] is ArPackageTreeNode || SelectedElementsInternal[0] is PackageableElementTreeNode)
                {
                    // Package entities are listed before element entities whatever the selection
                    // order, and each node's Tag is cast to IBaseElement.
                    List<torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement> packableElements = new List<DomainModel.EntityFoundation.Core.IBaseElement>();
                    packableElements.AddRange(SelectedElementsInternal.OfType<ArPackageTreeNode>().Select(item => (DomainModel.EntityFoundation.Core.IBaseElement)item.Tag));
                    packableElements.AddRange(SelectedElementsInternal.OfType<PackageableElementTreeNode>().Select(item => (DomainModel.EntityFoundation.Core.IBaseElement)item.Tag));

                    result.SetData("CF_Entities", packableElements);

                    // Walks up the owners of the first selected node until it reaches an
                    // ArFileTreeNode. If the chain ends before one is found, node becomes null and
                    // CF_SourceFile is left unset.
                    var node = SelectedElementsInternal[0];
                    while (!(node is ArFileTreeNode) && node != null)
                    {
                        node = (TreeNode)node.Owner;
                    }

                    if (node != null)
                    {
                        result.SetData("CF_SourceFile", ((ArFileTreeNode)node).ArFile);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Called during drag-over checks and determines the allowed DropEffects.
        /// </summary>
        /// <param name="e">The dragging event args.</param>
        public override void DragOver(DragEventArgs e)
        {
            base.DragOver(e);

            // After the base handling, the same event goes to the root node so that it can set the
            // drop effect for the tree.
            Elements[0].DragOver(e);
        }

        /// <summary>
        /// Called on drop operation.
        /// </summary>
        /// <param name="e">The drag and drop event args.</param>
        public override void Drop(DragEventArgs e)
        {
            // The base drop and the root node's drop run inside one user transaction rather than
            // two separate ones.
            using (UserTransactionManager.CreateTransaction(UserTransactionType.Run))
            {
                base.Drop(e);
                Elements[0].Drop(e);
            }
        }
        #endregion
    }
}
