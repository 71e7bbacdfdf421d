// Stand-in for the host application's domain model (torneTec.SystemDesk.DomainModel): an in-memory
// model of a project with its AUTOSAR root, packages and elements, each with a short name, an id
// and an owner; the project keeps the custom child order of the element tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AutosarTopLevelStructure;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation;

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
  public interface IBaseElement : INotifyPropertyChanged
  {
    Guid SdId { get; }
    IBaseElement Owner { get; }
    WpfImage ActualWpfImage { get; }
    event EventHandler NotifyDeleted;
  }

  /// <summary>The image of an element; the art is not here, so it has no source.</summary>
  public class WpfImage
  {
    public ImageSource Source => null;
  }

  /// <summary>A property of an element that notifies its owner when set.</summary>
  public class EntityProperty<T>
  {
    private readonly Action<string> changed;
    private readonly string name;

    public EntityProperty(string name = null, Action<string> changed = null, T value = default(T))
    {
      this.name = name;
      this.changed = changed;
      Value = value;
    }

    public T Value { get; private set; }

    public event PropertyChangedEventHandler PropertyChanged;

    public void Set(T value)
    {
      Value = value;
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Value"));
      changed?.Invoke(name);
    }

    public ElementCheckResult CheckSet(T value) { return ElementCheckResult.Empty; }

    public ElementCheckResult TrySet(T value) { Set(value); return ElementCheckResult.Empty; }

    public void Clear() { Set(default(T)); }
  }

  /// <summary>An owned collection of an element.</summary>
  public class EntityList<T> : ObservableCollection<T>
  {
    private readonly Func<T> create;

    public EntityList(Func<T> create = null) { this.create = create; }

    public T AddNew()
    {
      T item = create();
      Add(item);
      return item;
    }

    public ElementCheckResult CheckAddNew() { return ElementCheckResult.Empty; }

    public ElementCheckResult CheckAdd(T item, object before, object after) { return ElementCheckResult.Empty; }

    public ElementCheckResult TryAdd(T item) { Add(item); return ElementCheckResult.Empty; }

    public ElementCheckResult CheckRemove(T item) { return Contains(item) ? ElementCheckResult.Empty : new ElementCheckResult(null, new ArgumentException(nameof(item))); }

    public ElementCheckResult TryRemove(T item) { return Remove(item) ? ElementCheckResult.Empty : new ElementCheckResult(null, new ArgumentException(nameof(item))); }

    public ElementCheckResult TryMove(int oldIndex, int newIndex) { Move(oldIndex, newIndex); return ElementCheckResult.Empty; }
  }

  public enum DeletionConfirmationMode { PromptSingle, RemoveReferences }

  public enum CustomSortingElementViewIdEnum { ARView }

  public interface ICustomSortingElement
  {
    Guid ChildElement { get; }
  }

  /// <summary>Base of the elements of the in-memory model.</summary>
  public abstract class BaseElement : IBaseElement
  {
    protected BaseElement(IBaseElement owner) { Owner = owner; }

    public Guid SdId { get; } = Guid.NewGuid();
    public IBaseElement Owner { get; internal set; }
    public WpfImage ActualWpfImage { get; } = new WpfImage();

    public event PropertyChangedEventHandler PropertyChanged;
    public event EventHandler NotifyDeleted;

    /// <summary>The elements this element owns.</summary>
    public virtual IEnumerable<IBaseElement> OwnedElements => Enumerable.Empty<IBaseElement>();

    protected void OnPropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)); }

    internal void OnDeleted() { NotifyDeleted?.Invoke(this, EventArgs.Empty); }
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
      RootAUTOSAR = new EntityProperty<IAutosar>("RootAUTOSAR", OnPropertyChanged, new Autosar(this));
    }

    public EntityProperty<string> Name { get; }
    public EntityProperty<IAutosar> RootAUTOSAR { get; }
    public bool IsProjectDirty { get; set; }

    /// <summary>The deletions asked of the project, with the confirmation mode of each.</summary>
    public List<KeyValuePair<IBaseElement, DeletionConfirmationMode>> Deletions { get; } = new List<KeyValuePair<IBaseElement, DeletionConfirmationMode>>();

    public override IEnumerable<IBaseElement> OwnedElements => new IBaseElement[] { RootAUTOSAR.Value };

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
        (element.Owner as ArPackage)?.RemoveOwned(element);
        (element as BaseElement)?.OnDeleted();
      }
    }

    private class CustomSortingElement : ICustomSortingElement
    {
      public CustomSortingElement(Guid child) { ChildElement = child; }

      public Guid ChildElement { get; }
    }
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses
{
  using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

  /// <summary>An element with a short name of the in-memory model.</summary>
  public abstract class Referrable : BaseElement, IReferrable
  {
    protected Referrable(IBaseElement owner, string shortName) : base(owner)
    {
      ShortName = new EntityProperty<string>("ShortName", OnPropertyChanged, shortName);
    }

    public EntityProperty<string> ShortName { get; }
  }

  /// <summary>The AUTOSAR root of a project of the in-memory model.</summary>
  public class Autosar : BaseElement, IAutosar
  {
    public Autosar(IBaseElement owner) : base(owner)
    {
      ArPackages = new EntityList<IARPackage>(() => new ArPackage(this, "ARPackage"));
    }

    public EntityList<IARPackage> ArPackages { get; }

    public override IEnumerable<IBaseElement> OwnedElements => ArPackages;
  }

  /// <summary>A package of the in-memory model.</summary>
  public class ArPackage : Referrable, IARPackage
  {
    public ArPackage(IBaseElement owner, string shortName) : base(owner, shortName)
    {
      ArPackages = new EntityList<IARPackage>(() => new ArPackage(this, "ARPackage"));
      Elements = new PackageElements(this);
    }

    public EntityList<IARPackage> ArPackages { get; }
    public PackageElements Elements { get; }

    public override IEnumerable<IBaseElement> OwnedElements => ArPackages.Cast<IBaseElement>().Concat(Elements);

    internal void RemoveOwned(IBaseElement element)
    {
      if (element is IARPackage package)
        ArPackages.Remove(package);
      else if (element is IPackageableElement packageable)
        Elements.Remove(packageable);
    }
  }

  /// <summary>An element of a package of the in-memory model; its kind names what it stands for.</summary>
  public class PackageableElement : Referrable, IPackageableElement, ICanBeCleanedUp
  {
    public PackageableElement(IBaseElement owner, string kind, string shortName) : base(owner, shortName) { ElementType = kind; }

    public string ElementType { get; }

    /// <summary>Why the element may be cleaned up; <c>null</c> while something uses it.</summary>
    public CleanUpReason CleanUpReason { get; set; }

    public CleanUpReason GetCleanUpReason() { return CleanUpReason; }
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

    public IPackageableElement AddNew(string kind)
    {
      var element = new PackageableElement(package, kind, kind);
      Add(element);
      return element;
    }
  }
}
