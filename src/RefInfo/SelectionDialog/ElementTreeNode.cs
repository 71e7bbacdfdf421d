/*
 * Wraps one domain element as a node of the filtered selection tree, working out its display name,
 * tooltip and icon once in the constructor. The overridden properties then return those stored
 * values and ignore any assignment.
 */
using System.Windows.Media;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.GuiFoundation.Controls.FilteredTreeControl.ViewModels;

namespace torneTec.SystemDesk.Components.ARView.RefInfo.SelectionDialog
{
    internal class ElementTreeNode : BaseElementTreeElementViewModel
    {
        private string displayName;
        private string myToolTip;
        private ImageSource myIcon;

        public bool IsSelectable { get; set; }

        public ElementTreeNode(IBaseElement element, bool isSelectable) : base(element)
        {
            IsSelectable = isSelectable;

            // Fills both the name and tooltip fields through out parameters, so they stay fixed
            // for the node's lifetime.
            ElementNameHelper.GetMessageInfos(element, out displayName, out myToolTip);

            myIcon = GetIcon(element);
        }

        public override string DisplayName
        {
            get => displayName;
            protected set { }
        }

        public override string ToolTip
        {
            get => myToolTip;
            set { }
        }

        public override ImageSource Icon
        {
            get => myIcon;
            protected set { }
        }


        private static ImageSource GetIcon(IBaseElement element)
        {
            // An element for which IsAUTOSAR is true shows its project's image instead of its own.
            if (element is DomainModel.AUTOSAR.AutosarTopLevelStructure.IAutosar autosar && autosar.IsAUTOSAR)
            {
                return autosar.GetProject().ActualWpfImage.Source;
            }

            return element.ActualWpfImage.Source;
        }
    }
}
