// Stand-in for the host application's AUTOSAR domain model: the element kinds of the in-memory
// model that the plug-in shows with nodes of their own, created through a typed factory of a
// package or through the lists of their owners. Each kind has the properties and lists that its
// node, its children and its menus use; a value of a property that the element does not own is a
// reference. The kinds that exist to be referred to can be cleaned up. A port owns its provided and
// required communication specifications, each referring to an element of the port's interface.
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.ApplicationStructure;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.PortInterface.PortInterfaceToDataTypeMappingSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.Deployment.Machine;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Units;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AutosarTopLevelStructure;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ModeDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.TriggerDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Communication;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.ComplexDeviceDriverSwComponentTypeSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.PPortPrototypeSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.PRPortPrototypeSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.RPortPrototypeSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.ApplicationCompositeElementDataPrototypeSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.AutosarDataPrototypeSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcImplementation;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate.Fibex.FibexCore;
using torneTec.SystemDesk.DomainModel.Diagram;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses
{
  public class Executable : PackageableElement, IExecutable
  {
    public Executable(IBaseElement owner, string shortName) : base(owner, "Executable", shortName)
    {
      RootSwComponentPrototype = new EntityProperty<IRootSwComponentPrototype>("RootSwComponentPrototype", OnPropertyChanged, new RootSwComponentPrototype(this, "RootSwComponentPrototype"));
    }

    /// <summary>The prototype whose application type reference maps the executable to a component type.</summary>
    public EntityProperty<IRootSwComponentPrototype> RootSwComponentPrototype { get; }
  }

  public class SwcImplementation : PackageableElement, ISwcImplementation
  {
    public SwcImplementation(IBaseElement owner, string shortName) : base(owner, "SwcImplementation", shortName)
    {
      BehaviorRef = new EntityProperty<ISwcInternalBehavior>("BehaviorRef", ReportingTo(SwcImplementationStatic.BehaviorRef));
    }

    public EntityProperty<ISwcInternalBehavior> BehaviorRef { get; }
  }

  public class SystemElement : PackageableElement, ISystem
  {
    public SystemElement(IBaseElement owner, string shortName) : base(owner, "System", shortName)
    {
      Category = new EntityProperty<string>("Category", OnPropertyChanged);
    }

    public EntityProperty<string> Category { get; }
  }

  public class ModeDeclaration : Identifiable, IModeDeclaration
  {
    public ModeDeclaration(IBaseElement owner, string shortName) : base(owner, shortName) { }
  }

  public class ModeDeclarationGroup : PackageableElement, IModeDeclarationGroup, ICanBeCleanedUp
  {
    public ModeDeclarationGroup(IBaseElement owner, string shortName) : base(owner, "ModeDeclarationGroup", shortName)
    {
      ModeDeclarations = new EntityList<IModeDeclaration>(() => new ModeDeclaration(this, "ModeDeclaration"));
    }

    public EntityList<IModeDeclaration> ModeDeclarations { get; }

    public ElementCheckResult CheckAddModeDeclarationCopy(IModeDeclaration modeDeclaration) { return ModelCopy.CheckCopy(modeDeclaration); }

    public IModeDeclaration AddModeDeclarationCopy(IModeDeclaration modeDeclaration) { return ModelCopy.AddCopy(ModeDeclarations, this, modeDeclaration); }
  }

  /// <summary>The executables of the project whose root prototype maps them to the type.</summary>
  internal static class ExecutableMapping
  {
    public static IEnumerable<IExecutable> Of(IApplicationTypeTref type)
    {
      return type.GetProject()?.QueryElements<IExecutable>().Where(executable => executable.GetRootApplicationTypeTref() == type).ToList() ?? new List<IExecutable>();
    }
  }

  /// <summary>A software component type with its ports; prototypes of it are typed by it.</summary>
  public abstract class SwComponentType : PackageableElement, ISwComponentType, ITypeTref
  {
    protected SwComponentType(IBaseElement owner, string shortName) : base(owner, shortName)
    {
      Ports = new PortPrototypeList(() => new PPortPrototype(this, "PPort"), () => new RPortPrototype(this, "RPort"), () => new PRPortPrototype(this, "PRPort"));
    }

    public IARPackage OwningPackage => Owner as IARPackage;
    public PortPrototypeList Ports { get; }
    EntityList<IPortPrototype> ITypeTref.Ports => Ports;
    public bool IsClassicDataType => false;

    public bool CheckAddPortCopy(IPortPrototype port) { return ModelCopy.CheckCopy(port); }

    public IPortPrototype AddPortCopy(IPortPrototype port) { return ModelCopy.AddCopy(Ports, this, port); }

    public IPortPrototype AddPortPrototypeCopy(IPortPrototype port) { return AddPortCopy(port); }
  }

  /// <summary>An atomic software component type, with its internal behaviors.</summary>
  public abstract class AtomicSwComponentType : SwComponentType, IAtomicSwComponentType
  {
    protected AtomicSwComponentType(IBaseElement owner, string shortName) : base(owner, shortName)
    {
      InternalBehaviors = new ElementList<ISwcInternalBehavior>(() => new SwcInternalBehavior(this, "InternalBehavior"));
    }

    public ElementList<ISwcInternalBehavior> InternalBehaviors { get; }

    public bool CheckAddInternalBehaviorCopy(ISwcInternalBehavior internalBehavior) { return ModelCopy.CheckCopy(internalBehavior); }

    public ISwcInternalBehavior AddInternalBehaviorCopy(ISwcInternalBehavior internalBehavior) { return ModelCopy.AddCopy(InternalBehaviors, this, internalBehavior); }
  }

  public class ApplicationSwComponentType : AtomicSwComponentType, IApplicationSwComponentType
  {
    public ApplicationSwComponentType(IBaseElement owner, string shortName) : base(owner, shortName) { }
  }

  public class EcuAbstractionSwComponentType : AtomicSwComponentType, IEcuAbstractionSwComponentType
  {
    public EcuAbstractionSwComponentType(IBaseElement owner, string shortName) : base(owner, shortName) { }
  }

  public class NvBlockSwComponentType : AtomicSwComponentType, INvBlockSwComponentType
  {
    public NvBlockSwComponentType(IBaseElement owner, string shortName) : base(owner, shortName) { }
  }

  public class SensorActuatorSwComponentType : AtomicSwComponentType, ISensorActuatorSwComponentType
  {
    public SensorActuatorSwComponentType(IBaseElement owner, string shortName) : base(owner, shortName) { }
  }

  public class ServiceProxySwComponentType : AtomicSwComponentType, IServiceProxySwComponentType
  {
    public ServiceProxySwComponentType(IBaseElement owner, string shortName) : base(owner, shortName) { }
  }

  public class ServiceSwComponentType : AtomicSwComponentType, IServiceSwComponentType
  {
    public ServiceSwComponentType(IBaseElement owner, string shortName) : base(owner, shortName) { }
  }

  public class ComplexDeviceDriverSwComponentType : AtomicSwComponentType, IComplexDeviceDriverSwComponentType
  {
    public ComplexDeviceDriverSwComponentType(IBaseElement owner, string shortName) : base(owner, shortName) { }

    /// <summary>The hardware elements that the driver refers to.</summary>
    public ElementList<IHardwareElementRefs> HardwareElementRefs { get; } = new ElementList<IHardwareElementRefs>();
  }

  public class ParameterSwComponentType : SwComponentType, IParameterSwComponentType
  {
    public ParameterSwComponentType(IBaseElement owner, string shortName) : base(owner, shortName) { }

    /// <summary>The model keeps no init values, so there are none to create.</summary>
    public void CreateInternalInitValuesForCompoundPrimitiveParameters() { }
  }

  public class AdaptiveApplicationSwComponentType : SwComponentType, IAdaptiveApplicationSwComponentType
  {
    public AdaptiveApplicationSwComponentType(IBaseElement owner, string shortName) : base(owner, shortName) { }

    public IEnumerable<IExecutable> Executables => ExecutableMapping.Of(this);
  }

  /// <summary>A composition: its components are prototypes typed by component types; it owns its diagrams.</summary>
  public class CompositionSwComponentType : SwComponentType, ICompositionSwComponentType
  {
    public CompositionSwComponentType(IBaseElement owner, string shortName) : base(owner, shortName)
    {
      Components = new EntityList<ISwComponentPrototype>(() => new SwComponentPrototype(this, "SwComponentPrototype"));
      CompositionDiagrams = new EntityList<IGraphicalCompositionDiagram>(() => new GraphicalCompositionDiagram(this, ShortName.Value));
      DefaultDiagram = new EntityProperty<IGraphicalCompositionDiagram>("DefaultDiagram", OnPropertyChanged);
    }

    public EntityList<ISwComponentPrototype> Components { get; }
    public EntityList<IGraphicalCompositionDiagram> CompositionDiagrams { get; }
    public EntityProperty<IGraphicalCompositionDiagram> DefaultDiagram { get; }
    public IEnumerable<IExecutable> Executables => ExecutableMapping.Of(this);

    public bool CheckAddComponentCopy(ISwComponentPrototype component) { return ModelCopy.CheckCopy(component); }

    public ISwComponentPrototype AddComponentCopy(ISwComponentPrototype component) { return ModelCopy.AddCopy(Components, this, component); }

    public ISwComponentPrototype AddSwComponentPrototypeCopy(ISwComponentPrototype component) { return AddComponentCopy(component); }

    public bool CheckAddGraphicalCompositionDiagramCopy(IGraphicalCompositionDiagram diagram) { return ModelCopy.CheckCopy(diagram); }

    public IGraphicalCompositionDiagram AddGraphicalCompositionDiagramCopy(IGraphicalCompositionDiagram diagram) { return ModelCopy.AddCopy(CompositionDiagrams, this, diagram); }

    /// <summary>Whether a prototype of the type can be added: a composition cannot contain itself.</summary>
    public bool CheckAddNewComponentPrototype(ISwComponentType type)
    {
      return type is ITypeTref && !(type is CompositionSwComponentType composition && composition.Contains(this, new HashSet<CompositionSwComponentType>()));
    }

    /// <summary>Adds a prototype named and typed by the type.</summary>
    public ElementCheckResult TryAddNewComponentPrototype(ISwComponentType type)
    {
      if (!CheckAddNewComponentPrototype(type))
        return ModelCheck.Fail("A prototype of '" + ModelCheck.NameOf(type) + "' cannot be added to '" + ShortName.Value + "'.");
      ISwComponentPrototype component = Components.AddNew();
      component.ShortName.Set(type.ShortName.Value);
      component.TypeTref.Set((ITypeTref)type);
      return ElementCheckResult.Empty;
    }

    /// <summary>Whether the composition contains itself through the types of its components.</summary>
    public bool CheckIsCirculary()
    {
      return Components.Any(component => component.TypeTref.Value is CompositionSwComponentType inner && inner.Contains(this, new HashSet<CompositionSwComponentType>()));
    }

    /// <summary>The model keeps no data type mapping sets on compositions, so there is nothing to propagate.</summary>
    public ElementCheckResult TryPropagateDataTypeMappingSetsToChildren() { return ElementCheckResult.Empty; }

    /// <summary>Adds a diagram that shows the components and ports (none if empty); the first diagram becomes the default.</summary>
    internal IGraphicalCompositionDiagram AddDiagram(bool empty)
    {
      var diagram = (GraphicalCompositionDiagram)CompositionDiagrams.AddNew();
      if (!empty)
        diagram.Shapes.AddRange(Components.Cast<IBaseElement>().Concat(Ports));
      if (DefaultDiagram.Value == null)
        DefaultDiagram.Set(diagram);
      return diagram;
    }

    /// <summary>Whether the composition is the given one or types one of its components, at any depth.</summary>
    private bool Contains(CompositionSwComponentType composition, HashSet<CompositionSwComponentType> seen)
    {
      return this == composition
        || seen.Add(this) && Components.Any(component => component.TypeTref.Value is CompositionSwComponentType inner && inner.Contains(composition, seen));
    }
  }

  public class SwComponentPrototype : Identifiable, ISwComponentPrototype
  {
    public SwComponentPrototype(IBaseElement owner, string shortName) : base(owner, shortName)
    {
      TypeTref = new EntityProperty<ITypeTref>("TypeTref", OnPropertyChanged);
    }

    public EntityProperty<ITypeTref> TypeTref { get; }
  }

  public class RootSwComponentPrototype : Identifiable, IRootSwComponentPrototype
  {
    public RootSwComponentPrototype(IBaseElement owner, string shortName) : base(owner, shortName)
    {
      ApplicationTypeTref = new EntityProperty<IApplicationTypeTref>("ApplicationTypeTref", ReportingTo(RootSwComponentPrototypeStatic.ApplicationTypeTref));
    }

    public EntityProperty<IApplicationTypeTref> ApplicationTypeTref { get; }
  }

  /// <summary>A port, which refers to its interface through the property its kind names and owns
  /// its communication specifications.</summary>
  public abstract class PortPrototype<TInterfaceTref> : Identifiable, IPortPrototype where TInterfaceTref : class, IReferrable
  {
    protected PortPrototype(IBaseElement owner, string shortName, string interfaceTrefName) : base(owner, shortName)
    {
      InterfaceTref = new EntityProperty<TInterfaceTref>(interfaceTrefName, OnPropertyChanged);
    }

    protected EntityProperty<TInterfaceTref> InterfaceTref { get; }
    public EntityList<IPPortComSpec> ProvidedComSpecs { get; } = new EntityList<IPPortComSpec>();
    public EntityList<IRPortComSpec> RequiredComSpecs { get; } = new EntityList<IRPortComSpec>();

    public IPortInterface GetInterface() { return InterfaceTref.Value as IPortInterface; }

    public bool CheckSetInterface(IPortInterface portInterface) { return portInterface == null || portInterface is TInterfaceTref; }

    public ElementCheckResult TrySetInterface(IPortInterface portInterface, bool flag)
    {
      if (!CheckSetInterface(portInterface))
        return ModelCheck.Fail("'" + ModelCheck.NameOf(portInterface) + "' cannot be the interface of port '" + ShortName.Value + "'.");
      InterfaceTref.Set((TInterfaceTref)portInterface);
      return ElementCheckResult.Empty;
    }

    public EntityList<IPPortComSpec> GetProvidedComSpecs() { return ProvidedComSpecs; }

    public EntityList<IRPortComSpec> GetRequiredComSpecs() { return RequiredComSpecs; }
  }

  /// <summary>A communication specification of a port, for an element of the port's interface (a
  /// data element, an operation, ...), which it refers to.</summary>
  public abstract class PortComSpec : ARObject
  {
    protected PortComSpec(IBaseElement owner, IReferrable interfaceElement) : base(owner)
    {
      InterfaceElementRef = new EntityProperty<IReferrable>("InterfaceElementRef", OnPropertyChanged, interfaceElement);
    }

    public EntityProperty<IReferrable> InterfaceElementRef { get; }

    public IReferrable RelatedInterfaceElement() { return InterfaceElementRef.Value; }
  }

  public class PPortComSpec : PortComSpec, IPPortComSpec
  {
    public PPortComSpec(IBaseElement owner, IReferrable interfaceElement) : base(owner, interfaceElement) { }

    protected internal override BaseElement CreateCopy(IBaseElement owner) { return new PPortComSpec(owner, null); }
  }

  public class RPortComSpec : PortComSpec, IRPortComSpec
  {
    public RPortComSpec(IBaseElement owner, IReferrable interfaceElement) : base(owner, interfaceElement) { }

    protected internal override BaseElement CreateCopy(IBaseElement owner) { return new RPortComSpec(owner, null); }
  }

  public class PPortPrototype : PortPrototype<IProvidedInterfaceTref>, IPPortPrototype
  {
    public PPortPrototype(IBaseElement owner, string shortName) : base(owner, shortName, "ProvidedInterfaceTref") { }

    public EntityProperty<IProvidedInterfaceTref> ProvidedInterfaceTref => InterfaceTref;
  }

  public class RPortPrototype : PortPrototype<IRequiredInterfaceTref>, IRPortPrototype
  {
    public RPortPrototype(IBaseElement owner, string shortName) : base(owner, shortName, "RequiredInterfaceTref") { }

    public EntityProperty<IRequiredInterfaceTref> RequiredInterfaceTref => InterfaceTref;
  }

  public class PRPortPrototype : PortPrototype<IProvidedRequiredInterfaceTref>, IPRPortPrototype
  {
    public PRPortPrototype(IBaseElement owner, string shortName) : base(owner, shortName, "ProvidedRequiredInterfaceTref") { }

    public EntityProperty<IProvidedRequiredInterfaceTref> ProvidedRequiredInterfaceTref => InterfaceTref;
  }

  public class SwcInternalBehavior : Identifiable, ISwcInternalBehavior
  {
    public SwcInternalBehavior(IBaseElement owner, string shortName) : base(owner, shortName)
    {
      Runnables = new EntityList<IRunnableEntity>(() => new RunnableEntity(this, "Runnable"));
    }

    /// <summary>The package of the component type that owns the behavior.</summary>
    public IARPackage OwningPackage => (Owner as ISwComponentType)?.OwningPackage;
    public EntityList<IRunnableEntity> Runnables { get; }
    public IEnumerable<ISwcImplementation> Implementations =>
      this.GetProject()?.QueryElements<ISwcImplementation>().Where(implementation => implementation.BehaviorRef.Value == this).ToList() ?? new List<ISwcImplementation>();

    public ElementCheckResult CheckAddRunnableCopy(IRunnableEntity runnable) { return ModelCopy.CheckCopy(runnable); }

    public IRunnableEntity AddRunnableCopy(IRunnableEntity runnable) { return ModelCopy.AddCopy(Runnables, this, runnable); }

    /// <summary>The model keeps no init values, so there are none to create.</summary>
    public void CreateInternalInitValuesForCompoundPrimitiveParameters() { }
  }

  public class RunnableEntity : Identifiable, IRunnableEntity
  {
    public RunnableEntity(IBaseElement owner, string shortName) : base(owner, shortName)
    {
      SwAddrMethodRef = new EntityProperty<ISwAddrMethod>("SwAddrMethodRef", OnPropertyChanged);
      Symbol = new EntityProperty<string>("Symbol", OnPropertyChanged, shortName);
    }

    public EntityProperty<ISwAddrMethod> SwAddrMethodRef { get; }
    /// <summary>The name of the runnable's code symbol.</summary>
    public EntityProperty<string> Symbol { get; }

    /// <summary>A symbol that was the runnable's old name follows the new one.</summary>
    public void ModifySymbolAfterRename(string oldName)
    {
      if (Symbol.Value == oldName)
        Symbol.Set(ShortName.Value);
    }
  }

  /// <summary>A port interface: ports, mappings and data types refer to it.</summary>
  public abstract class PortInterfaceElement : PackageableElement, IPortInterface, IProvidedInterfaceTref, IRequiredInterfaceTref, IProvidedRequiredInterfaceTref, IPortInterfaceRef, ICanBeCleanedUp
  {
    protected PortInterfaceElement(IBaseElement owner, string shortName) : base(owner, shortName) { }
  }

  public class SenderReceiverInterface : PortInterfaceElement, ISenderReceiverInterface
  {
    public SenderReceiverInterface(IBaseElement owner, string shortName) : base(owner, shortName)
    {
      DataElements = new ElementList<IVariableDataPrototype>(() => new VariableDataPrototype(this, "DataElement"));
    }

    public ElementList<IVariableDataPrototype> DataElements { get; }

    public bool CheckAddDataElementCopy(IVariableDataPrototype dataElement) { return ModelCopy.CheckCopy(dataElement); }

    public IVariableDataPrototype AddDataElementCopy(IVariableDataPrototype dataElement) { return ModelCopy.AddCopy(DataElements, this, dataElement); }
  }

  public class ClientServerInterface : PortInterfaceElement, IClientServerInterface
  {
    public ClientServerInterface(IBaseElement owner, string shortName) : base(owner, shortName)
    {
      Operations = new ElementList<IClientServerOperation>(() => new ClientServerOperation(this, "Operation"));
    }

    public ElementList<IClientServerOperation> Operations { get; }

    public bool CheckAddOperationCopy(IClientServerOperation operation) { return ModelCopy.CheckCopy(operation); }

    public IClientServerOperation AddOperationCopy(IClientServerOperation operation) { return ModelCopy.AddCopy(Operations, this, operation); }
  }

  public class ModeSwitchInterface : PortInterfaceElement, IModeSwitchInterface
  {
    public ModeSwitchInterface(IBaseElement owner, string shortName) : base(owner, shortName)
    {
      ModeGroup = new ElementProperty<IModeDeclarationGroupPrototype>("ModeGroup", OnPropertyChanged, () => new ModeDeclarationGroupPrototype(this, "ModeGroup"));
    }

    public ElementProperty<IModeDeclarationGroupPrototype> ModeGroup { get; }
  }

  public class ParameterInterface : PortInterfaceElement, IParameterInterface
  {
    public ParameterInterface(IBaseElement owner, string shortName) : base(owner, shortName)
    {
      Parameters = new ElementList<IParameterDataPrototype>(() => new ParameterDataPrototype(this, "Parameter"));
    }

    public ElementList<IParameterDataPrototype> Parameters { get; }

    public bool CheckAddParameterCopy(IParameterDataPrototype parameter) { return ModelCopy.CheckCopy(parameter); }

    public IParameterDataPrototype AddParameterCopy(IParameterDataPrototype parameter) { return ModelCopy.AddCopy(Parameters, this, parameter); }
  }

  public class NvDataInterface : PortInterfaceElement, INvDataInterface
  {
    public NvDataInterface(IBaseElement owner, string shortName) : base(owner, shortName)
    {
      NvDatas = new EntityList<IVariableDataPrototype>(() => new VariableDataPrototype(this, "NvData"));
    }

    public EntityList<IVariableDataPrototype> NvDatas { get; }

    public ElementCheckResult CheckAddNvDataCopy(IVariableDataPrototype nvData) { return ModelCopy.CheckCopy(nvData); }

    public IVariableDataPrototype AddNvDataCopy(IVariableDataPrototype nvData) { return ModelCopy.AddCopy(NvDatas, this, nvData); }
  }

  public class TriggerInterface : PortInterfaceElement, ITriggerInterface
  {
    public TriggerInterface(IBaseElement owner, string shortName) : base(owner, shortName)
    {
      Triggers = new ElementList<ITrigger>(() => new Trigger(this, "Trigger"));
    }

    public ElementList<ITrigger> Triggers { get; }

    public bool CheckAddTriggerCopy(ITrigger trigger) { return ModelCopy.CheckCopy(trigger); }

    public ITrigger AddTriggerCopy(ITrigger trigger) { return ModelCopy.AddCopy(Triggers, this, trigger); }
  }

  public class ServiceInterface : PortInterfaceElement, IServiceInterface
  {
    public ServiceInterface(IBaseElement owner, string shortName) : base(owner, shortName)
    {
      Events = new ElementList<IVariableDataPrototype>(() => new VariableDataPrototype(this, "Event"));
      Fields = new ElementList<IField>(() => new Field(this, "Field"));
      Methods = new ElementList<IClientServerOperation>(() => new ClientServerOperation(this, "Method"));
      Triggers = new ElementList<ITrigger>(() => new Trigger(this, "Trigger"));
    }

    public ElementList<IVariableDataPrototype> Events { get; }
    public ElementList<IField> Fields { get; }
    public ElementList<IClientServerOperation> Methods { get; }
    public ElementList<ITrigger> Triggers { get; }

    public ElementCheckResult CheckAddEventCopy(IVariableDataPrototype serviceEvent) { return ModelCopy.CheckCopy(serviceEvent); }

    public IVariableDataPrototype AddEventCopy(IVariableDataPrototype serviceEvent) { return ModelCopy.AddCopy(Events, this, serviceEvent); }

    public ElementCheckResult CheckAddFieldCopy(IField field) { return ModelCopy.CheckCopy(field); }

    public IField AddFieldCopy(IField field) { return ModelCopy.AddCopy(Fields, this, field); }

    public ElementCheckResult CheckAddMethodCopy(IClientServerOperation method) { return ModelCopy.CheckCopy(method); }

    public IClientServerOperation AddMethodCopy(IClientServerOperation method) { return ModelCopy.AddCopy(Methods, this, method); }

    public ElementCheckResult CheckAddTriggerCopy(ITrigger trigger) { return ModelCopy.CheckCopy(trigger); }

    public ITrigger AddTriggerCopy(ITrigger trigger) { return ModelCopy.AddCopy(Triggers, this, trigger); }
  }

  public class PersistencyFileStorageInterface : PortInterfaceElement, IPersistencyFileStorageInterface
  {
    public PersistencyFileStorageInterface(IBaseElement owner, string shortName) : base(owner, shortName)
    {
      FileElements = new ElementList<IPersistencyFileElement>(() => new PersistencyFileElement(this, "FileElement"));
    }

    public ElementList<IPersistencyFileElement> FileElements { get; }

    public bool CheckAddFileElementCopy(IPersistencyFileElement fileElement) { return ModelCopy.CheckCopy(fileElement); }

    public IPersistencyFileElement AddFileElementCopy(IPersistencyFileElement fileElement) { return ModelCopy.AddCopy(FileElements, this, fileElement); }
  }

  public class PersistencyKeyValueStorageInterface : PortInterfaceElement, IPersistencyKeyValueStorageInterface
  {
    public PersistencyKeyValueStorageInterface(IBaseElement owner, string shortName) : base(owner, shortName)
    {
      DataElements = new ElementList<IPersistencyDataElement>(() => new PersistencyDataElement(this, "DataElement"));
    }

    public ElementList<IPersistencyDataElement> DataElements { get; }

    public bool CheckAddDataElementCopy(IPersistencyDataElement dataElement) { return ModelCopy.CheckCopy(dataElement); }

    public IPersistencyDataElement AddDataElementCopy(IPersistencyDataElement dataElement) { return ModelCopy.AddCopy(DataElements, this, dataElement); }
  }

  public class ClientServerOperation : Identifiable, IClientServerOperation
  {
    public ClientServerOperation(IBaseElement owner, string shortName) : base(owner, shortName) { }
  }

  public class Trigger : Identifiable, ITrigger
  {
    public Trigger(IBaseElement owner, string shortName) : base(owner, shortName) { }
  }

  public class PersistencyFileElement : Identifiable, IPersistencyFileElement
  {
    public PersistencyFileElement(IBaseElement owner, string shortName) : base(owner, shortName) { }
  }

  public class PersistencyDataElement : Identifiable, IPersistencyDataElement
  {
    public PersistencyDataElement(IBaseElement owner, string shortName) : base(owner, shortName) { }
  }

  public class ModeDeclarationGroupPrototype : Identifiable, IModeDeclarationGroupPrototype
  {
    public ModeDeclarationGroupPrototype(IBaseElement owner, string shortName) : base(owner, shortName)
    {
      TypeTref = new EntityProperty<IModeDeclarationGroup>("TypeTref", OnPropertyChanged);
    }

    public EntityProperty<IModeDeclarationGroup> TypeTref { get; }
  }

  /// <summary>A data prototype (data element, parameter, field), typed by a data type.</summary>
  public abstract class AutosarDataPrototype : Identifiable, IAutosarDataPrototype
  {
    protected AutosarDataPrototype(IBaseElement owner, string shortName) : base(owner, shortName)
    {
      TypeTref = new EntityProperty<ITypeTref>("TypeTref", OnPropertyChanged);
    }

    public EntityProperty<ITypeTref> TypeTref { get; }

    public ElementCheckResult CheckSetTypeTref(IAutosarDataType type)
    {
      return type == null || type is ITypeTref ? ElementCheckResult.Empty : ModelCheck.Fail("'" + ModelCheck.NameOf(type) + "' cannot type '" + ShortName.Value + "'.");
    }
  }

  public class VariableDataPrototype : AutosarDataPrototype, IVariableDataPrototype
  {
    public VariableDataPrototype(IBaseElement owner, string shortName) : base(owner, shortName) { }
  }

  public class ParameterDataPrototype : AutosarDataPrototype, IParameterDataPrototype
  {
    public ParameterDataPrototype(IBaseElement owner, string shortName) : base(owner, shortName) { }
  }

  public class Field : AutosarDataPrototype, IField
  {
    public Field(IBaseElement owner, string shortName) : base(owner, shortName) { }
  }

  public class PortInterfaceToDataTypeMapping : PackageableElement, IPortInterfaceToDataTypeMapping
  {
    public PortInterfaceToDataTypeMapping(IBaseElement owner, string shortName) : base(owner, shortName)
    {
      PortInterfaceRef = new EntityProperty<IPortInterfaceRef>("PortInterfaceRef", OnPropertyChanged);
    }

    public EntityProperty<IPortInterfaceRef> PortInterfaceRef { get; }
    public ElementList<IDataTypeMappingSet> DataTypeMappingSetRefs { get; } = new ElementList<IDataTypeMappingSet>();
  }

  /// <summary>The data definition properties of a data type; they own the content with its references.</summary>
  public class SwDataDefProps : ARObject, ISwDataDefProps
  {
    public SwDataDefProps(IBaseElement owner) : base(owner)
    {
      Content = new EntityProperty<SwDataDefPropsContent>("Content", OnPropertyChanged, new SwDataDefPropsContent(this));
    }

    public EntityProperty<SwDataDefPropsContent> Content { get; }

    protected internal override BaseElement CreateCopy(IBaseElement owner) { return new SwDataDefProps(owner); }
  }

  /// <summary>The references of a data type's definition properties; each change is also reported
  /// through the static descriptor of its property.</summary>
  public class SwDataDefPropsContent : ARObject, ISwDataDefPropsContent
  {
    public SwDataDefPropsContent(IBaseElement owner) : base(owner)
    {
      BaseTypeRef = new EntityProperty<ISwBaseType>("BaseTypeRef", ReportingTo(SwDataDefPropsContentStatic.BaseTypeRef));
      CompuMethodRef = new EntityProperty<ICompuMethod>("CompuMethodRef", ReportingTo(SwDataDefPropsContentStatic.CompuMethodRef));
      DataConstrRef = new EntityProperty<IDataConstr>("DataConstrRef", ReportingTo(SwDataDefPropsContentStatic.DataConstrRef));
      ImplementationDataTypeRef = new EntityProperty<IAbstractImplementationDataType>("ImplementationDataTypeRef", ReportingTo(SwDataDefPropsContentStatic.ImplementationDataTypeRef));
      UnitRef = new EntityProperty<IUnit>("UnitRef", ReportingTo(SwDataDefPropsContentStatic.UnitRef));
    }

    public EntityProperty<ISwBaseType> BaseTypeRef { get; }
    public EntityProperty<ICompuMethod> CompuMethodRef { get; }
    public EntityProperty<IDataConstr> DataConstrRef { get; }
    public EntityProperty<IAbstractImplementationDataType> ImplementationDataTypeRef { get; }
    public EntityProperty<IUnit> UnitRef { get; }

    protected internal override BaseElement CreateCopy(IBaseElement owner) { return new SwDataDefPropsContent(owner); }
  }

  /// <summary>A data type: data prototypes are typed by it; its references are in its data definition properties.</summary>
  public abstract class AutosarDataType : PackageableElement, IAutosarDataType, ITypeTref, ICanBeCleanedUp
  {
    private readonly EntityList<IPortPrototype> noPorts = new EntityList<IPortPrototype>();

    protected AutosarDataType(IBaseElement owner, string shortName) : base(owner, shortName)
    {
      SwDataDefProps = new ElementProperty<ISwDataDefProps>("SwDataDefProps", OnPropertyChanged, () => new SwDataDefProps(this));
    }

    public ElementProperty<ISwDataDefProps> SwDataDefProps { get; }
    EntityProperty<ISwDataDefProps> IAutosarDataType.SwDataDefProps => SwDataDefProps;
    public bool IsClassicDataType => true;
    /// <summary>A data type has no ports.</summary>
    EntityList<IPortPrototype> ITypeTref.Ports => noPorts;

    /// <summary>The content of the data definition properties; null while the type has none.</summary>
    protected SwDataDefPropsContent Props => (SwDataDefProps.Value as SwDataDefProps)?.Content.Value;

    public ElementCheckResult CheckSetCompuMethod(ICompuMethod compuMethod) { return ElementCheckResult.Empty; }

    public ElementCheckResult TrySetCompuMethod(ICompuMethod compuMethod) { return SetRef(props => props.CompuMethodRef, compuMethod); }

    public ElementCheckResult CheckSetDataConstr(IDataConstr dataConstr) { return ElementCheckResult.Empty; }

    public ElementCheckResult TrySetDataConstr(IDataConstr dataConstr) { return SetRef(props => props.DataConstrRef, dataConstr); }

    /// <summary>Sets a reference of the data definition properties, which are created for a value.</summary>
    protected ElementCheckResult SetRef<T>(Func<SwDataDefPropsContent, EntityProperty<T>> reference, T value) where T : class
    {
      if (Props != null || value != null)
        reference(Props ?? ((SwDataDefProps)SwDataDefProps.SetNew()).Content.Value).Set(value);
      return ElementCheckResult.Empty;
    }
  }

  public class ApplicationPrimitiveDataType : AutosarDataType, IApplicationPrimitiveDataType
  {
    public ApplicationPrimitiveDataType(IBaseElement owner, string shortName) : base(owner, shortName) { }

    public ICompuMethod CompuMethod => Props?.CompuMethodRef.Value;
    public IUnit Unit => Props?.UnitRef.Value;
    public IDataConstr DataConstr => Props?.DataConstrRef.Value;

    public ElementCheckResult CheckSetUnit(IUnit unit) { return ElementCheckResult.Empty; }

    public ElementCheckResult TrySetUnit(IUnit unit) { return SetRef(props => props.UnitRef, unit); }
  }

  public class ApplicationArrayDataType : AutosarDataType, IApplicationArrayDataType
  {
    public ApplicationArrayDataType(IBaseElement owner, string shortName) : base(owner, shortName)
    {
      Element = new EntityProperty<IApplicationCompositeElementDataPrototype>("Element", OnPropertyChanged);
    }

    /// <summary>The element of the array, which the element type types.</summary>
    public EntityProperty<IApplicationCompositeElementDataPrototype> Element { get; }
    public IApplicationDataType ElementTypeTRef => Element.Value?.TypeTref.Value as IApplicationDataType;

    public bool CheckSetElementTypeTRef(IApplicationDataType elementType) { return elementType != this; }

    /// <summary>Types the array's element, which is created if the array has none.</summary>
    public ElementCheckResult TrySetElementTypeTRef(IApplicationDataType elementType)
    {
      if (!CheckSetElementTypeTRef(elementType))
        return ModelCheck.Fail("Array '" + ShortName.Value + "' cannot be its own element type.");
      if (Element.Value == null)
        Element.Set(new ApplicationCompositeElementDataPrototype(this, "Element"));
      Element.Value.TypeTref.Set((ITypeTref)elementType);
      return ElementCheckResult.Empty;
    }
  }

  public class ApplicationRecordDataType : AutosarDataType, IApplicationRecordDataType
  {
    public ApplicationRecordDataType(IBaseElement owner, string shortName) : base(owner, shortName)
    {
      Elements = new ElementList<IApplicationRecordElement>(() => new ApplicationRecordElement(this, "Element"));
    }

    public ElementList<IApplicationRecordElement> Elements { get; }

    public ElementCheckResult CheckAddRecordElementCopy(IApplicationRecordElement element) { return ModelCopy.CheckCopy(element); }

    public IApplicationRecordElement AddRecordElementCopy(IApplicationRecordElement element) { return ModelCopy.AddCopy(Elements, this, element); }
  }

  /// <summary>The element of an array or record data type; a change of its type is also reported through the static descriptor.</summary>
  public class ApplicationCompositeElementDataPrototype : Identifiable, IApplicationCompositeElementDataPrototype
  {
    public ApplicationCompositeElementDataPrototype(IBaseElement owner, string shortName) : base(owner, shortName)
    {
      TypeTref = new ElementProperty<ITypeTref>("TypeTref", ReportingTo(ApplicationCompositeElementDataPrototypeStatic.TypeTref));
    }

    public ElementProperty<ITypeTref> TypeTref { get; }
  }

  public class ApplicationRecordElement : ApplicationCompositeElementDataPrototype, IApplicationRecordElement
  {
    public ApplicationRecordElement(IBaseElement owner, string shortName) : base(owner, shortName) { }

    public ElementCheckResult TrySetTypeTref(ITypeTref type)
    {
      TypeTref.Set(type);
      return ElementCheckResult.Empty;
    }
  }

  public class ImplementationDataType : AutosarDataType, IImplementationDataType
  {
    public ImplementationDataType(IBaseElement owner, string shortName) : base(owner, shortName) { }

    public ISwBaseType GetBaseType() { return Props?.BaseTypeRef.Value; }

    public ICompuMethod GetCompuMethod() { return Props?.CompuMethodRef.Value; }

    public IDataConstr GetDataConstr() { return Props?.DataConstrRef.Value; }

    public IAbstractImplementationDataType GetAbstractTypeReference() { return Props?.ImplementationDataTypeRef.Value; }

    public bool CheckSetBaseType(ISwBaseType baseType) { return true; }

    public ElementCheckResult TrySetBaseType(ISwBaseType baseType) { return SetRef(props => props.BaseTypeRef, baseType); }

    public bool CheckSetTypeReference(IAbstractImplementationDataType type) { return type != this; }

    public ElementCheckResult TrySetTypeReference(IAbstractImplementationDataType type)
    {
      return CheckSetTypeReference(type) ? SetRef(props => props.ImplementationDataTypeRef, type) : ModelCheck.Fail("Type '" + ShortName.Value + "' cannot refer to itself.");
    }
  }

  public class CompuMethod : PackageableElement, ICompuMethod, ICanBeCleanedUp
  {
    public CompuMethod(IBaseElement owner, string shortName) : base(owner, shortName)
    {
      UnitRef = new EntityProperty<IUnit>("UnitRef", OnPropertyChanged);
    }

    public EntityProperty<IUnit> UnitRef { get; }
  }

  public class Unit : PackageableElement, IUnit, ICanBeCleanedUp
  {
    public Unit(IBaseElement owner, string shortName) : base(owner, shortName)
    {
      PhysicalDimensionRef = new EntityProperty<IPhysicalDimension>("PhysicalDimensionRef", OnPropertyChanged);
    }

    public EntityProperty<IPhysicalDimension> PhysicalDimensionRef { get; }
  }

  public class PhysicalDimension : PackageableElement, IPhysicalDimension, ICanBeCleanedUp
  {
    public PhysicalDimension(IBaseElement owner, string shortName) : base(owner, shortName) { }
  }

  public class DataConstr : PackageableElement, IDataConstr, ICanBeCleanedUp
  {
    public DataConstr(IBaseElement owner, string shortName) : base(owner, shortName) { }
  }

  public class SwBaseType : PackageableElement, ISwBaseType, ICanBeCleanedUp
  {
    public SwBaseType(IBaseElement owner, string shortName) : base(owner, shortName) { }
  }

  public class SwAddrMethod : PackageableElement, ISwAddrMethod, ICanBeCleanedUp
  {
    public SwAddrMethod(IBaseElement owner, string shortName) : base(owner, shortName) { }
  }

  public class DataTypeMappingSet : PackageableElement, IDataTypeMappingSet, ICanBeCleanedUp
  {
    public DataTypeMappingSet(IBaseElement owner, string shortName) : base(owner, shortName) { }
  }

  public class EcuInstance : PackageableElement, IEcuInstance
  {
    public EcuInstance(IBaseElement owner, string shortName) : base(owner, shortName) { }
  }

  public class Machine : PackageableElement, IMachine
  {
    public Machine(IBaseElement owner, string shortName) : base(owner, shortName) { }
  }

  /// <summary>A hardware element, which complex device drivers refer to.</summary>
  public class HwElement : PackageableElement, IHardwareElementRefs
  {
    public HwElement(IBaseElement owner, string shortName) : base(owner, shortName) { }
  }
}
