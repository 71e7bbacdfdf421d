// Stand-in for the host application's AUTOSAR domain model: the collections and properties of the
// elements that need more than EntityList and EntityProperty offer, the static property
// descriptors that report a property's changes on every element, and the extension methods on
// the elements.
using System;
using System.Linq;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.ApplicationStructure;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Units;

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
  /// <summary>An owned collection of an element whose new items may get their default components.</summary>
  public class ElementList<T> : EntityList<T>
  {
    public ElementList(Func<T> create = null) : base(create) { }

    public ElementCheckResult CheckAdd(T item) { return ElementCheckResult.Empty; }

    public ElementCheckResult TryAdd(T item, object before, object after) { return TryAdd(item); }

    public ElementCheckResult TryMove(T item, int newIndex) { return TryMove(IndexOf(item), newIndex); }
  }

  /// <summary>A property of an element that can also create its owned value.</summary>
  public class ElementProperty<T> : EntityProperty<T>
  {
    private readonly Func<T> create;

    public ElementProperty(string name = null, Action<string> changed = null, Func<T> create = null) : base(name, changed)
    {
      this.create = create;
    }

    /// <summary>Sets the value; the two further arguments of the host are not used here.</summary>
    public void Set(T value, object first, object second) { Set(value); }

    /// <summary>Sets a new value created by the property and returns it.</summary>
    public T SetNew()
    {
      T value = create();
      Set(value);
      return value;
    }

    public ElementCheckResult CheckSetNew() { return ElementCheckResult.Empty; }
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components
{
  /// <summary>The ports of a software component type.</summary>
  public class PortPrototypeList : ElementList<IPortPrototype>
  {
    private readonly Func<IPPortPrototype> createPPort;
    private readonly Func<IRPortPrototype> createRPort;
    private readonly Func<IPRPortPrototype> createPRPort;

    public PortPrototypeList(Func<IPPortPrototype> createPPort = null, Func<IRPortPrototype> createRPort = null, Func<IPRPortPrototype> createPRPort = null)
    {
      this.createPPort = createPPort;
      this.createRPort = createRPort;
      this.createPRPort = createPRPort;
    }

    public IPPortPrototype AddNewPPortPrototype(bool createDefaultComponents = false) { return AddPort(createPPort()); }

    public IRPortPrototype AddNewRPortPrototype(bool createDefaultComponents = false) { return AddPort(createRPort()); }

    public IPRPortPrototype AddNewPRPortPrototype(bool createDefaultComponents = false) { return AddPort(createPRPort()); }

    private TPort AddPort<TPort>(TPort port) where TPort : IPortPrototype
    {
      Add(port);
      return port;
    }
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.ApplicationStructure
{
  /// <summary>The properties of every root software component prototype.</summary>
  public static class RootSwComponentPrototypeStatic
  {
    /// <summary>Reports a change of the application type reference of any root prototype.</summary>
    public static EntityProperty<IApplicationTypeTref> ApplicationTypeTref { get; } = new EntityProperty<IApplicationTypeTref>(nameof(ApplicationTypeTref));
  }

  /// <summary>The root software component prototype of an executable, which refers to the application type.</summary>
  public static class ExecutableExtensions
  {
    public static IApplicationTypeTref GetRootApplicationTypeTref(this IExecutable executable)
    {
      return executable.GetRootSwComponentPrototype()?.ApplicationTypeTref.Value;
    }

    /// <summary>Sets the application type; an executable without a root prototype is left as it is.</summary>
    public static void SetRootApplicationTypeTref(this IExecutable executable, IApplicationTypeTref applicationType)
    {
      executable.GetRootSwComponentPrototype()?.ApplicationTypeTref.Set(applicationType);
    }

    public static void ClearRootApplicationTypeTref(this IExecutable executable)
    {
      executable.GetRootSwComponentPrototype()?.ApplicationTypeTref.Clear();
    }

    private static IRootSwComponentPrototype GetRootSwComponentPrototype(this IExecutable executable)
    {
      return executable.GetTypeFromSubtree<IRootSwComponentPrototype>(1).FirstOrDefault();
    }
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition
{
  public static class CompositionSwComponentTypeExtensions
  {
    /// <summary>Whether no component of the composition is typed by a classic atomic component type.</summary>
    public static bool IsAdaptiveOrNeutral(this ICompositionSwComponentType composition)
    {
      return !composition.Components.Any(component => component.TypeTref.Value is IAtomicSwComponentType);
    }
  }

  public static class RootSwCompositionPrototypeExtensions
  {
    /// <summary>The type of the prototype; the stand-in keeps no type reference, so there is none.</summary>
    public static ISwComponentType GetPrototypeType(this IRootSwCompositionPrototype prototype)
    {
      return null;
    }
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype
{
  /// <summary>The properties of every application composite element data prototype.</summary>
  public static class ApplicationCompositeElementDataPrototypeStatic
  {
    public static EntityProperty<ITypeTref> TypeTref { get; } = new EntityProperty<ITypeTref>(nameof(TypeTref));
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcImplementation
{
  /// <summary>The properties of every software component implementation.</summary>
  public static class SwcImplementationStatic
  {
    public static EntityProperty<ISwcInternalBehavior> BehaviorRef { get; } = new EntityProperty<ISwcInternalBehavior>(nameof(BehaviorRef));
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary
{
  /// <summary>The references of every data definition properties content.</summary>
  public static class SwDataDefPropsContentStatic
  {
    public static EntityProperty<ISwBaseType> BaseTypeRef { get; } = new EntityProperty<ISwBaseType>(nameof(BaseTypeRef));
    public static EntityProperty<ICompuMethod> CompuMethodRef { get; } = new EntityProperty<ICompuMethod>(nameof(CompuMethodRef));
    public static EntityProperty<IDataConstr> DataConstrRef { get; } = new EntityProperty<IDataConstr>(nameof(DataConstrRef));
    public static EntityProperty<IAbstractImplementationDataType> ImplementationDataTypeRef { get; } = new EntityProperty<IAbstractImplementationDataType>(nameof(ImplementationDataTypeRef));
    public static EntityProperty<IUnit> UnitRef { get; } = new EntityProperty<IUnit>(nameof(UnitRef));
  }
}
