// Stand-in for the DevExpress WPF controls (DevExpress.Xpf.Grid): the table and tree-list views,
// the tree-list nodes and the data that a cell template gets. A view draws its rows in the plainest
// way (one line per row, a cell per column, a scroll bar when needed); a click selects, Ctrl+click
// adds or takes out, a double click raises RowDoubleClick. The tree-list view builds its nodes from
// the bound items and their child collections and keeps them in step, expands, collapses,
// selects, focuses and edits them, and raises the events that go with each. When its first rows
// are built, it focuses and selects the first one as a click does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using DevExpress.Utils;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid.TreeList;

namespace DevExpress.Xpf.Grid
{
  using CellGrid = System.Windows.Controls.Grid;

  public abstract class DataViewBase : Control
  {
    private readonly Border header = new Border { BorderBrush = SystemColors.ControlDarkBrush };
    private readonly StackPanel rowsPanel = new StackPanel();
    private readonly ScrollViewer scrollViewer;
    private DataControlBase dataControl;

    protected DataViewBase()
    {
      StackPanel content = new StackPanel { Children = { header, rowsPanel } };
      CellGrid.SetIsSharedSizeScope(content, true);
      scrollViewer = new ScrollViewer
      {
        Content = content,
        Background = SystemColors.WindowBrush,
        HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
        VerticalScrollBarVisibility = ScrollBarVisibility.Auto
      };
      AddVisualChild(scrollViewer);
    }

    public event EventHandler<RowDoubleClickEventArgs> RowDoubleClick;

    /// <summary>The control whose items the view draws; setting it takes its items.</summary>
    internal DataControlBase DataControl
    {
      get { return dataControl; }
      set
      {
        dataControl = value;
        OnItemsSourceChanged();
      }
    }

    /// <summary>Counts the rebuilds of the rows; a row built before the last one is built again.</summary>
    internal int Generation { get; private set; }

    protected override int VisualChildrenCount
    {
      get { return 1; }
    }

    protected override Visual GetVisualChild(int index)
    {
      return scrollViewer;
    }

    /// <summary>The items of the control.</summary>
    internal IEnumerable Items { get; private set; }

    /// <summary>Takes the items of the control and follows their changes.</summary>
    internal void OnItemsSourceChanged()
    {
      if (Items is INotifyCollectionChanged oldItems)
      {
        oldItems.CollectionChanged -= Items_CollectionChanged;
      }
      Items = DataControl?.ItemsSource as IEnumerable;
      if (Items is INotifyCollectionChanged newItems)
      {
        newItems.CollectionChanged += Items_CollectionChanged;
      }
      OnItemsChanged();
    }

    /// <summary>Brings the rows in line with the items.</summary>
    internal abstract void OnItemsChanged();

    private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      OnItemsChanged();
    }

    /// <summary>The rows to draw, in order.</summary>
    internal abstract IEnumerable<RowPresenter> GetRows();

    internal abstract bool IsSelectedRow(RowPresenter row);

    internal abstract bool IsFocusedRow(RowPresenter row);

    internal abstract void OnRowMouseDown(RowPresenter row, MouseButtonEventArgs e);

    internal virtual void OnRowMouseUp(RowPresenter row, MouseButtonEventArgs e)
    {
    }

    internal void RaiseRowDoubleClick(GridViewHitInfoBase hitInfo)
    {
      RowDoubleClick?.Invoke(this, new RowDoubleClickEventArgs(hitInfo));
    }

    /// <summary>
    /// Draws the header (when a column has one) and the rows again; with <paramref name="refresh"/>
    /// every row is built anew. Rows that are drawn already and in the same order stay as they are.
    /// While the control holds back updates, EndDataUpdate draws them.
    /// </summary>
    internal void Redraw(bool refresh = false)
    {
      if (refresh)
      {
        Generation++;
      }
      if (DataControl == null || DataControl.IsUpdateLocked)
      {
        return;
      }

      bool hasHeader = DataControl.DrawnColumns.Any(column => column.Header != null);
      header.Child = hasHeader ? CreateCells(column => new TextBlock { Text = Convert.ToString(column.Header), FontWeight = FontWeights.Bold, Margin = new Thickness(3, 1, 3, 1) }) : null;
      header.BorderThickness = new Thickness(0, 0, 0, hasHeader ? 1 : 0);
      List<RowPresenter> rows = GetRows().ToList();
      if (!rows.SequenceEqual(rowsPanel.Children.OfType<RowPresenter>()))
      {
        rowsPanel.Children.Clear();
        rows.ForEach(row => rowsPanel.Children.Add(row));
      }
      UpdateRows();
    }

    /// <summary>Shows which rows are selected and which is focused, and the expand toggles.</summary>
    internal void UpdateRows()
    {
      foreach (RowPresenter row in rowsPanel.Children.OfType<RowPresenter>())
      {
        bool selected = IsSelectedRow(row);
        row.Background = selected ? SystemColors.HighlightBrush : Brushes.Transparent;
        TextElement.SetForeground(row, selected ? SystemColors.HighlightTextBrush : SystemColors.WindowTextBrush);
        row.BorderBrush = IsFocusedRow(row) ? SystemColors.ControlDarkDarkBrush : Brushes.Transparent;
        row.UpdateToggle();
      }
    }

    internal bool IsDrawn(RowPresenter row)
    {
      return row != null && row.Parent == rowsPanel;
    }

    /// <summary>The row that holds the element, walking up from it; null outside the rows.</summary>
    internal RowPresenter FindRow(DependencyObject element)
    {
      for (; element != null; element = element is Visual || element is Visual3D ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element))
      {
        if (element is RowPresenter row && row.View == this)
        {
          return row;
        }
      }
      return null;
    }

    /// <summary>One grid cell per column, sized alike in every row by shared size groups.</summary>
    internal CellGrid CreateCells(Func<ColumnBase, FrameworkElement> createCell)
    {
      CellGrid cells = new CellGrid();
      foreach (ColumnBase column in DataControl.DrawnColumns)
      {
        int index = cells.ColumnDefinitions.Count;
        cells.ColumnDefinitions.Add(new ColumnDefinition
        {
          Width = double.IsNaN(column.Width) ? GridLength.Auto : new GridLength(column.Width),
          SharedSizeGroup = "Column" + index
        });
        FrameworkElement cell = createCell(column);
        CellGrid.SetColumn(cell, index);
        cells.Children.Add(cell);
      }
      return cells;
    }

    /// <summary>
    /// A cell of the row: the column's cell template with a <see cref="GridCellData"/> as data,
    /// or else a text editor that shows the row's field.
    /// </summary>
    internal static FrameworkElement CreateCell(ColumnBase column, object row)
    {
      if (column.CellTemplate != null)
      {
        return new ContentPresenter { Content = new GridCellData(row, GetFieldValue(row, column.FieldName)), ContentTemplate = column.CellTemplate, Margin = new Thickness(2, 1, 2, 1) };
      }
      TextEdit edit = new TextEdit { Margin = new Thickness(3, 1, 3, 1) };
      edit.SetBinding(TextEdit.EditValueProperty, new Binding(column.FieldName ?? string.Empty) { Source = row, Mode = BindingMode.OneWay });
      return edit;
    }

    /// <summary>The value of the row's property that the field names; the row itself for no field.</summary>
    internal static object GetFieldValue(object row, string fieldName)
    {
      if (string.IsNullOrEmpty(fieldName))
      {
        return row;
      }
      return row?.GetType().GetProperty(fieldName)?.GetValue(row, null);
    }
  }

  public class TableView : DataViewBase
  {
    public static readonly DependencyProperty ShowGroupPanelProperty =
      DependencyProperty.Register("ShowGroupPanel", typeof(bool), typeof(TableView), new PropertyMetadata(true));

    public static readonly DependencyProperty ShowAutoFilterRowProperty =
      DependencyProperty.Register("ShowAutoFilterRow", typeof(bool), typeof(TableView), new PropertyMetadata(false));

    public static readonly DependencyProperty UseLightweightTemplatesProperty =
      DependencyProperty.Register("UseLightweightTemplates", typeof(UseLightweightTemplates), typeof(TableView), new PropertyMetadata(UseLightweightTemplates.None));

    public static readonly DependencyProperty AutoWidthProperty =
      DependencyProperty.Register("AutoWidth", typeof(bool), typeof(TableView), new PropertyMetadata(false));

    public static readonly DependencyProperty ShowIndicatorProperty =
      DependencyProperty.Register("ShowIndicator", typeof(bool), typeof(TableView), new PropertyMetadata(true));

    private GridControl GridControl
    {
      get { return DataControl as GridControl; }
    }

    internal override void OnItemsChanged()
    {
      GridControl?.KeepSelection(Items);
      Redraw();
    }

    internal override IEnumerable<RowPresenter> GetRows()
    {
      int rowHandle = 0;
      foreach (object item in Items ?? Enumerable.Empty<object>())
      {
        yield return new RowPresenter(this, item, null, rowHandle++);
      }
    }

    internal override bool IsSelectedRow(RowPresenter row)
    {
      return DataControl.SelectedItems.Contains(row.Row);
    }

    internal override bool IsFocusedRow(RowPresenter row)
    {
      return Equals(DataControl.CurrentItem, row.Row);
    }

    internal override void OnRowMouseDown(RowPresenter row, MouseButtonEventArgs e)
    {
      Focus();
      if (e.ClickCount == 2)
      {
        RaiseRowDoubleClick(new TableViewHitInfo(row.RowHandle));
        return;
      }
      DataControl.CurrentItem = row.Row;
      GridControl?.SelectRow(row.Row, (Keyboard.Modifiers & ModifierKeys.Control) != 0);
    }
  }

  public class TreeListView : DataViewBase
  {
    private readonly List<TreeListNode> selectedNodes = new List<TreeListNode>();
    private string childNodesPath;
    private TreeListNode focusedNode;
    private TreeListNode pressedNode;
    private TreeListNode editingNode;
    private string editingFieldName;
    private int lastRowHandle;
    private int syncDepth;
    private int selectionLock;
    private bool selectionChangedPending;
    private bool committing;

    public TreeListView()
    {
      AddHandler(KeyDownEvent, new KeyEventHandler(Editor_KeyDown), true);
    }

    public IList<TreeListNode> Nodes { get; } = new List<TreeListNode>();

    /// <summary>The name of the property that holds an item's child items.</summary>
    public string ChildNodesPath
    {
      get { return childNodesPath; }
      set
      {
        SyncNodes(Nodes, null, null);
        childNodesPath = value;
        OnItemsChanged();
      }
    }

    public TreeListNode FocusedNode
    {
      get { return focusedNode; }
      set
      {
        if (focusedNode != value)
        {
          focusedNode = value;
          UpdateRows();
          if (IsDrawn(value?.Presenter))
          {
            value.Presenter.BringIntoView();
          }
          FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs());
        }
      }
    }

    public object FocusedRow
    {
      get { return FocusedNode?.Content; }
    }

    public IList SelectedRows
    {
      get { return selectedNodes.Select(node => node.Content).ToList(); }
    }

    /// <summary>Whether ShowEditor may open the editor.</summary>
    public bool AllowEditing { get; set; }

    public bool ShowFocusedRectangle { get; set; }

    public bool IsEditing { get; private set; }

    public BaseEdit ActiveEditor { get; private set; }

    public event TreeListSelectionChangedEventHandler SelectionChanged;
    public event EventHandler<FocusedRowChangedEventArgs> FocusedRowChanged;
    public event EventHandler<TreeListNodeAllowEventArgs> NodeExpanding;
    public event EventHandler<TreeListNodeEventArgs> NodeExpanded;
    public event EventHandler<TreeListNodeAllowEventArgs> NodeCollapsing;
    public event EventHandler<TreeListNodeEventArgs> NodeCollapsed;
    public event EventHandler<TreeListShowingEditorEventArgs> ShowingEditor;
    public event EventHandler<TreeListCellValidationEventArgs> ValidateCell;
    public event EventHandler<TreeListNodeValidationEventArgs> ValidateNode;
    public event EventHandler<TreeListEditorEventArgs> HiddenEditor;

    public TreeListNode GetNodeByContent(object content)
    {
      return AllNodes().FirstOrDefault(node => Equals(node.Content, content));
    }

    public TreeListNode GetNodeByRowHandle(int rowHandle)
    {
      return AllNodes().FirstOrDefault(node => node.RowHandle == rowHandle);
    }

    public int GetRowHandleByTreeElement(DependencyObject element)
    {
      return FindRow(element)?.RowHandle ?? DataControlBase.InvalidRowHandle;
    }

    public int GetRowHandleByMouseEventArgs(MouseEventArgs e)
    {
      return GetRowHandleByTreeElement(e.OriginalSource as DependencyObject);
    }

    public TreeListViewHitInfo CalcHitInfo(DependencyObject element)
    {
      int rowHandle = GetRowHandleByTreeElement(element);
      bool inRow = rowHandle != DataControlBase.InvalidRowHandle;
      return new TreeListViewHitInfo(rowHandle, inRow, inRow ? TreeListViewHitTest.RowCell : TreeListViewHitTest.None);
    }

    public void ExpandNode(int rowHandle)
    {
      TreeListNode node = GetNodeByRowHandle(rowHandle);
      if (node != null)
      {
        node.IsExpanded = true;
      }
    }

    /// <summary>The columns are sized to their content on every layout, so they always fit.</summary>
    public void BestFitColumns() { }

    public void SelectNode(TreeListNode node)
    {
      if (!selectedNodes.Contains(node))
      {
        selectedNodes.Add(node);
        OnSelectionChanged();
      }
    }

    public void SelectNode(int rowHandle)
    {
      TreeListNode node = GetNodeByRowHandle(rowHandle);
      if (node != null)
      {
        SelectNode(node);
      }
    }

    public void UnselectNode(TreeListNode node)
    {
      if (selectedNodes.Remove(node))
      {
        OnSelectionChanged();
      }
    }

    public void ClearSelection()
    {
      if (selectedNodes.Count > 0)
      {
        selectedNodes.Clear();
        OnSelectionChanged();
      }
    }

    public TreeListNode[] GetSelectedNodes()
    {
      return selectedNodes.ToArray();
    }

    public bool IsRowSelected(int rowHandle)
    {
      return selectedNodes.Any(node => node.RowHandle == rowHandle);
    }

    /// <summary>
    /// Opens the editor of the focused node's first cell, if editing is allowed and the row is
    /// drawn: raises ShowingEditor, then shows the node's field in a text box.
    /// </summary>
    public void ShowEditor()
    {
      TextEdit editor = IsDrawn(focusedNode?.Presenter) ? focusedNode.Presenter.FindEditor() : null;
      if (IsEditing || !AllowEditing || editor == null)
      {
        return;
      }

      ShowingEditor?.Invoke(this, new TreeListShowingEditorEventArgs(focusedNode));
      editingNode = focusedNode;
      editingFieldName = DataControl.DrawnColumns.First().FieldName;
      ActiveEditor = editor;
      IsEditing = true;
      editor.ShowEditCore(Convert.ToString(GetFieldValue(editingNode.Content, editingFieldName)));
    }

    /// <summary>
    /// Raises ValidateCell and ValidateNode, writes a changed text to the node's field and closes
    /// the editor. When the field refuses the value by throwing, the editor stays open and the
    /// result is false.
    /// </summary>
    public bool CommitEditing()
    {
      if (!IsEditing || committing)
      {
        return true;
      }

      committing = true;
      try
      {
        ValidateCell?.Invoke(this, new TreeListCellValidationEventArgs());
        ValidateNode?.Invoke(this, new TreeListNodeValidationEventArgs());
        object content = editingNode.Content;
        PropertyInfo field = string.IsNullOrEmpty(editingFieldName) ? null : content.GetType().GetProperty(editingFieldName);
        string text = ((TextEdit)ActiveEditor).EditText;
        if (field != null && !Equals(field.GetValue(content, null), text))
        {
          field.SetValue(content, text, null);
        }
      }
      catch (TargetInvocationException)
      {
        return false;
      }
      finally
      {
        committing = false;
      }
      HideEditor();
      return true;
    }

    /// <summary>Closes the editor without writing its text.</summary>
    public void CancelRowEdit()
    {
      if (IsEditing)
      {
        HideEditor();
      }
    }

    internal void BeginSelection()
    {
      selectionLock++;
    }

    internal void EndSelection()
    {
      if (selectionLock > 0 && --selectionLock == 0 && selectionChangedPending)
      {
        selectionChangedPending = false;
        SelectionChanged?.Invoke(this, new TreeListSelectionChangedEventArgs());
      }
    }

    /// <summary>Expands or collapses the node, raising NodeExpanding and NodeExpanded or NodeCollapsing and NodeCollapsed.</summary>
    internal void SetExpanded(TreeListNode node, bool expanded)
    {
      if (node.IsExpanded == expanded)
      {
        return;
      }
      if (expanded)
      {
        NodeExpanding?.Invoke(this, new TreeListNodeAllowEventArgs(node));
      }
      else
      {
        NodeCollapsing?.Invoke(this, new TreeListNodeAllowEventArgs(node));
      }
      // A handler that already did the change has raised the events that follow it.
      if (node.IsExpanded == expanded)
      {
        return;
      }

      node.SetExpandedState(expanded);
      Redraw();
      if (expanded)
      {
        NodeExpanded?.Invoke(this, new TreeListNodeEventArgs(node));
      }
      else
      {
        NodeCollapsed?.Invoke(this, new TreeListNodeEventArgs(node));
      }
    }

    internal override void OnItemsChanged()
    {
      SyncNodes(Nodes, Items, null);
    }

    /// <summary>
    /// Brings the nodes in line with the items: a node is kept for an item that still has one,
    /// made for a new item and let go (with its children) for an item that is gone. A node that
    /// goes leaves the selection; when the focused or edited node goes, the focus moves to
    /// <paramref name="parent"/> and the editor closes.
    /// </summary>
    internal void SyncNodes(IList<TreeListNode> nodes, IEnumerable contents, TreeListNode parent)
    {
      List<TreeListNode> oldNodes = new List<TreeListNode>(nodes);
      int selectedCount = selectedNodes.Count;
      syncDepth++;
      nodes.Clear();
      foreach (object content in contents ?? Enumerable.Empty<object>())
      {
        int index = oldNodes.FindIndex(node => Equals(node.Content, content));
        if (index >= 0)
        {
          nodes.Add(oldNodes[index]);
          oldNodes.RemoveAt(index);
        }
        else
        {
          TreeListNode node = new TreeListNode(this, content, parent, ++lastRowHandle);
          nodes.Add(node);
          node.Attach();
        }
      }
      oldNodes.ForEach(Detach);
      syncDepth--;

      if (editingNode != null && editingNode.IsDetached)
      {
        CancelRowEdit();
      }
      if (focusedNode != null && focusedNode.IsDetached)
      {
        FocusedNode = parent;
      }
      if (selectedNodes.Count != selectedCount)
      {
        OnSelectionChanged();
      }
      if (syncDepth == 0)
      {
        Redraw();
      }
      // The first rows built, with none focused, get the first one focused and selected.
      if (parent == null && focusedNode == null && nodes.Count > 0)
      {
        FocusFirstRow();
      }
    }

    internal override IEnumerable<RowPresenter> GetRows()
    {
      foreach (TreeListNode node in VisibleNodes(Nodes))
      {
        if (node.Presenter == null || node.Presenter.Generation != Generation)
        {
          node.Presenter = new RowPresenter(this, node.Content, node, node.RowHandle);
        }
        yield return node.Presenter;
      }
    }

    internal override bool IsSelectedRow(RowPresenter row)
    {
      return selectedNodes.Contains(row.Node);
    }

    internal override bool IsFocusedRow(RowPresenter row)
    {
      return ShowFocusedRectangle && row.Node == focusedNode;
    }

    /// <summary>
    /// A click first commits an open editor (and goes no further if that fails), then focuses the
    /// view so that keys reach it. A double click raises RowDoubleClick. A click selects the row
    /// alone and Ctrl+click adds it or takes it out; a click on a row that is already selected
    /// keeps the selection until the button is released, so a selection of several rows can be
    /// dragged.
    /// </summary>
    internal override void OnRowMouseDown(RowPresenter row, MouseButtonEventArgs e)
    {
      if (!CommitEditing())
      {
        e.Handled = true;
        return;
      }
      Focus();
      if (e.ClickCount == 2)
      {
        RaiseRowDoubleClick(CalcHitInfo(e.OriginalSource as DependencyObject));
        return;
      }

      pressedNode = null;
      if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
      {
        if (selectedNodes.Contains(row.Node))
        {
          UnselectNode(row.Node);
        }
        else
        {
          SelectNode(row.Node);
        }
      }
      else if (selectedNodes.Contains(row.Node))
      {
        pressedNode = row.Node;
      }
      else
      {
        SelectOnly(row.Node);
      }
      FocusedNode = row.Node;
    }

    internal override void OnRowMouseUp(RowPresenter row, MouseButtonEventArgs e)
    {
      if (pressedNode == row.Node && selectedNodes.Count > 1)
      {
        SelectOnly(row.Node);
      }
      pressedNode = null;
    }

    private void SelectOnly(TreeListNode node)
    {
      BeginSelection();
      ClearSelection();
      SelectNode(node);
      EndSelection();
    }

    /// <summary>
    /// As a click on the first row: the view takes the keyboard focus (once it is loaded, if it is
    /// not yet), and the row is selected alone and focused, raising SelectionChanged and FocusedRowChanged.
    /// </summary>
    private void FocusFirstRow()
    {
      if (IsLoaded)
      {
        Focus();
      }
      else
      {
        Loaded -= View_Loaded;
        Loaded += View_Loaded;
      }
      SelectOnly(Nodes[0]);
      FocusedNode = Nodes[0];
    }

    private void View_Loaded(object sender, RoutedEventArgs e)
    {
      Loaded -= View_Loaded;
      Focus();
    }

    private void OnSelectionChanged()
    {
      UpdateRows();
      if (selectionLock > 0)
      {
        selectionChangedPending = true;
      }
      else
      {
        SelectionChanged?.Invoke(this, new TreeListSelectionChangedEventArgs());
      }
    }

    /// <summary>Enter in the editor commits it, Escape closes it unchanged.</summary>
    private void Editor_KeyDown(object sender, KeyEventArgs e)
    {
      if (IsEditing && e.Key == Key.Enter)
      {
        CommitEditing();
        e.Handled = true;
      }
      else if (IsEditing && e.Key == Key.Escape)
      {
        CancelRowEdit();
        e.Handled = true;
      }
    }

    /// <summary>Closes the editor, gives the keyboard focus back to the view if the editor had it, and raises HiddenEditor.</summary>
    private void HideEditor()
    {
      TreeListNode node = editingNode;
      TextEdit editor = (TextEdit)ActiveEditor;
      bool hadFocus = editor.IsKeyboardFocusWithin;
      IsEditing = false;
      ActiveEditor = null;
      editingNode = null;
      if (hadFocus)
      {
        Focus();
      }
      editor.HideEditCore();
      HiddenEditor?.Invoke(this, new TreeListEditorEventArgs(node));
    }

    private void Detach(TreeListNode node)
    {
      node.Detach();
      selectedNodes.Remove(node);
      foreach (TreeListNode child in node.Nodes)
      {
        Detach(child);
      }
    }

    private static IEnumerable<TreeListNode> VisibleNodes(IEnumerable<TreeListNode> nodes)
    {
      foreach (TreeListNode node in nodes)
      {
        yield return node;
        if (node.IsExpanded)
        {
          foreach (TreeListNode child in VisibleNodes(node.Nodes))
          {
            yield return child;
          }
        }
      }
    }

    private IEnumerable<TreeListNode> AllNodes()
    {
      var pending = new Stack<TreeListNode>(Nodes.Reverse());
      while (pending.Count > 0)
      {
        TreeListNode node = pending.Pop();
        yield return node;
        foreach (TreeListNode child in node.Nodes.Reverse())
        {
          pending.Push(child);
        }
      }
    }
  }

  /// <summary>
  /// A node of the tree list: one bound item, with a node for each item of its child collection
  /// (the property that the view's ChildNodesPath names), kept in step with that collection and
  /// with the item's notice that the property holds a new collection.
  /// </summary>
  public class TreeListNode
  {
    private readonly TreeListView view;
    private IEnumerable children;
    private bool isExpanded;
    private DefaultBoolean isExpandButtonVisible = DefaultBoolean.Default;

    internal TreeListNode(TreeListView view, object content, TreeListNode parentNode, int rowHandle)
    {
      this.view = view;
      Content = content;
      ParentNode = parentNode;
      RowHandle = rowHandle;
    }

    public object Content { get; }

    public int RowHandle { get; }

    public TreeListNode ParentNode { get; }

    public IList<TreeListNode> Nodes { get; } = new List<TreeListNode>();

    public bool HasChildren
    {
      get { return Nodes.Count > 0; }
    }

    public bool IsExpanded
    {
      get { return isExpanded; }
      set { view.SetExpanded(this, value); }
    }

    /// <summary>With Default the toggle shows unless the node is expanded and has no children.</summary>
    public DefaultBoolean IsExpandButtonVisible
    {
      get { return isExpandButtonVisible; }
      set
      {
        isExpandButtonVisible = value;
        Presenter?.UpdateToggle();
      }
    }

    internal int Level
    {
      get { return ParentNode == null ? 0 : ParentNode.Level + 1; }
    }

    internal bool IsDetached { get; private set; }

    internal RowPresenter Presenter { get; set; }

    internal void SetExpandedState(bool expanded)
    {
      isExpanded = expanded;
    }

    /// <summary>Follows the item and builds the nodes of its children.</summary>
    internal void Attach()
    {
      if (Content is INotifyPropertyChanged notifying)
      {
        notifying.PropertyChanged += Content_PropertyChanged;
      }
      BindChildren();
    }

    internal void Detach()
    {
      IsDetached = true;
      if (Content is INotifyPropertyChanged notifying)
      {
        notifying.PropertyChanged -= Content_PropertyChanged;
      }
      if (children is INotifyCollectionChanged oldChildren)
      {
        oldChildren.CollectionChanged -= Children_CollectionChanged;
      }
      children = null;
    }

    private void BindChildren()
    {
      if (children is INotifyCollectionChanged oldChildren)
      {
        oldChildren.CollectionChanged -= Children_CollectionChanged;
      }
      children = DataViewBase.GetFieldValue(Content, view.ChildNodesPath) as IEnumerable;
      if (string.IsNullOrEmpty(view.ChildNodesPath) || children is string)
      {
        children = null;
      }
      if (children is INotifyCollectionChanged newChildren)
      {
        newChildren.CollectionChanged += Children_CollectionChanged;
      }
      view.SyncNodes(Nodes, children, this);
    }

    private void Content_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == view.ChildNodesPath)
      {
        BindChildren();
      }
    }

    private void Children_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      view.SyncNodes(Nodes, children, this);
    }
  }

  /// <summary>The data of a cell template: the row (as RowData.Row) and the cell's value.</summary>
  public sealed class GridCellData
  {
    internal GridCellData(object row, object value)
    {
      RowData = new RowData(row);
      Value = value;
    }

    public RowData RowData { get; }

    public object Value { get; }
  }

  public sealed class RowData
  {
    internal RowData(object row)
    {
      Row = row;
    }

    public object Row { get; }
  }

  /// <summary>
  /// The drawn row: a cell per column and, in a tree list, an expand toggle indented by the
  /// node's level before them.
  /// </summary>
  internal sealed class RowPresenter : Border
  {
    private readonly TextBlock toggle;
    private readonly FrameworkElement firstCell;

    internal RowPresenter(DataViewBase view, object row, TreeListNode node, int rowHandle)
    {
      View = view;
      Row = row;
      Node = node;
      RowHandle = rowHandle;
      Generation = view.Generation;
      BorderThickness = new Thickness(1);

      CellGrid cells = view.CreateCells(column => DataViewBase.CreateCell(column, row));
      firstCell = cells.Children.Count > 0 ? (FrameworkElement)cells.Children[0] : null;
      DockPanel panel = new DockPanel();
      if (node != null)
      {
        toggle = new TextBlock { Width = 12, TextAlignment = TextAlignment.Center };
        toggle.MouseLeftButtonDown += (sender, e) =>
        {
          node.IsExpanded = !node.IsExpanded;
          e.Handled = true;
        };
        panel.Children.Add(toggle);
      }
      panel.Children.Add(cells);
      Child = panel;
      MouseLeftButtonDown += (sender, e) => view.OnRowMouseDown(this, e);
      MouseLeftButtonUp += (sender, e) => view.OnRowMouseUp(this, e);
    }

    internal DataViewBase View { get; }

    internal object Row { get; }

    internal TreeListNode Node { get; }

    internal int RowHandle { get; }

    internal int Generation { get; }

    internal void UpdateToggle()
    {
      if (toggle != null)
      {
        bool visible = Node.IsExpandButtonVisible == DefaultBoolean.True
          || (Node.IsExpandButtonVisible == DefaultBoolean.Default && (!Node.IsExpanded || Node.HasChildren));
        toggle.Text = Node.IsExpanded ? "\u2212" : "+";
        toggle.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
        toggle.Margin = new Thickness(Node.Level * 16, 1, 2, 1);
      }
    }

    /// <summary>The editor of the first cell: the element named PART_Editor in its cell template, or the cell's own text editor.</summary>
    internal TextEdit FindEditor()
    {
      if (firstCell is ContentPresenter presenter)
      {
        presenter.ApplyTemplate();
        return presenter.ContentTemplate.FindName("PART_Editor", presenter) as TextEdit;
      }
      return firstCell as TextEdit;
    }
  }
}
