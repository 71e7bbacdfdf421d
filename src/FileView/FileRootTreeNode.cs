/*
 * Shows the project's AUTOSAR files as the root of a tree, with one child node per file, and
 * subscribes to the project's file collection so it can react to changes. Its context menu and
 * file drag-and-drop let the user read or write every non-default file, add existing files, or
 * create a new entry, each inside a user transaction. New entries store their path relative to the
 * project file when the project has one. An entry whose path is rejected is removed again before
 * anything is loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.DomainModel.EntityFoundation;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AutosarTopLevelStructure;
using torneTec.SystemDesk.DomainModel.Properties;
using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.Core;
using Microsoft.Win32;
using System.Windows;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;

namespace torneTec.SystemDesk.Components.ARView.FileView
{
    /// <summary>
    /// The project file node.
    /// </summary>
    internal sealed class FileRootTreeNode : RootTreeNode
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FileRootTreeNode"/> class.
        /// </summary>
        /// <param name="project">
        /// The referenced project.
        /// </param>
        /// <param name="viewModel">
        /// The referenced view model.
        /// </param>
        public FileRootTreeNode(IProject project, FileViewModel viewModel) : base(project, viewModel)
        {
            // Through this handler the project collection holds a reference to the node until
            // Dispose unsubscribes it.
            project.ArFiles.CollectionChanged += EntityCollectionChanged;
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The handler is removed only when disposing is true and Project is set; base.Dispose
            // runs in either case.
            if (disposing && Project != null)
            {
                Project.ArFiles.CollectionChanged -= EntityCollectionChanged;
            }

            base.Dispose(disposing);
        }

        public override System.Windows.Media.ImageSource ImageSource
        {
            get
            {
                return DomainImages.Project.Source;
            }
        }

        public override string DisplayName
        {
            get
            {
                return Resources.FileRootTreeNode;
            }
            set
            {
                // The label always comes from the resource string, so renaming the root node is
                // rejected.
                throw new NotSupportedException();
            }
        }

        protected override void LoadChildren()
        {
            base.LoadChildren();

            // With no project the node keeps whatever the base load produced and gets no file
            // children.
            if (Project == null)
            {
                return;
            }

            foreach (IARFile arfile in Project.ArFiles)
            {
                // One ArFileTreeNode per file in collection order, each given this node as parent
                // and the project's AUTOSAR root value.
                Children.Add(new ArFileTreeNode(this, Project.RootAUTOSAR.Value, arfile));
            }
        }

        public override void ModifyContextMenu(System.Windows.Controls.ItemCollection contextMenuItems)
        {
            base.ModifyContextMenu(contextMenuItems); 

            // Read All and Write All are enabled only for two or more files; for example, a Count
            // of 1 greys out both, while adding and creating stay enabled.
            bool enable = Project.ArFiles.Count > 1;
            System.Windows.Controls.MenuItem menuItem;
                       
            menuItem = MenuHelper.AddMenuItem(contextMenuItems, Resources.ReadAll, readAllFiles_Click);
            menuItem.IsEnabled = enable;

            menuItem = MenuHelper.AddMenuItem(contextMenuItems, Resources.WriteAll, writeAllFiles_Click);
            menuItem.IsEnabled = enable;

            contextMenuItems.Add(new System.Windows.Controls.Separator());

            menuItem = MenuHelper.AddMenuItem(contextMenuItems, Resources.AddExistingFileToProject, addExistingFile_Click);

            menuItem = MenuHelper.AddMenuItem(contextMenuItems, Resources.CreateEmptyFile, createEmptyFile_Click);
        }

        protected override void AddChildElement(object entity)
        {
            // Entities of any other type are ignored, so only file entries gain a child node.
            if (entity is IARFile)
            {
                Children.Add(new ArFileTreeNode(this, Project.RootAUTOSAR.Value, (IARFile)entity));
            }
        }

        private void readAllFiles_Click(object sender, RoutedEventArgs e)
        {
            using (UserTransaction transaction = UserTransactionManager.CreateTransaction())
            {
                // The query is deferred, so the default file is filtered out when the serializer
                // enumerates it inside the open transaction.
                var filesToLoad = from item in Project.ArFiles
                                  where !item.IsDefaultFile
                                  select item;

                // e.Handled is set only if loading returns without throwing.
                AutosarSerializerComponentAccess.AutosarSerializer.LoadMasterFiles(filesToLoad);
                e.Handled = true;
            }
        }

        private void writeAllFiles_Click(object sender, RoutedEventArgs e)
        {
            using (UserTransaction transaction = UserTransactionManager.CreateTransaction())
            {
                // Same filter as reading, so the default file is never passed to SaveMasterFiles.
                var filesToSave = from item in Project.ArFiles
                                  where !item.IsDefaultFile
                                  select item;

                AutosarSerializerComponentAccess.AutosarSerializer.SaveMasterFiles(filesToSave);
                e.Handled = true;
            }
        }

        private void createEmptyFile_Click(object sender, RoutedEventArgs e)
        {
            using (UserTransaction transaction = UserTransactionManager.CreateTransaction())
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.AddExtension = true;
                dialog.DefaultExt = Resources.OpenFileDefaultExt;
                dialog.DereferenceLinks = true;
                // Default file name
                dialog.FileName = "NewFile.arxml";
                dialog.Filter = Resources.OpenFileFilter;
                dialog.FilterIndex = 1;
                dialog.Title = Resources.SaveFileTitle;

                bool? result = dialog.ShowDialog();

                // Only an explicit true result goes on; a cancelled dialog leaves the project
                // unchanged.
                if (result.HasValue && result.Value)
                {
                    // The entry is added before its URI is checked, so a rejected path has to be
                    // removed again below.
                    IARFile arFile = Project.ArFiles.AddNew();
                    // With a saved project the path becomes relative; for example, project
                    // C:\Work\project and chosen file C:\Work\sub\x.arxml give sub/x.arxml. An
                    // unsaved project keeps the chosen path as given.
                    System.Uri base_uri = string.IsNullOrEmpty(Project.File.Value) ? null : new System.Uri(Project.File.Value);
                    System.Uri file_uri = new System.Uri(dialog.FileName, UriKind.RelativeOrAbsolute);
                    ElementCheckResult eCheck = arFile.Uri.TrySet((base_uri != null) ? base_uri.MakeRelativeUri(file_uri) : file_uri);
                    // A failed check shows its message and removes the entry, leaving the file
                    // list as it was.
                    if (!eCheck)
                    {
                       eCheck.Message.Submit().Display();
                       Project.ArFiles.Remove(arFile);
                       return;
                    }

                    // The root is expanded so the new file is visible, and FindChild then looks
                    // for its node among the current children; if none matches, nothing is
                    // selected.
                    IsExpanded = true;
                    ITreeNode arFileNode = FindChild(arFile);
                    if (arFileNode != null) ViewModel.SelectElement(arFileNode);

                }              
            }
        }
        protected override TreeNode FindChild(object entity)
        {
            DoAssert.IfArgumentNull(entity, "entity");
            // Returns null when there are no children; otherwise it returns the first file node
            // whose ArFile is the same reference as entity, because == on object compares
            // references.
            if (Children != null && Children.Count > 0)
            {
                return Children.OfType<ArFileTreeNode>().FirstOrDefault(item => item.ArFile == entity);
            }

            return null;
        }

        private void addExistingFile_Click(object sender, RoutedEventArgs e)
        {
            using (UserTransaction transaction = UserTransactionManager.CreateTransaction())
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.AddExtension = true;
                dialog.DefaultExt = Resources.OpenFileDefaultExt;
                dialog.DereferenceLinks = true;
                dialog.Filter = Resources.OpenFileFilter;
                dialog.FilterIndex = 1;
                // Several files can be chosen, and each becomes its own entry.
                dialog.Multiselect = true;
                dialog.Title = Resources.OpenFileTitle;

                bool? result = dialog.ShowDialog();

                if (result.HasValue && result.Value)
                {
                    var files = new List<IARFile>();
                    // The base URI is computed once for the whole selection, with the same
                    // relative-path rule as createEmptyFile_Click.
                    var base_uri = string.IsNullOrEmpty(Project.File.Value) ? null : new System.Uri(Project.File.Value);
                    foreach (string fileName in dialog.FileNames)
                    {
                        IARFile arFile = Project.ArFiles.AddNew();
                        System.Uri file_uri = new System.Uri(fileName, UriKind.RelativeOrAbsolute);
                        ElementCheckResult eCheck = arFile.Uri.TrySet((base_uri != null) ? base_uri.MakeRelativeUri(file_uri) : file_uri);
                        // A rejected path removes only that entry and moves on, so the rest of the
                        // selection is still added.
                        if (!eCheck)
                        {
                            eCheck.Message.Submit().Display();
                            Project.ArFiles.Remove(arFile);
                            continue;
                        }
                        files.Add(arFile);
                    }
                    // All accepted files are loaded in one call, and nothing is loaded when every
                    // path was rejected.
                    if (files.Count > 0) AutosarSerializerComponentAccess.AutosarSerializer.LoadMasterFiles(files);
                }
            }
        }

        public override void DragOver(DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Any file drop is accepted as a Move over this node without checking file types;
                // other data falls back to the base handling.
                e.Effects = DragDropEffects.Move;
                e.Handled = true;
            }
            else
            {
                base.DragOver(e);
            }
        }

        public override void Drop(DragEventArgs e)
        {
            // The transaction wraps both the file-drop branch and the base drop.
            using (UserTransaction transaction = UserTransactionManager.CreateTransaction())
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    object data = e.Data.GetData(DataFormats.FileDrop);
                    // Data of any other shape adds nothing, but the event is still marked handled
                    // below.
                    if (data is string[])
                    {
                        var files = new List<IARFile>();
                        // Same per-file rule as addExistingFile_Click: paths are relative to the
                        // project file where possible, rejected entries are removed, and the
                        // remaining files are loaded together.
                        var base_uri = string.IsNullOrEmpty(Project.File.Value) ? null : new System.Uri(Project.File.Value);
                        foreach (string fileName in (string[])data)
                        {
                            IARFile arFile = Project.ArFiles.AddNew();
                            System.Uri file_uri = new System.Uri(fileName, UriKind.RelativeOrAbsolute);
                            ElementCheckResult eCheck = arFile.Uri.TrySet((base_uri != null) ? base_uri.MakeRelativeUri(file_uri) : file_uri);
                            if (!eCheck)
                            {
                               eCheck.Message.Submit().Display();
                               Project.ArFiles.Remove(arFile);
                               continue;
                            }
                            files.Add(arFile);

                        }
                        if (files.Count > 0) AutosarSerializerComponentAccess.AutosarSerializer.LoadMasterFiles(files);
                    }
                    e.Handled = true;
                }
                else
                {
                    base.Drop(e);
                }
            }
        }
    }
}
