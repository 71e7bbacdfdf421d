// Stand-in for the host application's naming helpers and element images
// (torneTec.SystemDesk.DomainModel): names and paths come from the in-memory model; the image art
// is not here, so every image is empty.
using System.Collections;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.Core
{
  /// <summary>Describes the property through which an element is owned.</summary>
  public class PropertyDescriptor
  {
    public PropertyDescriptor(string propertyName) { PropertyName = propertyName; }

    public string PropertyName { get; }
  }

  public static class ElementNameHelper
  {
    /// <summary>The element's name (or, for an element without one, its element type) and its
    /// AUTOSAR path (or, for an element without one, its display text).</summary>
    public static void GetMessageInfos(IBaseElement element, out string displayText, out string pathText)
    {
      displayText = ModelCheck.NameOf(element) ?? element?.ElementType;
      pathText = (element as IReferrable)?.AUTOSARPathName ?? displayText;
    }

    /// <summary>Whether no other element of the owner has the element's name (or the given one).</summary>
    public static bool CheckUniqueName(IBaseElement owner, IBaseElement element, string name = null)
    {
      string elementName = name ?? ModelCheck.NameOf(element);
      return elementName == null || !((owner as BaseElement)?.OwnedElements ?? Enumerable.Empty<IBaseElement>())
        .Any(other => other != element && ModelCheck.NameOf(other) == elementName);
    }

    /// <summary>Whether no element of the collection but the excluded one has the name.</summary>
    public static bool CheckIsNameUnique(IEnumerable elements, string name, object excluded)
    {
      return !elements.Cast<object>().Any(other => other != excluded && (other as IReferrable)?.ShortName.Value == name);
    }

    /// <summary>The property of its owner through which the element is owned; the model keeps no ranks.</summary>
    public static PropertyDescriptor GetDescriptor(IBaseElement element, out int rank)
    {
      rank = 0;
      return new PropertyDescriptor((element.Owner as BaseElement)?.Slots.FirstOrDefault(slot => slot.Value.Items.Contains(element)).Key);
    }
  }
}

namespace torneTec.SystemDesk.DomainModel.Properties
{
  public static class DomainImages
  {
    public static Image FolderBlue => new Image();
    public static Image FolderBlueOpen => new Image();
    public static Image GenericArElement => new Image();
    public static Image GraphicalComponentDiagram => new Image();
    public static Image ModeDeclaration => new Image();
    public static Image ModeDeclarationGroup => new Image();
    public static Image Project => new Image();

    public static Image GetImage(string key) { return new Image { Tag = key }; }

    public static ImageSource AddOverlay(ImageSource image, ImageSource overlay) { return image; }
  }

  public static class OverlayImages
  {
    public static Image Link => new Image();
  }
}
