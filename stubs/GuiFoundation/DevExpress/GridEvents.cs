// Stand-in for the DevExpress WPF controls (DevExpress.Xpf.Grid and its TreeList and Native
// namespaces): hit information and the event data of the grid and tree-list views.
using System;

namespace DevExpress.Xpf.Grid
{
  public enum TreeListViewHitTest { None, RowCell, RowIndicator }

  public abstract class GridViewHitInfoBase
  {
    protected GridViewHitInfoBase(int rowHandle, bool inRow)
    {
      RowHandle = rowHandle;
      InRow = inRow;
    }

    public int RowHandle { get; }

    public bool InRow { get; }
  }

  public class TreeListViewHitInfo : GridViewHitInfoBase
  {
    public TreeListViewHitInfo(int rowHandle, bool inRow, TreeListViewHitTest hitTest)
      : base(rowHandle, inRow)
    {
      HitTest = hitTest;
    }

    public TreeListViewHitTest HitTest { get; }
  }

  /// <summary>Hit information of a table view: the row handle is the row's index among the items.</summary>
  internal sealed class TableViewHitInfo : GridViewHitInfoBase
  {
    internal TableViewHitInfo(int rowHandle)
      : base(rowHandle, true)
    {
    }
  }

  public class RowDoubleClickEventArgs : EventArgs
  {
    public RowDoubleClickEventArgs(GridViewHitInfoBase hitInfo) { HitInfo = hitInfo; }

    public GridViewHitInfoBase HitInfo { get; }
  }

  public class FocusedRowChangedEventArgs : EventArgs
  {
  }

  public class GridSelectionChangedEventArgs : EventArgs
  {
  }

  public class TreeListNodeEventArgs : EventArgs
  {
    public TreeListNodeEventArgs(TreeListNode node) { Node = node; }

    public TreeListNode Node { get; }
  }

  public class TreeListNodeAllowEventArgs : TreeListNodeEventArgs
  {
    public TreeListNodeAllowEventArgs(TreeListNode node) : base(node) { }
  }

  public class TreeListShowingEditorEventArgs : TreeListNodeEventArgs
  {
    public TreeListShowingEditorEventArgs(TreeListNode node) : base(node) { }
  }

  public class TreeListEditorEventArgs : TreeListNodeEventArgs
  {
    public TreeListEditorEventArgs(TreeListNode node) : base(node) { }
  }

  public class TreeListCellValidationEventArgs : EventArgs
  {
  }

  public class TreeListNodeValidationEventArgs : EventArgs
  {
  }
}

namespace DevExpress.Xpf.Grid.TreeList
{
  public delegate void TreeListSelectionChangedEventHandler(object sender, TreeListSelectionChangedEventArgs e);

  public class TreeListSelectionChangedEventArgs : EventArgs
  {
  }
}

namespace DevExpress.Xpf.Grid.Native
{
  // Nothing of this namespace is called; it holds a type so that a using directive naming it
  // compiles.
  internal static class NativeNamespace
  {
  }
}
