/*
 * A tree node for a referenced entity in the package view: it shows the base icon with a link
 * overlay, and reports no default menu and no cut, copy, paste, rename or delete ability. Its own
 * context menu offers locate, remove and properties. Remove, and a plain Delete key press, both
 * call Delete, which a subclass such as HwDescriptionEntityRefTreeNode overrides. Locate runs
 * inside a user transaction and selects the node it finds.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.Properties;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    internal abstract class EntityRefTreeNode<TEntityRef> : ReferrableTreeNode<TEntityRef> where TEntityRef : class, IReferrable
    {
        protected EntityRefTreeNode(GuiFoundation.Controls.TreeListControl.TreeNode owner, TEntityRef entity) : base(owner, entity)
        {
        }

        public override System.Windows.Media.ImageSource ImageSource
        {
            get { return DomainImages.AddOverlay(base.ImageSource, OverlayImages.Link.Source); }
        }

        public override bool HasDefaultMenu
        {
            get { return false; }
        }

        public override bool CanCut
        {
            get { return false; }
        }

        public override bool CanCopy
        {
            get { return false; }
        }

        public override bool CanPaste
        {
            get { return false; }
        }

        public override bool CanRename
        {
            get { return false; }
        }

        public override bool CanDelete
        {
            get { return false; }        
        }

        public override void ModifyContextMenu(ItemCollection contextMenuItems)
        {
            // Locate is a submenu with one entry, which looks up the referenced type in the
            // project manager.
            contextMenuItems.AddMenuItem(Properties.Resources.Locate).Items.AddMenuItem(Properties.Resources.LocateTypeInProjectManager, Locate_Click);
            MenuHelper.AddSeparator(contextMenuItems);
            // Remove shows the delete icon and the remove gesture text, and goes through
            // Delete_Click, the same path the Delete key takes.
            contextMenuItems.AddMenuItem(Properties.Resources.Remove, Delete_Click, ContextMenuIcons.Delete, Properties.Resources.RemoveGesture);
            MenuHelper.AddSeparator(contextMenuItems);
            contextMenuItems.AddMenuItem(Properties.Resources.TypeProperties, Properties_Click).FontWeight = System.Windows.FontWeights.Bold;
        }

        private void Locate_Click(object sender, RoutedEventArgs e)
        {
            using (UserTransactionManager.CreateTransaction(@"LocateElement(ARView)", Properties.Resources.LocateElement))
            {
                // LocateElement can return null when nothing matches, so the node is selected only
                // on a hit, inside the same transaction.
                ITreeNode elementNode = ViewModel.LocateElement(Entity, true);
                if (elementNode != null)
                {
                    ViewModel.SelectElement(elementNode);
                }
            }
        }

        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            Delete();
            // Marking the event handled stops further routing once the reference has been removed.
            e.Handled = true;
        }

        public override void PreviewKeyDown(KeyEventArgs e)
        {
            // Only a bare Delete key removes the reference; with Shift or Ctrl held, the key goes
            // straight to the base handler.
            if ((e.Key == Key.Delete) && (Keyboard.Modifiers == ModifierKeys.None))
            {
                // The key event is passed as the routed args, so Delete_Click marks the key press
                // handled; the base PreviewKeyDown still runs afterwards.
                Delete_Click(this, e);
            }

            base.PreviewKeyDown(e);
        }

        public override ITreeNode LocateElement(object element, bool exactMatch)
        {
            // Returning null means this node never reports a match for any element.
            return null;
        }
    }
}
