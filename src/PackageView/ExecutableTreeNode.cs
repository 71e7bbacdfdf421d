/*
 * Shows an executable in the package view with at most one child, a node for its root application
 * type reference, whose remove action clears that reference on the executable. The node listens to
 * ApplicationTypeTref changes through a shared static source that fires for root software
 * component prototypes, and refreshes only when the changing prototype is owned by this
 * executable. ConnectEvents and DisconnectEvents must be called as a pair so the handler is
 * attached and detached around the base hooks.
 */
using System.Collections.Generic;
using System.ComponentModel;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.ApplicationStructure;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.ApplicationStructure.RootSwComponentPrototypeSubtypes;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    internal class ExecutableTreeNode : PackageableElementTreeNode<IExecutable>
    {
        public ExecutableTreeNode(GuiFoundation.Controls.TreeListControl.TreeNode owner, IExecutable entity) : base(owner, entity)
        {
        }

        protected override IEnumerable<GuiFoundation.Controls.TreeListControl.ITreeNode> GetChildren()
        {
            // A null reference yields no children, so an executable without a root application
            // type shows as a leaf.
            IApplicationTypeTref applicationTypeTref = Entity.GetRootApplicationTypeTref();

            if (applicationTypeTref != null)
            {
                yield return new TypeRefTreeNode<IApplicationTypeTref>(this, applicationTypeTref, RemoveApplicationTypeTref);
            }
        }

        protected override void AddChildElement(object entity)
        {
            IApplicationTypeTref applicationTypeTref = entity as IApplicationTypeTref;
            if (applicationTypeTref != null)
            {
                // Only application type references become child nodes here; every entity, matched
                // or not, is still passed on to the base class.
                Children.Add(new TypeRefTreeNode<IApplicationTypeTref>(this, applicationTypeTref, RemoveApplicationTypeTref));
            }

            base.AddChildElement(entity);
        }

        public override void ConnectEvents()
        {
            base.ConnectEvents();
            // The source is static and fires for every prototype, so
            // RootApplicationTypeTrefChanged filters by owner.
            RootSwComponentPrototypeStatic.ApplicationTypeTref.PropertyChanged += RootApplicationTypeTrefChanged;
        }

        public override void DisconnectEvents()
        {
            // Detaching is required: the static event would otherwise keep a reference to this
            // node and keep refreshing it after it leaves the tree.
            RootSwComponentPrototypeStatic.ApplicationTypeTref.PropertyChanged -= RootApplicationTypeTrefChanged;
            base.DisconnectEvents();
        }

        private void RemoveApplicationTypeTref(IApplicationTypeTref obj)
        {
            Entity.ClearRootApplicationTypeTref();
        }

        private void RootApplicationTypeTrefChanged(object sender, PropertyChangedEventArgs e)
        {
            IRootSwComponentPrototype rootSwComponentPrototype = sender as IRootSwComponentPrototype;
            // Changes from prototypes owned by other executables, or from senders that are no
            // prototype, are ignored.
            if (rootSwComponentPrototype != null && rootSwComponentPrototype.Owner == Entity)
            {
                RefreshData();
            }
        }
    }
}
