// Stand-in for the host application's domain model: the interfaces of the project, the packages
// and the elements that every part of the model shares, of its AR files, and of the descriptors
// of their properties.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AutosarTopLevelStructure;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.EntityFoundation;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.Pool;

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses
{
  public interface IARObject : IBaseElement, IEntityInRootAutosar
  {
    /// <summary>The name of the element's AUTOSAR class.</summary>
    string AutosarType { get; }
  }

  public interface IReferrable : IARObject
  {
    EntityProperty<string> ShortName { get; }
    /// <summary>"/" and the short names from the topmost package down to the element, joined by "/".</summary>
    string AUTOSARPathName { get; }
  }

  public interface IIdentifiable : IReferrable
  {
    EntityProperty<string> SdDescription { get; }
  }

  public interface IPackageableElement : IIdentifiable
  {
    /// <summary>The AR file that the element is assigned to.</summary>
    EntityProperty<IARFile> ArFileRef { get; }
  }

  public interface IARPackage : IIdentifiable
  {
    EntityList<IARPackage> ArPackages { get; }
    PackageElements Elements { get; }
    IARPackage AddPackageCopy(IARPackage package);
    IARPackage AddPackageCopy(IARPackage package, ref ICloneProtocol cloneProtocol);
    IPackageableElement AddElementCopy(IPackageableElement element);
    IPackageableElement AddElementCopy(IPackageableElement element, ref ICloneProtocol cloneProtocol);
    ElementCheckResult TryMovePackageTo(IARPackage package, IARPackage target);
    ElementCheckResult TryMovePackageTo(IARPackage package, IAutosar target);
    ElementCheckResult TryMoveElementTo(IPackageableElement element, IARPackage target);
    /// <summary>Whether an element of the package or of its sub-packages is assigned to the file.</summary>
    bool ContainsFileElements(IARFile file);
  }

  public interface ISplittable
  {
    bool IsSplitable { get; }
  }

  public interface ICanBeCleanedUp : IBaseElement
  {
    CleanUpReason GetCleanUpReason();
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AutosarTopLevelStructure
{
  public interface IEntityInRootAutosar
  {
    /// <summary>The AUTOSAR root above the element.</summary>
    IAutosar RootAutosar { get; }
  }

  public interface IAutosar : IARObject
  {
    EntityList<IARPackage> ArPackages { get; }
    /// <summary>Whether this is the top-level AUTOSAR of a project.</summary>
    bool IsAUTOSAR { get; }
    IARPackage AddPackageCopy(IARPackage package);
    IARPackage AddPackageCopy(IARPackage package, ref ICloneProtocol cloneProtocol);
    ElementCheckResult TryMovePackageTo(IARPackage package, IARPackage target);
    ElementCheckResult TryMovePackageTo(IARPackage package, IAutosar target);
    /// <summary>Whether no other package of this root has the element's short name.</summary>
    ElementCheckResult CheckUniqueName(IBaseElement element);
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
    EntityProperty<string> Name { get; }
    /// <summary>The composition that owns the diagram.</summary>
    ICompositionSwComponentType Composition { get; }
    ElementCheckResult CheckDelete();
    void Delete();
  }
}

namespace torneTec.SystemDesk.Core
{
  public interface ITypeTref : IReferrable
  {
    bool IsClassicDataType { get; }
    EntityList<IPortPrototype> Ports { get; }
  }

  public interface IARFile : IBaseElement
  {
    EntityProperty<Uri> Uri { get; }
    bool IsDefaultFile { get; }
    /// <summary>The elements assigned to the file.</summary>
    ObservableCollection<IPackageableElement> ArElementRef { get; }
    /// <summary>Assigns those of the elements that are in this file to the target file.</summary>
    void MoveRangeTo(IEnumerable<IPackageableElement> elements, IARFile target);
    ElementCheckResult CheckDelete();
    void Delete();
  }

  public interface IAutosarProjectFile : IBaseElement
  {
    bool IsDefaultFile { get; }
  }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation
{
  public interface IProject : IBaseElement
  {
    EntityProperty<string> Name { get; }
    EntityProperty<string> ShortName { get; }
    /// <summary>The path of the project file.</summary>
    EntityProperty<string> File { get; }
    EntityProperty<IAutosar> RootAUTOSAR { get; }
    EntityList<IARFile> ArFiles { get; }
    EntityList<IEcuConfiguration> EcuConfigurations { get; }
    bool IsProjectDirty { get; set; }
    /// <summary>Puts off resolving references until the result is disposed.</summary>
    IDisposable DelayTargetResolve();
    IBaseElement GetObject(Guid id);
    IEnumerable<T> QueryElements<T>();
    IEnumerable<IBaseElement> GetElementsByArPath(string path);
    IEnumerable<ISearchResultElement> GetElementsByName(IList<string> types, string text, bool caseSensitive, bool matchWord);
    IEnumerable<string> GetSearchableTypes();
    IEnumerable<ICustomSortingElement> GetSortingOfChildren(IBaseElement owner, CustomSortingElementViewIdEnum view);
    void SetSortingOfChildren(IBaseElement owner, IList<Guid> children, CustomSortingElementViewIdEnum view);
    void ClearSortingOfChildren(IBaseElement owner, CustomSortingElementViewIdEnum view);
    void DeleteElementsForComfortableAccess(IEnumerable<IBaseElement> elements, DeletionConfirmationMode mode);
  }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors
{
  /// <summary>A single-valued property of an element (see EntityProperty).</summary>
  public interface IPropertyDescriptor<T>
  {
    T Value { get; }
  }

  /// <summary>A list property of an element (see EntityList).</summary>
  public interface IListDescriptor<T>
  {
    bool Contains(T item);
    ElementCheckResult TryRemove(T item);
  }
}
