/*
 * CanNavigateToNewEntity tells whether navigation to an entity is possible and returns an
 * explanation through its out string; NavigateToNewEntity performs the navigation.
 */
namespace torneTec.SystemDesk.Components.ARView.RefInfo
{
    #region Using Directives

    using DomainModel.EntityFoundation.Core;

    #endregion Using Directives

    internal interface IEntityNavigator
    {
        #region Public Methods

        bool CanNavigateToNewEntity(IBaseElement newEntityGeneric, out string reason);

        void NavigateToNewEntity(IBaseElement newEntityGeneric);

        #endregion Public Methods
    }
}
