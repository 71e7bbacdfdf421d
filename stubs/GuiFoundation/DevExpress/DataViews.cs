// Stand-in for the DevExpress WPF controls (DevExpress.Xpf.Grid): the table and tree-list views
// and the tree-list nodes. The tree view keeps its nodes, focus and selection; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Utils;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid.TreeList;

namespace DevExpress.Xpf.Grid
{
  public abstract class DataViewBase : Control
  {
    public event EventHandler<RowDoubleClickEventArgs> RowDoubleClick;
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
  }

  public class TreeListView : DataViewBase
  {
    readonly List<TreeListNode> selectedNodes = new List<TreeListNode>();

    public IList<TreeListNode> Nodes { get; } = new List<TreeListNode>();

    public TreeListNode FocusedNode { get; set; }

    public object FocusedRow
    {
      get { return FocusedNode?.Content; }
    }

    public IList SelectedRows
    {
      get { return selectedNodes.Select(node => node.Content).ToList(); }
    }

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
      object content = (element as FrameworkElement)?.DataContext ?? (element as FrameworkContentElement)?.DataContext;
      TreeListNode node = content != null ? GetNodeByContent(content) : null;
      return node != null ? node.RowHandle : DataControlBase.InvalidRowHandle;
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

    public void BestFitColumns() { }

    public void SelectNode(TreeListNode node)
    {
      if (!selectedNodes.Contains(node))
      {
        selectedNodes.Add(node);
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
      selectedNodes.Remove(node);
    }

    public void ClearSelection()
    {
      selectedNodes.Clear();
    }

    public TreeListNode[] GetSelectedNodes()
    {
      return selectedNodes.ToArray();
    }

    public bool IsRowSelected(int rowHandle)
    {
      return selectedNodes.Any(node => node.RowHandle == rowHandle);
    }

    public void ShowEditor()
    {
      IsEditing = true;
    }

    public bool CommitEditing()
    {
      IsEditing = false;
      return true;
    }

    public void CancelRowEdit()
    {
      IsEditing = false;
    }

    IEnumerable<TreeListNode> AllNodes()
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

  public class TreeListNode
  {
    public object Content { get; set; }

    public int RowHandle { get; set; }

    public TreeListNode ParentNode { get; set; }

    public IList<TreeListNode> Nodes { get; } = new List<TreeListNode>();

    public bool HasChildren
    {
      get { return Nodes.Count > 0; }
    }

    public bool IsExpanded { get; set; }

    public DefaultBoolean IsExpandButtonVisible { get; set; } = DefaultBoolean.Default;
  }
}
