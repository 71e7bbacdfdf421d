using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Linq.Expressions;
using torneTec.SystemDesk.Components.ARView;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using System.Windows.Controls;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.Properties;

namespace torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl
{
    /// <summary>
    /// Implementation of an ar element in a tree structure.
    /// </summary>
    public abstract class BaseElementTreeNode : TreeNode
    {
        /// <summary>
        /// The name shown by the node.
        /// </summary>
        protected string displayName;

        private ObservableCollection<ITreeNode> children;

        /// <summary>
        /// The model collections hooked by <see cref="ConnectEvents"/>; <c>null</c> while the node
        /// is not connected.
        /// </summary>
        private List<INotifyCollectionChanged> observedCollections;

        /// <summary>
        /// Constructor used to create node of a view model.
        /// </summary>
        public BaseElementTreeNode(ViewModel viewModel)
            : base(viewModel)
        {
            this.Children = new ObservableCollection<ITreeNode>();
        }


        /// <summary>
        /// Constructor used to create a child node.
        /// </summary>
        public BaseElementTreeNode(TreeNode owner)
            : base(owner)
        {
            this.Children = new ObservableCollection<ITreeNode>();
        }


        /// <summary>
        /// The represented entity.
        /// </summary>
        public abstract override object Tag { get; }

        /// <summary>
        /// The name shown by the node; a name that <see cref="CheckSetElementName"/> refuses is not
        /// taken.
        /// </summary>
        public override string DisplayName
        {
            get { return this.displayName; }
            set
            {
                if (this.displayName != value && this.CheckSetElementName(value))
                {
                    this.displayName = value;
                    this.OnPropertyChanged("DisplayName");
                }
            }
        }

        /// <summary>
        /// The child nodes. A child node is connected to its entity's events while it is in the
        /// collection.
        /// </summary>
        public override ObservableCollection<ITreeNode> Children
        {
            get { return this.children; }
            protected set
            {
                if (this.children != null)
                {
                    this.children.CollectionChanged -= this.Children_CollectionChanged;
                }
                this.children = value;
                if (this.children != null)
                {
                    this.children.CollectionChanged += this.Children_CollectionChanged;
                }
            }
        }

        private void Children_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // A move keeps the nodes. A reset carries no old nodes, so a cleared node stays
            // connected: unloading disposes it, which disconnects it, and a sort adds the same node
            // again, which is not connected a second time.
            if (e.Action == NotifyCollectionChangedAction.Move)
            {
                return;
            }
            if (e.OldItems != null)
            {
                foreach (BaseElementTreeNode node in e.OldItems.OfType<BaseElementTreeNode>())
                {
                    node.DisconnectEvents();
                }
            }
            if (e.NewItems != null)
            {
                foreach (BaseElementTreeNode node in e.NewItems.OfType<BaseElementTreeNode>().Where(node => node.observedCollections == null))
                {
                    node.ConnectEvents();
                }
            }
        }

        /// <summary>
        /// Returns the child nodes of the entity; loading the node adds them to <see cref="Children"/>.
        /// </summary>
        protected virtual IEnumerable<ITreeNode> GetChildren()
        {
            yield break;
        }

        /// <summary>
        /// Loads the child nodes that <see cref="GetChildren"/> returns.
        /// </summary>
        protected override void LoadChildren()
        {
            foreach (ITreeNode child in this.GetChildren())
            {
                this.Children.Add(child);
            }
            base.LoadChildren();
        }

        /// <summary>
        /// Returns the model collections that <see cref="GetChildren"/> reads.
        /// </summary>
        protected virtual IEnumerable<INotifyCollectionChanged> GetObservedCollections()
        {
            yield break;
        }

        /// <summary>
        /// Hooks the events of the entity: changes of the collections that
        /// <see cref="GetObservedCollections"/> returns reach <see cref="EntityCollectionChanged"/>;
        /// overrides subscribe to what else their node follows.
        /// </summary>
        public virtual void ConnectEvents()
        {
            this.observedCollections = this.GetObservedCollections().ToList();
            foreach (INotifyCollectionChanged collection in this.observedCollections)
            {
                collection.CollectionChanged += this.EntityCollectionChanged;
            }
        }

        /// <summary>
        /// Unhooks what <see cref="ConnectEvents"/> hooked.
        /// </summary>
        public virtual void DisconnectEvents()
        {
            if (this.observedCollections != null)
            {
                foreach (INotifyCollectionChanged collection in this.observedCollections)
                {
                    collection.CollectionChanged -= this.EntityCollectionChanged;
                }
                this.observedCollections = null;
            }
        }

        /// <summary>
        /// Checks whether the entity may take the name.
        /// </summary>
        /// <param name="value">The new name.</param>
        /// <returns><c>true</c> if the name may be set.</returns>
        protected virtual bool CheckSetElementName(string value)
        {
            return true;
        }

        /// <summary>
        /// Raises the PropertyChanged event for the property that the expression names.
        /// </summary>
        /// <param name="property">An expression such as <c>() => DisplayName</c>.</param>
        protected void OnPropertyChanged<T>(Expression<Func<T>> property)
        {
            MemberExpression member = (property.Body as MemberExpression) ?? ((UnaryExpression)property.Body).Operand as MemberExpression;
            this.OnPropertyChanged(member.Member.Name);
        }

        /// <summary>
        /// Unhooks the entity's events before the node is released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DisconnectEvents();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Does nothing here; nodes that show child elements override it, so an added entity gets
        /// no child node unless a subclass handles it.
        /// </summary>
        protected virtual void AddChildElement(object entity)
        {
        }

        protected virtual void EntityCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Children that were never loaded are built fresh on first expansion, so changes
            // before that point need no handling.
            if (!IsLoaded) return;
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (object entity in e.NewItems)
                {
                    AddChildElement(entity);
                }
            }
            else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                foreach (object entity in e.OldItems)
                {
                    // Only nodes already shown can be removed; an entity with no matching child is
                    // skipped.
                    ITreeNode node = FindChild(entity);
                    if (node != null)
                    {
                        Children.Remove(node);
                        // The node is removed from Children before it is disposed, so the tree
                        // never holds a disposed node.
                        node.Dispose();
                    }
                }
            }
            else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
            {
                // A reset carries no item lists, so the whole child list is rebuilt.
                ReloadChildren();
            }
        }

        protected virtual void newElement_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Creating the element and opening it for editing share one open transaction.
            using (UserTransactionManager.CreateTransaction(Core.Enumerations.UserTransactionType.OpenTransaction))
            {
                // Only menu items built by AddMenuItem or InsertMenuItem carry a Func<object> in
                // Tag; other sources are ignored.
                if (e.OriginalSource is MenuItem && ((MenuItem)e.OriginalSource).Tag is Func<object>)
                {
                    Func<object> addMethod = (Func<object>)((MenuItem)e.OriginalSource).Tag;
                    object entity = addMethod();
                    if (entity != null)
                    {
                        // The node is expanded before the lookup so its children load and the new
                        // element can be found.
                        IsExpanded = true;
                        // Exact match is requested, so editing starts only when a node for the new
                        // element itself exists.
                        ITreeNode node = ViewModel.LocateElement(entity, true);
                        if (node != null)
                        {
                            ViewModel.EditElement(node);
                        }
                    }
                }
            }
        }

        public override ITreeNode LocateElement(object element, bool exactMatch)
        {
            // Identity comparison: the element must be the same instance as Tag.
            if (this.Tag == element)
            {
                return this;
            }
            else
            {
                // check, if this node is an owner
                if (element is IBaseElement)
                {
                    // Walks up the owner chain; if this node's Tag is never reached, the element
                    // cannot be below this node.
                    IBaseElement owner = ((IBaseElement)element).Owner;
                    while ((owner != null) && (owner != this.Tag))
                    {
                        owner = owner.Owner;
                    }
                    if (owner == null)
                    {
                        return null;
                    }
                    // Expanding loads the children, so the base lookup can descend into them.
                    IsExpanded = true;
                }
                ITreeNode node = base.LocateElement(element, exactMatch);

                // With exactMatch false, an element below this node that has no node of its own
                // resolves to this node.
                return (node == null && !exactMatch) ? this : node;
            }
        }

        protected virtual TreeNode FindChild(object entity)
        {
            DoAssert.IfArgumentNull(entity, "entity");

            if (Children != null && Children.Count > 0)
            {
                // Only BaseElementTreeNode children are searched, by reference equality on Tag;
                // the first match wins.
                return Children.OfType<BaseElementTreeNode>().FirstOrDefault(item => item.Tag == entity);
            }
            return null;
        }

        protected MenuItem AddMenuItem(System.Windows.Controls.ItemCollection contextMenuItems, string header, Func<object> addMethod, Func<ElementCheckResult> checkAddMethod)
        {
            return AddMenuItem(contextMenuItems, header, (System.Windows.Controls.Image)null, null, addMethod, checkAddMethod);
        }

        protected MenuItem AddMenuItem(System.Windows.Controls.ItemCollection contextMenuItems, string header, System.Windows.Controls.Image icon, Func<object> addMethod, Func<ElementCheckResult> checkAddMethod)
        {
            return AddMenuItem(contextMenuItems, header, icon, null, addMethod, checkAddMethod);
        }

        protected MenuItem AddMenuItem(System.Windows.Controls.ItemCollection contextMenuItems, string header, string iconKey, Func<object> addMethod, Func<ElementCheckResult> checkAddMethod)
        {
            return AddMenuItem(contextMenuItems, header, iconKey, null, addMethod, checkAddMethod);
        }

        protected MenuItem AddMenuItem(System.Windows.Controls.ItemCollection contextMenuItems, string header, System.Windows.Controls.Image icon, string inputGesture, Func<object> addMethod, Func<ElementCheckResult> checkAddMethod)
        {
            DoAssert.IfArgumentNull(addMethod, "addMethod");

            // Every item shares newElement_Click, and the factory in Tag decides what is created.
            MenuItem item = MenuHelper.AddMenuItem(contextMenuItems, header, newElement_Click, icon, inputGesture);
            item.Tag = addMethod;

            // A null check function leaves the item enabled; a failed check disables it but keeps
            // it visible.
            if (checkAddMethod != null && !checkAddMethod())
            {
                item.IsEnabled = false;
            }
            return item;
        }

        protected MenuItem AddMenuItem(System.Windows.Controls.ItemCollection contextMenuItems, string header, string iconKey, string inputGesture, Func<object> addMethod, Func<ElementCheckResult> checkAddMethod)
        {
            // A null or empty key means no icon.
            System.Windows.Controls.Image icon = (string.IsNullOrEmpty(iconKey)) ? null : DomainImages.GetImage(iconKey);
            return AddMenuItem(contextMenuItems, header, icon, inputGesture, addMethod, checkAddMethod);
        }

        protected MenuItem InsertMenuItem(System.Windows.Controls.ItemCollection contextMenuItems, int index, string header, Func<object> addMethod, Func<ElementCheckResult> checkAddMethod)
        {
            return InsertMenuItem(contextMenuItems, index, header, null, null, addMethod, checkAddMethod);
        }

        protected MenuItem InsertMenuItem(System.Windows.Controls.ItemCollection contextMenuItems, int index, string header, System.Windows.Controls.Image icon, Func<object> addMethod, Func<ElementCheckResult> checkAddMethod)
        {
            return InsertMenuItem(contextMenuItems, index, header, icon, null, addMethod, checkAddMethod);
        }

        protected MenuItem InsertMenuItem(System.Windows.Controls.ItemCollection contextMenuItems, int index, string header, System.Windows.Controls.Image icon, string inputGesture, Func<object> addMethod, Func<ElementCheckResult> checkAddMethod)
        {
            DoAssert.IfArgumentNull(addMethod, "addMethod");

            // Same as AddMenuItem, but placed at the given position in the menu.
            MenuItem item = MenuHelper.InsertMenuItem(contextMenuItems, index, header, newElement_Click, icon, inputGesture);
            item.Tag = addMethod;

            if (checkAddMethod != null && !checkAddMethod())
            {
                item.IsEnabled = false;
            }
            return item;
        }
    }
}
