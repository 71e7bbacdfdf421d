// Stand-in for the host application's domain model (torneTec.SystemDesk.DomainModel): a small
// in-memory model of elements with a short name, an id and an owner.
using System;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
  public interface IBaseElement
  {
    Guid SdId { get; }
    IBaseElement Owner { get; }
  }

  public static class ElementNameHelper
  {
    /// <summary>The element's short name (or its type name) and its type name.</summary>
    public static void GetMessageInfos(IBaseElement element, out string displayText, out string typeText)
    {
      typeText = element?.GetType().Name;
      displayText = (element as IReferrable)?.ShortName.Value ?? typeText;
    }
  }
}

namespace torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses
{
  using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

  public class ValueProperty<T>
  {
    public T Value { get; set; }

    public void Set(T value) { Value = value; }
  }

  public interface IReferrable : IBaseElement
  {
    ValueProperty<string> ShortName { get; }
  }

  public interface IIdentifiable : IReferrable { }
}
