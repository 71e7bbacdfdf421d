using torneTec.SystemDesk.Components.AutosarSerializer.ExportedTypes;
using torneTec.SystemDesk.Components.Pool;
using torneTec.SystemDesk.Components.Pool.ExportedTypes;
using torneTec.SystemDesk.Components.SystemExtract.ExportedTypes;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Special;

namespace torneTec.SystemDesk.Components.ARView
{
  /// <summary>
  /// Defines required ports.
  /// </summary>
  internal static class RequiredPorts
  {
    /// <summary>
    /// Gets the ARView port.
    /// </summary>
    internal static ARViewPart ArView { get; private set; }

    /// <summary>
    /// Gets the bar keeper port.
    /// </summary>
    internal static IBarKeeper BarKeeper { get; private set; }

    /// <summary>
    /// Gets the dialog manager port.
    /// </summary>
    internal static IDialogManager DialogManager { get; private set; }

    /// <summary>
    /// Gets the project manager port.
    /// </summary>
    internal static IProjectManager ProjectManager { get; private set; }

    /// <summary> 
    /// Gets the extra manager port. 
    /// </summary> 
    internal static IExtraManager ExtraManager { get; private set; }

    /// <summary>
    /// Gets the project resource locator port.
    /// </summary>
    internal static IProjectResourceLocator ProjectResourceLocator { get; private set; }

    /// <summary>
    /// Gets the validation manager port.
    /// </summary>
    internal static IValidationManager ValidationManager { get; private set; }

    /// <summary>
    /// Gets the diagram manager port.
    /// </summary>
    internal static IDiagramManager DiagramManager { get; private set; }

    /// <summary>
    /// Gets the container management port.
    /// </summary>
    internal static IContainerManagement ContainerManagement { get; private set; }

    /// <summary>
    /// Gets the autosar serializer port.
    /// </summary>
    internal static IAutosarSerializer AutosarSerializer { get; private set; }

    /// <summary>
    /// Gets the parameter link manager.
    /// </summary>
    internal static ParameterLinkManager ParameterLinkManager { get; private set; }

    /// <summary>
    /// Gets the search project port.
    /// </summary>
    internal static IPoolProject PoolProject { get; private set; }

    /// <summary>
    /// Gets the system extraction
    /// </summary>
    internal static ICreateSystemExtracts SystemExtract { get; private set; }

    /// <summary>
    /// Must run before any member of this class is read; until then every port is null. Calling it
    /// again replaces all ports and creates a new ParameterLinkManager.
    /// </summary>
    internal static void CreatePorts(ARViewComponent component, ARViewPart arViewPart)
    {
      ArView = arViewPart;
      // Each port is read from the component's matching required-port wrapper, so the component
      // must already be connected to those services.
      BarKeeper = component.RpBarKeeper.BarKeeper;
      DialogManager = component.RpDialogManager.DialogManager;
      ProjectManager = component.RpProjectManager.ProjectManager;
      ExtraManager = component.RpExtraManager.ExtraManager;
      ProjectResourceLocator = component.RpProjectResourceLocator.ProjectResourceLocator;
      ValidationManager = component.RpValidationManager.ValidationManager;
      DiagramManager = component.RpDiagramManager.DiagramManager;
      ContainerManagement = component.RpContainerManagement.ContainerManagement;
      AutosarSerializer = component.RpAutosarSerializer.AutosarSerializer;
      PoolProject = component.RpPoolSearch.PoolProject;
      SystemExtract = component.RpSystemExtract.CreateSystemExtracts;

      // DialogManager is assigned above, so the new link manager gets the port value and not null.
      ParameterLinkManager = new ParameterLinkManager { DialogManager = DialogManager };

      // The new link manager is registered with MessageForwarder on every call.
      MessageForwarder.AddParameterLinkManager(ParameterLinkManager);
    }
  }
}
