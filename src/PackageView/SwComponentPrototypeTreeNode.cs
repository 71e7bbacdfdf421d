/*
 * Shows a software component prototype as a tree node whose children come from the type it
 * references: the nested prototypes when that type is a composition, followed by the type's ports.
 * The resolved type is cached in TypeTref when the node is built and re-read whenever the entity
 * reports a TypeTref change. The context menu gains Find > Diagrams, Open Component Diagram, Type
 * Properties and a locate entry for the type. The type-related entries are disabled when the
 * prototype has no resolved type.
 */
using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.Components.DiagramManager.PublicAPI;
using torneTec.SystemDesk.Components.DialogManager.PublicAPI;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition.SwComponentPrototypeSubtypes;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.Properties;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    internal sealed partial class SwComponentPrototypeTreeNode : ReferrableTreeNode<ISwComponentPrototype>, ICopyPasteContextTreeNode, ICanBeBatchDeleted<ISwComponentPrototype>
    {
        /// <summary>
        /// Cached resolved type of the prototype, or null when the reference has no value;
        /// GetChildren reads this cache rather than the entity.
        /// </summary>
        private ITypeTref TypeTref
        {
            get;
            set;
        }

        /// <summary>
        /// The copy menu is offered for every prototype node, while HasPasteMenu has neither setter
        /// nor initializer and so stays false.
        /// </summary>
        public bool HasCopyMenu
        {
            get;
        } = true;


        public override bool CanCopy => true;

        public bool HasPasteMenu
        {
            get;
        }

        /// <summary>
        /// Explicit implementation that exposes the base entity to batch deletion under the
        /// interface's typed Entity property.
        /// </summary>
        ISwComponentPrototype ICanBeBatchDeleted<ISwComponentPrototype>.Entity
        {
            get
            {
                return base.Entity;
            }
        }

        public SwComponentPrototypeTreeNode(TreeNode owner, ISwComponentPrototype entity)
            : base(owner, entity)
        {
            // Reads entity.TypeTref.Value without a null check, so the constructor expects
            // TypeTref itself to be non-null.
            TypeTref = entity.TypeTref.Value;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Cleared after the base disposal so the node no longer holds the type.
            TypeTref = null;
        }

        public override void ConnectEvents()
        {
            base.ConnectEvents();
            // Internal wiring is attached after the base events, and DisconnectEvents removes it
            // in the reverse order.
            ConnectEventsInternal();
        }

        public override void DisconnectEvents()
        {
            DisconnectEventsInternal();
            base.DisconnectEvents();
        }

        public override void RefreshData()
        {
            // The type is re-read before the base refresh, so anything the base rebuilds from
            // GetChildren sees the new TypeTref.
            RefreshTypeTref();
            base.RefreshData();
        }

        protected override void EntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change of the type reference needs a full refresh because children and icon both
            // depend on it; all other property names go to the base handler.
            if (e.PropertyName == "TypeTref")
            {
                RefreshData();
            }
            else
            {
                base.EntityPropertyChanged(sender, e);
            }
        }

        private void RefreshTypeTref()
        {
            // The internal event wiring is removed before the swap and re-attached after it, so it
            // is re-established once TypeTref has changed.
            DisconnectEventsInternal();
            // The null-conditional yields a null TypeTref when the node has no entity.
            TypeTref = base.Entity?.TypeTref.Value;
            ConnectEventsInternal();
            // The icon is re-evaluated because the image depends on the referenced type.
            OnPropertyChanged("ImageSource");
        }

        protected override void AddChildElement(object entity)
        {
            // Prototypes and ports added at run time get their matching node types; any other kind
            // of entity is ignored.
            if (entity is ISwComponentPrototype componentPrototype)
            {
                base.Children.Add(new SwComponentPrototypeTreeNode(this, componentPrototype));
            }
            else if (entity is IPortPrototype port)
            {
                base.Children.Add(new PortPrototypeTreeNode(this, port));
            }
        }

        protected override IEnumerable<ITreeNode> GetChildren()
        {
            // Without a resolved type the node has no children. For a composition with 2
            // components and 3 ports, this yields 5 nodes, with the components first; a
            // non-composition type yields only its ports.
            if (TypeTref != null)
            {
                if (TypeTref is ICompositionSwComponentType composition)
                {
                    foreach (ISwComponentPrototype component in composition.Components)
                    {
                        yield return new SwComponentPrototypeTreeNode(this, component);
                    }
                }

                foreach (IPortPrototype port in TypeTref.Ports)
                {
                    yield return new PortPrototypeTreeNode(this, port);
                }
            }
        }

        public override void ModifyContextMenu(ItemCollection contextMenuItems)
        {
            base.ModifyContextMenu(contextMenuItems);
            // Inserted at index 0, but the next insert also goes to index 0 and pushes this Find
            // submenu down to index 1.
            MenuHelper.AddMenuItem(MenuHelper.InsertMenuItem(contextMenuItems, 0, Resources.Find).Items, Resources.Diagrams, FindDiagrams_Click);
            MenuItem menuItem = MenuHelper.InsertMenuItem(contextMenuItems, 0, Resources.OpenComponentDiagram, OpenComponentDiagram_Click, DomainImages.GraphicalComponentDiagram);
            menuItem.IsEnabled = base.Entity.TypeTref != null && base.Entity.TypeTref.Value != null;
            // Placed just before the last existing item. This entry and Open Component Diagram are
            // enabled only when both TypeTref and its Value are set.
            MenuItem typePropertiesMenuItem = MenuHelper.InsertMenuItem(contextMenuItems, contextMenuItems.Count - 1, Resources.TypeProperties, TypeProperties_Click);
            typePropertiesMenuItem.IsEnabled = base.Entity.TypeTref != null && base.Entity.TypeTref.Value != null;
        }

        protected override void ModifyLocateContextMenu(ItemCollection contextMenuItems)
        {
            // The locate-type entry is added before the base locate entries are appended.
            MenuItem menuItem = MenuHelper.AddMenuItem(contextMenuItems, Resources.LocateTypeInProjectManager, Locate_Click);
            menuItem.IsEnabled = base.Entity.TypeTref != null && base.Entity.TypeTref.Value != null;
            base.ModifyLocateContextMenu(contextMenuItems);
        }

        private void OpenComponentDiagram_Click(object sender, RoutedEventArgs e)
        {
            ITypeTref componentType;
            // The type is read inside the transaction, but the diagram is opened only after the
            // transaction has been disposed.
            using (UserTransactionManager.CreateTransaction("OpenComponentDiagram(ARView)", Resources.OpenComponentDiagram, UserTransactionType.Default, false))
            {
                componentType = base.Entity.TypeTref.Value;
            }

            DiagramManagerComponentAccess.DiagramManager.OpenGraphicalComponentDiagram(componentType);
            // The null check on e lets this handler be called without event arguments.
            if (e != null)
            {
                e.Handled = true;
            }
        }

        private void Locate_Click(object sender, RoutedEventArgs e)
        {
            using (UserTransactionManager.CreateTransaction("LocateElement(ARView)", Resources.LocateElement, UserTransactionType.Default, true))
            {
                // The type is checked again here, and selection happens only if LocateElement
                // finds a node for it.
                if (base.Entity.TypeTref != null && base.Entity.TypeTref.Value != null)
                {
                    ITreeNode treeNode = base.ViewModel.LocateElement(base.Entity.TypeTref.Value, true);
                    if (treeNode != null)
                    {
                        base.ViewModel.SelectElement(treeNode);
                    }
                }
            }
        }

        private void FindDiagrams_Click(object sender, RoutedEventArgs e)
        {
            // The diagram search is run for the prototype itself, not for its type.
            DiagramManagerComponentAccess.DiagramManager.ShowDialogFindDiagrams(base.Entity);
            if (e != null)
            {
                e.Handled = true;
            }
        }

        private void TypeProperties_Click(object sender, RoutedEventArgs e)
        {
            using (UserTransactionManager.CreateTransaction("TypeProperties(ARView)", Resources.OpenDialogTransaction, UserTransactionType.ViewState))
            {
                // TypeTref is dereferenced without a check; the menu item is enabled only when
                // both TypeTref and its Value are set.
                if (base.Entity.TypeTref.Value != null)
                {
                    DialogManagerComponentAccess.DialogManager.ShowDialog(base.Entity.TypeTref.Value);
                }
            }
        }
    }
}
