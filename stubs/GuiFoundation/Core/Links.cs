// Stand-in for the host application's message links (the forwarder asks the registered link
// viewers for a link's menu), search results, clipboard service and element paths
// (torneTec.SystemDesk.Core and neighbours).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.Core.Enumerations
{
  public static class LinkTypeExtensions
  {
    /// <summary>The key=value pairs of a link, separated by ';'.</summary>
    public static IDictionary<string, string> GetParameterLinkObjects(this LinkType linkType, string linkInfo)
    {
      if (string.IsNullOrEmpty(linkInfo))
        return null;
      return linkInfo.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
        .Select(pair => pair.Split(new[] { '=' }, 2))
        .Where(pair => pair.Length == 2)
        .ToDictionary(pair => pair[0], pair => pair[1]);
    }
  }
}

namespace torneTec.SystemDesk.Core.Adaptors
{
  /// <summary>A submitted message as a link viewer sees it.</summary>
  public class SubmittedMessageAdapter
  {
  }
}

namespace torneTec.SystemDesk.Core.Contracts.Messages
{
  using torneTec.SystemDesk.Core.Adaptors;

  /// <summary>Adds menu entries and tool tips to the links of messages.</summary>
  public interface IParameterLinkViewer
  {
    bool AddContextMenuItems(SubmittedMessageAdapter message, string linkInfo, ContextMenu contextMenuStrip);

    string GetToolTipText(string linkInfo);
  }
}

namespace torneTec.SystemDesk.Core
{
  using torneTec.SystemDesk.Core.Contracts.Messages;

  /// <summary>Shows message links; keeps the link viewers registered with it.</summary>
  public interface IMessageForwarder
  {
    void AddParameterLinkViewer(IParameterLinkViewer viewer);

    void ShowLinkContextMenu(Components.MessageHelper.ParameterLinkItem item, Action<ContextMenu> modifyContextMenu);
  }

  public class MessageForwarder : IMessageForwarder
  {
    private readonly List<IParameterLinkViewer> viewers = new List<IParameterLinkViewer>();

    public void AddParameterLinkViewer(IParameterLinkViewer viewer) { viewers.Add(viewer); }

    /// <summary>Opens the menu of a link: an entity link ("guid=...") goes to the registered viewers
    /// in turn until one takes it, which adds its menu items and gives the tool tip.</summary>
    public void ShowLinkContextMenu(Components.MessageHelper.ParameterLinkItem item, Action<ContextMenu> modifyContextMenu)
    {
      var menu = new ContextMenu();
      if (item.LinkType == LinkType.Entity && item.LinkObject is IBaseElement entity)
      {
        string linkInfo = "guid=" + entity.SdId;
        foreach (IParameterLinkViewer viewer in viewers)
        {
          if (viewer.AddContextMenuItems(null, linkInfo, menu))
          {
            menu.ToolTip = viewer.GetToolTipText(linkInfo);
            break;
          }
        }
      }
      modifyContextMenu?.Invoke(menu);
      menu.IsOpen = true;
    }
  }

  /// <summary>The elements copied in the project, by their id.</summary>
  public interface IProjectClipboardService
  {
    IDictionary<Guid, IBaseElement> GetData();

    void SetData(IEnumerable<IBaseElement> elements);

    void ClearData();
  }

  public class ProjectClipboardService : IProjectClipboardService
  {
    private IDictionary<Guid, IBaseElement> data;

    public IDictionary<Guid, IBaseElement> GetData() { return data; }

    public void SetData(IEnumerable<IBaseElement> elements) { data = elements.ToDictionary(element => element.SdId); }

    public void ClearData() { data = null; }
  }
}

namespace torneTec.SystemDesk.DomainModel.Pool
{
  public interface ISearchResultElement
  {
    string NameOfElement { get; }
    string AutosarTypeName { get; }
    string ArPath { get; }
    string EcuConfigurationName { get; }
    string TypeName { get; }
    IBaseElement Element { get; }
  }
}

namespace torneTec.SystemDesk.DomainModel.Extensions.EntityFoundation.EntityFoundation.Core
{
  /// <summary>One step of a path to an element.</summary>
  public class ElementPathEntity
  {
    public ElementPathEntity(string text, IBaseElement entity) { Text = text; Entity = entity; }

    public string Text { get; }
    public IBaseElement Entity { get; }
  }

  public class ElementPath : List<ElementPathEntity> { }

  /// <summary>A reference from or to an element.</summary>
  public class ElementReference
  {
    public IReferrable Element { get; set; }
    public string PropertyName { get; set; }
    public string Path { get; set; }
    public ElementPath LinkedPath { get; set; }
  }
}

namespace torneTec.SystemDesk.SystemAnalysis.ComSpecPropagation
{
  using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;

  /// <summary>The host's ComSpec propagation of a composition; the analysis is not here, so it finds nothing.</summary>
  public class ComSpecPropagationData
  {
    public ComSpecPropagationData(IBaseElement composition) { Composition = composition; }

    public IBaseElement Composition { get; }
    public List<ComSpecReplacementData> Data { get; } = new List<ComSpecReplacementData>();

    public void Replace(Core.RawMessage result) { }
  }

  public class ComSpecReplacementData
  {
    public List<KeyValuePair<IPortPrototype, IReferrable>> Targets { get; } = new List<KeyValuePair<IPortPrototype, IReferrable>>();
  }
}
