// Stand-in for the host application's domain model: the interfaces of the project, the packages
// and the elements that every part of the model shares.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AutosarTopLevelStructure;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses
{
  public interface IARObject : IBaseElement
  {
  }

  public interface IReferrable : IARObject
  {
    EntityProperty<string> ShortName { get; }
  }

  public interface IIdentifiable : IReferrable
  {
  }

  public interface IPackageableElement : IIdentifiable
  {
  }

  public interface IARPackage : IIdentifiable
  {
    EntityList<IARPackage> ArPackages { get; }
    PackageElements Elements { get; }
  }

  public interface ISplittable
  {
  }

  public interface ICanBeCleanedUp : IBaseElement
  {
    CleanUpReason GetCleanUpReason();
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AutosarTopLevelStructure
{
  public interface IAutosar : IARObject
  {
    EntityList<IARPackage> ArPackages { get; }
  }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
  public interface IEcucModuleConfigurationValues : IPackageableElement
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.Diagram
{
  public interface IGraphicalCompositionDiagram : IBaseElement
  {
  }
}

namespace torneTec.SystemDesk.Core
{
  public interface ITypeTref : IReferrable
  {
  }

  public interface IARFile : IBaseElement
  {
  }

  public interface IAutosarProjectFile : IBaseElement
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation
{
  public interface IProject : IBaseElement
  {
    EntityProperty<string> Name { get; }
    EntityProperty<IAutosar> RootAUTOSAR { get; }
    bool IsProjectDirty { get; set; }
    IEnumerable<ICustomSortingElement> GetSortingOfChildren(IBaseElement owner, CustomSortingElementViewIdEnum view);
    void SetSortingOfChildren(IBaseElement owner, IList<Guid> children, CustomSortingElementViewIdEnum view);
    void ClearSortingOfChildren(IBaseElement owner, CustomSortingElementViewIdEnum view);
    void DeleteElementsForComfortableAccess(IEnumerable<IBaseElement> elements, DeletionConfirmationMode mode);
  }
}
