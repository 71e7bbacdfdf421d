// Stand-in for the DevExpress WPF controls (DevExpress.Xpf.Grid): the grid and tree-list
// controls, their columns and the enums they use. Nothing is drawn; the controls keep what is set.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Data.Filtering;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/grid", "DevExpress.Xpf.Grid")]

namespace DevExpress.Xpf.Grid
{
  public enum AutoFilterCondition { Default, Contains }

  public enum UseLightweightTemplates { None }

  public abstract class DataControlBase : Control
  {
    public const int InvalidRowHandle = int.MinValue;

    public static readonly DependencyProperty ShowBorderProperty =
      DependencyProperty.Register("ShowBorder", typeof(bool), typeof(DataControlBase), new PropertyMetadata(true));

    public static readonly DependencyProperty ItemsSourceProperty =
      DependencyProperty.Register("ItemsSource", typeof(object), typeof(DataControlBase));

    public static readonly DependencyProperty ViewProperty =
      DependencyProperty.Register("View", typeof(DataViewBase), typeof(DataControlBase));

    public static readonly DependencyProperty CurrentItemProperty =
      DependencyProperty.Register("CurrentItem", typeof(object), typeof(DataControlBase));

    public static readonly DependencyProperty FilterCriteriaProperty =
      DependencyProperty.Register("FilterCriteria", typeof(CriteriaOperator), typeof(DataControlBase));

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

    public object SelectedItem { get; set; }

    public IList SelectedItems { get; } = new List<object>();

    public void BeginDataUpdate() { }

    public void EndDataUpdate() { }

    public void RefreshData() { }

    public void BeginSelection() { }

    public void EndSelection() { }

    public void UnselectAll()
    {
      SelectedItems.Clear();
      SelectedItem = null;
    }
  }

  public class GridControl : DataControlBase
  {
    public ObservableCollection<GridColumn> Columns { get; } = new ObservableCollection<GridColumn>();

    public event EventHandler<GridSelectionChangedEventArgs> SelectionChanged;
  }

  public class TreeListControl : DataControlBase
  {
    public ObservableCollection<TreeListColumn> Columns { get; } = new ObservableCollection<TreeListColumn>();

    public void SelectItem(TreeListNode node)
    {
      SelectedItems.Add(node.Content);
      SelectedItem = node.Content;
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
