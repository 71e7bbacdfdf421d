/*
 * Exposes the referrable entity behind an item; because the parameter is covariant, an instance
 * for a derived entity type can be used where a base entity type is expected.
 */
namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    #region Using Directives

    using DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;

    #endregion Using Directives

    public interface ICanBeBatchDeleted<out TReferrableEntity>
        where TReferrableEntity : class, IReferrable
    {
        TReferrableEntity Entity { get; }
    }
}
