using System.Collections.Generic;
using System.Linq;
using System.Windows;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;

namespace torneTec.SystemDesk.Components.ARView
{
  /// <summary>
  /// Reads and writes what a drag and drop operation of the tree carries: the dragged elements
  /// through the host's helper, and the dragged tree nodes themselves.
  /// </summary>
  internal static class DragDropHelper
  {
    private const string TreeNodesFormat = "CF_TreeNodes";

    /// <summary>
    /// Gets the dragged elements.
    /// </summary>
    public static IBaseElement[] GetDomainElements(IDataObject data)
    {
      return GuiFoundation.Helper.DragDropHelper.GetDomainElements(data);
    }

    /// <summary>
    /// Gets the dragged tree nodes, or <c>null</c> if the data carries none.
    /// </summary>
    public static ITreeNode[] GetTreeNodes(IDataObject data)
    {
      return data != null && data.GetDataPresent(TreeNodesFormat) ? data.GetData(TreeNodesFormat) as ITreeNode[] : null;
    }

    /// <summary>
    /// Puts the dragged tree nodes into the data.
    /// </summary>
    public static void SetTreeNodes(this DataObject data, IEnumerable<TreeNode> nodes)
    {
      data.SetData(TreeNodesFormat, nodes.Cast<ITreeNode>().ToArray());
    }
  }
}
