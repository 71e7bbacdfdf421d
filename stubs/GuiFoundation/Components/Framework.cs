// Stand-in for the host application's component framework, bar keeper and services
// (torneTec.SystemDesk.ComponentFoundation, Components.*, Core): the component lifecycle runs as
// the host runs it and keeps the published parts; the bar keeper hands each MDI window to the host
// to show, and a window tells the host of its new caption or content and raises the host's help
// requests; the services give back what was put in, and a call that gives nothing back does nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using torneTec.SystemDesk.Components.BarKeeper;
using torneTec.SystemDesk.Core;

namespace torneTec.SystemDesk.ComponentFoundation
{
  /// <summary>A component of the host; the host calls its lifecycle in this order.</summary>
  public abstract class ComponentBase
  {
    private readonly Dictionary<Type, object> parts = new Dictionary<Type, object>();

    /// <summary>The parts the component published, by the interface they were published under;
    /// the host reaches a part through them.</summary>
    public IReadOnlyDictionary<Type, object> PublishedParts => parts;

    protected abstract void CreateAndPublishParts();

    public virtual void PrepareToStart() { }

    /// <summary>Creates the part, hands it the component and publishes it under the interface.</summary>
    protected TPart CreateIncludedComponentPart<TPart, TInterface>() where TPart : ComponentPartBase, TInterface, new()
    {
      var part = new TPart();
      part.Component = this;
      parts[typeof(TInterface)] = part;
      return part;
    }

    /// <summary>Creates and publishes the parts, as the host does first of all.</summary>
    public void PublishParts() { CreateAndPublishParts(); }
  }

  public abstract class ComponentPartBase
  {
    public ComponentBase Component { get; internal set; }
  }

  public abstract class ComponentPartBase<TComponent> : ComponentPartBase where TComponent : ComponentBase
  {
  }

  public interface IUndoRedo
  {
    void UndoStarted();
    void UndoFinished(string undoStepName);
    void RedoStarted();
    void RedoFinished(string redoStepName);
  }
}

namespace torneTec.SystemDesk.Components.AutosarSerializer
{
  public interface IImportAdmin
  {
    void ImportStarted();
    void ImportEnded();
  }
}

namespace torneTec.SystemDesk.DomainModel.EntityFoundation.DialogSupport
{
  public interface IProjectCreationAdmin
  {
    void ProjectCreating(string path);
    void ProjectCreated(string path);
    RawMessage ProjectAllowCreating(string path);
  }

  public interface IProjectOpenAdmin
  {
    void ProjectOpening(string path);
    void ProjectOpened(string path);
    RawMessage ProjectAllowOpening(string path);
  }

  public interface IProjectCloseAdmin
  {
    void ProjectClosing(string path);
    void ProjectClosed(string path);
    RawMessage ProjectAllowClosing(string path);
  }
}

namespace torneTec.SystemDesk.Components.BarKeeper
{
  public enum RibbonPageContext { Home }

  /// <summary>A command of the ribbon.</summary>
  public abstract class AbstractCommand
  {
    public abstract bool CanExecute();

    public abstract void Execute();
  }

  public static class BarItemKeys
  {
    public const string CopyBarButtonItem = "CopyBarButtonItem";
    public const string PasteBarButtonItem = "PasteBarButtonItem";
    public const string DeleteBarButtonItem = "DeleteBarButtonItem";
    public const string ShowTypeInformationBarCheckItem = "ShowTypeInformationBarCheckItem";
    public const string ShowSearchViewBarButtonItem = "ShowSearchViewBarButtonItem";
    public const string ShowReferenceViewBarButtonItem = "ShowReferenceViewBarButtonItem";
    public const string CleanUpProjectBarButtonItem = "CleanUpProjectBarButtonItem";
    public const string MoveUpBarButtonItem = "MoveUpBarButtonItem";
    public const string MoveDownBarButtonItem = "MoveDownBarButtonItem";
    public const string SortBarButtonItem = "SortBarButtonItem";
    public const string CreateClassicVEcuWizardBarButtonItem = "CreateClassicVEcuWizardBarButtonItem";
    public const string CreateAdaptiveVEcuWizardBarButtonItem = "CreateAdaptiveVEcuWizardBarButtonItem";
    public const string ConnectPortsWizardBarButtonItem = "ConnectPortsWizardBarButtonItem";
    public const string SearchTextComboBoxItem = "SearchTextComboBoxItem";
    public const string ExportAutosarBarButtonItem = "ExportAutosarBarButtonItem";
    public const string ValidateSelectedElementBarButtonItem = "ValidateSelectedElementBarButtonItem";
    public const string CreateExecutablesBarButtonItem = "CreateExecutablesBarButtonItem";
  }

  /// <summary>A panel or MDI window of the host's main window.</summary>
  public interface IWindow
  {
    string Name { get; }
    string Caption { get; set; }
    object Content { get; set; }
    ImageSource WindowIcon { get; set; }
    bool IsActive { get; }
    event EventHandler Activate;
    event EventHandler Deactivate;
    event EventHandler HelpRequested;
    event EventHandler MdiWindowClosed;
    void BringToFront();
  }

  /// <summary>A window that the bar keeper stand-in keeps; the host shows it, follows its caption
  /// and content, and tells it when it gets or loses the focus, when help is asked for and when it
  /// is closed.</summary>
  public class PanelWindow : IWindow, System.ComponentModel.INotifyPropertyChanged
  {
    private string caption;
    private object content;

    public PanelWindow(string name, string caption) { Name = name; Caption = caption; }

    public string Name { get; }
    public string Caption { get => caption; set { caption = value; PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Caption))); } }
    public object Content { get => content; set { content = value; PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Content))); } }
    public ImageSource WindowIcon { get; set; }
    public bool IsActive { get; private set; }
    public event EventHandler Activate;
    public event EventHandler Deactivate;
    public event EventHandler HelpRequested;
    public event EventHandler MdiWindowClosed;

    /// <summary>Raised when the window is asked to come to the front; the host that shows it brings it there.</summary>
    public event EventHandler BroughtToFront;

    /// <summary>Raised when the plug-in sets the caption or the content; the host that shows the window follows it.</summary>
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    public void BringToFront()
    {
      BroughtToFront?.Invoke(this, EventArgs.Empty);
      SetActive(true);
    }

    /// <summary>The window got (true) or lost (false) the focus; raises Activate or Deactivate on a change.</summary>
    public void SetActive(bool active)
    {
      if (IsActive == active)
        return;
      IsActive = active;
      (active ? Activate : Deactivate)?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>The user asked for help (F1) in the window.</summary>
    public void RequestHelp()
    {
      HelpRequested?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>The user closed the window.</summary>
    public void Close()
    {
      SetActive(false);
      MdiWindowClosed?.Invoke(this, EventArgs.Empty);
    }
  }

  /// <summary>The bar keeper: keeps the panels, MDI windows and commands it is given; its ribbon
  /// holds a check item or edit item for each key that names one. The newest MDI window is the
  /// active one, and the host is handed each one to show.</summary>
  public class BarKeeper
  {
    public BarKeeper()
    {
      BarItems[BarItemKeys.ShowTypeInformationBarCheckItem] = new DevExpress.Xpf.Bars.BarCheckItem();
      BarItems[BarItemKeys.SearchTextComboBoxItem] = new DevExpress.Xpf.Bars.BarEditItem();
    }

    public List<PanelWindow> Panels { get; } = new List<PanelWindow>();
    public List<PanelWindow> MdiWindows { get; } = new List<PanelWindow>();
    public Dictionary<string, AbstractCommand> Commands { get; } = new Dictionary<string, AbstractCommand>();
    public Dictionary<string, object> BarItems { get; } = new Dictionary<string, object>();
    public bool IsDropAllowed { get; set; }
    public PanelWindow ActiveMdiChild => MdiWindows.LastOrDefault(window => window.IsActive);

    /// <summary>Raised for each MDI window created, for the host to show it.</summary>
    public event Action<PanelWindow> MdiWindowCreated;

    public IWindow CreatePanel(string name, string caption, RibbonPageContext context)
    {
      var panel = new PanelWindow(name, caption);
      Panels.Add(panel);
      return panel;
    }

    public IWindow CreateMdiWindow(string name, string caption, object owner)
    {
      var window = new PanelWindow(name, caption);
      // One MDI window is active at a time: the one activated last.
      window.Activate += (sender, e) => MdiWindows.Where(other => other != window).ToList().ForEach(other => other.SetActive(false));
      window.MdiWindowClosed += (sender, e) => MdiWindows.Remove(window);
      MdiWindows.Add(window);
      window.SetActive(true);
      MdiWindowCreated?.Invoke(window);
      return window;
    }

    public void AddCommand(AbstractCommand command, string key) { Commands[key] = command; }

    public object GetBarItem(string key) { return BarItems.TryGetValue(key, out object item) ? item : null; }
  }
}

namespace torneTec.SystemDesk.Components
{
  using torneTec.SystemDesk.GuiFoundation.Navigation;

  /// <summary>Reaches the host's bar keeper; the host (or a start) sets it.</summary>
  public static class BarKeeperComponentAccess
  {
    public static BarKeeper.BarKeeper BarKeeper { get; set; }
  }

  public static class ProjectManagerComponentAccess
  {
    public static ProjectManagerService ProjectManager { get; set; }
    public static NavigationManager NavigationManager { get; set; }
  }

  /// <summary>The project manager: the active project and the global selection.</summary>
  public class ProjectManagerService
  {
    public DomainModel.EntityFoundation.IProject ActiveProject { get; set; }
    public object[] GloballySelectedObjects { get; set; }

    public void ClearDragData() { }

    public void ShowVariantBindingDialog() { }
  }
}
