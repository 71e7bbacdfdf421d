using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    /// <summary>
    /// Tree node for a NvBlockSwComponentType.
    /// </summary>
    internal class NvBlockSwComponentTypeTreeNode : AtomicSwComponentTypeTreeNode<INvBlockSwComponentType>
    {
        #region Construction

        /// <summary>
        /// Overload of constructor.
        /// </summary>
        public NvBlockSwComponentTypeTreeNode(GuiFoundation.Controls.TreeListControl.TreeNode owner, INvBlockSwComponentType entity) : base(owner, entity) { }

        #endregion
    }
}
