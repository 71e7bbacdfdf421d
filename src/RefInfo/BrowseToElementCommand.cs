/*
 * Menu command bound to one element and one navigator that sends the navigator to that element. It
 * is enabled only while the element is non-null and alive and the navigator accepts it as a new
 * target.
 */
namespace torneTec.SystemDesk.Components.ARView.RefInfo
{
    using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
    using torneTec.SystemDesk.GuiFoundation.Helper;

    internal class BrowseToElementCommand : RelayCommand
    {
        #region 构造

        /// <summary>
        /// Initializes a new instance of the <see cref="BrowseToElementCommand"/> class.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="entityNavigator">The entity navigator.</param>
        public BrowseToElementCommand(IBaseElement entity, IEntityNavigator entityNavigator)
            : base(o => ExecuteCommand(o, entity, entityNavigator), o => CanExecuteCommand(o, entity, entityNavigator))
        {
        }
        #endregion

        #region Private Methods

        private static bool CanExecuteCommand(object parameter, IBaseElement entity, IEntityNavigator entityNavigator)
        {
            // The null test comes first, so CheckIsAlive is never called on a null element.
            if (entity == null || !entity.CheckIsAlive())
            {
                return false;
            }

            string reason;
            // Only the yes/no answer counts; the navigator's reason text is discarded.
            return entityNavigator.CanNavigateToNewEntity(entity, out reason);
        }

        private static void ExecuteCommand(object parameter, IBaseElement entity, IEntityNavigator entityNavigator)
        {
            // Navigates directly, without repeating the alive and navigability checks made in
            // CanExecuteCommand.
            entityNavigator.NavigateToNewEntity(entity);
        }
        #endregion
    }
}
