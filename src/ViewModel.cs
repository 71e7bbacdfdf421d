using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.GuiFoundation.Navigation;

namespace torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl
{
  /// <summary>
  /// Defines a base implementation for a view model.
  /// </summary>
  /// <seealso cref="IViewModel"/>
  /// <developerdoc />
  public abstract class ViewModel : IViewModel
  {
    #region members
    /// <summary>
    /// Nesting depth of SuspendUpdate calls; updates count as suspended while it is above zero, so
    /// suspend and resume calls have to be paired.
    /// </summary>
    private int suspendUpdateCount;

    /// <summary>
    /// Gets the feature elements.
    /// </summary>
    /// <value>The feature elements.</value>
    public ObservableCollection<ITreeNode> Elements { get; protected set; }

    /// <summary>
    /// Occures when the selection changed.
    /// </summary>
    /// <currentdev />
    public event EventHandler SelectionChanged;

    /// <summary>
    /// Gets the currently selected elements.
    /// </summary>
    /// <value>The selected elements.</value>
    protected List<TreeNode> SelectedElementsInternal { get; set; }

    /// <summary>
    /// Gets or sets the currently selected elements.
    /// </summary>
    /// <value>The selected elements.</value>
    public IEnumerable<ITreeNode> SelectedElements
    {
      // The property is write-only; derived classes read the selection through
      // SelectedElementsInternal.
      set
      {
        // Null clears the selection instead of storing null, so SelectedElementsInternal is never
        // null after a set.
        if (value == null)
        {
          this.SelectedElementsInternal = new List<TreeNode>();
        }
        else
        {
          // Cast throws InvalidCastException when an element is not a TreeNode, and then the
          // previous selection stays in place.
          this.SelectedElementsInternal = value.Cast<TreeNode>().ToList();
        }
        // SelectionChanged is raised on every set, even when the new selection equals the old one.
        this.OnSelectionChanged();
      }
    }

    /// <summary>
    /// Gets whether the elements of thids view model can be sorted.
    /// </summary>
    /// <value>Is <b>true</b> if elements can be sorted, otherwise <b>false</b>.</value>
    public virtual bool CanSort
    {
      get { return false; }
    }

    /// <summary>
    /// Gets whether the elements can be reordered by dragging them.
    /// </summary>
    /// <value><c>true</c> if the elements can be reordered by dragging, otherwise <c>false</c>.</value>
    public virtual bool CanSortViaDragDrop
    {
      get { return false; }
    }

    /// <summary>
    /// Gets or sets the depth limit of the tree.
    /// </summary>
    /// <value>The depth limit of the tree.</value>
    public int MaxLevel { get; protected set; }

    /// <summary>
    /// Called when to which the elements of this view belong is shown.
    /// </summary>
    /// <currentdev />
    public virtual void GotFocus()
    {
    }

    /// <summary>
    /// Called when to which the elements of this view belong is hidden.
    /// </summary>
    /// <currentdev />
    public virtual void LostFocus()
    {
    }

    /// <summary>
    /// Called when to which the editor of this view will be shown.
    /// </summary>
    /// <currentdev />
    public virtual void ShowingEditor()
    {
    }

    /// <summary>
    /// Called when to which the editor of this view will be hidden.
    /// </summary>
    /// <currentdev />
    public virtual void HiddenEditor()
    {
    }

    /// <summary>
    /// Called when the selected elements changed.
    /// </summary>
    protected void OnSelectionChanged()
    {
      if (this.SelectionChanged != null)
      {
        this.SelectionChanged(this, EventArgs.Empty);
      }
    }
    #endregion

    #region constructors and destructor

    /// <summary>
    /// Initializes a new instance of class <see cref="ViewModel"/>.
    /// </summary>
    public ViewModel()
    {
      this.Elements = new ObservableCollection<ITreeNode>();
    }

    /// <summary>
    /// Finalizes an instance of the <see cref="ViewModel"/> class.
    /// </summary>
    ~ViewModel()
    {
      // The finalizer passes false, so the Elements collection is not touched during finalization.
      this.Dispose(false);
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
      // IsDisposed is set before Dispose(true) runs, so a second Dispose call does nothing, even
      // one made while disposal is still running.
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
      // Each root node is disposed before the collection is cleared, so the nodes can release
      // their own children first.
      if (disposing && this.Elements != null && this.Elements.Count > 0)
      {
        foreach (ITreeNode element in this.Elements)
        {
          element.Dispose();
        }
        this.Elements.Clear();
      }
    }
    #endregion

    #region IViewModel implementation
    /// <summary>
    /// Occures when the select of an element is requested.
    /// </summary>
    public event EventHandler SelectRequested;

    /// <summary>
    /// Occures when the editing of an element is  requested.
    /// </summary>
    public event EventHandler EditRequested;

    /// <summary>
    /// Occures when the expanding of an element is  requested.
    /// </summary>
    public event EventHandler ExpandRequested;

    /// <summary>
    /// Occures when the collaspsing of an element is  requested.
    /// </summary>
    public event EventHandler CollapseRequested;

    /// <summary>
    /// Occures when the update of the UI should be suspended.
    /// </summary>
    public event EventHandler SuspendUpdateRequested;

    /// <summary>
    /// Occures when the update of the UI should be resumed.
    /// </summary>
    public event EventHandler ResumeUpdateRequested;

    /// <summary>
    /// Requests to select an element.
    /// </summary>
    public void SelectElement(ITreeNode element)
    {
      // Raised with the element as sender instead of the view model, so handlers read the target
      // node from the sender argument.
      if (this.SelectRequested != null)
      {
        this.SelectRequested(element, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Requests to edit an element.
    /// </summary>
    public void EditElement(ITreeNode element)
    {
      if (this.EditRequested != null)
      {
        this.EditRequested(element, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Requests to expand an element.
    /// </summary>
    public void ExpandElement(ITreeNode element)
    {
      if (this.ExpandRequested != null)
      {
        this.ExpandRequested(element, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Requests to collapse an element.
    /// </summary>
    public void CollapseElement(ITreeNode element)
    {
      if (this.CollapseRequested != null)
      {
        this.CollapseRequested(element, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Gets whether update of the UI is temporary suspended.
    /// </summary>
    /// <value><c>true</c> if update was suspended, otherwise <c>false</c>.</value>
    public bool IsUpdateSuspended
    {
      // Example: after two SuspendUpdate calls and one ResumeUpdate the count is 1, so updates are
      // still suspended.
      get { return this.suspendUpdateCount > 0; }
      private set
      {
        if (value)
        {
          this.suspendUpdateCount++;
        }
        else
        {
          // The count is clamped at zero, so an extra ResumeUpdate cannot make the next
          // SuspendUpdate leave updates un-suspended.
          this.suspendUpdateCount--;
          if (this.suspendUpdateCount < 0)
          {
            this.suspendUpdateCount = 0;
          }
        }
      }
    }

    /// <summary>
    /// Requests to suspend the update of the UI.
    /// </summary>
    public void SuspendUpdate()
    {
      // The count changes before the event is raised, so handlers already see the new
      // IsUpdateSuspended value.
      this.IsUpdateSuspended = true;

      if (this.SuspendUpdateRequested != null)
      {
        this.SuspendUpdateRequested(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Requests to resume the update of the UI.
    /// </summary>
    /// <currentdev />
    public void ResumeUpdate()
    {
      // ResumeUpdateRequested is raised on every call, even when the count is still above zero
      // after the decrement.
      this.IsUpdateSuspended = false;

      if (this.ResumeUpdateRequested != null)
      {
        this.ResumeUpdateRequested(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Requests to resume the update of the UI and refreshes what the elements show if asked to.
    /// </summary>
    /// <param name="refresh">if set to <c>true</c> the shown names and images are refreshed from the model.</param>
    public void ResumeUpdate(bool refresh)
    {
      // The nodes are kept, so expanded nodes stay expanded; what they show is refreshed before
      // the update resumes, so the UI catches up once.
      if (refresh)
      {
        foreach (TreeNode element in this.Elements.OfType<TreeNode>())
        {
          element.RefreshShownData();
        }
      }
      this.ResumeUpdate();
    }

    /// <summary>
    /// Refreshes all elements from the model.
    /// </summary>
    public virtual void Refresh()
    {
      this.SuspendUpdate();
      foreach (ITreeNode element in this.Elements.ToList())
      {
        element.RefreshData();
      }
      this.ResumeUpdate();
    }

    /// <summary>
    /// Moves each selected element up one position.
    /// </summary>
    public virtual void MoveUpSelection()
    {
      if (this.SelectedElementsInternal == null)
      {
        return;
      }

      foreach (TreeNode element in this.SelectedElementsInternal.ToList())
      {
        element.MoveUp();
      }
    }

    /// <summary>
    /// Moves each selected element down one position, the lowest first.
    /// </summary>
    public virtual void MoveDownSelection()
    {
      if (this.SelectedElementsInternal == null)
      {
        return;
      }

      // The lowest is moved first, so neighbouring selected elements keep their order.
      foreach (TreeNode element in Enumerable.Reverse(this.SelectedElementsInternal.ToList()))
      {
        element.MoveDown();
      }
    }

    /// <summary>
    /// Sorts the children of each selected element by their display name.
    /// </summary>
    public virtual void Sort()
    {
      if (this.SelectedElementsInternal == null)
      {
        return;
      }

      foreach (TreeNode element in this.SelectedElementsInternal.ToList())
      {
        element.SortChildren();
      }
    }

    /// <summary>
    /// Gets whether cut action can be executed.
    /// </summary>
    /// <value><c>true</c> if cut action can be executed, otherwise <c>false</c></value>
    public virtual bool CanCut
    {
      get { return true; }
    }

    /// <summary>
    /// Gets whether copy action can be executed.
    /// </summary>
    /// <value><c>true</c> if copy action can be executed, otherwise <c>false</c></value>
    public virtual bool CanCopy
    {
      get { return true; }
    }

    /// <summary>
    /// Gets whether paste action can be executed.
    /// </summary>
    /// <value><c>true</c> if paste action can be executed, otherwise <c>false</c></value>
    public virtual bool CanPaste
    {
      get { return true; }
    }

    /// <summary>
    /// Gets whether cut action can be executed on the selected elements.
    /// </summary>
    /// <value><c>true</c> if cut action can be executed on the selected elements, otherwise <c>false</c></value>
    public virtual bool CanCutSelection
    {
      // The view model itself allows cut, copy and paste, but these selection checks are off until
      // a derived class turns them on.
      get { return false; }
    }

    /// <summary>
    /// Gets whether copy action can be executed on the selected elements.
    /// </summary>
    /// <value><c>true</c> if copy action can be executed on the selected elements, otherwise <c>false</c></value>
    public virtual bool CanCopySelection
    {
      get { return false; }
    }

    /// <summary>
    /// Gets whether paste action can be executed on the selected elements.
    /// </summary>
    /// <value><c>true</c> if paste action can be executed on the selected elements, otherwise <c>false</c></value>
    public virtual bool CanPasteSelection
    {
      get { return false; }
    }

    /// <summary>
    /// Gets whether delete action can be executed.
    /// </summary>
    /// <value><c>true</c> if delete action can be executed, otherwise <c>false</c></value>
    public virtual bool CanDeleteSelection
    {
      get { return false; }
    }

    /// <summary>
    /// Modifies a context menu.
    /// </summary>
    /// <param name="contextMenuItems">The context menu items.</param>
    /// <exception cref="ArgumentNullException"><paramref name="contextMenuItems"/> is <b>null</b>.</exception>
    public virtual void ModifyContextMenu(ItemCollection contextMenuItems)
    {
      // The base implementation only checks the argument; overrides that call it keep the same
      // null check.
      if (contextMenuItems == null)
      {
        throw new ArgumentNullException("contextMenuItems");
      }
    }

    /// <summary>
    /// Implements the PreviewKeyDown event handler of the view model.
    /// </summary>
    /// <param name="e">The event arguments.</param>
    public virtual void PreviewKeyDown(KeyEventArgs e)
    {
    }

    /// <summary>
    /// Executes the default action of an element.
    /// </summary>
    public virtual void ExecuteDefault(ITreeNode element)
    {
      element.ExecuteDefault();
    }

    /// <summary>
    /// Cuts the selected elements.
    /// </summary>
    public virtual void CutSelection()
    {
    }

    /// <summary>
    /// Copies the selected elements.
    /// </summary>
    public virtual void CopySelection()
    {
    }

    /// <summary>
    /// Pastes the selected elements.
    /// </summary>
    public virtual void PasteSelection()
    {
    }

    /// <summary>
    /// Gets the drag action.
    /// </summary>
    /// <value>The drag action.</value>
    public virtual DragDropEffects GetDragAction()
    {
      return DragDropEffects.None;
    }

    /// <summary>
    /// Gets the drag data object.
    /// </summary>
    public virtual DataObject GetDataObject()
    {
      // Returns an empty DataObject, never null, so drag code can use the result without a null
      // check.
      return new DataObject();
    }

    /// <summary>
    /// Called when the node receives an drag over event.
    /// </summary>
    /// <param name="e">Event arguments for drag and drop events.</param>
    public virtual void DragOver(DragEventArgs e)
    {
    }

    /// <summary>
    /// Called when the node receives an drop event.
    /// </summary>
    /// <param name="e">Event arguments for drag and drop events.</param>
    public virtual void Drop(DragEventArgs e)
    {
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
      // The search is depth-first in Elements order and returns the first match, so when an
      // element appears more than once the earliest node found wins.
      element.IfArgumentNull("element");

      foreach (ITreeNode child in this.Elements)
      {
        var node = child.LocateElement(element, exactMatch);
        if (node != null)
        {
          return node;
        }
      }
      return null;
    }

    /// <summary>
    /// Locates the element that a navigation history entry of this tree names.
    /// </summary>
    /// <param name="navigationElement">The navigation history entry.</param>
    /// <returns>The node of the element or <c>null</c> if not found.</returns>
    public virtual ITreeNode LocateByNavigationElement(NavigationElement navigationElement)
    {
      // Entries of other views name no element of this tree.
      TreeNodeNavigationElement treeNodeNavigationElement = navigationElement as TreeNodeNavigationElement;
      if (treeNodeNavigationElement == null || treeNodeNavigationElement.Element == null)
      {
        return null;
      }

      return this.LocateElement(treeNodeNavigationElement.Element, true);
    }
    #endregion
  }
}
