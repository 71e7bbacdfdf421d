/*
 * A tree node for a graphical composition diagram: it shows the diagram's image and its name, with
 * the element type appended when type info is on and the node is not being edited. It listens for
 * name changes on the diagram and, when the owner is a composition, for changes to that
 * composition's default diagram, updating the label or the image. A rename is checked for a unique
 * name under the owner and then written to the model inside a user transaction. The context menu
 * adds open, set as default, port connector wizard, import and export entries that hand the
 * diagram to the diagram manager or system configurator.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.Diagram;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    internal sealed class GraphicalCompositionDiagramTreeNode : BaseElementTreeNode, ICopyPasteContextTreeNode
    {
        /// <summary>
        /// Set in ConnectEvents so DisconnectEvents unhooks the same composition's default diagram
        /// property that was hooked.
        /// </summary>
        private ICompositionSwComponentType composition;

        public IGraphicalCompositionDiagram Entity { get; private set; }

        public override object Tag
        {
            get { return Entity; }
        }

        public GraphicalCompositionDiagramTreeNode(GuiFoundation.Controls.TreeListControl.TreeNode owner, IGraphicalCompositionDiagram entity) : base(owner)
        {
            DoAssert.IfArgumentNull(entity, "entity");
            Entity = entity;
            // The name is cached in displayName; it is refreshed on name events and in
            // RefreshData.
            this.displayName = Entity.Name.Value; 
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Entity is null after disposal, which is why DisconnectEvents guards on it.
            Entity = null; 
            composition = null;
        }

        public override void ConnectEvents()
        {
            base.ConnectEvents();
            Entity.PropertyChanged += EntityPropertyChanged;
            composition = Entity.Owner as ICompositionSwComponentType;
            // A diagram whose owner is no composition has no default diagram to follow.
            if (composition != null)
            {
                composition.DefaultDiagram.PropertyChanged += EntityPropertyChanged;
            }
        }

        public override void DisconnectEvents()
        {
            // Once disposed there is nothing to unhook, and the composition handler is removed
            // only inside this guard.
            if (Entity != null)
            {
                Entity.PropertyChanged -= EntityPropertyChanged;
                if (composition != null)
                {
                    composition.DefaultDiagram.PropertyChanged -= EntityPropertyChanged;
                }
            }

            base.DisconnectEvents();
        }

        public override void RefreshData()
        {
            base.RefreshData();

            displayName = Entity.Name.Value;
            OnPropertyChanged(() => DisplayName);
        }

        public override Guid Id
        {
            get { return Entity.SdId; }
        }

        public override System.Windows.Media.ImageSource ImageSource
        {
            get { return Entity.ActualWpfImage.Source; }
        }

        public override string DisplayName
        {
            get
            {
                // For example, a diagram named Main shows as Main plus the ElementType in
                // parentheses when type info is on, but as plain Main while being edited, so the
                // editor never receives the suffix.
                return IsEditing ? base.DisplayName : base.DisplayName + (ArViewModel.ShowTypeInfo ? @" (" + Entity.ElementType + ")" : "");
            }
            set
            {
                // A name that a sibling of the owner already has is refused before the model is
                // changed.
                if (!CheckSetElementName(value))
                {
                    return;
                }

                // The transaction caption takes the old name from displayName before it changes,
                // and the new name from value.
                using (UserTransactionManager.CreateTransaction(@"SetDisplayName(ARView)", string.Format(Properties.Resources.RenameTransaction, this.displayName, value), UserTransactionType.AdditionalInformation, false, false))
                {
                    // The model is changed first, then the base display value is set to match.
                    Entity.Name.Set(value);
                    base.DisplayName = value;
                }
            }
        }

        protected override bool CheckSetElementName(string value)
        {
            // A diagram without owner accepts any name; otherwise the uniqueness check gets the
            // owner, the diagram itself and the new name.
            return Entity.Owner == null || ElementNameHelper.CheckUniqueName(Entity.Owner, Entity, value);
        }

        private void EntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The handler serves both the diagram and the composition's default diagram property,
            // so it switches on the property name; other properties are ignored.
            switch (e.PropertyName)
            {
                case "Name":
                case "ShortName":
                    this.displayName = Entity.Name.Value;
                    OnPropertyChanged(() => DisplayName);
                    break;
                case "DefaultDiagram":
                    // Only a change notice is raised; ImageSource reads ActualWpfImage again on
                    // every get.
                    OnPropertyChanged(() => ImageSource);
                    break;
            }
        }

        public bool HasCopyMenu
        {
            get { return true; }
        }

        public override bool CanCopy
        {
            // Copy is allowed on any live node, while HasPasteMenu never offers paste.
            get { return !IsDisposed; }
        }

        public bool HasPasteMenu
        {
            get { return false; }
        }

        public override bool CanRename
        {
            // IsDisposed is checked first so Entity, null after disposal, is never touched; the
            // write check runs against the model each time.
            get { return !IsDisposed && Entity.CheckIsWriteable(); }
        }

        public override bool CanDelete
        {
            // Same order as CanRename: a disposed node reports false before the model is asked.
            get { return !IsDisposed && Entity.CheckDelete(); }
        }

        public override void Delete()
        {
            // Owner is saved before the entity is deleted so the parent can still be refreshed
            // afterwards.
            var owner = Owner;
            Entity.Delete();
            if (owner != null)
            {
                // The parent is refreshed only while any diagram node remains among its children.
                if (owner.Children.Any(n => n is GraphicalCompositionDiagramTreeNode))
                {
                    owner.RefreshData();
                }
            }
        }

        private bool IsDefaultDiagram()
        {
            ICompositionSwComponentType composition = Entity.Owner as ICompositionSwComponentType;
            // False for a diagram owned by anything other than a composition.
            return composition != null && Entity == composition.DefaultDiagram.Value;
        }

        public override void ModifyContextMenu(ItemCollection contextMenuItems)
        {
            // The base items come first; the inserts then go in front of them in order. Tracing
            // them gives Open, set default, wizard, separator, import, export, then the first
            // separator, then the base items, so changing one index shifts every later one.
            base.ModifyContextMenu(contextMenuItems);
            MenuHelper.InsertSeparator(contextMenuItems, 0);
            contextMenuItems.InsertMenuItem(0, Properties.Resources.Open, OpenDiagram_Click).FontWeight = System.Windows.FontWeights.Bold;
            var showAsDefaultItem = contextMenuItems.InsertMenuItem(1, Properties.Resources.DefaultDiagramCaption, DefaultDiagram_Click);
            showAsDefaultItem.IsChecked = IsDefaultDiagram();
            // Setting the default needs a SystemDesk license, checked each time the menu is built.
            showAsDefaultItem.IsEnabled = LMCouple.CheckLicense(LicenseType.SystemDesk, false);
            contextMenuItems.InsertMenuItem(2, Properties.Resources.OpenPortConnectorWizard, OpenPortConnectorWizard_Click, ContextMenuIcons.PortConnector).IsEnabled = SystemConfiguratorComponentAccess.SystemConfigurator.MayOpenPortConnector(Entity.Composition);
            MenuHelper.InsertSeparator(contextMenuItems, 3);
            contextMenuItems.InsertMenuItem(4, Properties.Resources.ImportDiagramCaption, ImportDiagram_Click);
            var exportSubMenu = contextMenuItems.InsertMenuItem(5, Properties.Resources.ExportDiagramSubItemCaption);
            exportSubMenu.Items.AddMenuItem(Properties.Resources.ExportDiagramAsPngCaption, ExportDiagramAsPng_Click);
            exportSubMenu.Items.AddMenuItem(Properties.Resources.ExportDiagramAsXpsCaption, ExportDiagramAsXps_Click);
            exportSubMenu.Items.AddSeparator();
            exportSubMenu.Items.AddMenuItem(Properties.Resources.ExportDiagramCaption, ExportDiagram_Click);
            // The whole export submenu is disabled for an empty diagram; import stays enabled.
            exportSubMenu.IsEnabled = !DiagramManagerComponentAccess.DiagramManager.IsDiagramEmpty(Entity);
        }

        public override void PreviewKeyDown(KeyEventArgs e)
        {
            // Enter opens the diagram after the base handler has run; because ExecuteDefault
            // passes no args, the key event is not marked handled.
            base.PreviewKeyDown(e);
            if ((e.Key == Key.Enter) && (Keyboard.Modifiers == ModifierKeys.None))
            {
                ExecuteDefault();
            }
        }

        public override void ExecuteDefault()
        {
            // Passing null args is why OpenDiagram_Click checks e before setting Handled.
            OpenDiagram_Click(this, null);
        }

        private void DefaultDiagram_Click(object sender, RoutedEventArgs e)
        {
            // The transaction is opened either way, but nothing is set when the diagram already is
            // the default or the owner is no composition.
            using (UserTransactionManager.CreateTransaction(@"SetDefaultDiagram(ARView)", Properties.Resources.SetDefaultDiagramTransaction, UserTransactionType.AdditionalInformation, true, false))
            {
                ICompositionSwComponentType composition = Entity.Owner as ICompositionSwComponentType;
                if (composition != null && Entity != composition.DefaultDiagram.Value)
                {
                    composition.DefaultDiagram.Set(Entity);
                }
            }
        }

        private void OpenDiagram_Click(object sender, RoutedEventArgs e)
        {
            using (torneTec.SystemDesk.Core.UserTransactionManager.CreateTransaction(@"OpenDefaultDiagram(ArView)", Properties.Resources.OpenDiagram, torneTec.SystemDesk.Core.Enumerations.UserTransactionType.AdditionalInformation, true, false))
            {
                DiagramManagerComponentAccess.DiagramManager.OpenGraphicalCompositionDiagram(Entity, null, true);
                if (e != null)
                {
                    e.Handled = true;
                }
            }
        }

        private void OpenPortConnectorWizard_Click(object sender, RoutedEventArgs e)
        {
            // The wizard receives the diagram itself, while its menu entry is enabled from the
            // diagram's composition.
            SystemConfiguratorComponentAccess.SystemConfigurator.OpenPortConnectorWizard(Entity);
            if (e != null)
            {
                e.Handled = true;
            }
        }

        private void ExportDiagram_Click(object sender, RoutedEventArgs e)
        {
            // Export and import pass true as a second argument; the PNG and XPS exports take only
            // the diagram.
            DiagramManagerComponentAccess.DiagramManager.ExportDiagram(Entity, true);
        }

        private void ExportDiagramAsPng_Click(object sender, RoutedEventArgs e)
        {
            DiagramManagerComponentAccess.DiagramManager.ExportCompositionDiagramAsPng(Entity);
        }

        private void ExportDiagramAsXps_Click(object sender, RoutedEventArgs e)
        {
            DiagramManagerComponentAccess.DiagramManager.ExportCompositionDiagramAsXps(Entity);
        }

        private void ImportDiagram_Click(object sender, RoutedEventArgs e)
        {
            DiagramManagerComponentAccess.DiagramManager.ImportDiagram(Entity, true);
        }
    }
}
