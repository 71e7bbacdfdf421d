namespace torneTec.SystemDesk.Components.ARView.FileView
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    using torneTec.SystemDesk.Core;
    using torneTec.SystemDesk.Core.Enumerations;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
    using torneTec.SystemDesk.DomainModel.EntityFoundation;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
    using torneTec.SystemDesk.DomainModel.Properties;
    using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;

    /// <summary>
    /// Node for displaying i packageable elements in the file view.
    /// </summary>
    internal sealed class PackageableElementTreeNode : ARView.ReferrableTreeNode<IPackageableElement>
    {
        #region Properties

        /// <summary>
        /// Kept so the node knows which description file it belongs to; the constructor rejects
        /// null, so it is never null afterwards.
        /// </summary>
        private IARFile ArFile { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PackageableElementTreeNode"/> class.
        /// </summary>
        /// <param name="owner">The owning node.</param>
        /// <param name="entity">The packageable element.</param>
        /// <param name="file">The ARFile.</param>
        /// <exception cref="System.ArgumentNullException">Thrown if any argument is <c>null</c>.</exception>
        public PackageableElementTreeNode(TreeNode owner, IPackageableElement entity, IARFile file) : base(owner, entity)
        {
            if (file == null)
            {
                throw new ArgumentNullException("file");
            }

            ArFile = file;
            // The subscription is released in Dispose; without that, a deleted entity would still
            // reach a node that was already taken out of the tree.
            Entity.NotifyDeleted += Entity_NotifyDeleted;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        /// <param name="disposing">Indicates if managed resouces shall be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribes before base disposal, while Entity is still reachable, mirroring
                // the subscription made in the constructor.
                Entity.NotifyDeleted -= Entity_NotifyDeleted;
            }

            base.Dispose(disposing);
        }

        private void Entity_NotifyDeleted(object sender, EventArgs e)
        {
            // Only a package owner can remove this node; under any other owner the deletion notice
            // is ignored and the node stays visible.
            if (Owner is ArPackageTreeNode)
            {
                ((ArPackageTreeNode)Owner).RemoveChild(this);
            }
        }

        /// <summary>
        /// Called during drag-over checks and determines the allowed DropEffects.
        /// </summary>
        /// <param name="e">The dragging event args.</param>
        public override void DragOver(DragEventArgs e)
        {
            // Files dragged in from disk go to the view model, which handles loading them; entity
            // drags fall through to the base node behaviour.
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
            // Both branches run inside one Run transaction, so a single drop can be undone as one
            // step.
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

        /// <summary>
        /// Modifies the context menu off the selected item.
        /// </summary>
        /// <param name="contextMenuItems">The context menu item collection.</param>
        public override void ModifyContextMenu(ItemCollection contextMenuItems)
        {
            MenuItem deleteItem = MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.Delete, delete_Click, ContextMenuIcons.Delete, Properties.Resources.DeleteGesture);
            // The menu items are always added and only enabled or disabled, so the menu layout
            // stays the same whether or not the action is allowed.
            deleteItem.IsEnabled = CanDelete;
            MenuItem renameItem = MenuHelper.AddMenuItem(contextMenuItems, Properties.Resources.Rename, rename_Click, null, Properties.Resources.RenameGesture);
            renameItem.IsEnabled = CanRename;
            base.ModifyContextMenu(contextMenuItems);
        }

        private void delete_Click(object sender, RoutedEventArgs e)
        {
            using (UserTransactionManager.CreateTransaction(UserTransactionType.Run))
            {
                Delete();
                e.Handled = true;
            }
        }

        private void rename_Click(object sender, RoutedEventArgs e)
        {
            // Rename uses a Behavior transaction rather than Run, because here it only starts the
            // edit through the view model.
            using (UserTransactionManager.CreateTransaction(UserTransactionType.Behavior))
            {
                ViewModel.EditElement(this);
                e.Handled = true;
            }
        }

        #endregion
    }
}
