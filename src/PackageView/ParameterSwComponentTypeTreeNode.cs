/*
 * Tree node for a parameter software component type. It shows one PortPrototypeTreeNode for each
 * port in the component's Ports collection and observes that collection. Paste of ports is
 * delegated to the static helpers on BaseSwComponentTypeTreeNode. Ports dragged from the project
 * manager are copied onto the component, but only when every one of them passes CheckAddPortCopy.
 * The context menu gains two leading entries, one to open the component diagram and one to create
 * internal init values, followed by a separator.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    internal class ParameterSwComponentTypeTreeNode : PackageableElementTreeNode<IParameterSwComponentType>
    {
        public override bool HasPasteMenu
        {
            get { return true; }
        }

        public override bool CanPaste
        {
            get
            {
                // Both the paste check and the paste itself are delegated to
                // BaseSwComponentTypeTreeNode's static port helpers, applied to this entity.
                return BaseSwComponentTypeTreeNode<IParameterSwComponentType>.CanPastePort(Entity);
            }
        }

        public override void Paste()
        {
            BaseSwComponentTypeTreeNode<IParameterSwComponentType>.PastePort(this.Entity);
        }

        public ParameterSwComponentTypeTreeNode(ITreeNode owner, IParameterSwComponentType entity)
          : base(owner, entity)
        {
        }

        ///<summary>This method provides adding child elements.</summary>
        protected override void AddChildElement(object entity)
        {
            // Only port prototypes get a child node; other entities are ignored.
            IPortPrototype port = entity as IPortPrototype;

            if (port != null)
            {
                Children.Add(new PortPrototypeTreeNode(this, port));
            }
        }

        /// <inheritdoc />
        protected override IEnumerable<INotifyCollectionChanged> GetObservedCollections()
        {
            // Ports is the only collection this node observes.
            yield return Entity.Ports;
        }

        ///<summary>This method gets the children of the node.</summary>
        protected override IEnumerable<ITreeNode> GetChildren()
        {
            foreach (IPortPrototype port in Entity.Ports)
            {
                yield return new PortPrototypeTreeNode(this, port);
            }
        }

        ///<summary>This method adds the entries of the component type to the context menu.</summary>
        ///<param name="contextMenuItems"/>
        public override void ModifyContextMenu(System.Windows.Controls.ItemCollection contextMenuItems)
        {
            // Base items are added first. Inserting at indexes 0, 1 and 2 then puts the two
            // entries and the separator ahead of them.
            base.ModifyContextMenu(contextMenuItems);

            MenuHelper.InsertMenuItem(contextMenuItems, 0, Properties.Resources.OpenComponentDiagram, OpenComponentDiagram_Click);
            MenuHelper.InsertMenuItem(contextMenuItems, 1, Properties.Resources.CreateInternalInitValues, CreateInternalInitValues);
            MenuHelper.InsertSeparator(contextMenuItems, 2);
        }

        ///<summary>Opens the component diagram of the component type.</summary>
        ///<param name="sender"/>
        ///<param name="e"/>
        private void OpenComponentDiagram_Click(object sender, RoutedEventArgs e)
        {
            DiagramManagerComponentAccess.DiagramManager.OpenGraphicalComponentDiagram(this.Entity, null);
            // The event is marked handled only when event args are supplied.
            if (e != null)
            {
                e.Handled = true;
            }
        }

        ///<summary>Creates the internal init values for compound primitive parameters of the component type.</summary>
        ///<param name="sender"/>
        ///<param name="e"/>
        private void CreateInternalInitValues(object sender, RoutedEventArgs e)
        {
            // The model operation runs in one writing transaction, so it forms a single user
            // transaction.
            using (var transaction = UserTransactionManager.CreateTransaction("CreateInternalInitValues", Properties.Resources.CreateInternalInitValuesTransaction, UserTransactionType.Transaction, true, false))
            {
                this.Entity.CreateInternalInitValuesForCompoundPrimitiveParameters();
            }
            e.Handled = true;
        }

        ///<summary>This method is called when an object is dragged over this node control.</summary>
        public override void DragOver(System.Windows.DragEventArgs e)
        {
            base.DragOver(e);

            if (!e.Data.GetDataPresent("CF_DragSource") || e.Data.GetData("CF_DragSource") as string != "ProjectManager")
            {
                return;
            }

            if (LMCouple.CheckLicense(LicenseType.PackageViewEditing, false) == false)
            {
                return;
            }

            IBaseElement[] droppedElements = torneTec.SystemDesk.GuiFoundation.Helper.DragDropHelper.GetDomainElements(e.Data);

            if (droppedElements != null && droppedElements.Length > 0)
            {
                // Copy is offered only if every dropped element is a port prototype and each
                // passes CheckAddPortCopy under a read-only transaction. A single non-port
                // disables it, and this node never adds Link.
                if (droppedElements.All(item => item is IPortPrototype))
                {
                    using (var t = UserTransactionManager.CreateTransaction("DragOver(ARView)", "DragOver(ARView)", UserTransactionType.ReadOnly, false, false))
                    {
                        if (droppedElements.All(item => Entity.CheckAddPortCopy((IPortPrototype)item)))
                        {
                            e.Effects |= DragDropEffects.Copy;
                        }
                    }
                }
            }
        }

        ///<summary>This method is called when an object was dropped on this node control.</summary>
        public override void Drop(System.Windows.DragEventArgs e)
        {
            if (!e.Data.GetDataPresent("CF_DragSource") || e.Data.GetData("CF_DragSource") as string != "ProjectManager")
            {
                return;
            }

            if (LMCouple.CheckLicense(LicenseType.PackageViewEditing, false) == false)
            {
                return;
            }

            // Unlike the other package-view nodes, this Drop does not call base.Drop.
            using (UserTransactionManager.CreateTransaction("AddElement(ARView)", Properties.Resources.PasteTransaction, UserTransactionType.Transaction, true, false))
            {
                IBaseElement[] droppedElements = torneTec.SystemDesk.GuiFoundation.Helper.DragDropHelper.GetDomainElements(e.Data);

                // The drop is all or nothing: if any element is not a port, or fails
                // CheckAddPortCopy, no port is added.
                if (droppedElements != null && droppedElements.Length > 0 && droppedElements.All(item => item is IPortPrototype && (Entity.CheckAddPortCopy((IPortPrototype)item))))
                {
                    foreach (IPortPrototype item in droppedElements.OfType<IPortPrototype>())
                    {
                        Entity.AddPortCopy(item);
                    }
                    // After copying, the method returns without setting e.Handled. Only a drop
                    // that copies nothing reaches the line that marks the event handled.
                    return;
                }

                e.Handled = true;
            }
        }
    }
}
