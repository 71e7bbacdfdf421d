using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using DevExpress.Xpf.Bars;
using torneTec.SystemDesk.ComponentFoundation;
using torneTec.SystemDesk.Components;
using torneTec.SystemDesk.Components.ARView.ExportedTypes;
using torneTec.SystemDesk.Components.BarKeeper;
using torneTec.SystemDesk.Components.Pool;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DiagramManager.ExportedTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using torneTec.SystemDesk.DomainModel.EntityFoundation;
using torneTec.SystemDesk.DomainModel.EntityFoundation.DialogSupport;
using torneTec.SystemDesk.GuiFoundation.Helper;
using torneTec.SystemDesk.GuiFoundation.Navigation;
using torneTec.SystemDesk.GuiFoundation.ViewModels.Dialogs;
using torneTec.SystemDesk.SystemConfigurator.ExportedTypes;

namespace Host
{
  /// <summary>
  /// Plays the host application: registers its services, builds a small project, starts the
  /// element-tree component as the host does and shows the panel that it creates under a toolbar
  /// of its commands, and each window that it opens.
  /// </summary>
  public static class Program
  {
    [STAThread]
    public static void Main()
    {
      var application = new Application { ShutdownMode = ShutdownMode.OnMainWindowClose };

      var barKeeper = new BarKeeper { IsDropAllowed = true };
      BarKeeperComponentAccess.BarKeeper = barKeeper;
      ProjectManagerComponentAccess.ProjectManager = new ProjectManagerService();
      ProjectManagerComponentAccess.NavigationManager = new NavigationManager();
      DialogManagerComponentAccess.DialogManager = new DialogManagerService();
      SystemConfiguratorComponentAccess.SystemConfigurator = new SystemConfiguratorService();
      DiagramManagerComponentAccess.DiagramManager = new DiagramManagerService();
      AutosarSerializerComponentAccess.AutosarSerializer = new AutosarSerializerService();
      EcuConfigurationManagerComponentAccess.EcuConfigurationManager = new EcuConfigurationManagerService();
      ValidationManagerComponentAccess.ValidationManager = new ValidationManagerService();
      BusImporterComponentAccess.BusImporter = new BusImporterService { GetContextMenueTextBusImporter = "Network Description..." };
      SystemViewComponentAccess.SystemView = new SystemViewService();
      DataMappingEditorComponentAccess.DataMappingEditor = new DataMappingEditorService();
      SystemExtractComponentAccess.CreateSystemExtracts = new SystemExtractService();
      MachineConfigurationManagerComponentAccess.MachineConfigurationManager = new MachineConfigurationManagerService();
      VariableDescriptionServicesComponentAccess.VariableDescriptionServices = new VariableDescriptionService();
      PoolSearchComponentAccess.PoolProject = new PoolProjectService();
      ServiceProvider.RegisterService<IMessageForwarder>(new MessageForwarder());
      ServiceProvider.RegisterService<IProjectClipboardService>(new ProjectClipboardService());
      ServiceProvider.RegisterService<ILicenseManagement>(new LicenseManagement());

      var project = new Project("Example");
      IARPackage package = project.RootAUTOSAR.Value.ArPackages.AddNew();
      package.ShortName.Set("Components");
      var controller = package.Elements.AddNewApplicationSwComponentType(true);
      controller.ShortName.Set("Controller");
      var speed = package.Elements.AddNewSenderReceiverInterface(true);
      speed.ShortName.Set("Speed");
      var speedType = package.Elements.AddNewApplicationPrimitiveDataType(true);
      speedType.ShortName.Set("SpeedType");
      var speedPort = controller.Ports.AddNewRPortPrototype();
      speedPort.ShortName.Set("SpeedIn");
      speedPort.TrySetInterface(speed, false);
      speed.DataElements.AddNew().TypeTref.Set((ITypeTref)speedType);
      controller.InternalBehaviors.AddNew();
      var composition = package.Elements.AddNewCompositionSwComponentType(true);
      composition.ShortName.Set("Drive");
      composition.TryAddNewComponentPrototype(controller);
      // The composition's own port holds a ComSpec for the data element, so its ComSpecs can be propagated.
      var driveSpeedPort = composition.Ports.AddNewRPortPrototype();
      driveSpeedPort.ShortName.Set("SpeedIn");
      driveSpeedPort.TrySetInterface(speed, false);
      driveSpeedPort.GetRequiredComSpecs().Add(new RPortComSpec(driveSpeedPort, speed.DataElements.Single()));
      // Nothing refers to the compu method, so the project's clean-up offers it.
      package.Elements.AddNewCompuMethod(true).ShortName.Set("Unused");
      package.Elements.TryAddNewSystem(out ISystem system, true);
      system.ShortName.Set("Vehicle");
      ProjectManagerComponentAccess.ProjectManager.ActiveProject = project;

      var component = new ARViewComponent();
      component.PublishParts();
      component.PrepareToStart();
      ((IProjectOpenAdmin)component).ProjectOpening("Example");
      ((IProjectOpenAdmin)component).ProjectOpened("Example");
      var arView = (IARView)component.PublishedParts[typeof(IARView)];
      // The host tells each component that takes import notifications when an import starts and ends.
      AutosarSerializerComponentAccess.AutosarSerializer.ImportAdmins.Add(component);

      PanelWindow panel = barKeeper.Panels.Single();
      ToolBar toolBar = CreateToolBar(barKeeper, arView, component);
      DockPanel.SetDock(toolBar, Dock.Top);
      var mainWindow = new Window { Title = panel.Caption, Width = 600, Height = 700 };
      mainWindow.Content = new DockPanel { Children = { toolBar, (UIElement)panel.Content } };
      Follow(mainWindow, panel);
      // Shown once the plug-in has filled it, when the dispatcher comes back to it.
      barKeeper.MdiWindowCreated += window => application.Dispatcher.BeginInvoke(new Action(() => ShowMdiWindow(window, mainWindow)));
      application.Run(mainWindow);
      ((IProjectCloseAdmin)component).ProjectClosing("Example");
      ((IProjectCloseAdmin)component).ProjectClosed("Example");
    }

    /// <summary>The ribbon: the host's Undo, Redo and Back, a button for each command that the
    /// plug-in registered, a toggle for its check item and the quick-search box for its edit item.</summary>
    private static ToolBar CreateToolBar(BarKeeper barKeeper, IARView arView, IUndoRedo undoRedo)
    {
      var toolBar = new ToolBar();
      // The host's undo and redo are not here and change nothing in the model, so they name no
      // step; around them the host tells the component that they start and that they finished.
      toolBar.Items.Add(new Button { Content = "Undo", Command = new RelayCommand(parameter => { undoRedo.UndoStarted(); undoRedo.UndoFinished(string.Empty); }) });
      toolBar.Items.Add(new Button { Content = "Redo", Command = new RelayCommand(parameter => { undoRedo.RedoStarted(); undoRedo.RedoFinished(string.Empty); }) });
      NavigationManager navigationManager = ProjectManagerComponentAccess.NavigationManager;
      toolBar.Items.Add(new Button { Content = "Back", Command = new RelayCommand(parameter => navigationManager.GoBack(), parameter => navigationManager.CanGoBack) });
      foreach (KeyValuePair<string, AbstractCommand> entry in barKeeper.Commands)
      {
        AbstractCommand command = entry.Value;
        string label = entry.Key.Replace("BarButtonItem", "").Replace("BarCheckItem", "");
        // CanExecuteChanged follows CommandManager.RequerySuggested, so WPF asks CanExecute again
        // after each input.
        var wpfCommand = new RelayCommand(parameter => command.Execute(), parameter => command.CanExecute());
        object barItem = barKeeper.GetBarItem(entry.Key);
        if (barItem is BarCheckItem checkItem)
        {
          // The toggle sets the check item first, then runs the command that reads it.
          var toggle = new ToggleButton { Content = label, Command = wpfCommand };
          toggle.SetBinding(ToggleButton.IsCheckedProperty, new Binding(nameof(BarCheckItem.IsChecked)) { Source = checkItem, Mode = BindingMode.TwoWay });
          toolBar.Items.Add(toggle);
        }
        else if (barItem is BarEditItem)
        {
          var searchBox = new ComboBox { IsEditable = true, Width = 160, ItemsSource = arView.GetSearchTerms() };
          arView.SearchTermsChanged += (sender, e) => searchBox.ItemsSource = arView.GetSearchTerms();
          searchBox.PreviewKeyDown += (sender, e) =>
          {
            if (e.Key == Key.Enter && command.CanExecute())
              arView.QuickSearch(searchBox.Text);
          };
          toolBar.Items.Add(searchBox);
        }
        else
          toolBar.Items.Add(new Button { Content = label, Command = wpfCommand });
      }
      return toolBar;
    }

    /// <summary>Shows an MDI window of the plug-in with the caption and content that the plug-in
    /// sets, also later; closing it closes the bar keeper's window.</summary>
    private static void ShowMdiWindow(PanelWindow mdiWindow, Window mainWindow)
    {
      var window = new Window { Title = mdiWindow.Caption, Content = mdiWindow.Content, Owner = mainWindow, Width = 600, Height = 450 };
      mdiWindow.PropertyChanged += (sender, e) =>
      {
        window.Title = mdiWindow.Caption;
        window.Content = mdiWindow.Content;
      };
      Follow(window, mdiWindow);
      window.Closed += (sender, e) => mdiWindow.Close();
      window.Show();
    }

    /// <summary>Passes the focus of a WPF window and F1 in it to the bar keeper's window it shows,
    /// and brings the WPF window to the front when the plug-in asks for that window.</summary>
    private static void Follow(Window window, PanelWindow barWindow)
    {
      window.Activated += (sender, e) => barWindow.SetActive(true);
      window.Deactivated += (sender, e) => barWindow.SetActive(false);
      window.KeyDown += (sender, e) =>
      {
        if (e.Key == Key.F1)
          barWindow.RequestHelp();
      };
      barWindow.BroughtToFront += (sender, e) => window.Activate();
    }
  }
}
