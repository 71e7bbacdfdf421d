/*
 * Tree node for identifiable entities that can take part in batch deletion, exposing its entity
 * through the batch-delete interface.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;

using torneTec.SystemDesk.Components.ARView.PackageView;

namespace torneTec.SystemDesk.Components.ARView
{
    internal sealed class IdentifiableTreeNode : ReferrableTreeNode<IIdentifiable>, ICanBeBatchDeleted<IIdentifiable>
    {
        public IdentifiableTreeNode(ITreeNode owner, IIdentifiable entity)
            : base(owner, entity)
        {
        }

        #region ICanBeBatchDeleted Members

        /// <summary>
        /// Explicit implementation, so this Entity is reachable only through ICanBeBatchDeleted; it
        /// returns the base node's entity.
        /// </summary>
        IIdentifiable ICanBeBatchDeleted<IIdentifiable>.Entity => base.Entity;

        #endregion
    }
}
