/*
 * Base for AR view tree nodes over referrable entities. The display name gets the element type
 * appended while the shared ShowTypeInfo flag is on and the node is not being edited. The context
 * menu gets a Locate submenu at the top, filled by ModifyLocateContextMenu, the base items next,
 * and Properties at the end. The properties dialog opens from that item, from the default action,
 * or from Alt+Enter. Child order is read from and written to ARViewPart.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;
using System.Collections.Generic;
using torneTec.SystemDesk.Components.ARView.Properties;
using System.Linq;
using System.Windows.Input;

namespace torneTec.SystemDesk.Components.ARView
{
    internal abstract class ReferrableTreeNode<TReferrableEntity> : GuiFoundation.Controls.TreeListControl.ReferrableTreeNode<TReferrableEntity>
        where TReferrableEntity : class, IReferrable
    {
        #region Constructors

        protected ReferrableTreeNode(ViewModel viewModel, TReferrableEntity entity)
            : base(viewModel, entity)
        {
        }

        protected ReferrableTreeNode(ITreeNode owner, TReferrableEntity entity)
            : base(owner, entity)
        {
        }

        #endregion

        #region Overrides of IReferrable<TReferrableEntity>

        [SuppressMessage("Microsoft.Maintainability", "CA1502: AvoidExcessiveComplexity", Justification = "Can not be simplified.")]
        public override string DisplayName
        {
            get
            {
                // A disposed node or one without an entity returns a placeholder text instead of
                // touching the entity.
                if (this.IsDisposed || this.Entity == null)
                {
                    return "I am disposed!";
                }

                // Example: base name "Foo" with element type "Bar" gives "Foo (Bar)". While
                // editing, the plain name is returned so the edited text has no suffix.
                if (!this.IsEditing && ArViewModel.ShowTypeInfo)
                {
                    return base.DisplayName + " (" + this.Entity.ElementType + ")";
                }

                return base.DisplayName;
            }
            set => base.DisplayName = value;
        }

        public override void ModifyContextMenu(ItemCollection contextMenuItems)
        {
            // The Locate submenu is inserted at index 0 before it is filled. An empty submenu is
            // removed; otherwise a separator follows it.
            MenuItem locateMenuItem = MenuHelper.InsertMenuItem(contextMenuItems, 0, Resources.Locate);

            this.ModifyLocateContextMenu(locateMenuItem.Items);

            if (locateMenuItem.Items.Count == 0)
            {
                contextMenuItems.Remove(locateMenuItem);
            }
            else
            {
                MenuHelper.InsertSeparator(contextMenuItems, contextMenuItems.IndexOf(locateMenuItem) + 1);
            }

            // Base items are added after the Locate block, and Properties is appended after them.
            base.ModifyContextMenu(contextMenuItems);

            MenuItem propertiesMenuItem = MenuHelper.AddPropertiesMenuItem(contextMenuItems, this.Properties_Click);

            // Properties is bold only when HasDefaultAction is false.
            if (!this.HasDefaultAction)
            {
                propertiesMenuItem.FontWeight = FontWeights.Bold;
            }
        }

        /// <summary>
        /// Extension point for subclasses; the base adds the project-files item only for splittable
        /// entities with IsSplitable true.
        /// </summary>
        protected virtual void ModifyLocateContextMenu(ItemCollection contextMenuItems)
        {
            if (this.Entity is ISplittable splitable && splitable.IsSplitable)
            {
                MenuHelper.AddMenuItem(contextMenuItems, Resources.AutosarProjectFiles, this.LocateInAutosarProjectFiles_Click);
            }
        }

        private void LocateInAutosarProjectFiles_Click(object sender, RoutedEventArgs e)
        {
            AutosarSerializerComponentAccess.AutosarSerializer.LocateInAutosarProjectFiles(this.Entity, true);
            if (e != null)
            {
                e.Handled = true;
            }
        }

        protected void Properties_Click(object sender, RoutedEventArgs e)
        {
            DialogManagerComponentAccess.DialogManager.ShowDialog(this.Entity, null, null);
            // The null check lets ExecuteDefault call this with no event arguments.
            if (e != null)
            {
                e.Handled = true;
            }
        }

        public override void PreviewKeyDown(KeyEventArgs e)
        {
            base.PreviewKeyDown(e);

            // WPF reports Alt key combinations as Key.System, so Enter is detected by querying the
            // Return key state directly.
            if (e.Key == Key.System && Keyboard.Modifiers == ModifierKeys.Alt && (Keyboard.GetKeyStates(Key.Return) & KeyStates.Down) == KeyStates.Down)
            {
                this.Properties_Click(this, e);
            }
        }

        public override void ExecuteDefault()
        {
            base.ExecuteDefault();
            // The base default action runs first, then the properties dialog opens.
            this.Properties_Click(this, null);
        }
        #endregion

        #region Overrides of BaseOrderedElementTreeNode

        protected override IList<Guid> GetSorting(IBaseElement owner)
        {
            // A stored order for the owner wins. Otherwise children are ordered by display name
            // and their ids are returned; for example, children "B" and "A" yield A's id first.
            return (ARViewPart.GetSorting(owner) ??
                Children.OrderBy(child => child.DisplayName).Select(child => child.Id).ToList()).ToList();
        }

        protected override void SetSorting(IBaseElement owner, IList<Guid> children)
        {
            ARViewComponent.ARViewPart.SetSorting(owner, children);
        }

        #endregion
    }
}
