namespace torneTec.SystemDesk.Components.ARView.RefInfo
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using torneTec.SystemDesk.Core;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
    using ARView.Properties;

    internal static class Helper
    {
        /// <summary>
        /// Creates the entity tool tip.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="canLeftClickToOpenContextMenu">if set to <c>true</c> the left click to open context menu instead of right click.</param>
        /// <returns>
        /// The tool tip to be shown.
        /// </returns>
        internal static string CreateEntityToolTip(IBaseElement entity, bool canLeftClickToOpenContextMenu)
        {
            // Returns null for an entity that is no longer alive, and callers set it as the
            // tooltip directly.
            if (!entity.CheckIsAlive())
            {
                return null;
            }

            // Only the path is used; the name is ignored.
            ElementNameHelper.GetMessageInfos(entity, out var name, out var path);
            var tooltip = "Path: " + path;

            var arObject = entity as IARObject;

            // diagram editor graphic objects do not inherit from IARObject 
            if (arObject != null)
            {
                tooltip += Environment.NewLine;
                tooltip += "Type: " + arObject.AutosarType;
            }

            // Hyperlinks open the menu with a left click, so they get their own hint text.
            var contextMenuHint = canLeftClickToOpenContextMenu
                ? Resources.ToolTip_ClickToOpenContextMenu
                : Resources.ToolTip_RightClickToOpenContextMenu;
            tooltip += Environment.NewLine + contextMenuHint;
            return tooltip;
        }

        /// <summary>
        /// Walks up from the direct owner, nearest first, and yields only the IReferrable owners.
        /// The entity itself is never included.
        /// </summary>
        internal static IEnumerable<IReferrable> IterateReferrableOwners(IBaseElement entity)
        {
            return IterateOwners(entity).OfType<IReferrable>();
        }

        private static IEnumerable<IBaseElement> IterateOwners(IBaseElement entity)
        {
            // Stops at the first null owner, so a root element yields nothing.
            for (var candidate = entity.Owner; candidate != null; candidate = candidate.Owner)
            {
                yield return candidate;
            }
        }
    }
}
