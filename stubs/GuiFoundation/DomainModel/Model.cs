// Stand-in for the host application's domain model (torneTec.SystemDesk.DomainModel): an in-memory
// model of a project with its AUTOSAR root, packages and elements, each with a short name (never empty), an id
// and an owner; the project keeps the custom child order of the element tree and its AR files.
// Packages and elements are copied and moved within the model. An element's references are the
// values of its properties and lists that it does not own; the reference queries and the clean-up
// reasons are answered from them. The project holds its ECU configurations.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Media;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AutosarTopLevelStructure;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.Diagram;
using torneTec.SystemDesk.DomainModel.EntityFoundation;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainModel.Extensions.EntityFoundation.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.Pool;

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
  public interface IBaseElement : INotifyPropertyChanged
  {
    Guid SdId { get; }
    IBaseElement Owner { get; }
    WpfImage ActualWpfImage { get; }
    /// <summary>The name of the element's kind, as shown to the user.</summary>
    string ElementType { get; }
    /// <summary>The properties of the element that a properties dialog shows.</summary>
    IEnumerable<PropertyDescriptor> VisibleDescriptors { get; }
    event EventHandler NotifyDeleted;

    /// <summary>Whether the element is still in its owner, and the owner in its own, up to the top.</summary>
    ElementCheckResult CheckIsAlive();
  }

  /// <summary>The image of an element; the art is not here, so it has no source.</summary>
  public class WpfImage
  {
    public ImageSource Source => null;
  }

  /// <summary>A property or list of an element, read and filled whatever its item type.</summary>
  internal interface IElementSlot
  {
    IEnumerable<object> Items { get; }
    void Put(object item);
    /// <summary>Removes the item; false if the slot does not hold it.</summary>
    bool Take(object item);
  }

  /// <summary>A property of an element that notifies its owner when set; its own change event names the property.</summary>
  public class EntityProperty<T> : IPropertyDescriptor<T>, IElementSlot
  {
    private readonly Action<string> changed;
    private readonly Func<T, ElementCheckResult> check;
    private readonly string name;

    public EntityProperty(string name = null, Action<string> changed = null, T value = default(T), Func<T, ElementCheckResult> check = null)
    {
      this.name = name;
      this.changed = changed;
      this.check = check;
      Value = value;
    }

    public T Value { get; private set; }

    public event PropertyChangedEventHandler PropertyChanged;

    public void Set(T value)
    {
      Value = value;
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name ?? "Value"));
      changed?.Invoke(name);
    }

    /// <summary>Whether the property may take the value: the check the element gave it, if any.</summary>
    public ElementCheckResult CheckSet(T value) { return check?.Invoke(value) ?? ElementCheckResult.Empty; }

    public ElementCheckResult TrySet(T value)
    {
      ElementCheckResult result = CheckSet(value);
      if (result)
        Set(value);
      return result;
    }

    public void Clear() { Set(default(T)); }

    IEnumerable<object> IElementSlot.Items => Value == null ? Enumerable.Empty<object>() : new object[] { Value };

    void IElementSlot.Put(object item) { Set((T)item); }

    bool IElementSlot.Take(object item)
    {
      if (!Equals(Value, item))
        return false;
      Clear();
      return true;
    }

    /// <summary>Reports a change of the property of an element, as the static descriptor of that property does.</summary>
    internal void Report(object element, string propertyName)
    {
      PropertyChanged?.Invoke(element, new PropertyChangedEventArgs(propertyName));
    }
  }

  /// <summary>An owned collection of an element.</summary>
  public class EntityList<T> : ObservableCollection<T>, IListDescriptor<T>, IElementSlot
  {
    private readonly Func<T> create;

    public EntityList(Func<T> create = null) { this.create = create; }

    public T AddNew()
    {
      if (create == null)
        throw new NotSupportedException("The model creates no " + typeof(T).Name + " here.");
      T item = create();
      Add(item);
      return item;
    }

    /// <summary>Like <see cref="AddNew()"/>; the model creates no default components.</summary>
    public T AddNew(bool createDefaultComponents) { return AddNew(); }

    public ElementCheckResult CheckAddNew() { return ElementCheckResult.Empty; }

    public ElementCheckResult CheckAdd(T item, object before, object after) { return ElementCheckResult.Empty; }

    public ElementCheckResult TryAdd(T item) { Add(item); return ElementCheckResult.Empty; }

    public ElementCheckResult CheckRemove(T item) { return Contains(item) ? ElementCheckResult.Empty : new ElementCheckResult(null, new ArgumentException(nameof(item))); }

    public ElementCheckResult TryRemove(T item) { return Remove(item) ? ElementCheckResult.Empty : new ElementCheckResult(null, new ArgumentException(nameof(item))); }

    public ElementCheckResult TryMove(int oldIndex, int newIndex) { Move(oldIndex, newIndex); return ElementCheckResult.Empty; }

    IEnumerable<object> IElementSlot.Items => this.Cast<object>();

    void IElementSlot.Put(object item) { Add((T)item); }

    bool IElementSlot.Take(object item) { return item is T element && Remove(element); }
  }

  public enum DeletionConfirmationMode { PromptSingle, RemoveReferences }

  public enum CustomSortingElementViewIdEnum { ARView }

  public interface ICustomSortingElement
  {
    Guid ChildElement { get; }
  }

  /// <summary>Base of the elements of the in-memory model.</summary>
  public abstract class BaseElement : IBaseElement, ICloneableEntity
  {
    protected BaseElement(IBaseElement owner) { Owner = owner; }

    public Guid SdId { get; } = Guid.NewGuid();
    public IBaseElement Owner { get; internal set; }
    public WpfImage ActualWpfImage { get; } = new WpfImage();
    public virtual string ElementType => GetType().Name;

    /// <summary>The element's properties of type <see cref="EntityProperty{T}"/>.</summary>
    public IEnumerable<PropertyDescriptor> VisibleDescriptors =>
      GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
        .Where(property => property.PropertyType.IsGenericType && property.PropertyType.GetGenericTypeDefinition() == typeof(EntityProperty<>))
        .Select(property => new PropertyDescriptor(property.Name))
        .ToList();

    public event PropertyChangedEventHandler PropertyChanged;
    public event EventHandler NotifyDeleted;

    /// <summary>The elements this element owns: those of its properties and lists whose owner it is.</summary>
    public virtual IEnumerable<IBaseElement> OwnedElements =>
      Slots.SelectMany(slot => slot.Value.Items).OfType<IBaseElement>().Where(item => item.Owner == this).Distinct();

    /// <summary>The element's properties and lists, by name.</summary>
    internal IEnumerable<KeyValuePair<string, IElementSlot>> Slots =>
      GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
        .Where(property => typeof(IElementSlot).IsAssignableFrom(property.PropertyType))
        .Select(property => new KeyValuePair<string, IElementSlot>(property.Name, (IElementSlot)property.GetValue(this)));

    /// <summary>The elements the element refers to, each with the name of the property that refers to it.</summary>
    internal IEnumerable<KeyValuePair<string, IReferrable>> References =>
      Slots.SelectMany(slot => slot.Value.Items.OfType<IReferrable>().Where(item => item.Owner != this)
        .Select(item => new KeyValuePair<string, IReferrable>(slot.Key, item)));

    public ElementCheckResult CheckIsAlive()
    {
      if (Owner == null)
        return ElementCheckResult.Empty;
      if (Owner is BaseElement owner && !owner.OwnedElements.Contains(this))
        return ModelCheck.Fail(ElementType + " '" + ModelCheck.NameOf(this) + "' is no longer in its owner.");
      return Owner.CheckIsAlive();
    }

    /// <summary>A copy of the element and of what it owns, in no owner.</summary>
    public T DeepCopy<T>(ref ICloneProtocol cloneProtocol) where T : class, IBaseElement
    {
      return (T)ModelCopy.Copy(this, null, ref cloneProtocol);
    }

    /// <summary>Removes the element from what this element owns; false if this element does not hold it.</summary>
    protected internal virtual bool RemoveOwned(IBaseElement element)
    {
      return Slots.Count(slot => slot.Value.Take(element)) > 0;
    }

    /// <summary>A new element of the same kind and name in the owner.</summary>
    protected internal virtual BaseElement CreateCopy(IBaseElement owner)
    {
      throw new NotSupportedException("The model cannot copy a " + ElementType + ".");
    }

    /// <summary>Copies what the element holds into the copy: a copy of what it owns and the elements
    /// it refers to (their copies where the protocol has them).</summary>
    protected internal virtual void CopyContentTo(BaseElement copy, ICloneProtocol cloneProtocol)
    {
      var targets = copy.Slots.ToDictionary(slot => slot.Key, slot => slot.Value);
      foreach (KeyValuePair<string, IElementSlot> slot in Slots)
      {
        foreach (BaseElement item in slot.Value.Items.OfType<BaseElement>().Where(item => item.Owner == this || item is IReferrable).ToList())
        {
          if (cloneProtocol.Copies.TryGetValue(item, out IBaseElement made))
            targets[slot.Key].Put(made);
          else
            targets[slot.Key].Put(item.Owner == this ? ModelCopy.Copy(item, copy, cloneProtocol) : item);
        }
      }
    }

    protected void OnPropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)); }

    /// <summary>Notifies a change of a property of the element, also through the static descriptor of that property.</summary>
    protected Action<string> ReportingTo<T>(EntityProperty<T> descriptor)
    {
      return propertyName =>
      {
        OnPropertyChanged(propertyName);
        descriptor.Report(this, propertyName);
      };
    }

    internal void OnDeleted() { NotifyDeleted?.Invoke(this, EventArgs.Empty); }

    /// <summary>Removes the element from its owner, withdraws it and what it owns from their AR files
    /// and removes the references of other elements to them.</summary>
    internal void DeleteFromOwner()
    {
      var deleted = new HashSet<IBaseElement>(new IBaseElement[] { this }.Concat(this.GetTypeFromSubtree<IBaseElement>(int.MaxValue)));
      foreach (ModelReference reference in ModelReferences.In(this.GetProject()).Where(reference => deleted.Contains(reference.Target) && !reference.IsWithin(this)).ToList())
        reference.Remove();
      (Owner as BaseElement)?.RemoveOwned(this);
      foreach (PackageableElement element in deleted.OfType<PackageableElement>())
      {
        if (element.ArFileRef.Value != null)
          element.ArFileRef.Set(null);
      }
      OnDeleted();
    }
  }

  /// <summary>Queries on the in-memory model.</summary>
  public static class BaseElementExtensions
  {
    public static IProject GetProject(this IBaseElement element)
    {
      while (element != null && !(element is IProject))
        element = element.Owner;
      return (IProject)element;
    }

    /// <summary>The elements of type T below the element, down to the given depth.</summary>
    public static IEnumerable<T> GetTypeFromSubtree<T>(this IBaseElement element, int depth)
    {
      if (depth <= 0 || !(element is BaseElement baseElement))
        yield break;
      foreach (IBaseElement child in baseElement.OwnedElements)
      {
        if (child is T match)
          yield return match;
        foreach (T below in child.GetTypeFromSubtree<T>(depth - 1))
          yield return below;
      }
    }

    /// <summary>The model has no locks, so an element can be written while it is alive.</summary>
    public static ElementCheckResult CheckIsWriteable(this IBaseElement element)
    {
      return element.CheckIsAlive();
    }

    /// <summary>The element's display text and its path, as <see cref="ElementNameHelper.GetMessageInfos"/> gives them.</summary>
    public static void GetMessageInfos(this IBaseElement element, out string displayText, out string pathText)
    {
      ElementNameHelper.GetMessageInfos(element, out displayText, out pathText);
    }

    /// <summary>The host's help pages are not here, so no element has a help context.</summary>
    public static IHelpContext GetHelpContext(this IBaseElement element)
    {
      return null;
    }

    /// <summary>Deletes the element through its project, as the project's deletion does.</summary>
    public static void DeleteForComfortableAccess(this IBaseElement element)
    {
      IProject project = element.GetProject();
      if (project != null)
        project.DeleteElementsForComfortableAccess(new[] { element }, DeletionConfirmationMode.PromptSingle);
      else
        (element as BaseElement)?.DeleteFromOwner();
    }

    /// <summary>The elements that refer to the element, each with the part of it that refers (its
    /// child) and the property that refers (its role); references within one element only with showInternals.</summary>
    public static IEnumerable<ElementReference> GetReferencingElements(this IReferrable element, bool showInternals)
    {
      return ModelReferences.To(element).Where(reference => showInternals || !reference.IsInternal)
        .Select(reference => reference.Describe(ModelReferences.Outer(reference.Holder), ModelReferences.Outer(reference.Holder)))
        .ToList();
    }

    /// <summary>The elements that the element or its parts refer to, each with the part that refers (its
    /// child) and the property that refers (its role); references within one element only with showInternals.</summary>
    public static IEnumerable<ElementReference> GetReferencedElements(this IReferrable element, bool showInternals)
    {
      return ModelReferences.From(element).Where(reference => showInternals || !reference.IsInternal)
        .Select(reference => reference.Describe(element, reference.Target))
        .ToList();
    }

    /// <summary>The model builds no flat view of an ECU configuration.</summary>
    public static ICompositionSwComponentType GetEcuFlatViewType(this IEcuConfiguration ecuConfiguration)
    {
      return null;
    }
  }

  /// <summary>A reference of the model: a property of an element (its role) that refers to a target.</summary>
  internal class ModelReference
  {
    public ModelReference(BaseElement holder, string role, IReferrable target)
    {
      Holder = holder;
      Role = role;
      Target = target;
    }

    public BaseElement Holder { get; }
    public string Role { get; }
    public IReferrable Target { get; }

    /// <summary>Whether the reference stays within one element of a package.</summary>
    public bool IsInternal => ModelReferences.Outer(Holder) == ModelReferences.Outer(Target);

    public void Remove()
    {
      Holder.Slots.First(slot => slot.Key == Role).Value.Take(Target);
    }

    /// <summary>Whether the element or a part of it holds the reference.</summary>
    public bool IsWithin(IBaseElement element)
    {
      IBaseElement owner = Holder;
      while (owner != null && owner != element)
        owner = owner.Owner;
      return owner != null;
    }

    /// <summary>The reference as a row that shows the given element; its child is the part of the
    /// anchor (the element asked about or the one shown) that holds the reference, if not the anchor itself.</summary>
    public ElementReference Describe(IReferrable anchor, IReferrable shown)
    {
      var path = new ElementPath();
      for (IBaseElement owner = Holder; owner != null && owner != anchor; owner = owner.Owner)
      {
        if (owner is IReferrable part)
          path.Insert(0, new ElementPathEntity(part.ShortName.Value, part));
      }
      return new ElementReference
      {
        Element = shown,
        PropertyName = Role,
        Path = path.Count == 0 ? null : string.Join("/", path.Select(entry => entry.Text)),
        LinkedPath = path.Count == 0 ? null : path,
      };
    }
  }

  /// <summary>The references of the model, read from the elements' properties.</summary>
  internal static class ModelReferences
  {
    public static IEnumerable<ModelReference> In(IProject project)
    {
      return project == null ? Enumerable.Empty<ModelReference>() : Held(project.QueryElements<BaseElement>());
    }

    public static IEnumerable<ModelReference> To(IBaseElement target)
    {
      return In(target.GetProject()).Where(reference => reference.Target == target);
    }

    public static IEnumerable<ModelReference> From(IBaseElement element)
    {
      return Held(new[] { element }.Concat(element.GetTypeFromSubtree<IBaseElement>(int.MaxValue)).OfType<BaseElement>());
    }

    /// <summary>The outermost referrable element above the element (or itself) that is still below its package.</summary>
    public static IReferrable Outer(IBaseElement element)
    {
      IReferrable outer = null;
      for (; element != null && !(element is IARPackage) && !(element is IAutosar); element = element.Owner)
        outer = element as IReferrable ?? outer;
      return outer;
    }

    private static IEnumerable<ModelReference> Held(IEnumerable<BaseElement> holders)
    {
      return holders.SelectMany(holder => holder.References.Select(reference => new ModelReference(holder, reference.Key, reference.Value)));
    }
  }

  /// <summary>The results of the model's checks.</summary>
  internal static class ModelCheck
  {
    public static ElementCheckResult Fail(string text)
    {
      var message = new RawMessage(Severity.error);
      message.AddParameter(text);
      return new ElementCheckResult(message, new InvalidOperationException(text));
    }

    public static string NameOf(IBaseElement element)
    {
      return (element as IReferrable)?.ShortName.Value ?? (element as IProject)?.Name.Value ?? (element as IGraphicalCompositionDiagram)?.Name.Value
        ?? (element as IEcuConfiguration)?.Name.Value;
    }
  }

  /// <summary>Copies elements of the model.</summary>
  internal static class ModelCopy
  {
    public static IBaseElement Copy(IBaseElement element, IBaseElement owner, ref ICloneProtocol cloneProtocol)
    {
      if (!(element is BaseElement original))
        throw new ArgumentException("The model copies only its own elements.", nameof(element));
      cloneProtocol = cloneProtocol ?? new CloneProtocol();
      return Copy(original, owner, cloneProtocol);
    }

    public static BaseElement Copy(BaseElement original, IBaseElement owner, ICloneProtocol cloneProtocol)
    {
      BaseElement copy = original.CreateCopy(owner);
      cloneProtocol.Copies[original] = copy;
      original.CopyContentTo(copy, cloneProtocol);
      return copy;
    }

    public static ElementCheckResult CheckCopy(object item)
    {
      return item is BaseElement ? ElementCheckResult.Empty : ModelCheck.Fail("The model copies only its own elements.");
    }

    /// <summary>Adds a copy of the item, and of what it owns, to the owner's list.</summary>
    public static T AddCopy<T>(EntityList<T> list, IBaseElement owner, T item)
    {
      ICloneProtocol cloneProtocol = null;
      var copy = (T)Copy((IBaseElement)item, owner, ref cloneProtocol);
      list.Add(copy);
      return copy;
    }
  }

  /// <summary>The copies made by one copy operation, by their originals.</summary>
  public class CloneProtocol : ICloneProtocol
  {
    public IDictionary<IBaseElement, IBaseElement> Copies { get; } = new Dictionary<IBaseElement, IBaseElement>();
  }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation
{
  using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

  /// <summary>A project of the in-memory model.</summary>
  public class Project : BaseElement, IProject
  {
    private readonly Dictionary<Guid, List<Guid>> sorting = new Dictionary<Guid, List<Guid>>();

    public Project(string name) : base(null)
    {
      Name = new EntityProperty<string>("Name", OnPropertyChanged, name);
      File = new EntityProperty<string>("File", OnPropertyChanged);
      RootAUTOSAR = new EntityProperty<IAutosar>("RootAUTOSAR", OnPropertyChanged, new Autosar(this));
      ArFiles = new EntityList<IARFile>(() => new ArFile(this));
      EcuConfigurations = new EntityList<IEcuConfiguration>(() => new EcuConfiguration(this, "EcuConfiguration"));
    }

    public EntityProperty<string> Name { get; }
    /// <summary>The project's name is its short name.</summary>
    public EntityProperty<string> ShortName => Name;
    public EntityProperty<string> File { get; }
    public EntityProperty<IAutosar> RootAUTOSAR { get; }
    public EntityList<IARFile> ArFiles { get; }
    public EntityList<IEcuConfiguration> EcuConfigurations { get; }
    public bool IsProjectDirty { get; set; }

    /// <summary>The deletions asked of the project, with the confirmation mode of each.</summary>
    public List<KeyValuePair<IBaseElement, DeletionConfirmationMode>> Deletions { get; } = new List<KeyValuePair<IBaseElement, DeletionConfirmationMode>>();

    public override IEnumerable<IBaseElement> OwnedElements =>
      new IBaseElement[] { RootAUTOSAR.Value }.Concat(ArFiles).Concat(EcuConfigurations);

    public IEnumerable<ICustomSortingElement> GetSortingOfChildren(IBaseElement owner, CustomSortingElementViewIdEnum view)
    {
      return sorting.TryGetValue(owner.SdId, out List<Guid> children) ? children.Select(id => new CustomSortingElement(id)).ToList() : null;
    }

    public void SetSortingOfChildren(IBaseElement owner, IList<Guid> children, CustomSortingElementViewIdEnum view)
    {
      sorting[owner.SdId] = children.ToList();
    }

    public void ClearSortingOfChildren(IBaseElement owner, CustomSortingElementViewIdEnum view)
    {
      sorting.Remove(owner.SdId);
    }

    /// <summary>Deletes the elements from their owners.</summary>
    public void DeleteElementsForComfortableAccess(IEnumerable<IBaseElement> elements, DeletionConfirmationMode mode)
    {
      foreach (IBaseElement element in elements.ToList())
      {
        Deletions.Add(new KeyValuePair<IBaseElement, DeletionConfirmationMode>(element, mode));
        (element as BaseElement)?.DeleteFromOwner();
      }
    }

    /// <summary>The model resolves no references, so there is nothing to put off.</summary>
    public IDisposable DelayTargetResolve() { return new DelayedTargetResolve(); }

    public IBaseElement GetObject(Guid id)
    {
      return id == SdId ? this : QueryElements<IBaseElement>().FirstOrDefault(element => element.SdId == id);
    }

    public IEnumerable<T> QueryElements<T>() { return this.GetTypeFromSubtree<T>(int.MaxValue); }

    public IEnumerable<IBaseElement> GetElementsByArPath(string path)
    {
      return QueryElements<IReferrable>().Where(element => element.AUTOSARPathName == path).ToList();
    }

    /// <summary>The referrable elements whose short name contains the text (or is the text, with
    /// matchWord) and whose element type is one of the types (any type if none or an empty one is given).</summary>
    public IEnumerable<ISearchResultElement> GetElementsByName(IList<string> types, string text, bool caseSensitive, bool matchWord)
    {
      StringComparison comparison = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
      return QueryElements<IReferrable>()
        .Where(element => types == null || types.Count == 0 || types.Any(type => string.IsNullOrEmpty(type) || type == element.ElementType))
        .Where(element =>
        {
          string name = element.ShortName.Value ?? string.Empty;
          return matchWord ? string.Equals(name, text ?? string.Empty, comparison) : name.IndexOf(text ?? string.Empty, comparison) >= 0;
        })
        .Select(element => new SearchResultElement(element))
        .ToList();
    }

    /// <summary>An empty entry, which stands for any type, then the element types of the project's referrable elements.</summary>
    public IEnumerable<string> GetSearchableTypes()
    {
      return new[] { string.Empty }.Concat(QueryElements<IReferrable>().Select(element => element.ElementType).Distinct().OrderBy(type => type, StringComparer.Ordinal)).ToList();
    }

    protected internal override bool RemoveOwned(IBaseElement element)
    {
      return element is IARFile file && ArFiles.Remove(file)
        || element is IEcuConfiguration ecuConfiguration && EcuConfigurations.Remove(ecuConfiguration);
    }

    private class CustomSortingElement : ICustomSortingElement
    {
      public CustomSortingElement(Guid child) { ChildElement = child; }

      public Guid ChildElement { get; }
    }

    private class DelayedTargetResolve : IDisposable
    {
      public void Dispose() { }
    }

    /// <summary>A found element, described by the model.</summary>
    private class SearchResultElement : ISearchResultElement
    {
      public SearchResultElement(IReferrable element) { Referrable = element; }

      private IReferrable Referrable { get; }

      public string NameOfElement => Referrable.ShortName.Value;
      public string AutosarTypeName => Referrable.AutosarType;
      public string ArPath => Referrable.AUTOSARPathName;
      public string EcuConfigurationName => (Referrable.RootAutosar as IEcuConfiguration)?.Name.Value;
      public string TypeName => Referrable.ElementType;
      public IBaseElement Element => Referrable;
    }
  }

  /// <summary>An AR file of a project of the in-memory model: a name for the elements assigned to
  /// it; the model reads and writes no files.</summary>
  public class ArFile : BaseElement, IARFile
  {
    public ArFile(IBaseElement owner, bool isDefaultFile = false) : base(owner)
    {
      Uri = new EntityProperty<Uri>("Uri", OnPropertyChanged);
      IsDefaultFile = isDefaultFile;
    }

    public EntityProperty<Uri> Uri { get; }
    public bool IsDefaultFile { get; }
    public ObservableCollection<IPackageableElement> ArElementRef { get; } = new ObservableCollection<IPackageableElement>();

    public void MoveRangeTo(IEnumerable<IPackageableElement> elements, IARFile target)
    {
      foreach (IPackageableElement element in elements.Where(element => element.ArFileRef.Value == this).ToList())
        element.ArFileRef.Set(target);
    }

    public ElementCheckResult CheckDelete()
    {
      return IsDefaultFile ? ModelCheck.Fail("The default file cannot be deleted.") : CheckIsAlive();
    }

    /// <summary>Removes the file from the project; its elements are then in no file.</summary>
    public void Delete()
    {
      foreach (IPackageableElement element in ArElementRef.ToList())
        element.ArFileRef.Set(null);
      DeleteFromOwner();
    }
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses
{
  using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

  /// <summary>An element of the in-memory model within an AUTOSAR root.</summary>
  public abstract class ARObject : BaseElement, IARObject
  {
    protected ARObject(IBaseElement owner) : base(owner) { }

    public IAutosar RootAutosar => PackageTree.RootAutosarOf(this);
    public virtual string AutosarType => ElementType;
  }

  /// <summary>An element with a short name of the in-memory model.</summary>
  public abstract class Referrable : ARObject, IReferrable
  {
    protected Referrable(IBaseElement owner, string shortName) : base(owner)
    {
      ShortName = new EntityProperty<string>("ShortName", OnPropertyChanged, shortName,
        name => string.IsNullOrEmpty(name) ? ModelCheck.Fail("A short name cannot be empty.") : ElementCheckResult.Empty);
    }

    public EntityProperty<string> ShortName { get; }

    /// <summary>An element of a kind of its own class is made by that class' (owner, shortName) constructor.</summary>
    protected internal override BaseElement CreateCopy(IBaseElement owner)
    {
      return (BaseElement)Activator.CreateInstance(GetType(), owner, ShortName.Value);
    }

    public string AUTOSARPathName
    {
      get
      {
        var names = new List<string>();
        for (IBaseElement element = this; element is IReferrable referrable; element = element.Owner)
          names.Insert(0, referrable.ShortName.Value);
        return "/" + string.Join("/", names);
      }
    }

    protected internal override void CopyContentTo(BaseElement copy, ICloneProtocol cloneProtocol)
    {
      base.CopyContentTo(copy, cloneProtocol);
      ((Referrable)copy).ShortName.Set(ShortName.Value);
    }
  }

  /// <summary>A referrable element with a description.</summary>
  public abstract class Identifiable : Referrable, IIdentifiable
  {
    protected Identifiable(IBaseElement owner, string shortName) : base(owner, shortName)
    {
      SdDescription = new EntityProperty<string>("SdDescription", OnPropertyChanged);
    }

    public EntityProperty<string> SdDescription { get; }

    protected internal override void CopyContentTo(BaseElement copy, ICloneProtocol cloneProtocol)
    {
      base.CopyContentTo(copy, cloneProtocol);
      ((Identifiable)copy).SdDescription.Set(SdDescription.Value);
    }
  }

  /// <summary>The AUTOSAR root of a project of the in-memory model.</summary>
  public class Autosar : BaseElement, IAutosar
  {
    public Autosar(IBaseElement owner) : base(owner)
    {
      ArPackages = new EntityList<IARPackage>(() => new ArPackage(this, "ARPackage"));
    }

    public EntityList<IARPackage> ArPackages { get; }
    public override string ElementType => "AUTOSAR";
    public string AutosarType => ElementType;
    public IAutosar RootAutosar => this;
    public virtual bool IsAUTOSAR => true;

    public override IEnumerable<IBaseElement> OwnedElements => ArPackages;

    public IARPackage AddPackageCopy(IARPackage package)
    {
      ICloneProtocol cloneProtocol = null;
      return AddPackageCopy(package, ref cloneProtocol);
    }

    public IARPackage AddPackageCopy(IARPackage package, ref ICloneProtocol cloneProtocol)
    {
      return PackageTree.AddPackageCopy(ArPackages, this, package, ref cloneProtocol);
    }

    public ElementCheckResult TryMovePackageTo(IARPackage package, IARPackage target)
    {
      return PackageTree.MovePackage(this, ArPackages, package, target, target?.ArPackages);
    }

    public ElementCheckResult TryMovePackageTo(IARPackage package, IAutosar target)
    {
      return PackageTree.MovePackage(this, ArPackages, package, target, target?.ArPackages);
    }

    public ElementCheckResult CheckUniqueName(IBaseElement element)
    {
      return ElementNameHelper.CheckUniqueName(this, element) ? ElementCheckResult.Empty
        : ModelCheck.Fail("Another package of the AUTOSAR root is named '" + ModelCheck.NameOf(element) + "'.");
    }

    protected internal override bool RemoveOwned(IBaseElement element)
    {
      return element is IARPackage package && ArPackages.Remove(package);
    }
  }

  /// <summary>An ECU configuration of a project of the in-memory model: an AUTOSAR root of its own, with a name.</summary>
  public class EcuConfiguration : Autosar, IEcuConfiguration
  {
    public EcuConfiguration(IBaseElement owner, string name) : base(owner)
    {
      Name = new EntityProperty<string>("Name", OnPropertyChanged, name);
    }

    public EntityProperty<string> Name { get; }
    public override string ElementType => "EcuConfiguration";
    public override bool IsAUTOSAR => false;
  }

  /// <summary>A package of the in-memory model; its content can be split over the project's AR files.</summary>
  public class ArPackage : Identifiable, IARPackage, ISplittable
  {
    public ArPackage(IBaseElement owner, string shortName) : base(owner, shortName)
    {
      ArPackages = new EntityList<IARPackage>(() => new ArPackage(this, "ARPackage"));
      Elements = new PackageElements(this);
    }

    public EntityList<IARPackage> ArPackages { get; }
    public PackageElements Elements { get; }
    public override string ElementType => "ARPackage";
    /// <summary>Whether an AR file of the project holds elements of the package, so that it can be found among the files.</summary>
    public bool IsSplitable => this.GetProject()?.ArFiles.Any(ContainsFileElements) == true;

    public override IEnumerable<IBaseElement> OwnedElements => ArPackages.Cast<IBaseElement>().Concat(Elements);

    public IARPackage AddPackageCopy(IARPackage package)
    {
      ICloneProtocol cloneProtocol = null;
      return AddPackageCopy(package, ref cloneProtocol);
    }

    public IARPackage AddPackageCopy(IARPackage package, ref ICloneProtocol cloneProtocol)
    {
      return PackageTree.AddPackageCopy(ArPackages, this, package, ref cloneProtocol);
    }

    public IPackageableElement AddElementCopy(IPackageableElement element)
    {
      ICloneProtocol cloneProtocol = null;
      return AddElementCopy(element, ref cloneProtocol);
    }

    public IPackageableElement AddElementCopy(IPackageableElement element, ref ICloneProtocol cloneProtocol)
    {
      var copy = (IPackageableElement)ModelCopy.Copy(element, this, ref cloneProtocol);
      Elements.Add(copy);
      return copy;
    }

    public ElementCheckResult TryMovePackageTo(IARPackage package, IARPackage target)
    {
      return PackageTree.MovePackage(this, ArPackages, package, target, target?.ArPackages);
    }

    public ElementCheckResult TryMovePackageTo(IARPackage package, IAutosar target)
    {
      return PackageTree.MovePackage(this, ArPackages, package, target, target?.ArPackages);
    }

    public ElementCheckResult TryMoveElementTo(IPackageableElement element, IARPackage target)
    {
      if (element == null || !Elements.Contains(element))
        return ModelCheck.Fail("'" + ModelCheck.NameOf(element) + "' is not an element of package '" + ShortName.Value + "'.");
      if (target == null)
        return ModelCheck.Fail("There is no package to move '" + ModelCheck.NameOf(element) + "' to.");
      Elements.Remove(element);
      target.Elements.Add(element);
      if (element is BaseElement moved)
        moved.Owner = target;
      return ElementCheckResult.Empty;
    }

    public bool ContainsFileElements(IARFile file)
    {
      return Elements.Any(element => element.ArFileRef.Value == file) || ArPackages.Any(package => package.ContainsFileElements(file));
    }

    protected internal override bool RemoveOwned(IBaseElement element)
    {
      if (element is IARPackage package)
        return ArPackages.Remove(package);
      return element is IPackageableElement packageable && Elements.Remove(packageable);
    }

    protected internal override BaseElement CreateCopy(IBaseElement owner)
    {
      return new ArPackage(owner, ShortName.Value);
    }
  }

  /// <summary>An element of a package of the in-memory model; its kind names what it stands for
  /// (by default the name of its class). The kinds that can be cleaned up say so by
  /// <see cref="ICanBeCleanedUp"/>.</summary>
  public class PackageableElement : Identifiable, IPackageableElement
  {
    private IARFile assignedFile;

    public PackageableElement(IBaseElement owner, string kind, string shortName) : base(owner, shortName)
    {
      ElementType = kind ?? GetType().Name;
      ArFileRef = new EntityProperty<IARFile>("ArFileRef", OnArFileRefChanged);
    }

    protected PackageableElement(IBaseElement owner, string shortName) : this(owner, null, shortName) { }

    public override string ElementType { get; }

    /// <summary>The AR file the element is assigned to; the file's ArElementRef follows it.</summary>
    public EntityProperty<IARFile> ArFileRef { get; }

    /// <summary>Why the element may be cleaned up: nothing outside it refers to it; <c>null</c> while something does.</summary>
    public CleanUpReason GetCleanUpReason()
    {
      return ModelReferences.To(this).Any(reference => !reference.IsWithin(this)) ? null
        : new CleanUpReason(ElementType + " '" + ShortName.Value + "' is referenced by no element.");
    }

    protected internal override BaseElement CreateCopy(IBaseElement owner)
    {
      return GetType() == typeof(PackageableElement) ? new PackageableElement(owner, ElementType, ShortName.Value) : base.CreateCopy(owner);
    }

    private void OnArFileRefChanged(string propertyName)
    {
      assignedFile?.ArElementRef.Remove(this);
      assignedFile = ArFileRef.Value;
      assignedFile?.ArElementRef.Add(this);
      OnPropertyChanged(propertyName);
    }
  }

  public class CleanUpReason
  {
    public CleanUpReason(string text) { Text = text; }

    public string Text { get; }

    public string GetMessageText() { return Text; }
  }

  /// <summary>The elements of a package; AddNewXxx creates an element of kind Xxx.</summary>
  public partial class PackageElements : EntityList<IPackageableElement>
  {
    private readonly ArPackage package;

    public PackageElements(ArPackage package) { this.package = package; }

    public IPackageableElement AddNew(string kind) { return Add(new PackageableElement(package, kind, kind)); }

    private TElement Add<TElement>(TElement element) where TElement : IPackageableElement
    {
      base.Add(element);
      return element;
    }
  }

  /// <summary>Operations shared by the owners of packages.</summary>
  internal static class PackageTree
  {
    public static IAutosar RootAutosarOf(IBaseElement element)
    {
      for (IBaseElement owner = element?.Owner; owner != null; owner = owner.Owner)
      {
        if (owner is IAutosar autosar)
          return autosar;
      }
      return null;
    }

    public static IARPackage AddPackageCopy(EntityList<IARPackage> packages, IBaseElement owner, IARPackage package, ref ICloneProtocol cloneProtocol)
    {
      var copy = (IARPackage)ModelCopy.Copy(package, owner, ref cloneProtocol);
      packages.Add(copy);
      return copy;
    }

    public static ElementCheckResult MovePackage(IBaseElement source, EntityList<IARPackage> from, IARPackage package, IBaseElement target, EntityList<IARPackage> to)
    {
      if (package == null || !from.Contains(package))
        return ModelCheck.Fail("'" + ModelCheck.NameOf(package) + "' is not a package of '" + ModelCheck.NameOf(source) + "'.");
      if (target == null || to == null)
        return ModelCheck.Fail("There is no owner to move '" + ModelCheck.NameOf(package) + "' to.");
      for (IBaseElement owner = target; owner != null; owner = owner.Owner)
      {
        if (owner == package)
          return ModelCheck.Fail("Package '" + ModelCheck.NameOf(package) + "' cannot be moved into itself.");
      }
      from.Remove(package);
      to.Add(package);
      if (package is BaseElement moved)
        moved.Owner = target;
      return ElementCheckResult.Empty;
    }
  }
}

namespace torneTec.SystemDesk.DomainModel.Diagram
{
  using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

  /// <summary>A composition diagram of the in-memory model; the composition that owns it holds it,
  /// and it shows the elements of the composition that were put on it.</summary>
  public class GraphicalCompositionDiagram : BaseElement, IGraphicalCompositionDiagram
  {
    public GraphicalCompositionDiagram(IBaseElement owner, string name) : base(owner)
    {
      Name = new EntityProperty<string>("Name", OnPropertyChanged, name);
    }

    public EntityProperty<string> Name { get; }
    public ICompositionSwComponentType Composition => Owner as ICompositionSwComponentType;
    /// <summary>The elements that the diagram shows.</summary>
    public List<IBaseElement> Shapes { get; } = new List<IBaseElement>();
    /// <summary>Whether the diagram shows no element that is still in the model.</summary>
    public bool IsEmpty => !Shapes.Any(shape => shape.CheckIsAlive());

    public ElementCheckResult CheckDelete() { return CheckIsAlive(); }

    public void Delete() { DeleteFromOwner(); }

    protected internal override BaseElement CreateCopy(IBaseElement owner)
    {
      return new GraphicalCompositionDiagram(owner, Name.Value);
    }

    protected internal override void CopyContentTo(BaseElement copy, ICloneProtocol cloneProtocol)
    {
      base.CopyContentTo(copy, cloneProtocol);
      ((GraphicalCompositionDiagram)copy).Shapes.AddRange(Shapes.Select(shape => cloneProtocol.Copies.TryGetValue(shape, out IBaseElement made) ? made : shape));
    }
  }
}
