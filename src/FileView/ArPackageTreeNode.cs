namespace torneTec.SystemDesk.Components.ARView.FileView
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;

    using torneTec.SystemDesk.Core;
    using torneTec.SystemDesk.Core.Enumerations;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
    using torneTec.SystemDesk.DomainModel.EntityFoundation;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
    using torneTec.SystemDesk.DomainModel.Properties;
    using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;

    /// <summary>
    /// Node for displaying AR packages in the file view.
    /// </summary>
    internal sealed class ArPackageTreeNode : ARView.ReferrableTreeNode<IARPackage>
    {
        #region Properties

        /// <summary>
        /// Gets the AR file.
        /// </summary>
        /// <value>The AR file.</value>
        public IARFile ArFile { get; private set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ArPackageTreeNode"/> class.
        /// </summary>
        /// <param name="owner">The owning node.</param>
        /// <param name="entity">The display entity.</param>
        /// <param name="file">The AR file.</param>
        /// <exception cref="System.ArgumentNullException">Thrown if any argument is <c>null</c>.</exception>
        public ArPackageTreeNode(TreeNode owner, IARPackage entity, IARFile file) : base(owner, entity)
        {
            if (file == null)
            {
                throw new ArgumentNullException("file");
            }

            ArFile = file;
            // Listens to the file's element references so the tree can drop nodes when elements
            // leave this file; the subscription is released in Dispose.
            ArFile.ArElementRef.CollectionChanged += ArElementRef_CollectionChanged;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        /// <param name="disposing">If <c>true</c> managed resouces shall be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // Base disposal runs first; ArFile is then cleared so a second Dispose skips the
            // unsubscribe through the null check.
            base.Dispose(disposing);

            if (disposing && (ArFile != null))
            {
                ArFile.ArElementRef.CollectionChanged -= ArElementRef_CollectionChanged;
                ArFile = null;
            }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Gets the image source to be used for visualizing this TreeNode.
        /// </summary>
        /// <value>
        /// The image source to be used for visualizing this TreeNode.
        /// </value>
        public override ImageSource ImageSource
        {
            get
            {
                if (!IsExpanded)
                {
                    return DomainImages.FolderBlue.Source;
                }

                return DomainImages.FolderBlueOpen.Source;
            }
        }

        /// <summary>
        /// Loads the children of this entity.
        /// </summary>
        protected override void LoadChildren()
        {
            base.LoadChildren();
            // Only children that belong to this file are shown, so a package shared by several
            // files shows different contents under each file node.
            var displayedChildren = PoolSearchComponentAccess.PoolProject.GetElementsForARFileView(Entity, ArFile, true);

            // Packages and elements are each sorted by short name, and packages are added before
            // elements, so sub-packages always list first.
            var arPackages
                = displayedChildren.Where(item => item is IARPackage).OrderBy(item => item.ShortName.Value).Select(
                    item => (IARPackage)item);

            var packageableElements
                = displayedChildren.Where(item => item is IPackageableElement).OrderBy(item => item.ShortName.Value).Select
                (item => (IPackageableElement)item);

            foreach (var child in arPackages)
            {
                Children.Add(new ArPackageTreeNode(this, child, ArFile));
            }

            foreach (var child in packageableElements)
            {
                Children.Add(new PackageableElementTreeNode(this, child, ArFile));
            }
        }

        /// <summary>
        /// Called during drag-over checks and determines the allowed DropEffects.
        /// </summary>
        /// <param name="e">The dragging event args.</param>
        public override void DragOver(DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                ViewModel.DragOver(e);
            }
            else
            {
                base.DragOver(e);
            }
        }

        /// <summary>
        /// Called on the drop operation.
        /// </summary>
        /// <param name="e">The drag and drop event args.</param>
        public override void Drop(DragEventArgs e)
        {
            using (UserTransactionManager.CreateTransaction(UserTransactionType.Run))
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    ViewModel.Drop(e);
                }
                else
                {
                    base.Drop(e);
                }
            }
        }
        
        #endregion

        #region Event Handlers

        /// <summary>
        /// Removals arrive for the whole file, not just this package, so each handler filters by
        /// owner below.
        /// </summary>
        private void ArElementRef_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            //// check if disposed
            if (IsDisposed)
            {
                // A disposed node may still get one notification when several handlers run off the
                // same change, so it returns early.
                return;
            }

            //// if update are suspended
            if (ViewModel.IsUpdateSuspended)
            {
                // While updates are suspended the view model is expected to rebuild the tree
                // itself, so incremental removal is skipped.
                return;
            }

            //// handle deletion
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                // Children that were never loaded cannot be searched; instead,
                // ContainsFileElements decides whether this package and its empty ancestors should
                // disappear.
                if (!IsLoaded)
                {
                    //// remove hidden packages
                    ArPackageTreeNode node = this;
                    // The walk goes upward and stops at the first package that still holds
                    // elements of the file, or at a non-package owner such as the file node.
                    while (node != null && !node.Entity.ContainsFileElements(node.ArFile))
                    {
                        //// get owner
                        var owner = node.Owner;

                        //// remove node
                        owner.Children.Remove(node);
                        node.Dispose();
                        node = owner as ArPackageTreeNode;
                    }

                    return;
                }

                foreach (IPackageableElement child in e.OldItems)
                {
                    // Only elements directly owned by this package are removed here; others are
                    // left to their own package nodes, which get the same event.
                    if (child.Owner == Entity)
                    {
                        var node = FindChild(child);
                        if (node != null)
                        {
                            Children.Remove(node);
                            node.Dispose();
                        }
                    }
                }

                // Removing the last child can leave this package and its ancestors empty, so they
                // are pruned upward.
                RemoveEmptyPackages();
            }
        }

        private void RemoveEmptyPackages()
        {
            ArPackageTreeNode node = this;
            while (node != null)
            {
                // A package with at least one child stops the walk; for example, with file/A/B
                // where B just became empty, B is removed, then A if it has no other child.
                if (node.Children.Count >= 1)
                {
                    break;
                }

                var owner = node.Owner;

                //// remove node
                owner.Children.Remove(node);
                node.Dispose();
                node = owner as ArPackageTreeNode;
            }
        }

        #endregion

        /// <summary>
        /// Removes a child node referencing an I PackageableElement.
        /// </summary>
        /// <param name="child">The child.</param>
        internal void RemoveChild(PackageableElementTreeNode child)
        {
            // The Contains check makes a repeated notice for an already removed child do nothing.
            if (Children != null && Children.Contains(child))
            {
                Children.Remove(child);
                child.Dispose();
                RemoveEmptyPackages();
            }
        }
    }
}
