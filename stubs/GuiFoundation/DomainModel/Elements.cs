// Stand-in for the host application's AUTOSAR domain model (torneTec.SystemDesk.DomainModel and
// Core): the element interfaces with the members that the plug-in uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AutosarTopLevelStructure;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.PPortPrototypeSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.RPortPrototypeSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.PRPortPrototypeSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.ComplexDeviceDriverSwComponentTypeSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.ApplicationStructure;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.ApplicationCompositeElementDataPrototypeSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.AutosarDataPrototypeSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcImplementation;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.PortInterface.PortInterfaceToDataTypeMappingSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.Deployment.Machine;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.TriggerDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Units;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore;
using torneTec.SystemDesk.DomainModel.Diagram;



namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components
{
  public interface ISwComponentType : IPackageableElement
  {
  }

  public interface IAtomicSwComponentType : ISwComponentType
  {
  }

  public interface IApplicationSwComponentType : IAtomicSwComponentType
  {
  }

  public interface IComplexDeviceDriverSwComponentType : IAtomicSwComponentType
  {
  }

  public interface IEcuAbstractionSwComponentType : IAtomicSwComponentType
  {
  }

  public interface INvBlockSwComponentType : IAtomicSwComponentType
  {
  }

  public interface ISensorActuatorSwComponentType : IAtomicSwComponentType
  {
  }

  public interface IServiceProxySwComponentType : IAtomicSwComponentType
  {
  }

  public interface IServiceSwComponentType : IAtomicSwComponentType
  {
  }

  public interface IParameterSwComponentType : ISwComponentType
  {
  }

  public interface IPortPrototype : IIdentifiable
  {
  }

  public interface IPPortPrototype : IPortPrototype
  {
  }

  public interface IRPortPrototype : IPortPrototype
  {
  }

  public interface IPRPortPrototype : IPortPrototype
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.PPortPrototypeSubtypes
{
  public interface IProvidedInterfaceTref : IReferrable
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.RPortPrototypeSubtypes
{
  public interface IRequiredInterfaceTref : IReferrable
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.PRPortPrototypeSubtypes
{
  public interface IProvidedRequiredInterfaceTref : IReferrable
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.ComplexDeviceDriverSwComponentTypeSubtypes
{
  public interface IHardwareElementRefs : IReferrable
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.ApplicationStructure
{
  public interface IAdaptiveApplicationSwComponentType : ISwComponentType
  {
  }

  public interface IApplicationTypeTref : IReferrable
  {
  }

  public interface IExecutable : IPackageableElement
  {
  }

  public interface IRootSwComponentPrototype : IIdentifiable
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition
{
  public interface ICompositionSwComponentType : ISwComponentType
  {
  }

  public interface IRootSwCompositionPrototype : IIdentifiable
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
  public interface ISwComponentPrototype : IIdentifiable
  {
  }

  public interface IEcuConfiguration : IBaseElement
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype
{
  public interface IVariableDataPrototype : IAutosarDataPrototype
  {
  }

  public interface IApplicationDataType : IAutosarDataType
  {
  }

  public interface IAutosarDataType : IPackageableElement
  {
  }

  public interface IApplicationArrayDataType : IApplicationDataType
  {
  }

  public interface IApplicationPrimitiveDataType : IApplicationDataType
  {
  }

  public interface IApplicationRecordDataType : IApplicationDataType
  {
  }

  public interface IApplicationCompositeElementDataPrototype : IIdentifiable
  {
  }

  public interface IAutosarDataPrototype : IIdentifiable
  {
  }

  public interface IAutosarDataTypeCommonBase
  {
  }

  public interface IDataTypeMappingSet : IPackageableElement
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.ApplicationCompositeElementDataPrototypeSubtypes
{
  public interface IApplicationRecordElement : IApplicationCompositeElementDataPrototype
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.AutosarDataPrototypeSubtypes
{
  public interface IParameterDataPrototype : IAutosarDataPrototype
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface
{
  public interface IClientServerInterface : IPortInterface
  {
  }

  public interface IPortInterface : IPackageableElement
  {
  }

  public interface IClientServerOperation : IIdentifiable
  {
  }

  public interface IModeSwitchInterface : IPortInterface
  {
  }

  public interface INvDataInterface : IPortInterface
  {
  }

  public interface IParameterInterface : IPortInterface
  {
  }

  public interface ISenderReceiverInterface : IPortInterface
  {
  }

  public interface ITriggerInterface : IPortInterface
  {
  }

  public interface IDataElementPrototypeContainer
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior
{
  public interface ISwcInternalBehavior : IIdentifiable
  {
  }

  public interface IRunnableEntity : IIdentifiable
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcImplementation
{
  public interface ISwcImplementation : IPackageableElement
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.PortInterface
{
  public interface IField : IIdentifiable
  {
  }

  public interface IServiceInterface : IPortInterface
  {
  }

  public interface IPersistencyFileStorageInterface : IPortInterface
  {
  }

  public interface IPersistencyKeyValueStorageInterface : IPortInterface
  {
  }

  public interface IPersistencyDataElement : IIdentifiable
  {
  }

  public interface IPersistencyFileElement : IIdentifiable
  {
  }

  public interface IPortInterfaceToDataTypeMapping : IPackageableElement
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.PortInterface.PortInterfaceToDataTypeMappingSubtypes
{
  public interface IPortInterfaceRef : IReferrable
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.Deployment.Machine
{
  public interface IMachine : IPackageableElement
  {
  }

  public interface IProcessToMachineMapping : IPackageableElement
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration
{
  public interface IModeDeclaration : IIdentifiable
  {
  }

  public interface IModeDeclarationGroup : IPackageableElement
  {
  }

  public interface IModeDeclarationGroupPrototype : IIdentifiable
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.TriggerDeclaration
{
  public interface ITrigger : IIdentifiable
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior
{
  public interface IExecutableEntity : IIdentifiable
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes
{
  public interface IImplementationDataType : IAbstractImplementationDataType
  {
  }

  public interface IAbstractImplementationDataType : IAutosarDataType
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod
{
  public interface ICompuMethod : IPackageableElement
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints
{
  public interface IDataConstr : IPackageableElement
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes
{
  public interface ISwBaseType : IPackageableElement
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Units
{
  public interface IUnit : IPackageableElement
  {
  }

  public interface IPhysicalDimension : IPackageableElement
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary
{
  public interface ISwAddrMethod : IPackageableElement
  {
  }

  public interface ISwDataDefPropsContent : IARObject
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate
{
  public interface ISystem : IPackageableElement
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore
{
  public interface IEcuInstance : IPackageableElement
  {
  }
}



