/*
 * Shows one AUTOSAR file as a node in a file tree. Its label is the file's URI, its children are
 * package nodes for the packages that the pool project reports for the file, and its context menu
 * offers read, write, rename, remove and properties. The constructor subscribes to the file's
 * property changes and to its element-reference collection, and Dispose unsubscribes and drops the
 * file and root. Added element references are placed under the nearest package node already shown,
 * and a reset reloads all children. Dropping entities from another file collects their packageable
 * elements, moves them into this file with view updates suspended, and then reloads both file
 * nodes.
 */
using torneTec.SystemDesk.Components.Pool;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DialogFoundationWPF.DialogBase;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AutosarTopLevelStructure;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.Properties;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.Components.ARView.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using torneTec.SystemDesk.Components.ARView.Messages;

namespace torneTec.SystemDesk.Components.ARView.FileView
{
    public sealed class ArFileTreeNode : TreeNode
    {
        internal IARFile ArFile { get; private set; }
        private IAutosar Root { get; set; }

        /// <summary>
        /// Both arguments are checked before anything is subscribed, so a null file or root throws
        /// ArgumentNullException and leaves no handler attached.
        /// </summary>
        public ArFileTreeNode(TreeNode owner, IAutosar root, IARFile arFile) : base(owner)
        {
            if (arFile == null)
            {
                throw new ArgumentNullException("arFile");
            }
            if (root == null)
            {
                throw new ArgumentNullException("root");
            }
            ArFile = arFile;
            // These subscriptions make the file's events hold a reference to this node, which is
            // why Dispose has to remove them.
            ArFile.PropertyChanged += ArFile_PropertyChanged;
            ArFile.ArElementRef.CollectionChanged += ArElementRef_CollectionChanged;

            Root = root;
            Children = new ObservableCollection<ITreeNode>();
        }

        protected override void Dispose(bool disposing)
        {
            // The base disposal runs first, and the handlers are removed only when disposing.
            // Clearing ArFile makes a second Dispose call skip the unhooking, since the null check
            // then fails.
            base.Dispose(disposing);
            if (disposing && ArFile != null)
            {
                ArFile.PropertyChanged -= ArFile_PropertyChanged;
                ArFile.ArElementRef.CollectionChanged -= ArElementRef_CollectionChanged;
                ArFile = null;
                Root = null;
            }
        }

        public override Guid Id
        {
            // Reads through ArFile, so Id, ImageSource and IsDefaultFile may only be used before
            // disposal clears the file.
            get { return ArFile.SdId; }
        }

        internal bool IsDefaultFile
        {
            get
            {
                return ArFile.IsDefaultFile;
            }
        }

        public override ImageSource ImageSource
        {
            get { return ArFile.ActualWpfImage.Source; }
        }

        public override string DisplayName
        {
            get
            {
                // After disposal a fixed marker text is returned instead of reading the file. A
                // file without a URI shows "unassigned", and otherwise the URI's original string
                // is shown, so a relative path stays relative as it was entered.
                if (IsDisposed)
                {
                    return "I am disposed!";
                }
                Uri uri = ArFile != null ? ArFile.Uri.Value : null;
                if (uri != null)
                {
                    return uri.OriginalString;
                }
                return "unassigned";
            }
            set
            {
                // The new URI is written inside a user transaction, and a string the Uri
                // constructor cannot parse throws. The label refreshes only when the file raises
                // PropertyChanged for "Uri", which ArFile_PropertyChanged turns into DisplayName.
                using (UserTransactionManager.CreateTransaction())
                {
                    ArFile.Uri.Set(new Uri(value, UriKind.RelativeOrAbsolute));
                }
            }
        }

        public override ObservableCollection<ITreeNode> Children
        {
            get;
            protected set;
        }

        public override bool CanRename
        {
            get
            {
                return !IsDefaultFile;
            }
        }

        public override bool CanDelete
        {
            get
            {
                // Deletion needs both a non-default file and the file's own CheckDelete approval.
                return !IsDefaultFile && ArFile.CheckDelete();
            }
        }

        public override void Delete()
        {
            ArFile.Delete();
        }

        private void ArFile_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only URI changes are forwarded, renamed as a DisplayName change so that the bound
            // label is refreshed.
            if (e.PropertyName == "Uri")
            {
                OnPropertyChanged("DisplayName");
            }
        }

        protected override void LoadChildren()
        {
            // The base load runs first, then one package node is added per package, sorted by
            // short name; for example, packages "Body" and "Alpha" appear as Alpha, then Body.
            base.LoadChildren();

            IEnumerable<IARPackage> packages = PoolSearchComponentAccess.PoolProject.GetElementsForARFileView(ArFile, true);
            foreach (IARPackage arPackage in packages.OrderBy(item => item.ShortName.Value))
            {
                Children.Add(new ArPackageTreeNode(this, arPackage, ArFile));
            }
        }

        public override void ModifyContextMenu(ItemCollection contextMenuItems)
        {
            base.ModifyContextMenu(contextMenuItems);
            // Default files keep only the base menu entries.
            if (IsDefaultFile)
            {
                return;
            }
            MenuItem item;

            item = MenuHelper.AddMenuItem(contextMenuItems, Resources.ReadFromDisk);
            item.Click += ReadMasterFile;

            item = MenuHelper.AddMenuItem(contextMenuItems, Resources.WriteToDisk);
            item.Click += WriteMasterFile;
            MenuHelper.AddSeparator(contextMenuItems);

            // Rename and remove are always added but are disabled, not hidden, when CanRename or
            // CanDelete is false.
            item = MenuHelper.AddMenuItem(contextMenuItems, Resources.RenameFile, renameFile_Click);
            item.IsEnabled = CanRename;
            item = MenuHelper.AddMenuItem(contextMenuItems, Resources.RemoveFromProject, removeFromProject_Click);
            item.IsEnabled = CanDelete;

            MenuHelper.AddSeparator(contextMenuItems);
            // Properties is shown in bold with the gesture from the resources; ExecuteDefault runs
            // the same handler.
            item = MenuHelper.AddMenuItem(contextMenuItems, Resources.Properties, properties_Click, null, Resources.PropertiesGesture);
            item.FontWeight = FontWeights.Bold;
        }

        void removeFromProject_Click(object sender, RoutedEventArgs e)
        {
            // The null check lets the handler run without event arguments. Setting Handled stops
            // the click from routing further.
            if (e != null)
            {
                e.Handled = true;
            }
            RemoveArFileMessage msg = new RemoveArFileMessage();
            // The file is deleted only after the user confirms the message with OK, and
            // IsDefaultFile is checked again inside the transaction.
            if (msg.Submit().Display().DialogResult == Core.DialogResultCode.OK)
            {
                using (UserTransactionManager.CreateTransaction())
                {
                    if (!IsDefaultFile)
                    {
                        this.Delete();
                    }
                }
            }
        }

        void renameFile_Click(object sender, RoutedEventArgs e)
        {
            // A default file cannot be renamed, even if this handler is reached.
            if(IsDefaultFile)
            {
                return;
            }
            using (UserTransactionManager.CreateTransaction(UserTransactionType.DialogTransaction))
            {
                // A relative file URI is resolved against the project file's path when the project
                // has one, and otherwise against the current directory via Path.GetFullPath. For
                // example, project "C:/p/a.proj" with URI "sub/f.arxml" gives "C:\p\sub\f.arxml".
                IProject project = ArFile.GetProject();
                string path = string.IsNullOrEmpty(project.File.Value) ? null : project.File.Value;
                Uri baseUri = string.IsNullOrEmpty(path) ? null : new Uri(path);

                string filePath = ArFile.Uri.Value.OriginalString;

                if (!Path.IsPathRooted(filePath))
                {
                    Uri uri;
                    if (baseUri != null && Uri.TryCreate(baseUri, filePath, out uri))
                    {
                        filePath = uri.LocalPath;
                    }
                    else
                    {
                        filePath = Path.GetFullPath(filePath);
                    }
                }

                // The save dialog opens at the file's current folder and name. When a base exists,
                // the chosen path is stored relative to the project file, so "C:/p/x.arxml" with
                // base "C:/p/a.proj" is stored as "x.arxml".
                var dialog = new Microsoft.Win32.SaveFileDialog();
                dialog.AddExtension = true;
                dialog.DefaultExt = Resources.OpenFileDefaultExt;
                dialog.DereferenceLinks = true;
                dialog.FileName = Path.GetFileName(filePath);
                dialog.InitialDirectory = Path.GetDirectoryName(filePath);

                dialog.Filter = Resources.OpenFileFilter;
                dialog.FilterIndex = 1;
                bool? invoked = dialog.ShowDialog();

                if (invoked.HasValue && invoked.Value)
                {
                    Uri newFileUri;
                    newFileUri = new Uri(dialog.FileName, UriKind.RelativeOrAbsolute);
                    // TrySet returns a check result instead of throwing, and a refused value has
                    // its message displayed to the user.
                    ElementCheckResult result = ArFile.Uri.TrySet(baseUri != null ? baseUri.MakeRelativeUri(newFileUri) : newFileUri);
                    if (!result)
                    {
                        result.Message.Submit().Display();
                    }
                }
            }
        }
        void WriteMasterFile(object sender, RoutedEventArgs e)
        {
            using (UserTransactionManager.CreateTransaction())
            {
                {
                    // The serializer takes a list, so the single file is wrapped in one. Saving
                    // and loading each run in their own transaction.
                    List<IARFile> valuesToSave = new List<IARFile>();
                    valuesToSave.Add(ArFile);
                    AutosarSerializerComponentAccess.AutosarSerializer.SaveMasterFiles(valuesToSave);
                }
            }
        }
        void ReadMasterFile(object sender, RoutedEventArgs e)
        {

            using (UserTransactionManager.CreateTransaction())
            {
                {
                    {
                        List<IARFile> valuesToLoad = new List<IARFile>();
                        valuesToLoad.Add(ArFile);
                        AutosarSerializerComponentAccess.AutosarSerializer.LoadMasterFiles(valuesToLoad);
                    }
                }
            }
        }

        public override ITreeNode LocateElement(object element, bool exactMatch)
        {
            // The file itself is matched by reference before the base implementation searches the
            // children.
            if (this.ArFile == element)
            {
                return this;
            }
            return base.LocateElement(element, exactMatch);
        }

        void ArElementRef_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Changes are ignored before the node is loaded, and also while the view model
            // suspends updates, as during Drop, which reloads the children itself afterwards.
            if (!IsLoaded || ViewModel.IsUpdateSuspended)
            {
                return;
            }
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // Walks up the owner chain while the owners are packages, looking for the nearest
                // package already shown; actual tracks the highest element passed over without a
                // node. For example, element E in package B in package A, with only A shown: B is
                // not found, so actual becomes B, then A is found, and a node for B is added under
                // A.
                foreach (IPackageableElement packageableElement in e.NewItems)
                {
                    ITreeNode node = null;
                    IBaseElement actual = packageableElement;
                    IBaseElement owner = packageableElement.Owner;
                    while (node == null && owner is IARPackage)
                    {
                        node = this.LocateElement(owner, true);
                        if (node == null)
                        {
                            actual = owner;
                            owner = owner.Owner;
                        }
                    }
                    // When no package ancestor is shown, the topmost package reached becomes a new
                    // child of the file.
                    if (node == null)
                    {
                        Children.Add(new ArPackageTreeNode(this, (IARPackage)actual, ArFile));
                    }
                    else if (node.IsLoaded)
                    {
                        if (actual is IARPackage)
                        {
                            node.Children.Add(new ArPackageTreeNode((TreeNode)node, (IARPackage)actual, ArFile));
                        }
                        else
                        {
                            node.Children.Add(new PackageableElementTreeNode((TreeNode)node, (IPackageableElement)actual, ArFile));
                        }
                    }
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                this.ReloadChildren();
            }
        }

        public override void DragOver(DragEventArgs e)
        {
            base.DragOver(e);
            // Only drags that carry a source file other than this one are offered as a move; drags
            // without source-file data are passed to the owner node.
            if (e.Data.GetDataPresent("CF_SourceFile"))
            {
                IARFile sourceDefFile = e.Data.GetData("CF_SourceFile") as IARFile;
                if (sourceDefFile != null && sourceDefFile != ArFile)
                {
                    e.Effects = DragDropEffects.Move;
                }
            }
            else
            {
                this.Owner.DragOver(e);
            }
        }

        public override void Drop(DragEventArgs e)
        {
            using (UserTransactionManager.CreateTransaction())
            {
                // Both the source file and the entity list must be present, otherwise the drop
                // goes to the owner. The event is marked handled even when the data have the wrong
                // types.
                if (e.Data.GetDataPresent("CF_SourceFile") && e.Data.GetDataPresent("CF_Entities"))
                {
                    IARFile sourceFile = e.Data.GetData("CF_SourceFile") as IARFile;
                    IList<IBaseElement> items = e.Data.GetData("CF_Entities") as IList<IBaseElement>;
                    if (sourceFile != null && items != null)
                    {
                        List<IPackageableElement> targets = new List<IPackageableElement>();
                        DialogFoundationWPF.DialogBase.ProgressDialog.OpenDialog(ProgressDialogSettings.Create
                            (Resources.FileAssignmentsTitle, 0.0, items.Count));
                        // The first pass expands each dragged package into its elements for the
                        // source file and advances the progress once per dragged item; for
                        // example, three dragged items report 1, 2, 3 of a maximum of 3.
                        DialogFoundationWPF.DialogBase.ProgressDialog.PerformAction(() =>
                        {
                            int index = 0;
                            foreach (IBaseElement item in items)
                            {
                                if (item is IARPackage)
                                {
                                    targets.AddRange(FileViewModel.GetElementsForDragOperation
                                          ((IARPackage)item, sourceFile));
                                }
                                else if (item is IPackageableElement)
                                {
                                    targets.Add((IPackageableElement)item);
                                }
                                DialogFoundationWPF.DialogBase.ProgressDialog.Current.ProgressValue = ++index;
                            }
                        },
                        Resources.CollectingElements);
                        DialogFoundationWPF.DialogBase.ProgressDialog.OpenDialog(ProgressDialogSettings.CreateIndeterminate(Resources.FileAssignmentsTitle));
                        DialogFoundationWPF.DialogBase.ProgressDialog.PerformAction(() =>
                        {
                            // Suspending updates makes ArElementRef_CollectionChanged ignore the
                            // events of each single move. Both this node and the source file node
                            // are then reloaded as a whole before updates resume.
                            ViewModel.SuspendUpdate();
                            sourceFile.MoveRangeTo(targets, ArFile);
                            DialogFoundationWPF.DialogBase.ProgressDialog.ReportProgress("Refreshing GUI");
                            ReloadChildren();
                            ArFileTreeNode sourceFileNode = ViewModel.LocateElement(sourceFile, true) as ArFileTreeNode;
                            if (sourceFileNode != null)
                            {
                                sourceFileNode.ReloadChildren();
                            }
                            ViewModel.ResumeUpdate();
                        },
                        Resources.MovingElements);
                    }
                    e.Handled = true;
                }
                else
                {
                    this.Owner.Drop(e);
                }
            }
        }

        void properties_Click(object sender, RoutedEventArgs e)
        {
            using (UserTransactionManager.CreateTransaction())
            {
                // A default file opens no properties dialog.
                if (!IsDefaultFile)
                {
                    DialogManagerComponentAccess.DialogManager.ShowDialog(ArFile);
                }
            }
        }

        public override void PreviewKeyDown(KeyEventArgs e)
        {
            base.PreviewKeyDown(e);

            // Alt+Enter arrives as Key.System with Alt held, so the Return key's state is read
            // directly from the keyboard. The default action, opening the properties, then runs
            // inside a transaction.
            if (e.Key == Key.System && Keyboard.Modifiers == ModifierKeys.Alt)
            {
                KeyStates state = Keyboard.GetKeyStates(Key.Return);
                if ((state & KeyStates.Down) == KeyStates.Down)
                {
                    using (UserTransactionManager.CreateTransaction())
                    {
                        e.Handled = true;
                        ExecuteDefault();
                    }
                }
            }
        }

        public override void ExecuteDefault()
        {
            base.ExecuteDefault();

            // Passing null event arguments works because properties_Click never reads them.
            properties_Click(this, null);
        }
    }
}
