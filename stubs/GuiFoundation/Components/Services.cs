// Stand-in for the host application's other components (system configurator, diagram manager,
// serializer, validation, ECU configuration manager, ...): each one records what it is asked in
// Calls; their "may I" checks accept and the selection dialog returns what its view model has
// selected; the components themselves are not here.
using System;
using System.Collections.Generic;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.Components
{
  /// <summary>Keeps the calls a stand-in service was asked.</summary>
  public abstract class RecordingService
  {
    public List<KeyValuePair<string, object[]>> Calls { get; } = new List<KeyValuePair<string, object[]>>();

    protected void Record(string call, params object[] arguments) { Calls.Add(new KeyValuePair<string, object[]>(call, arguments)); }
  }

  public class AutosarSerializerService : RecordingService
  {
    public bool CanExportCatalog() { Record(nameof(CanExportCatalog)); return true; }
    public void ExportCatalog() { Record(nameof(ExportCatalog)); }
    public void ImportCatalog() { Record(nameof(ImportCatalog)); }
    public void ImportAutosarTemplates() { Record(nameof(ImportAutosarTemplates)); }
    public void ExportElementsUserDriven(object packages, object elements, object root) { Record(nameof(ExportElementsUserDriven), packages, elements, root); }
    public void ImportElementsUserDriven(object target = null) { Record(nameof(ImportElementsUserDriven), target); }
    public void LoadMasterFiles(object files) { Record(nameof(LoadMasterFiles), files); }
    public void SaveMasterFiles(object files) { Record(nameof(SaveMasterFiles), files); }
    public void LocateInAutosarProjectFiles(object element, bool activate) { Record(nameof(LocateInAutosarProjectFiles), element, activate); }
  }

  public class EcuConfigurationManagerService : RecordingService
  {
    public bool ShowEcuConfigurationsInProjectManager { get; set; }
    public void OpenWithConfiguration(object ecuConfiguration) { Record(nameof(OpenWithConfiguration), ecuConfiguration); }
    public void LocateForMessageLink(object element) { Record(nameof(LocateForMessageLink), element); }
  }

  public class ValidationManagerService : RecordingService
  {
    public void ValidateUserDriven(object elements, object focused) { Record(nameof(ValidateUserDriven), elements, focused); }
  }

  public class BusImporterService : RecordingService
  {
    public string GetContextMenueTextBusImporter { get; set; }
    public void StartBusImport(object system, object file) { Record(nameof(StartBusImport), system, file); }
  }

  public class DataMappingEditorService : RecordingService
  {
    public void ShowDataMappingEditor(object system) { Record(nameof(ShowDataMappingEditor), system); }
  }

  public class MachineConfigurationManagerService : RecordingService
  {
    public void Locate(object element) { Record(nameof(Locate), element); }
    public void LocateForMessageLink(object element) { Record(nameof(LocateForMessageLink), element); }
  }

  public class SystemExtractService : RecordingService
  {
    public void CreateSystemExtract(object system) { Record(nameof(CreateSystemExtract), system); }
  }

  public class SystemViewService : RecordingService
  {
    public void SelectSystem(object system) { Record(nameof(SelectSystem), system); }
  }

  public class VariableDescriptionService : RecordingService
  {
    public void ImportA2LFileInteractive(object behavior) { Record(nameof(ImportA2LFileInteractive), behavior); }
  }

  public static class AutosarSerializerComponentAccess { public static AutosarSerializerService AutosarSerializer { get; set; } }

  public static class EcuConfigurationManagerComponentAccess
  {
    public static EcuConfigurationManagerService EcuConfigurationManager { get; set; }
    public static EcuConfigurationManagerService EcuCView => EcuConfigurationManager;
  }

  public static class ValidationManagerComponentAccess { public static ValidationManagerService ValidationManager { get; set; } }

  public static class BusImporterComponentAccess { public static BusImporterService BusImporter { get; set; } }

  public static class DataMappingEditorComponentAccess { public static DataMappingEditorService DataMappingEditor { get; set; } }

  public static class MachineConfigurationManagerComponentAccess { public static MachineConfigurationManagerService MachineConfigurationManager { get; set; } }

  public static class SystemExtractComponentAccess { public static SystemExtractService CreateSystemExtracts { get; set; } }

  public static class SystemViewComponentAccess { public static SystemViewService SystemView { get; set; } }

  public static class VariableDescriptionServicesComponentAccess { public static VariableDescriptionService VariableDescriptionServices { get; set; } }

  public static class SystemConfiguratorComponentAccess { public static global::torneTec.SystemDesk.SystemConfigurator.ExportedTypes.ISystemConfigurator SystemConfigurator { get; set; } }

  public static class DiagramManagerComponentAccess { public static global::torneTec.SystemDesk.DiagramManager.ExportedTypes.IDiagramManager DiagramManager { get; set; } }

  public static class DialogManagerComponentAccess { public static GuiFoundation.ViewModels.Dialogs.IDialogManager DialogManager { get; set; } }
}

namespace torneTec.SystemDesk.ComponentFoundation
{
  /// <summary>Reaches a host service by its interface; the same services as the non-generic accessors.</summary>
  public static class ComponentAccess<T>
  {
    public static T DialogManager => (T)Components.DialogManagerComponentAccess.DialogManager;
    public static T SystemConfigurator => (T)Components.SystemConfiguratorComponentAccess.SystemConfigurator;
    public static T DiagramManager => (T)Components.DiagramManagerComponentAccess.DiagramManager;
  }
}

namespace torneTec.SystemDesk.SystemConfigurator.ExportedTypes
{
  public interface ISystemConfigurator
  {
    bool CanCreateVEcu(object element = null);
    bool CanCreateAdaptiveVEcu(object element);
    bool MayOpenPortConnector(object composition);
    void OpenCreateVEcuWizard(object element);
    void OpenCreateAdaptiveVEcuWizard(object element);
    void OpenPortConnectorWizard(object element);
    void OpenExecutablesDialog(IBaseElement element);
  }

  public class SystemConfiguratorService : Components.RecordingService, ISystemConfigurator
  {
    public bool CanCreateVEcu(object element = null) { Record(nameof(CanCreateVEcu), element); return true; }
    public bool CanCreateAdaptiveVEcu(object element) { Record(nameof(CanCreateAdaptiveVEcu), element); return true; }
    public bool MayOpenPortConnector(object composition) { Record(nameof(MayOpenPortConnector), composition); return true; }
    public void OpenCreateVEcuWizard(object element) { Record(nameof(OpenCreateVEcuWizard), element); }
    public void OpenCreateAdaptiveVEcuWizard(object element) { Record(nameof(OpenCreateAdaptiveVEcuWizard), element); }
    public void OpenPortConnectorWizard(object element) { Record(nameof(OpenPortConnectorWizard), element); }
    public void OpenExecutablesDialog(IBaseElement element) { Record(nameof(OpenExecutablesDialog), element); }
  }
}

namespace torneTec.SystemDesk.DiagramManager.ExportedTypes
{
  public interface IDiagramManager
  {
    void ClearGraphicalClipboardData();
    DomainModel.Diagram.IGraphicalCompositionDiagram CreateCompositionDiagram(object composition, bool empty);
    void ExportCompositionDiagramAsPng(object diagram);
    void ExportCompositionDiagramAsXps(object diagram);
    void ExportDiagram(object diagram, bool userDriven);
    void ImportDiagram(object target, bool userDriven);
    List<IBaseElement> GetDiagramElementsForValidation(object diagram, object filter);
    bool IsDiagramEmpty(object diagram);
    void OpenGraphicalComponentDiagram(object component, object diagram = null);
    void OpenGraphicalCompositionDiagram(object diagram, object element, bool activate);
    void ShowDialogFindDiagrams(object element);
  }

  public class DiagramManagerService : Components.RecordingService, IDiagramManager
  {
    public void ClearGraphicalClipboardData() { Record(nameof(ClearGraphicalClipboardData)); }
    /// <summary>Adds a diagram to the composition; unless empty, it shows the composition's components and ports.</summary>
    public DomainModel.Diagram.IGraphicalCompositionDiagram CreateCompositionDiagram(object composition, bool empty)
    {
      Record(nameof(CreateCompositionDiagram), composition, empty);
      return ((DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses.CompositionSwComponentType)composition).AddDiagram(empty);
    }
    public void ExportCompositionDiagramAsPng(object diagram) { Record(nameof(ExportCompositionDiagramAsPng), diagram); }
    public void ExportCompositionDiagramAsXps(object diagram) { Record(nameof(ExportCompositionDiagramAsXps), diagram); }
    public void ExportDiagram(object diagram, bool userDriven) { Record(nameof(ExportDiagram), diagram, userDriven); }
    public void ImportDiagram(object target, bool userDriven) { Record(nameof(ImportDiagram), target, userDriven); }
    public List<IBaseElement> GetDiagramElementsForValidation(object diagram, object filter) { Record(nameof(GetDiagramElementsForValidation), diagram, filter); return new List<IBaseElement>(); }
    public bool IsDiagramEmpty(object diagram) { Record(nameof(IsDiagramEmpty), diagram); return ((DomainModel.Diagram.GraphicalCompositionDiagram)diagram).IsEmpty; }
    public void OpenGraphicalComponentDiagram(object component, object diagram = null) { Record(nameof(OpenGraphicalComponentDiagram), component, diagram); }
    public void OpenGraphicalCompositionDiagram(object diagram, object element, bool activate) { Record(nameof(OpenGraphicalCompositionDiagram), diagram, element, activate); }
    public void ShowDialogFindDiagrams(object element) { Record(nameof(ShowDialogFindDiagrams), element); }
  }
}

namespace torneTec.SystemDesk.Core.Contracts
{
  public interface IDialogManager
  {
    bool? ShowDialog(object content, IBaseElement root = null, object context = null);
  }
}

namespace torneTec.SystemDesk.GuiFoundation.ViewModels.Dialogs
{
  using torneTec.SystemDesk.DomainDialogs.EntityFoundation.Dialogs.SelectionDialog;
  using torneTec.SystemDesk.GuiFoundation.Helper.Dialogs;

  public interface IDialogManager : Core.Contracts.IDialogManager
  {
    bool? ShowSelectionDialog(object viewModel, SelectionDialogConfiguration configuration);
  }

  /// <summary>Keeps the dialogs it is asked to show; a selection dialog lets its view model fill the
  /// tree for the root element and is accepted where OK can be hit.</summary>
  public class DialogManagerService : Components.RecordingService, IDialogManager
  {
    public bool? ShowDialog(object content, IBaseElement root = null, object context = null) { Record(nameof(ShowDialog), content, root, context); return null; }

    public bool? ShowSelectionDialog(object viewModel, SelectionDialogConfiguration configuration)
    {
      Record(nameof(ShowSelectionDialog), viewModel, configuration);
      return (viewModel as CustomSelectionViewModel)?.Accept(configuration.RootElement);
    }
  }
}
