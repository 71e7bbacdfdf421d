/*
 * Shows a mode switch interface in the package tree with at most one child: the mode declaration
 * group prototype held in its ModeGroup reference. That reference can be filled in two ways.
 * Dragging a single mode declaration group from the project manager creates the prototype and
 * points its type at the dragged group. The context menu also creates a new group in the
 * interface's own package. Both paths act only while ModeGroup is empty, and a change of ModeGroup
 * refreshes the child list.
 */
using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.Services;
using torneTec.SystemDesk.GuiFoundation.Helper;
using System.ComponentModel;
using System.Windows;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    /// <summary>
    /// Tree node for a ModeSwitchInterface.
    /// </summary>
    internal class ModeSwitchInterfaceTreeNode : PackageableElementTreeNode<IModeSwitchInterface>
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="ModeSwitchInterfaceTreeNode"/> class.
        /// </summary>
        /// <param name="owner">
        /// The owner of the instance.
        /// </param>
        /// <param name="entity">
        /// The associated model entity.
        /// </param>
        public ModeSwitchInterfaceTreeNode(GuiFoundation.Controls.TreeListControl.TreeNode owner, 
                                           IModeSwitchInterface entity) : base(owner, entity) { }

        #endregion Construction

        #region ITreeNode Members

        protected override System.Collections.Generic.IEnumerable<GuiFoundation.Controls.TreeListControl.ITreeNode> GetChildren()
        {
            // ModeGroup is a single optional reference, so the node has zero or one child.
            if (Entity.ModeGroup.Value != null)
            {
                yield return new ModeDeclarationGroupPrototypeTreeNode(this, Entity.ModeGroup.Value);
            }
            yield break;
        }

        protected override void AddChildElement(object entity)
        {
            if (entity is IModeDeclarationGroupPrototype modeDeclarationGroupPrototype)
            {
                // Builds the same node type as GetChildren for a prototype added after load.
                Children.Add(new ModeDeclarationGroupPrototypeTreeNode(this, modeDeclarationGroupPrototype));
            }
        }
        #endregion

        protected override void EntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // ModeGroup is not a collection, so its change rebuilds the children through
            // RefreshData. Before the node is loaded, or for any other property, the base handler
            // runs instead.
            if (IsLoaded && e.PropertyName == nameof(IModeSwitchInterface.ModeGroup))
            {
                RefreshData();
            }
            else
            {
                base.EntityPropertyChanged(sender, e);
            }
        }

        #region Drag & Drop
        /// <summary>
        /// Overrides DragOver.
        /// </summary>
        public override void DragOver(DragEventArgs e)
        {
            base.DragOver(e);

            if (!e.Data.GetDataPresent("CF_DragSource") || e.Data.GetData("CF_DragSource") as string != "ProjectManager") { return; }

            if (!DomainModel.LMCouple.LMCouple.CheckLicense(DomainModel.LicenseType.Component)) { return; }

            DomainModel.EntityFoundation.Core.IBaseElement[] draggedElements = DragDropHelper.GetDomainElements(e.Data);

            // Link is offered only when exactly one dragged element is a mode declaration group;
            // two groups, or one prototype, give no link effect.
            if (draggedElements != null && draggedElements.Length == 1 && draggedElements[0] is IModeDeclarationGroup)
            {
                using (UserTransactionManager.CreateTransaction("DragOver(ARView)", "DragOver(ARView)", UserTransactionType.RedoOnly, false, false))
                {
                    // An interface that already has a mode group does not accept another one.
                    if (Entity.ModeGroup.Value == null)
                    {
                        e.Effects |= DragDropEffects.Link;
                    }
                }
            }
        }

        /// <summary>
        /// Overrides Drop.
        /// </summary>
        public override void Drop(DragEventArgs e)
        {
            if (!e.Data.GetDataPresent("CF_DragSource") || e.Data.GetData("CF_DragSource") as string != "ProjectManager") { return; }

            if (!DomainModel.LMCouple.LMCouple.CheckLicense(DomainModel.LicenseType.Component)) { return; }

            // base.Drop and the new reference run in one undoable transaction.
            using (UserTransactionManager.CreateTransaction("SetTypeTref(ARView)", Resources.SetTrefTransaction, UserTransactionType.Undoable, false, false))
            {
                base.Drop(e);

                DomainModel.EntityFoundation.Core.IBaseElement[] draggedElements = DragDropHelper.GetDomainElements(e.Data);

                // The same conditions as DragOver, including an empty ModeGroup, are tested again
                // here before anything is created.
                if (draggedElements != null && draggedElements.Length == 1 && draggedElements[0] is IModeDeclarationGroup && Entity.ModeGroup.Value == null)
                {
                    // SetNew creates the prototype in ModeGroup; the null-conditional skips typing
                    // if it returns null, and otherwise the type reference is set to the dragged
                    // group.
                    IModeDeclarationGroupPrototype modeGroup = Entity.ModeGroup.SetNew();
                    modeGroup?.TypeTref.Set((IModeDeclarationGroup)draggedElements[0]);
                }
            }
        }
        #endregion

        public override void ModifyContextMenu(System.Windows.Controls.ItemCollection contextMenuItems)
        {
            base.ModifyContextMenu(contextMenuItems);

            System.Windows.Controls.MenuItem newMenu = MenuHelper.InsertMenuItem(contextMenuItems, 0, Resources.New);
            // The whole New submenu is disabled without a Component license.
            newMenu.IsEnabled = DomainModel.LMCouple.LMCouple.CheckLicense(DomainModel.LicenseType.Component);

            System.Windows.Controls.MenuItem menuItem = MenuHelper.AddMenuItem(newMenu.Items,
                Resources.ModeDeclarationGroup, NewModeDeclarationGroup_Click, DomainModel.Properties.DomainImages.ModeDeclarationGroup);
            // The entry is enabled only when no mode group exists yet, a new prototype can be set,
            // and the owning package can take a new group. The cast assumes the interface's owner
            // is an ARPackage and throws otherwise.
            menuItem.IsEnabled = Entity.ModeGroup.Value == null && Entity.ModeGroup.CheckSetNew() && ((IARPackage)Entity.Owner).Elements.CheckAddNewModeDeclarationGroup();
        }

        #region Command implementations

        private void NewModeDeclarationGroup_Click(object sender, RoutedEventArgs e)
        {
            // When the sender is a menu item, its header names the transaction; otherwise an empty
            // string is formatted in.
            string menuHeader = string.Empty;
            if (sender is System.Windows.Controls.MenuItem menuItem)
            {
                menuHeader = menuItem.Header.ToString();
            }

            using (UserTransactionManager.CreateTransaction("NewModeDeclarationGroup(ARView)", string.Format(GuiFoundation.Properties.Resources.NewTransaction, menuHeader), UserTransactionType.Undoable, false, false))
            {
                // Creates the prototype, adds a new group to the same package as the interface and
                // links them, in that order, inside one transaction.
                IModeDeclarationGroupPrototype modeGroup = Entity.ModeGroup.SetNew();
                IModeDeclarationGroup typeTref = ((IARPackage)Entity.Owner).Elements.AddNewModeDeclarationGroup();
                modeGroup.TypeTref.Set(typeTref);
                // The node is expanded, then the child node for the new prototype is looked up
                // and, if found, opened for editing.
                IsExpanded = true;
                GuiFoundation.Controls.TreeListControl.ITreeNode treeNode = FindChild(modeGroup);
                if (treeNode != null)
                {
                    ViewModel.EditElement(treeNode);
                }
            }
        }

        #endregion Command implementations
    }
}
