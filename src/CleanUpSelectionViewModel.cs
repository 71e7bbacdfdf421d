/*
 * Builds a multi-select dialog tree of entities under an owner that report a cleanup reason.
 * CreateTree filters the subtree through CanBeCleanedUp and splits ECU configurations off as flat
 * top-level nodes. The rest are arranged by owner. Every node then gets its cleanup message as a
 * tooltip, and each top-level node is selected with all its children. The first element is
 * focused, and OK is enabled only while the tree has elements and a focused one.
 */
using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainDialogs.EntityFoundation.Dialogs.SelectionDialog;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.GuiFoundation.Controls.FilteredTreeControl;
using torneTec.SystemDesk.GuiFoundation.Controls.FilteredTreeControl.ViewModels;
using System.Linq;

namespace torneTec.SystemDesk.Components.ARView
{
    /// <summary>
    /// Represents the elements, which can be selected for cleanup.
    /// </summary>
    internal class CleanUpSelectionViewModel : CustomSelectionViewModel
    {
        #region Class members

        /// <summary>
        /// Tree element for an ECU configuration, whose display name is always read from the
        /// configuration's current Name.
        /// </summary>
        private class EcuConfigurationTreeElementViewModel : BaseElementTreeElementViewModel
        {
            #region Constructors

            public EcuConfigurationTreeElementViewModel(IEcuConfiguration ecuConfiguration)
                : base(ecuConfiguration)
            {
                // Stores the configuration as Element so DisplayName can cast it back to
                // IEcuConfiguration.
                this.Element = ecuConfiguration;
            }
            #endregion

            #region Overriden members of TreeElementViewModel

            /// <inheritdoc/>
            public override string DisplayName
            {
                get => ((IEcuConfiguration)this.Element).Name.Value;
                // Assignments are discarded, so the shown name cannot drift from the
                // configuration's Name.
                protected set
                {
                }
            }
            #endregion
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CleanUpSelectionViewModel"/> class.
        /// </summary>
        public CleanUpSelectionViewModel()
        {
            // Children are not selected automatically with their parent, which is why CreateTree
            // selects them explicitly.
            this.FilteredTreeViewModel.SelectionMode = SelectionMode.MultipleWithoutChildrenAutomaticSelection;
            this.DialogTitle = Resources.CleanUpSelectionViewModelDialogTitle;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Sets the tooltip for the given element.
        /// </summary>
        /// <param name="element">The element to set the tooltip for.</param>
        private void SetTooltip(ITreeElementViewModel element)
        {
            DoAssert.IfArgumentNull(element, nameof(element));

            ICanBeCleanedUp entity = null;

            // Only these two view model kinds yield an entity. For any other kind, entity stays
            // null and no tooltip is set, but the children are still visited.
            if (element is BaseElementTreeElementViewModel elementViewModel)
            {
                entity = elementViewModel.Element as ICanBeCleanedUp;
            }
            else
            {
                if (element is ReferrableTreeElementViewModel referrableViewModel)
                {
                    entity = referrableViewModel.Element as ICanBeCleanedUp;
                }
            }

            // The cast to TreeElementViewModel throws InvalidCastException for an element of
            // another type that has a cleanup reason.
            if (entity != null && entity.GetCleanUpReason() != null)
            {
                ((TreeElementViewModel)element).ToolTip = entity.GetCleanUpReason().GetMessageText();
            }

            // Recurses depth-first, so every descendant is checked, not just the top level.
            if (element.HasChildren)
            {
                foreach (var child in element.Children)
                {
                    this.SetTooltip(child);
                }
            }
        }

        /// <inheritdoc/>
        protected override void CreateTree(IBaseElement owner)
        {
            DoAssert.IfArgumentNull(owner, nameof(owner));

            // Only entities that pass CanBeCleanedUp reach the tree.
            var entities = owner.GetTypeFromSubtree<ICanBeCleanedUp>(200).Where(CanBeCleanedUp).ToList();

            var ecus = entities.OfType<IEcuConfiguration>().ToList();
            // Except works as a set difference, so besides removing the ECU configurations it also
            // drops duplicate entities.
            var otherEntities = entities.Except<IBaseElement>(ecus).ToList();

            // Create the filtered tree by owner
            this.FilteredTreeViewModel.CreateTreeByOwner(otherEntities);

            // ECU configurations are appended after the owner-based tree as top-level nodes, not
            // nested under an owner.
            if (ecus.Any())
            {
                foreach (var ecu in ecus)
                {
                    this.FilteredTreeViewModel.Elements.Add(new EcuConfigurationTreeElementViewModel(ecu));
                }
            }

            // Show everything expanded
            this.FilteredTreeViewModel.IsExpanded = true;

            // Tooltips and selection are applied after the whole tree exists, including the
            // appended ECU nodes.
            foreach (var element in this.FilteredTreeViewModel.Elements)
            {
                this.SetTooltip(element);
                element.IsSelected = true;
                element.SelectAllChildren(true);
            }

            // With an empty tree this is null, which keeps CanHitOkButton false.
            this.FilteredTreeViewModel.FocusedElement = this.FilteredTreeViewModel.Elements.FirstOrDefault(); // Will focus (select) the first element
        }

        /// <summary>
        /// Returns <c>true</c> if the given element can be cleaned up, <c>false</c> otherwise.
        /// </summary>
        /// <param name="entity">The element check.</param>
        /// <returns>Returns <c>true</c> if the given element can be cleaned up, <c>false</c> otherwise.</returns>
        private bool CanBeCleanedUp(ICanBeCleanedUp entity)
        {
            // An entity without a cleanup reason is always rejected.
            if (entity.GetCleanUpReason() != null)
            {
                if (entity is IEcuConfiguration)
                {
                    return true;
                }

                // Non-AUTOSAR objects are accepted. An IARObject is accepted only when its
                // RootAutosar reports IsAUTOSAR; for example, an object whose IsAUTOSAR is false
                // is rejected despite having a reason.
                if (entity is not IARObject arObject || arObject.RootAutosar.IsAUTOSAR
                    || entity is not IARObject)
                {
                    return true;
                }
            }

            return false;
        }

        /// <inheritdoc/>
        protected override bool CanHitOkButton()
        {
            return this.FilteredTreeViewModel.Elements.Count > 0 && this.FilteredTreeViewModel.FocusedElement != null;
        }

        #endregion
    }
}
