using torneTec.SystemDesk.GuiFoundation.Navigation;

namespace torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl
{
  /// <summary>
  /// Navigation history entry for a node of a tree: it keeps the element that the node shows, so
  /// the entry can be located again after the node was rebuilt.
  /// </summary>
  public class TreeNodeNavigationElement : NavigationElement
  {
    /// <summary>
    /// Initializes a new instance of class <see cref="TreeNodeNavigationElement"/>.
    /// </summary>
    /// <param name="node">The node.</param>
    public TreeNodeNavigationElement(ITreeNode node)
    {
      this.Element = node.Tag;
    }

    /// <summary>
    /// Gets the element that the node showed.
    /// </summary>
    /// <value>The element.</value>
    public object Element { get; private set; }
  }
}
