using System;
using System.Linq;
using System.Windows;
using torneTec.SystemDesk.Components;
using torneTec.SystemDesk.Components.BarKeeper;
using torneTec.SystemDesk.Components.Pool;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DiagramManager.ExportedTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation;
using torneTec.SystemDesk.GuiFoundation.Navigation;
using torneTec.SystemDesk.GuiFoundation.ViewModels.Dialogs;
using torneTec.SystemDesk.SystemConfigurator.ExportedTypes;

namespace Host
{
  /// <summary>
  /// Plays the host application: registers its services, builds a small project, starts the
  /// element-tree component as the host does and shows the panel that it creates.
  /// </summary>
  public static class Program
  {
    [STAThread]
    public static void Main()
    {
      var application = new Application();

      var barKeeper = new BarKeeper();
      BarKeeperComponentAccess.BarKeeper = barKeeper;
      ProjectManagerComponentAccess.ProjectManager = new ProjectManagerService();
      ProjectManagerComponentAccess.NavigationManager = new NavigationManager();
      DialogManagerComponentAccess.DialogManager = new DialogManagerService();
      SystemConfiguratorComponentAccess.SystemConfigurator = new SystemConfiguratorService();
      DiagramManagerComponentAccess.DiagramManager = new DiagramManagerService();
      AutosarSerializerComponentAccess.AutosarSerializer = new AutosarSerializerService();
      EcuConfigurationManagerComponentAccess.EcuConfigurationManager = new EcuConfigurationManagerService();
      ValidationManagerComponentAccess.ValidationManager = new ValidationManagerService();
      PoolSearchComponentAccess.PoolProject = new PoolProjectService();
      ServiceProvider.RegisterService<IMessageForwarder>(new MessageForwarder());
      ServiceProvider.RegisterService<IProjectClipboardService>(new ProjectClipboardService());
      ServiceProvider.RegisterService<ILicenseManagement>(new LicenseManagement());

      var project = new Project("Example");
      IARPackage package = project.RootAUTOSAR.Value.ArPackages.AddNew();
      package.ShortName.Set("Components");
      package.Elements.AddNewApplicationSwComponentType(true).ShortName.Set("Controller");
      package.Elements.AddNewSenderReceiverInterface(true).ShortName.Set("Speed");
      package.Elements.AddNewApplicationPrimitiveDataType(true).ShortName.Set("SpeedType");
      ProjectManagerComponentAccess.ProjectManager.ActiveProject = project;

      var component = new ARViewComponent();
      component.PublishParts();
      component.PrepareToStart();
      component.ProjectOpened("Example");

      IWindow panel = barKeeper.Panels.Single();
      panel.BringToFront();
      application.Run(new Window { Title = panel.Caption, Content = panel.Content, Width = 400, Height = 600 });
      component.ProjectClosing("Example");
    }
  }
}
