/*
 * Shows a single-selection tree dialog of referrable elements and returns the pick, or null when
 * the dialog is not confirmed or the chosen node is not selectable. The two static entry points
 * differ in their candidates and dialog settings. One offers every referrable of the active
 * project, collapsed, with the current element focused. The other offers a given set of ambiguous
 * matches, expanded, with a property view. CreateTree puts each candidate under its chain of
 * owners, which appear as shared, non-selectable nodes. CanHitOkButton and GetSelectedElement both
 * accept only selectable nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainDialogs.EntityFoundation.Dialogs.SelectionDialog;
using torneTec.SystemDesk.GuiFoundation.Controls.FilteredTreeControl.ViewModels;
using torneTec.SystemDesk.GuiFoundation.Helper.Dialogs;

namespace torneTec.SystemDesk.Components.ARView.RefInfo.SelectionDialog
{
    internal class ReferrableSelectionViewModel : CustomSelectionViewModel
    {
        private readonly List<IReferrable> availableTargets;
        private readonly IBaseElement selectedElement;

        public static IReferrable SelectNewElement(IReferrable selectedElement)
        {
            ReferrableSelectionViewModel selectionViewModel =
                new ReferrableSelectionViewModel(ProjectManagerComponentAccess.ProjectManager.ActiveProject.QueryElements<IReferrable>(), selectedElement);

            // Only a result equal to true counts as confirmation; any other result returns null.
            if (DialogManagerComponentAccess.DialogManager.ShowSelectionDialog(selectionViewModel, new SelectionDialogConfiguration
            {
                IsExpanded = false,
                SelectionMode = GuiFoundation.Controls.FilteredTreeControl.SelectionMode.SingleSelection,
                ShowPropertyView = false,
                DialogTitle = Resources.DialogTitleSelectReferrableElement
            }) == true)
            {
                return selectionViewModel.GetSelectedElement();
            }

            return null;
        }

        public static IReferrable SelectAmbiguousElement(IEnumerable<IReferrable> ambiguousElements)
        {
            ReferrableSelectionViewModel selectionViewModel =
                new ReferrableSelectionViewModel(ambiguousElements, null);

            if (DialogManagerComponentAccess.DialogManager.ShowSelectionDialog(selectionViewModel, new SelectionDialogConfiguration
            {
                IsExpanded = true,
                SelectionMode = GuiFoundation.Controls.FilteredTreeControl.SelectionMode.SingleSelection,
                ShowPropertyView = true,
                DialogTitle = Resources.DialogTitleSelectReferrableElement,
                HeaderInfoText = Resources.InfoMessage_PathAmbiguousSelectElementBelow
            }) == true)
            {
                return selectionViewModel.GetSelectedElement();
            }

            return null;
        }

        private ReferrableSelectionViewModel(IEnumerable<IReferrable> availableTargets, IBaseElement selectedElement)
        {
            // The candidates are copied into a list, so the given sequence is enumerated only
            // once, here.
            this.availableTargets = availableTargets.ToList();
            this.selectedElement = selectedElement;
        }

        protected override void CreateTree(IBaseElement dummy)
        {
            // Maps each element to its single node, so shared owners and repeated targets reuse
            // one node instead of appearing twice.
            Dictionary<IBaseElement, ElementTreeNode> nodes = new Dictionary<IBaseElement, ElementTreeNode>();

            foreach (IReferrable target in availableTargets)
            {
                ITreeElementViewModel elementOwner = null;
                var treeElements = FilteredTreeViewModel.Elements;

                // Walks from the outermost owner below the project down to the direct owner. For
                // target C owned by B owned by A in a project, A goes at the root, B under A, and
                // then C under B.
                foreach (IBaseElement owner in GetOwners(target).Reverse())
                {
                    if (!nodes.TryGetValue(owner, out ElementTreeNode node))
                    {
                        // Owner nodes start non-selectable and become selectable only if they are
                        // also a target.
                        node = new ElementTreeNode(owner, false);

                        treeElements.Add(node);
                        node.Owner = elementOwner;
                        nodes.Add(owner, node);
                    }

                    // Descends even when the node already existed, so the next level attaches
                    // beneath it.
                    treeElements = node.Children;
                    elementOwner = node;
                }

                if (!nodes.TryGetValue(target, out ElementTreeNode targetNode))
                {
                    targetNode = new ElementTreeNode(target, true);

                    treeElements.Add(targetNode);
                    targetNode.Owner = elementOwner;
                    nodes.Add(target, targetNode);
                }
                else
                {
                    // The target already has a node, either as an owner of an earlier target or as
                    // a repeated entry, so it is only marked selectable.
                    targetNode.IsSelectable = true;
                }
            }

            // Only SelectNewElement passes a preselected element. If it is in the tree, it gets
            // focus and every ancestor is expanded so it is visible.
            if (selectedElement != null && nodes.TryGetValue(selectedElement, out ElementTreeNode sNode))
            {
                FilteredTreeViewModel.FocusedElement = sNode;

                for (ITreeElementViewModel owner = sNode.Owner; owner != null; owner = owner.Owner)
                {
                    owner.IsExpanded = true;
                }
            }
        }

        protected override bool CanHitOkButton()
        {
            // Only the first selected element is checked. A node that is not an ElementTreeNode,
            // or that exists only as an owner, keeps OK disabled.
            if (FilteredTreeViewModel.SelectedTreeElements.Any()
                && FilteredTreeViewModel.SelectedTreeElements.First() is ElementTreeNode node)
            {
                return node.IsSelectable;
            }

            return false;
        }

        private IReferrable GetSelectedElement()
        {
            if (FilteredTreeViewModel.SelectedTreeElements.Any()
                && FilteredTreeViewModel.SelectedTreeElements.First() is ElementTreeNode node)
            {
                if (node.IsSelectable)
                {
                    return node.Element as IReferrable;
                }
            }

            return null;
        }

        private static IEnumerable<IBaseElement> GetOwners(IBaseElement element)
        {
            IBaseElement owner = element.Owner;

            // Stops at null or at the first IProject, so the project itself never becomes a tree
            // node.
            while (owner is object && !(owner is IProject))
            {
                yield return owner;
                owner = owner.Owner;
            }
        }
    }
}
