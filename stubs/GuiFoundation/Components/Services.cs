// Stand-in for the host application's other components (system configurator, diagram manager,
// serializer, validation, ECU configuration manager, ...): a call that gives nothing back does
// nothing here; their "may I" checks accept, a dialog is accepted and the selection dialog returns
// what its view model has selected; the diagram manager creates composition diagrams and gives the
// shapes of one that are still in the model for validation; the serializer's import tells the
// components it is handed that an import starts and ends; the components themselves are not here.
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.Components
{
  public class AutosarSerializerService
  {
    public bool CanExportCatalog() { return true; }
    public void ExportCatalog() { }
    public void ImportCatalog() { }
    public void ImportAutosarTemplates() { }
    public void ExportElementsUserDriven(object packages, object elements, object root) { }

    /// <summary>The components that the host tells when an import starts and when it ends.</summary>
    public List<AutosarSerializer.IImportAdmin> ImportAdmins { get; } = new List<AutosarSerializer.IImportAdmin>();

    /// <summary>The importer is not here, so nothing is imported; the components are told that an
    /// import starts and that it ended, as around the host's import.</summary>
    public void ImportElementsUserDriven(object target = null)
    {
      ImportAdmins.ForEach(admin => admin.ImportStarted());
      ImportAdmins.ForEach(admin => admin.ImportEnded());
    }

    public void LoadMasterFiles(object files) { }
    public void SaveMasterFiles(object files) { }
    public void LocateInAutosarProjectFiles(object element, bool activate) { }
  }

  public class EcuConfigurationManagerService
  {
    public bool ShowEcuConfigurationsInProjectManager { get; set; }
    public void OpenWithConfiguration(object ecuConfiguration) { }
    public void LocateForMessageLink(object element) { }
  }

  public class ValidationManagerService
  {
    public void ValidateUserDriven(object elements, object focused) { }
  }

  public class BusImporterService
  {
    public string GetContextMenueTextBusImporter { get; set; }
    public void StartBusImport(object system, object file) { }
  }

  public class DataMappingEditorService
  {
    public void ShowDataMappingEditor(object system) { }
  }

  public class MachineConfigurationManagerService
  {
    public void Locate(object element) { }
    public void LocateForMessageLink(object element) { }
  }

  public class SystemExtractService
  {
    public void CreateSystemExtract(object system) { }
  }

  public class SystemViewService
  {
    public void SelectSystem(object system) { }
  }

  public class VariableDescriptionService
  {
    public void ImportA2LFileInteractive(object behavior) { }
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
  /// <summary>What the plug-in's accessor aliases name; inside torneTec.SystemDesk.Components the
  /// non-generic accessors of the same names are found first, so the plug-in reaches the services through them.</summary>
  public static class ComponentAccess<T>
  {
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

  public class SystemConfiguratorService : ISystemConfigurator
  {
    public bool CanCreateVEcu(object element = null) { return true; }
    public bool CanCreateAdaptiveVEcu(object element) { return true; }
    public bool MayOpenPortConnector(object composition) { return true; }
    public void OpenCreateVEcuWizard(object element) { }
    public void OpenCreateAdaptiveVEcuWizard(object element) { }
    public void OpenPortConnectorWizard(object element) { }
    public void OpenExecutablesDialog(IBaseElement element) { }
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

  public class DiagramManagerService : IDiagramManager
  {
    public void ClearGraphicalClipboardData() { }
    /// <summary>Adds a diagram to the composition; unless empty, it shows the composition's components and ports.</summary>
    public DomainModel.Diagram.IGraphicalCompositionDiagram CreateCompositionDiagram(object composition, bool empty)
    {
      return ((DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses.CompositionSwComponentType)composition).AddDiagram(empty);
    }
    public void ExportCompositionDiagramAsPng(object diagram) { }
    public void ExportCompositionDiagramAsXps(object diagram) { }
    public void ExportDiagram(object diagram, bool userDriven) { }
    public void ImportDiagram(object target, bool userDriven) { }
    /// <summary>The elements that the diagram shows and that are still in the model.</summary>
    public List<IBaseElement> GetDiagramElementsForValidation(object diagram, object filter)
    {
      return ((DomainModel.Diagram.GraphicalCompositionDiagram)diagram).Shapes.Where(shape => shape.CheckIsAlive()).ToList();
    }
    public bool IsDiagramEmpty(object diagram) { return ((DomainModel.Diagram.GraphicalCompositionDiagram)diagram).IsEmpty; }
    public void OpenGraphicalComponentDiagram(object component, object diagram = null) { }
    public void OpenGraphicalCompositionDiagram(object diagram, object element, bool activate) { }
    public void ShowDialogFindDiagrams(object element) { }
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

  /// <summary>A selection dialog lets its view model fill the tree for the root element and is
  /// accepted where OK can be hit; any other dialog is accepted, as by a user who agrees.</summary>
  public class DialogManagerService : IDialogManager
  {
    public bool? ShowDialog(object content, IBaseElement root = null, object context = null) { return true; }

    public bool? ShowSelectionDialog(object viewModel, SelectionDialogConfiguration configuration)
    {
      return (viewModel as CustomSelectionViewModel)?.Accept(configuration.RootElement);
    }
  }
}
