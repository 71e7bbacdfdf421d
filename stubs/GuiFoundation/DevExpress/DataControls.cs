// Stand-in for the DevExpress WPF controls (DevExpress.Xpf.Grid): the grid and tree-list
// controls, their columns and the enums they use. A control shows its view inside a border and
// hands it the bound items; the grid keeps its selection, the tree list's selection is its view's.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using DevExpress.Data.Filtering;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/grid", "DevExpress.Xpf.Grid")]

namespace DevExpress.Xpf.Grid
{
  /// <summary>
  /// Only Contains is defined in this stub, while the DevExpress enum also has values such as Like
  /// and Equals.
  /// </summary>
  public enum AutoFilterCondition { Contains }

  public enum UseLightweightTemplates { None }

  public abstract class DataControlBase : Control
  {
    public const int InvalidRowHandle = int.MinValue;

    public static readonly DependencyProperty ShowBorderProperty =
      DependencyProperty.Register("ShowBorder", typeof(bool), typeof(DataControlBase), new PropertyMetadata(true,
        (d, e) => ((DataControlBase)d).border.BorderThickness = new Thickness((bool)e.NewValue ? 1 : 0)));

    public static readonly DependencyProperty ItemsSourceProperty =
      DependencyProperty.Register("ItemsSource", typeof(object), typeof(DataControlBase), new PropertyMetadata(
        (d, e) => ((DataControlBase)d).View?.OnItemsSourceChanged()));

    public static readonly DependencyProperty ViewProperty =
      DependencyProperty.Register("View", typeof(DataViewBase), typeof(DataControlBase), new PropertyMetadata(
        (d, e) => ((DataControlBase)d).OnViewChanged((DataViewBase)e.OldValue, (DataViewBase)e.NewValue)));

    public static readonly DependencyProperty CurrentItemProperty =
      DependencyProperty.Register("CurrentItem", typeof(object), typeof(DataControlBase), new PropertyMetadata(
        (d, e) => ((DataControlBase)d).View?.UpdateRows()));

    /// <summary>
    /// The criteria are only stored here, and no rows are hidden by them, unlike DevExpress, where
    /// setting FilterCriteria filters the rows the control shows.
    /// </summary>
    public static readonly DependencyProperty FilterCriteriaProperty =
      DependencyProperty.Register("FilterCriteria", typeof(CriteriaOperator), typeof(DataControlBase));

    private readonly Border border = new Border { BorderBrush = SystemColors.ControlDarkBrush, BorderThickness = new Thickness(1) };
    private int updateLock;

    protected DataControlBase()
    {
      AddVisualChild(border);
    }

    public object ItemsSource
    {
      get { return GetValue(ItemsSourceProperty); }
      set { SetValue(ItemsSourceProperty, value); }
    }

    public DataViewBase View
    {
      get { return (DataViewBase)GetValue(ViewProperty); }
      set { SetValue(ViewProperty, value); }
    }

    public object CurrentItem
    {
      get { return GetValue(CurrentItemProperty); }
      set { SetValue(CurrentItemProperty, value); }
    }

    public CriteriaOperator FilterCriteria
    {
      get { return (CriteriaOperator)GetValue(FilterCriteriaProperty); }
      set { SetValue(FilterCriteriaProperty, value); }
    }

    public abstract IList SelectedItems { get; }

    /// <summary>The columns that each row draws, in order.</summary>
    internal abstract IEnumerable<ColumnBase> DrawnColumns { get; }

    /// <summary>Whether the drawing of the rows is held back until the last EndDataUpdate.</summary>
    internal bool IsUpdateLocked
    {
      get { return updateLock > 0; }
    }

    protected override int VisualChildrenCount
    {
      get { return 1; }
    }

    protected override Visual GetVisualChild(int index)
    {
      return border;
    }

    public void BeginDataUpdate()
    {
      updateLock++;
    }

    /// <summary>Ends one BeginDataUpdate; when none is left open, the rows are drawn again.</summary>
    public void EndDataUpdate()
    {
      if (updateLock > 0)
      {
        updateLock--;
      }
      if (updateLock == 0)
      {
        View?.Redraw();
      }
    }

    /// <summary>Builds the rows again, so every cell reads its value anew.</summary>
    public void RefreshData()
    {
      View?.Redraw(true);
    }

    /// <summary>Redraws the rows when a column is added or removed.</summary>
    private protected void OnColumnsChanged()
    {
      View?.Redraw(true);
    }

    private void OnViewChanged(DataViewBase oldView, DataViewBase newView)
    {
      if (oldView != null)
      {
        oldView.DataControl = null;
      }
      border.Child = newView;
      if (newView != null)
      {
        newView.DataControl = this;
      }
    }
  }

  public class GridControl : DataControlBase
  {
    private readonly List<object> selectedItems = new List<object>();

    public GridControl()
    {
      Columns.CollectionChanged += (sender, e) => OnColumnsChanged();
    }

    public ObservableCollection<GridColumn> Columns { get; } = new ObservableCollection<GridColumn>();

    /// <summary>The first of the selected rows, or null.</summary>
    public object SelectedItem
    {
      // This property can only be read in this stub and gives the first of the selected rows,
      // unlike DevExpress, where SelectedItem can also be set or bound to choose a row.
      get { return selectedItems.Count > 0 ? selectedItems[0] : null; }
    }

    public override IList SelectedItems
    {
      get { return selectedItems; }
    }

    internal override IEnumerable<ColumnBase> DrawnColumns
    {
      get { return Columns; }
    }

    public event EventHandler<GridSelectionChangedEventArgs> SelectionChanged;

    /// <summary>Selects the row alone, or with <paramref name="add"/> adds it to the selection or takes it out.</summary>
    internal void SelectRow(object item, bool add)
    {
      if (add)
      {
        if (!selectedItems.Remove(item))
        {
          selectedItems.Add(item);
        }
      }
      else if (selectedItems.Count == 1 && Equals(selectedItems[0], item))
      {
        return;
      }
      else
      {
        selectedItems.Clear();
        selectedItems.Add(item);
      }
      OnSelectionChanged();
    }

    /// <summary>Drops the selected rows that are no longer among the items.</summary>
    internal void KeepSelection(IEnumerable items)
    {
      List<object> present = items?.Cast<object>().ToList() ?? new List<object>();
      if (selectedItems.RemoveAll(item => !present.Contains(item)) > 0)
      {
        OnSelectionChanged();
      }
    }

    private void OnSelectionChanged()
    {
      View?.UpdateRows();
      SelectionChanged?.Invoke(this, new GridSelectionChangedEventArgs());
    }
  }

  public class TreeListControl : DataControlBase
  {
    public TreeListControl()
    {
      Columns.CollectionChanged += (sender, e) => OnColumnsChanged();
    }

    public ObservableCollection<TreeListColumn> Columns { get; } = new ObservableCollection<TreeListColumn>();

    /// <summary>The contents of the nodes that the view has selected.</summary>
    public override IList SelectedItems
    {
      get { return TreeView?.SelectedRows ?? new List<object>(); }
    }

    internal override IEnumerable<ColumnBase> DrawnColumns
    {
      get { return Columns; }
    }

    private TreeListView TreeView
    {
      get { return View as TreeListView; }
    }

    public void SelectItem(TreeListNode node)
    {
      TreeView?.SelectNode(node);
    }

    public void UnselectAll()
    {
      TreeView?.ClearSelection();
    }

    /// <summary>Holds back the view's SelectionChanged until EndSelection, which raises it once.</summary>
    public void BeginSelection()
    {
      TreeView?.BeginSelection();
    }

    public void EndSelection()
    {
      TreeView?.EndSelection();
    }
  }

  public abstract class ColumnBase : DependencyObject
  {
    public static readonly DependencyProperty FieldNameProperty =
      DependencyProperty.Register("FieldName", typeof(string), typeof(ColumnBase));

    public static readonly DependencyProperty HeaderProperty =
      DependencyProperty.Register("Header", typeof(object), typeof(ColumnBase));

    public static readonly DependencyProperty WidthProperty =
      DependencyProperty.Register("Width", typeof(double), typeof(ColumnBase), new PropertyMetadata(double.NaN));

    /// <summary>
    /// A plain bool that defaults to true in this stub, unlike DevExpress, where AllowEditing is a
    /// DefaultBoolean whose Default value defers to the view's own AllowEditing.
    /// </summary>
    public static readonly DependencyProperty AllowEditingProperty =
      DependencyProperty.Register("AllowEditing", typeof(bool), typeof(ColumnBase), new PropertyMetadata(true));

    public static readonly DependencyProperty CellTemplateProperty =
      DependencyProperty.Register("CellTemplate", typeof(DataTemplate), typeof(ColumnBase));

    public string FieldName
    {
      get { return (string)GetValue(FieldNameProperty); }
      set { SetValue(FieldNameProperty, value); }
    }

    public object Header
    {
      get { return GetValue(HeaderProperty); }
      set { SetValue(HeaderProperty, value); }
    }

    public double Width
    {
      get { return (double)GetValue(WidthProperty); }
      set { SetValue(WidthProperty, value); }
    }

    public bool AllowEditing
    {
      get { return (bool)GetValue(AllowEditingProperty); }
      set { SetValue(AllowEditingProperty, value); }
    }

    public DataTemplate CellTemplate
    {
      get { return (DataTemplate)GetValue(CellTemplateProperty); }
      set { SetValue(CellTemplateProperty, value); }
    }
  }

  public class GridColumn : ColumnBase
  {
    public AutoFilterCondition AutoFilterCondition { get; set; }
  }

  public class TreeListColumn : ColumnBase
  {
  }
}
