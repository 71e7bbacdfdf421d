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
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.ApplicationCompositeElementDataPrototypeSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.AutosarDataPrototypeSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcImplementation;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.PortInterface.PortInterfaceToDataTypeMappingSubtypes;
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
    IARPackage OwningPackage { get; }
    PortPrototypeList Ports { get; }
    bool CheckAddPortCopy(IPortPrototype port);
    IPortPrototype AddPortCopy(IPortPrototype port);
    IPortPrototype AddPortPrototypeCopy(IPortPrototype port);
  }

  public interface IAtomicSwComponentType : ISwComponentType
  {
    ElementList<ISwcInternalBehavior> InternalBehaviors { get; }
    bool CheckAddInternalBehaviorCopy(ISwcInternalBehavior internalBehavior);
    ISwcInternalBehavior AddInternalBehaviorCopy(ISwcInternalBehavior internalBehavior);
  }

  public interface IApplicationSwComponentType : IAtomicSwComponentType
  {
  }

  public interface IComplexDeviceDriverSwComponentType : IAtomicSwComponentType
  {
    ElementList<IHardwareElementRefs> HardwareElementRefs { get; }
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
    void CreateInternalInitValuesForCompoundPrimitiveParameters();
  }

  public interface IPortPrototype : IIdentifiable
  {
    IPortInterface GetInterface();
    bool CheckSetInterface(IPortInterface portInterface);
    /// <summary>Sets the interface; the flag is the host's second argument, whose meaning the stand-in does not use.</summary>
    ElementCheckResult TrySetInterface(IPortInterface portInterface, bool flag);
    EntityList<IPPortComSpec> GetProvidedComSpecs();
    EntityList<IRPortComSpec> GetRequiredComSpecs();
  }

  public interface IPPortPrototype : IPortPrototype
  {
    EntityProperty<IProvidedInterfaceTref> ProvidedInterfaceTref { get; }
  }

  public interface IRPortPrototype : IPortPrototype
  {
    EntityProperty<IRequiredInterfaceTref> RequiredInterfaceTref { get; }
  }

  public interface IPRPortPrototype : IPortPrototype
  {
    EntityProperty<IProvidedRequiredInterfaceTref> ProvidedRequiredInterfaceTref { get; }
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication
{
  public interface IPPortComSpec : IARObject
  {
    IReferrable RelatedInterfaceElement();
  }

  public interface IRPortComSpec : IARObject
  {
    IReferrable RelatedInterfaceElement();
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
  public interface IAdaptiveApplicationSwComponentType : ISwComponentType, IApplicationTypeTref
  {
    /// <summary>The executables whose root prototype refers to the component type.</summary>
    IEnumerable<IExecutable> Executables { get; }
  }

  public interface IApplicationTypeTref : IReferrable
  {
  }

  public interface IExecutable : IPackageableElement
  {
  }

  public interface IRootSwComponentPrototype : IIdentifiable
  {
    EntityProperty<IApplicationTypeTref> ApplicationTypeTref { get; }
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition
{
  public interface ICompositionSwComponentType : ISwComponentType, IApplicationTypeTref
  {
    EntityList<ISwComponentPrototype> Components { get; }
    EntityList<IGraphicalCompositionDiagram> CompositionDiagrams { get; }
    EntityProperty<IGraphicalCompositionDiagram> DefaultDiagram { get; }
    /// <summary>The executables whose root prototype refers to the composition.</summary>
    IEnumerable<IExecutable> Executables { get; }
    bool CheckAddComponentCopy(ISwComponentPrototype component);
    ISwComponentPrototype AddComponentCopy(ISwComponentPrototype component);
    ISwComponentPrototype AddSwComponentPrototypeCopy(ISwComponentPrototype component);
    bool CheckAddGraphicalCompositionDiagramCopy(IGraphicalCompositionDiagram diagram);
    IGraphicalCompositionDiagram AddGraphicalCompositionDiagramCopy(IGraphicalCompositionDiagram diagram);
    bool CheckAddNewComponentPrototype(ISwComponentType type);
    ElementCheckResult TryAddNewComponentPrototype(ISwComponentType type);
    bool CheckIsCirculary();
    ElementCheckResult TryPropagateDataTypeMappingSetsToChildren();
  }

  public interface IRootSwCompositionPrototype : IIdentifiable
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
  public interface ISwComponentPrototype : IIdentifiable
  {
    EntityProperty<ITypeTref> TypeTref { get; }
  }

  public interface IEcuConfiguration : IAutosar
  {
    EntityProperty<string> Name { get; }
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

  public interface IAutosarDataType : IPackageableElement, IAutosarDataTypeCommonBase
  {
    EntityProperty<ISwDataDefProps> SwDataDefProps { get; }
  }

  public interface IApplicationArrayDataType : IApplicationDataType
  {
    EntityProperty<IApplicationCompositeElementDataPrototype> Element { get; }
    IApplicationDataType ElementTypeTRef { get; }
    bool CheckSetElementTypeTRef(IApplicationDataType elementType);
    ElementCheckResult TrySetElementTypeTRef(IApplicationDataType elementType);
  }

  public interface IApplicationPrimitiveDataType : IApplicationDataType
  {
    ICompuMethod CompuMethod { get; }
    IUnit Unit { get; }
    IDataConstr DataConstr { get; }
    ElementCheckResult CheckSetUnit(IUnit unit);
    ElementCheckResult TrySetUnit(IUnit unit);
  }

  public interface IApplicationRecordDataType : IApplicationDataType
  {
    ElementList<IApplicationRecordElement> Elements { get; }
    ElementCheckResult CheckAddRecordElementCopy(IApplicationRecordElement element);
    IApplicationRecordElement AddRecordElementCopy(IApplicationRecordElement element);
  }

  public interface IApplicationCompositeElementDataPrototype : IIdentifiable
  {
    ElementProperty<ITypeTref> TypeTref { get; }
  }

  public interface IAutosarDataPrototype : IIdentifiable
  {
    EntityProperty<ITypeTref> TypeTref { get; }
    ElementCheckResult CheckSetTypeTref(IAutosarDataType type);
  }

  public interface IAutosarDataTypeCommonBase
  {
    ElementCheckResult CheckSetCompuMethod(ICompuMethod compuMethod);
    ElementCheckResult TrySetCompuMethod(ICompuMethod compuMethod);
    ElementCheckResult CheckSetDataConstr(IDataConstr dataConstr);
    ElementCheckResult TrySetDataConstr(IDataConstr dataConstr);
  }

  public interface IDataTypeMappingSet : IPackageableElement
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.ApplicationCompositeElementDataPrototypeSubtypes
{
  public interface IApplicationRecordElement : IApplicationCompositeElementDataPrototype
  {
    ElementCheckResult TrySetTypeTref(ITypeTref type);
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
    ElementList<IClientServerOperation> Operations { get; }
    bool CheckAddOperationCopy(IClientServerOperation operation);
    IClientServerOperation AddOperationCopy(IClientServerOperation operation);
  }

  public interface IPortInterface : IPackageableElement
  {
  }

  public interface IClientServerOperation : IIdentifiable
  {
  }

  public interface IModeSwitchInterface : IPortInterface
  {
    ElementProperty<IModeDeclarationGroupPrototype> ModeGroup { get; }
  }

  public interface INvDataInterface : IPortInterface
  {
    EntityList<IVariableDataPrototype> NvDatas { get; }
    ElementCheckResult CheckAddNvDataCopy(IVariableDataPrototype nvData);
    IVariableDataPrototype AddNvDataCopy(IVariableDataPrototype nvData);
  }

  public interface IParameterInterface : IPortInterface
  {
    ElementList<IParameterDataPrototype> Parameters { get; }
    bool CheckAddParameterCopy(IParameterDataPrototype parameter);
    IParameterDataPrototype AddParameterCopy(IParameterDataPrototype parameter);
  }

  public interface ISenderReceiverInterface : IPortInterface, IDataElementPrototypeContainer
  {
    bool CheckAddDataElementCopy(IVariableDataPrototype dataElement);
    IVariableDataPrototype AddDataElementCopy(IVariableDataPrototype dataElement);
  }

  public interface ITriggerInterface : IPortInterface
  {
    ElementList<ITrigger> Triggers { get; }
    bool CheckAddTriggerCopy(ITrigger trigger);
    ITrigger AddTriggerCopy(ITrigger trigger);
  }

  public interface IDataElementPrototypeContainer
  {
    ElementList<IVariableDataPrototype> DataElements { get; }
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior
{
  public interface ISwcInternalBehavior : IIdentifiable
  {
    IARPackage OwningPackage { get; }
    EntityList<IRunnableEntity> Runnables { get; }
    /// <summary>The implementations whose behavior reference refers to the behavior.</summary>
    IEnumerable<ISwcImplementation> Implementations { get; }
    ElementCheckResult CheckAddRunnableCopy(IRunnableEntity runnable);
    IRunnableEntity AddRunnableCopy(IRunnableEntity runnable);
    void CreateInternalInitValuesForCompoundPrimitiveParameters();
  }

  public interface IRunnableEntity : IExecutableEntity
  {
    void ModifySymbolAfterRename(string oldName);
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcImplementation
{
  public interface ISwcImplementation : IPackageableElement
  {
    EntityProperty<ISwcInternalBehavior> BehaviorRef { get; }
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.PortInterface
{
  public interface IField : IAutosarDataPrototype
  {
  }

  public interface IServiceInterface : IPortInterface
  {
    ElementList<IVariableDataPrototype> Events { get; }
    ElementList<IField> Fields { get; }
    ElementList<IClientServerOperation> Methods { get; }
    ElementList<ITrigger> Triggers { get; }
    ElementCheckResult CheckAddEventCopy(IVariableDataPrototype serviceEvent);
    IVariableDataPrototype AddEventCopy(IVariableDataPrototype serviceEvent);
    ElementCheckResult CheckAddFieldCopy(IField field);
    IField AddFieldCopy(IField field);
    ElementCheckResult CheckAddMethodCopy(IClientServerOperation method);
    IClientServerOperation AddMethodCopy(IClientServerOperation method);
    ElementCheckResult CheckAddTriggerCopy(ITrigger trigger);
    ITrigger AddTriggerCopy(ITrigger trigger);
  }

  public interface IPersistencyFileStorageInterface : IPortInterface
  {
    ElementList<IPersistencyFileElement> FileElements { get; }
    bool CheckAddFileElementCopy(IPersistencyFileElement fileElement);
    IPersistencyFileElement AddFileElementCopy(IPersistencyFileElement fileElement);
  }

  public interface IPersistencyKeyValueStorageInterface : IPortInterface
  {
    ElementList<IPersistencyDataElement> DataElements { get; }
    bool CheckAddDataElementCopy(IPersistencyDataElement dataElement);
    IPersistencyDataElement AddDataElementCopy(IPersistencyDataElement dataElement);
  }

  public interface IPersistencyDataElement : IIdentifiable
  {
  }

  public interface IPersistencyFileElement : IIdentifiable
  {
  }

  public interface IPortInterfaceToDataTypeMapping : IPackageableElement
  {
    EntityProperty<IPortInterfaceRef> PortInterfaceRef { get; }
    ElementList<IDataTypeMappingSet> DataTypeMappingSetRefs { get; }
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
    EntityList<IModeDeclaration> ModeDeclarations { get; }
    ElementCheckResult CheckAddModeDeclarationCopy(IModeDeclaration modeDeclaration);
    IModeDeclaration AddModeDeclarationCopy(IModeDeclaration modeDeclaration);
  }

  public interface IModeDeclarationGroupPrototype : IIdentifiable
  {
    EntityProperty<IModeDeclarationGroup> TypeTref { get; }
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
    EntityProperty<ISwAddrMethod> SwAddrMethodRef { get; }
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes
{
  public interface IImplementationDataType : IAbstractImplementationDataType
  {
    ISwBaseType GetBaseType();
    ICompuMethod GetCompuMethod();
    IDataConstr GetDataConstr();
    IAbstractImplementationDataType GetAbstractTypeReference();
    bool CheckSetBaseType(ISwBaseType baseType);
    ElementCheckResult TrySetBaseType(ISwBaseType baseType);
    bool CheckSetTypeReference(IAbstractImplementationDataType type);
    ElementCheckResult TrySetTypeReference(IAbstractImplementationDataType type);
  }

  public interface IAbstractImplementationDataType : IAutosarDataType
  {
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod
{
  public interface ICompuMethod : IPackageableElement
  {
    EntityProperty<IUnit> UnitRef { get; }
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
    EntityProperty<IPhysicalDimension> PhysicalDimensionRef { get; }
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

  public interface ISwDataDefProps : IARObject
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
    EntityProperty<string> Category { get; }
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore
{
  public interface IEcuInstance : IPackageableElement
  {
  }
}



