using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Components;
using torneTec.SystemDesk.Core.Interface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl
{
  /// <summary>
  /// Defines a base implementation of a feature node.
  /// </summary>
  /// <developerdoc />
  public abstract class TreeNode : ITreeNode
  {
    #region members
    private bool isEditing;
    private bool isExpanded;

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Gets the unique identifier.
    /// </summary>
    /// <value>The unique identifier of the feature node.</value>
    public abstract Guid Id { get; }

    /// <summary>
    /// Gets an (optional) image source.
    /// </summary>
    /// <value>The image source.</value>
    public abstract ImageSource ImageSource { get; }

    /// <summary>
    /// Gets or sets the display name.
    /// </summary>
    /// <value>The display name.</value>
    public abstract string DisplayName { get; set; }

    /// <summary>
    /// Gets the feature elements.
    /// </summary>
    /// <value>The feature elements.</value>
    public abstract ObservableCollection<ITreeNode> Children { get; protected set; }

    /// <summary>
    /// Gets the object shown by this node.
    /// </summary>
    /// <value>The object shown by this node, or <c>null</c>.</value>
    public virtual object Tag
    {
      get { return null; }
    }

    /// <summary>
    /// Gets the view model.
    /// </summary>
    /// <value>The view model.</value>
    public IViewModel ViewModel { get; protected set; }

    /// <summary>
    /// Gets the owner.
    /// </summary>
    /// <value>The owner.</value>
    public ITreeNode Owner { get; protected set; }

    /// <summary>
    /// Gets or sets whether the in-place editor should be shown or not.
    /// </summary>
    /// <value><c>true</c> if feature node is being edited, otherwise <c>false</c>.</value>
    public bool IsEditing
    {
      // Read without side effects.
      get
      {
        return this.isEditing;
      }

      set
      {
        // Events are raised only on a real change, so setting the same value twice is silent.
        if (this.isEditing != value)
        {
          this.isEditing = value;

          // DisplayName is raised as well because the displayed name depends on whether the editor
          // is open.
          this.OnPropertyChanged("IsEditing");

          // because the IsEditing flag has been cleared the DisplayName should be updated as well
          this.OnPropertyChanged("DisplayName");
        }
      }
    }

    /// <summary>
    /// Gets or sets whether the feature node is (visually) expanded or collapsed.
    /// </summary>
    /// <value><c>true</c> if feature node is expanded, otherwise <c>false</c>.</value>
    public bool IsExpanded
    {
      get
      {
        return this.isExpanded;
      }

      set
      {
        // Only a real change triggers loading or unloading; setting the same value again does
        // nothing.
        if (this.isExpanded != value)
        {
          this.isExpanded = value;

          // Load and unload run while UI updates are suspended, so the tree is refreshed once
          // rather than for each child added or removed. This uses ViewModel before the null check
          // below, so a node whose ViewModel was cleared by Dispose throws here.
          this.ViewModel.SuspendUpdate();
          if (this.isExpanded)
          {
            // Children are loaded lazily on first expand, and the saved order is applied only
            // after they exist.
            if (!this.IsLoaded)
            {
              this.LoadChildren();
              this.LoadSorting();
            }
          }
          else
          {
            // Collapsing unloads and disposes the children, so the next expand loads them again.
            if (this.IsLoaded)
            {
              this.UnloadChildren();
            }
          }
          this.ViewModel.ResumeUpdate();

          // The change notification and the expand or collapse request come after ResumeUpdate, so
          // listeners see the final child list.
          this.OnPropertyChanged("IsExpanded");

          if (this.ViewModel != null)
          {
            if (this.IsExpanded)
            {
              this.ViewModel.ExpandElement(this);
            }
            else
            {
              this.ViewModel.CollapseElement(this);
            }
          }
        }
      }
    }

    /// <summary>
    /// Gets the topmost node above this node, or this node if it has no owner.
    /// </summary>
    /// <value>The root node.</value>
    public ITreeNode Root
    {
      get
      {
        ITreeNode node = this;
        while (node.Owner != null)
        {
          node = node.Owner;
        }
        return node;
      }
    }

    /// <summary>
    /// Gets whether the children were loaded.
    /// </summary>
    /// <value><c>true</c> if children were loaded, otherwise <c>false</c>.</value>
    public bool IsLoaded { get; protected set; }

    /// <summary>
    /// Loads the feature elements.
    /// </summary>
    protected virtual void LoadChildren()
    {
      // Overrides must set IsLoaded (by calling this base) because sorting, moving and Dispose all
      // check it.
      this.IsLoaded = true;
    }

    /// <summary>
    /// Unloads the feature elements.
    /// </summary>
    protected virtual void UnloadChildren()
    {
      // IsLoaded is cleared first, so a re-entrant expand during disposal sees the node as
      // unloaded.
      this.IsLoaded = false;

      // 1) dispose the elements themselves
      // 2) remove them as well => otherwise the UI invalidates existing WPF items and throws null reference exceptions
      if (this.Children != null && this.Children.Count > 0)
      {
        foreach (var element in this.Children)
        {
          element.Dispose();
        }
        this.Children.Clear();
      }
    }

    /// <summary>
    /// Updates the node from the model: the loaded children are built again and the name and
    /// image are raised as changed.
    /// </summary>
    public virtual void RefreshData()
    {
      if (this.IsLoaded)
      {
        this.ReloadChildren();
      }
      this.OnPropertyChanged("DisplayName");
      this.OnPropertyChanged("ImageSource");
    }

    /// <summary>
    /// Raises the name and image of the node and of its loaded children as changed, so their rows
    /// show the model as it is; the nodes and their expansion are kept.
    /// </summary>
    internal virtual void RefreshShownData()
    {
      this.OnPropertyChanged("DisplayName");
      this.OnPropertyChanged("ImageSource");
      if (this.IsLoaded)
      {
        foreach (TreeNode child in this.Children.OfType<TreeNode>())
        {
          child.RefreshShownData();
        }
      }
    }

    /// <summary>
    /// Reloads the feature elements.
    /// </summary>
    protected virtual void ReloadChildren()
    {
      // Reload runs in the same order as expand: load the children first, then apply the saved
      // sorting.
      this.ViewModel.SuspendUpdate();
      this.UnloadChildren();
      this.LoadChildren();
      this.LoadSorting();
      this.ViewModel.ResumeUpdate();
    }
    #endregion

    #region sorting

    /// <summary>
    /// Loads the sorting of the children.
    /// </summary>
    protected virtual void LoadSorting()
    {
      // Sorting is applied only when the view model allows it, the node has a non-empty Id to
      // store it under, and there are at least two loaded children.
      if (this.ViewModel.CanSort && this.Id != Guid.Empty
        && this.IsLoaded  && this.Children != null && this.Children.Count > 1)
      {
        var sorting = this.GetSorting(this.Tag as IBaseElement);
        if (sorting != null)
        {
          var position = 0;

          // Saved Ids are placed in order at the front. Example: children A,B,C with saved [C,X,A]
          // become C,A,B; X is skipped, and B, which is not in the saved list, keeps its relative
          // place after the sorted ones.
          foreach (var id in sorting)
          {
            var child = this.Children.FirstOrDefault(treenode => treenode.Id == id);
            if (child != null)
            {
              var oldPosition = this.Children.IndexOf(child);
              if (oldPosition != position)
              {
                this.Children.Move(oldPosition, position);
              }
              // Position advances only for Ids that match a child, so stale Ids leave no gaps.
              position++;
            }
          }
        }
      }
    }

    /// <summary>
    /// Saves the sorting of the children.
    /// </summary>
    protected virtual void SaveSorting()
    {
      if (this.ViewModel.CanSort && this.Id != Guid.Empty
        && this.IsLoaded && this.Children != null && this.Children.Count > 1)
      {
        // Children with an empty Id are left out, so they cannot be ordered and fall behind the
        // saved ones on the next load.
        var idList = this.Children.Where(item => item.Id != Guid.Empty).Select(item => item.Id).ToList();
        this.SetSorting(this.Tag as IBaseElement, idList);
        // The sort order is stored with the project, so any change marks the active project as
        // modified.
        ProjectManagerComponentAccess.ProjectManager.ActiveProject.IsProjectDirty = true;
      }
    }

    /// <summary>
    /// Clears the sorting of the children.
    /// </summary>
    protected virtual void ClearSorting()
    {
      if (ViewModel.CanSort && this.Id != Guid.Empty)
      {
        // Storing null removes the saved order for this node, so the next load keeps the order in
        // which the children were created.
        this.SetSorting(this.Tag as IBaseElement, null);
        ProjectManagerComponentAccess.ProjectManager.ActiveProject.IsProjectDirty = true;
      }
    }

    /// <summary>
    /// Gets the stored order of the children of an element.
    /// </summary>
    /// <param name="owner">The element whose children are ordered.</param>
    /// <returns>The ids of the children in their stored order, or <c>null</c> if none is stored.</returns>
    protected virtual IList<Guid> GetSorting(IBaseElement owner)
    {
      return null;
    }

    /// <summary>
    /// Stores the order of the children of an element; <c>null</c> clears it.
    /// </summary>
    /// <param name="owner">The element whose children are ordered.</param>
    /// <param name="children">The ids of the children in their order.</param>
    protected virtual void SetSorting(IBaseElement owner, IList<Guid> children)
    {
    }
    #endregion

    #region constructors and destructor

    /// <summary>
    /// Initializes a new instance of class <see cref="TreeNode"/>.
    /// </summary>
    /// <param name="viewModel">The view model.</param>
    /// <exception cref="ArgumentNullException"><paramref name="viewModel"/> is <b>null</b>.</exception>
    public TreeNode(IViewModel viewModel)
    {
      // A root node takes its view model directly; a child node takes its view model from its
      // owner.
      if (viewModel == null)
      {
        throw new ArgumentNullException("viewModel");
      }

      this.ViewModel = viewModel;
    }

    /// <summary>
    /// Initializes a new instance of class <see cref="TreeNode"/>.
    /// </summary>
    /// <param name="owner">The owner.</param>
    /// <exception cref="ArgumentNullException"><paramref name="owner"/> is <b>null</b>.</exception>
    public TreeNode(ITreeNode owner)
    {
      if (owner == null)
      {
        throw new ArgumentNullException("owner");
      }

      this.Owner = owner;
      // The child shares its owner's view model, so the owner's view model must already be set
      // when the child is created.
      this.ViewModel = owner.ViewModel;
    }

    /// <summary>
    /// Finalizes an instance of the <see cref="TreeNode"/> class.
    /// </summary>
    ~TreeNode()
    {
      this.Dispose(false);
    }

    #endregion

    #region PropertyChanged event raisers
    /// <summary>
    /// Raises the <see cref="PropertyChanged" /> event for a specific property.
    /// </summary>
    /// <param name="propertyName">Name of the property.</param>
    protected void OnPropertyChanged(string propertyName)
    {
      if (this.PropertyChanged != null)
      {
        this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    #endregion

    #region IDisposable implementation

    /// <summary>
    /// Gets whether this instance is disposed.
    /// </summary>
    /// <value><c>true</c> if this instance is disposed; otherwise, <c>false</c>.</value>
    public bool IsDisposed { get; private set; }

    /// <summary>
    /// Disposes this instance.
    /// </summary>
    public void Dispose()
    {
      if (!this.IsDisposed)
      {
        this.IsDisposed = true;
        this.Dispose(true);

        GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// Disposes this instance.
    /// </summary>
    /// <param name="disposing">if set to <c>true</c> free managed resources as well.</param>
    protected virtual void Dispose(bool disposing)
    {
      // Only loaded nodes release their children and their ViewModel and Owner references; an
      // unloaded node keeps its references after Dispose.
      if (this.IsLoaded)
      {
        if (disposing)
        {
          this.UnloadChildren();
          this.ViewModel = null;
          this.Owner = null;
        }
      }
    }
    #endregion

    #region ITreeNode implementation

    /// <summary>
    /// Gets whether cut action can be executed.
    /// </summary>
    /// <value><c>true</c> if cut action can be executed, otherwise <c>false</c></value>
    public virtual bool CanCut
    {
      get { return false; }
    }

    /// <summary>
    /// Gets whether copy action can be executed.
    /// </summary>
    /// <value><c>true</c> if copy action can be executed, otherwise <c>false</c></value>
    public virtual bool CanCopy
    {
      get { return false; }
    }

    /// <summary>
    /// Gets whether paste action can be executed.
    /// </summary>
    /// <value><c>true</c> if paste action can be executed, otherwise <c>false</c></value>
    public virtual bool CanPaste
    {
      get { return false; }
    }

    /// <summary>
    /// Gets whether rename action can be executed.
    /// </summary>
    /// <value><c>true</c> if rename action can be executed, otherwise <c>false</c></value>
    public virtual bool CanRename
    {
      get { return false; }
    }

    /// <summary>
    /// Gets whether delete action can be executed.
    /// </summary>
    /// <value><c>true</c> if delete action can be executed, otherwise <c>false</c></value>
    public virtual bool CanDelete
    {
      get { return false; }
    }

    /// <summary>
    /// Gets whether this node uses the default context menu of its ViewModel.
    /// The default value is <b>true</b> and it should not overridden in most cases.
    /// </summary>
    /// <value><c>true</c> if this node uses the default context menu, otherwise <c>false</c></value>
    public virtual bool HasDefaultMenu
    {
      get { return true; }
    }

    /// <summary>
    /// Modifies a context menu.
    /// </summary>
    /// <param name="contextMenuItems">The context menu items.</param>
    public virtual void ModifyContextMenu(ItemCollection contextMenuItems)
    {
    }

    /// <summary>
    /// Moves this element up one position within the list of its parents children elements.
    /// </summary>
    public virtual void MoveUp()
    {
      // Root nodes have no owner and cannot be moved. The cast requires the owner to be a
      // TreeNode.
      if (this.Owner == null)
      {
        return;
      }

      ((TreeNode)this.Owner).MoveUpChild(this);
    }

    /// <summary>
    /// Moves the up the child.
    /// </summary>
    /// <param name="child">The child.</param>
    /// <exception cref="ArgumentNullException"><paramref name="child"/> is <b>null</b>.</exception>
    protected virtual void MoveUpChild(TreeNode child)
    {
      if (child == null)
      {
        throw new ArgumentNullException("child");
      }

      // A node that is unloaded or has fewer than two children is left unchanged, and no sorting
      // is saved for it.
      if (!this.IsLoaded || this.Children == null || this.Children.Count < 2)
      {
        return;
      }

      var index = this.Children.IndexOf(child);
      // IndexOf gives -1 for a non-child and 0 for the first child; both are ignored.
      if (index > 0)
      {
        this.Children.Move(index, index - 1);
        this.SaveSorting();
      }
    }

    /// <summary>
    /// Moves this element down one position within the list of its parents children elements.
    /// </summary>
    public virtual void MoveDown()
    {
      if (this.Owner == null)
      {
        return;
      }

      ((TreeNode)this.Owner).MoveDownChild(this);
    }

    /// <summary>
    /// Moves the child down.
    /// </summary>
    /// <param name="child">The child.</param>
    /// <exception cref="ArgumentNullException"><paramref name="child"/> is <b>null</b>.</exception>
    protected virtual void MoveDownChild(TreeNode child)
    {
      if (child == null)
      {
        throw new ArgumentNullException("child");
      }

      // Same guard as MoveUpChild.
      if (!this.IsLoaded || this.Children == null || this.Children.Count < 2)
      {
        return;
      }

      var index = this.Children.IndexOf(child);
      // IndexOf gives -1 for a non-child and Count - 1 for the last child; both are ignored.
      if (index >= 0 && index < (this.Children.Count - 1))
      {
        this.Children.Move(index, index + 1);
        // Each single-step move saves the whole order at once.
        this.SaveSorting();
      }
    }

    /// <summary>
    /// Sorts the feature children elements by their display name.
    /// </summary>
    public virtual void SortChildren()
    {
      if (this.IsLoaded && this.Children != null && this.Children.Count > 1)
      {
        // A new collection is assigned instead of moving items, so PropertyChanged for Children
        // tells the bindings to pick up the new list.
        this.Children = new ObservableCollection<ITreeNode>(this.Children.OrderBy(item => item.DisplayName));
        this.OnPropertyChanged("Children");
        // Sorting by name drops the saved manual order, so a later load does not undo the
        // alphabetical order.
        this.ClearSorting();
      }
    }

    /// <summary>
    /// Deletes the selected elements.
    /// </summary>
    public virtual void Delete()
    {
    }

    /// <summary>
    /// Pastes the selected elements.
    /// </summary>
    public virtual void Paste()
    {
    }

    /// <summary>
    /// Implements the PreviewKeyDown event handler of the view model.
    /// </summary>
    /// <param name="e">The event arguments.</param>
    public virtual void PreviewKeyDown(KeyEventArgs e)
    {
    }

    /// <summary>
    /// Executes the default action.
    /// </summary>
    public virtual void ExecuteDefault()
    {
    }

    /// <summary>
    /// Gets the drag action.
    /// </summary>
    /// <value>The drag action.</value>
    public virtual DragDropEffects GetDragAction()
    {
      // Nodes allow every drag effect by default, while DragOver refuses drops unless it is
      // overridden.
      return DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link | DragDropEffects.Scroll;
    }

    /// <summary>
    /// Called when the node receives an drag over event.
    /// </summary>
    /// <param name="e">Event arguments for drag and drop events.</param>
    public virtual void DragOver(DragEventArgs e)
    {
      // Marking the event handled keeps the drag-over from reaching parent elements, which could
      // otherwise allow the drop.
      e.Effects = DragDropEffects.None;
      e.Handled = true;
    }

    /// <summary>
    /// Called when the node receives an drop event.
    /// </summary>
    /// <param name="e">Event arguments for drag and drop events.</param>
    public virtual void Drop(DragEventArgs e)
    {
      e.Handled = true;
    }

    /// <summary>
    /// Locates the specified element in the feature elements.
    /// </summary>
    /// <param name="element">The element.</param>
    /// <param name="exactMatch">if set to <c>true</c> the element must match exactly, otherwise derived instances are located as well.</param>
    /// <returns>The view model of the element or <c>null</c> if not found.</returns>
    /// <exception cref="ArgumentNullException"><paramref name="element"/> is <b>null</b>.</exception>
    public virtual ITreeNode LocateElement(object element, bool exactMatch)
    {
      // The search covers only loaded children, so elements under collapsed or unloaded nodes are
      // not found. Children must not be null here.
      element.IfArgumentNull("element");

      foreach (ITreeNode child in this.Children)
      {
        var node = child.LocateElement(element, exactMatch);
        if (node != null)
        {
          return node;
        }
      }
      return null;
    }

    #endregion
  }
}
