/*
 * Builds and drives the AR view panel: CreateArView asks the bar keeper for a docked panel, hosts
 * an ARViewControl in it, then creates each command object and registers it under its bar item
 * key. Project lifecycle calls from the owning component attach a new PackageViewModel to the
 * control and the parameter link manager on open and detach both on close, while import and
 * undo/redo calls suspend, resume or refresh that model. Search and reference-information windows
 * are opened as numbered MDI windows. Custom child ordering is read and written through the
 * project's sorting store under the ARView view id. Most members use arViewControl and
 * arViewWindow without null checks, so CreateArView must have run and created a panel before they
 * are called.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using DevExpress.Xpf.Bars;
using torneTec.SystemDesk.ComponentFoundation;
using torneTec.SystemDesk.Components.ARView.Commands;
using torneTec.SystemDesk.Components.ARView.PackageView;
using torneTec.SystemDesk.Components.ARView.RefInfo;
using torneTec.SystemDesk.Components.ARView.ExportedTypes;
using torneTec.SystemDesk.Components.ARView.View;
using torneTec.SystemDesk.Components.BarKeeper;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.GuiFoundation.Navigation;

namespace torneTec.SystemDesk.Components.ARView
{
  /// <summary>
  /// Component part published as IARView; ARViewComponent keeps the single instance in its static
  /// ARViewPart property and forwards project, import and undo/redo events to it.
  /// </summary>
  public class ARViewPart : ComponentPartBase<ARViewComponent>, IARView
  {
    private IWindow arViewWindow;
    private ARViewControl arViewControl;
    private ShowTypeInformationCommand showTypeInformationCommand;
    /// <summary>
    /// Kept so ExecuteShowTypeInformationCommand can later read the checked state of the bar item
    /// registered for the show-type-info command.
    /// </summary>
    private BarCheckItem showTypeInformationBarCheckItem;

    internal CopyCommand CopyCommand { get; private set; }
    internal PasteCommand PasteCommand { get; private set; }
    internal DeleteCommand DeleteCommand { get; private set; }
    internal MoveUpCommand MoveUpCommand { get; private set; }
    internal MoveDownCommand MoveDownCommand { get; private set; }
    internal SortCommand SortCommand { get; private set; }
    internal CreateVEcuWizardCommand CreateVEcuWizardCommand { get; private set; }
    internal CreateAdaptiveVEcuWizardCommand CreateAdaptiveVEcuWizardCommand { get; private set; }
    internal CreateExecutablesCommand CreateExecutablesCommand { get; private set; }
    internal ConnectPortsWizardCommand ConnectPortsWizardCommand { get; private set; }
    internal ShowSearchViewCommand ShowSearchViewCommand { get; private set; }
    internal ShowReferenceInformationsCommand ShowReferenceInformationCommand { get; private set; }
    internal CleanUpProjectCommand CleanUpProjectCommand { get; private set; }
    internal QuickSearchCommand QuickSearchCommand { get; private set; }
    internal ExportAutosarCommand ExportAutosarCommand { get; private set; }
    internal ValidateSelectedElementCommand ValidateSelectedElementCommand { get; private set; }

    /// <summary>
    /// Null when no control exists, when no model is attached (before OpenProject or after
    /// CloseProject), or when the attached model is not this PackageViewModel type.
    /// </summary>
    internal PackageViewModel PackageViewModel
    {
      get { return arViewControl?.PackageViewModel as PackageViewModel; }
    }

    /// <summary>
    /// Returns without creating anything when no bar keeper is available; if CreatePanel returns
    /// null, the commands are still created and registered but arViewControl stays null.
    /// </summary>
    internal void CreateArView()
    {
      if (BarKeeperComponentAccess.BarKeeper == null)
        return;

      arViewWindow = BarKeeperComponentAccess.BarKeeper.CreatePanel(Properties.Resources.ARViewName, Properties.Resources.ARViewCaption, RibbonPageContext.Home);
      if (arViewWindow != null)
      {
        arViewControl = new ARViewControl();
        arViewWindow.WindowIcon = ContextMenuIcons.ProjectManager.Source;
        arViewWindow.Content = arViewControl;
        // Panel focus changes are forwarded to the control so it can react when the panel is
        // activated or left.
        arViewWindow.Activate += arViewControl.ActivateControl;
        arViewWindow.Deactivate += arViewControl.DeactivateControl;
        arViewWindow.HelpRequested += (sender, e) => HelpManager.CreateHelpContext(93, 500, 1)?.Show();
      }
      CopyCommand = new CopyCommand();
      BarKeeperComponentAccess.BarKeeper.AddCommand(CopyCommand, BarItemKeys.CopyBarButtonItem);
      PasteCommand = new PasteCommand();
      BarKeeperComponentAccess.BarKeeper.AddCommand(PasteCommand, BarItemKeys.PasteBarButtonItem);
      DeleteCommand = new DeleteCommand();
      BarKeeperComponentAccess.BarKeeper.AddCommand(DeleteCommand, BarItemKeys.DeleteBarButtonItem);
      showTypeInformationCommand = new ShowTypeInformationCommand();
      BarKeeperComponentAccess.BarKeeper.AddCommand(showTypeInformationCommand, BarItemKeys.ShowTypeInformationBarCheckItem);
      showTypeInformationBarCheckItem = BarKeeperComponentAccess.BarKeeper.GetBarItem(BarItemKeys.ShowTypeInformationBarCheckItem) as BarCheckItem;
      ShowSearchViewCommand = new ShowSearchViewCommand();
      BarKeeperComponentAccess.BarKeeper.AddCommand(ShowSearchViewCommand, BarItemKeys.ShowSearchViewBarButtonItem);
      ShowReferenceInformationCommand = new ShowReferenceInformationsCommand();
      BarKeeperComponentAccess.BarKeeper.AddCommand(ShowReferenceInformationCommand, BarItemKeys.ShowReferenceViewBarButtonItem);
      CleanUpProjectCommand = new CleanUpProjectCommand();
      BarKeeperComponentAccess.BarKeeper.AddCommand(CleanUpProjectCommand, BarItemKeys.CleanUpProjectBarButtonItem);
      MoveUpCommand = new MoveUpCommand();
      BarKeeperComponentAccess.BarKeeper.AddCommand(MoveUpCommand, BarItemKeys.MoveUpBarButtonItem);
      MoveDownCommand = new MoveDownCommand();
      BarKeeperComponentAccess.BarKeeper.AddCommand(MoveDownCommand, BarItemKeys.MoveDownBarButtonItem);
      SortCommand = new SortCommand();
      BarKeeperComponentAccess.BarKeeper.AddCommand(SortCommand, BarItemKeys.SortBarButtonItem);
      CreateVEcuWizardCommand = new CreateVEcuWizardCommand();
      BarKeeperComponentAccess.BarKeeper.AddCommand(CreateVEcuWizardCommand, BarItemKeys.CreateClassicVEcuWizardBarButtonItem);
      CreateAdaptiveVEcuWizardCommand = new CreateAdaptiveVEcuWizardCommand();
      BarKeeperComponentAccess.BarKeeper.AddCommand(CreateAdaptiveVEcuWizardCommand, BarItemKeys.CreateAdaptiveVEcuWizardBarButtonItem);
      ConnectPortsWizardCommand = new ConnectPortsWizardCommand();
      BarKeeperComponentAccess.BarKeeper.AddCommand(ConnectPortsWizardCommand, BarItemKeys.ConnectPortsWizardBarButtonItem);
      QuickSearchCommand = new QuickSearchCommand();
      BarKeeperComponentAccess.BarKeeper.AddCommand(QuickSearchCommand, BarItemKeys.SearchTextComboBoxItem);
      ExportAutosarCommand = new ExportAutosarCommand();
      BarKeeperComponentAccess.BarKeeper.AddCommand(ExportAutosarCommand, BarItemKeys.ExportAutosarBarButtonItem);
      ValidateSelectedElementCommand = new ValidateSelectedElementCommand();
      BarKeeperComponentAccess.BarKeeper.AddCommand(ValidateSelectedElementCommand, BarItemKeys.ValidateSelectedElementBarButtonItem);
      CreateExecutablesCommand = new CreateExecutablesCommand();
      BarKeeperComponentAccess.BarKeeper.AddCommand(CreateExecutablesCommand, BarItemKeys.CreateExecutablesBarButtonItem);
    }

    /// <summary>
    /// A transaction is opened only when the stored flag and the check item differ, so an unchanged
    /// state records nothing; a null check state is stored as false.
    /// </summary>
    internal void ExecuteShowTypeInformationCommand()
    {
      if (ArViewModel.ShowTypeInfo != showTypeInformationBarCheckItem.IsChecked)
      {
        using (UserTransactionManager.CreateTransaction("ShowTypeInfo(ARView)", Properties.Resources.ShowTypeInfo, UserTransactionType.UndefinedDestructive, false, false))
        {
          ArViewModel.ShowTypeInfo = showTypeInformationBarCheckItem.IsChecked.GetValueOrDefault();
          // The control is told only after the flag is written, so it reads the new value.
          arViewControl.ShowTypeInfoChanged();
        }
      }
    }

    /// <summary>
    /// Picks the first free name among open MDI windows: with ARViewSearch0 and ARViewSearch1 open
    /// the new window is ARViewSearch2. A null searchString is passed on to the SearchControl
    /// unchanged.
    /// </summary>
    internal void ArViewControl_ShowSearchView(string searchString = null)
    {
      int counter = 0;
      string name = "ARViewSearch";
      while (BarKeeperComponentAccess.BarKeeper.MdiWindows.Any(mdi => mdi.Name == name + counter.ToString()))
        counter++;

      IWindow searchWindow = BarKeeperComponentAccess.BarKeeper.CreateMdiWindow(name + counter.ToString(), "Search", null);
      searchWindow.WindowIcon = ContextMenuIcons.Search.Source;
      SearchControl searchControl = new SearchControl(searchString);
      searchWindow.Content = searchControl;
      searchWindow.HelpRequested += (sender, e) => HelpManager.CreateHelpContext(93, 500, 3)?.Show();
      // The window is kept in no field, so this close handler is what disposes the search control.
      searchWindow.MdiWindowClosed += (sender, args) => searchControl.Dispose();
    }

    /// <summary>
    /// Replaces any previous model with a fresh one for the active project inside an undo
    /// transaction and shares the same instance with the parameter link manager; the model gets
    /// focus only if the panel is active at that moment.
    /// </summary>
    internal void OpenProject()
    {
      using (UserTransactionManager.CreateTransaction("OpenProject(ARView)", Properties.Resources.OpenProjectTransaction, UserTransactionType.UndefinedDestructive, true, false))
      {
        PackageViewModel viewModel = new PackageViewModel(ProjectManagerComponentAccess.ProjectManager.ActiveProject);
        arViewControl.PackageViewModel = viewModel;
        ARViewComponent.ParameterLinkManager.ViewModel = viewModel;
        if (arViewWindow.IsActive)
          viewModel.GotFocus();
      }
    }

    /// <summary>
    /// The link manager is detached first, then the control, and finally the project manager's
    /// pending drag data is cleared.
    /// </summary>
    internal void CloseProject()
    {
      ARViewComponent.ParameterLinkManager.ViewModel = null;
      arViewControl.PackageViewModel = null;
      ProjectManagerComponentAccess.ProjectManager.ClearDragData();
    }

    /// <summary>
    /// Returns child ids in the stored ARView order, or null when owner is null or no custom
    /// sorting exists, so an empty sorting and no sorting both yield null.
    /// </summary>
    internal static IEnumerable<Guid> GetSorting(IBaseElement owner)
    {
      if (owner == null)
        return null;

      IEnumerable<ICustomSortingElement> customSortings = owner.GetProject().GetSortingOfChildren(owner, CustomSortingElementViewIdEnum.ARView);
      if (customSortings != null && customSortings.Any())
        return customSortings.Select(item => item.ChildElement);
      return null;
    }

    /// <summary>
    /// A null or empty list clears the stored ARView sorting for owner instead of storing an empty
    /// order; otherwise the given order replaces it.
    /// </summary>
    internal void SetSorting(IBaseElement owner, IList<Guid> children)
    {
      using (UserTransactionManager.CreateTransaction("Sorting(ArView)", Properties.Resources.SortingTransaction, UserTransactionType.UndefinedStructure, true, false))
      {
        // This check is inside the using block, so a null owner still opens and disposes a
        // transaction.
        if (owner == null)
          return;
        if (children == null || children.Count < 1)
        {
          owner.GetProject().ClearSortingOfChildren(owner, CustomSortingElementViewIdEnum.ARView);
          return;
        }
        owner.GetProject().SetSortingOfChildren(owner, children, CustomSortingElementViewIdEnum.ARView);
      }
    }

    /// <summary>
    /// The panel is brought to the front first so the located element is visible in it.
    /// </summary>
    public void Locate(object element, bool exactMatch)
    {
      arViewWindow.BringToFront();
      arViewControl.Locate(element, exactMatch);
    }

    internal bool LocateByNavigationElement(NavigationElement nav)
    {
      arViewWindow.BringToFront();
      return arViewControl.LocateByNavigationElement(nav);
    }

    public void RefreshDisplayedEcuConfigurations()
    {
      (arViewControl.PackageViewModel as PackageViewModel)?.ReloadEcuConfigurations();
    }

    /// <summary>
    /// Only IReferrable input is handled; anything else returns without opening a window.
    /// </summary>
    public void ShowReferenceInformation(object entity)
    {
      IReferrable entityReferrable = entity as IReferrable;
      if (entityReferrable == null)
        return;

      // An open reference window for the same entity is reused: it is refreshed, brought forward,
      // and no new window is created.
      foreach (IWindow existingWindow in BarKeeperComponentAccess.BarKeeper.MdiWindows)
      {
        RefInfoControl refInfoControl = existingWindow.Content as RefInfoControl;
        if (refInfoControl != null)
        {
          RefInfoViewModel refInfoViewModel = refInfoControl.DataContext as RefInfoViewModel;
          if (refInfoViewModel != null && refInfoViewModel.Entity.Equals(entityReferrable))
          {
            refInfoViewModel.Refresh(null);
            existingWindow.BringToFront();
            return;
          }
        }
      }

      // Otherwise a new window is named ARViewRefInfo0, ARViewRefInfo1 and so on like the search
      // windows, and titled with the entity's AUTOSAR path.
      int counter = 0;
      string name = "ARViewRefInfo";
      while (BarKeeperComponentAccess.BarKeeper.MdiWindows.Any(mdi => mdi.Name == name + counter.ToString()))
        counter++;

      IWindow window = BarKeeperComponentAccess.BarKeeper.CreateMdiWindow(name + counter.ToString(), entityReferrable.AUTOSARPathName, null);
      window.WindowIcon = ContextMenuIcons.RefInfo.Source;
      RefInfoViewModel viewModel = new RefInfoViewModel(entityReferrable, window);
      window.Content = new RefInfoControl() { DataContext = viewModel };
      window.HelpRequested += (sender, e) => HelpManager.CreateHelpContext(93, 500, 4)?.Show();
      // On close the view model is disposed and the content cleared; the casts expect Content to
      // still be the RefInfoControl set above.
      window.MdiWindowClosed += (sender, args) =>
      {
        ((RefInfoViewModel)((RefInfoControl)window.Content).DataContext).Dispose();
        window.Content = null;
      };
      // Queues an empty action at ApplicationIdle priority and waits for it, so pending dispatcher
      // work of higher priority, such as layout of the new window, runs before the method returns.
      Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() => { })).Wait();
    }

    public IEnumerable<ICanBeCleanedUp> GetUnreferencedElements()
    {
      // Collects ICanBeCleanedUp elements from the project subtree (passing 200 to the search) and
      // keeps those with a non-null clean-up reason; the Where is lazy and evaluated when
      // enumerated.
      return ((IBaseElement)ProjectManagerComponentAccess.ProjectManager.ActiveProject).GetTypeFromSubtree<ICanBeCleanedUp>(200).Where(item => item.GetCleanUpReason() != null);
    }

    public void CleanUpElements(IEnumerable<IBaseElement> elements)
    {
      IProject project = ProjectManagerComponentAccess.ProjectManager.ActiveProject;
      // A null argument means every currently unreferenced element is deleted; deletion goes
      // through the PromptSingle confirmation mode.
      IEnumerable<IBaseElement> elementsToDelete = elements ?? GetUnreferencedElements();
      project.DeleteElementsForComfortableAccess(elementsToDelete, DeletionConfirmationMode.PromptSingle);
    }

    public void ExpandProjectNode()
    {
      // Expands only the first root node found; with no root node nothing changes.
      PackageRootTreeNode root = PackageViewModel.Elements.OfType<PackageRootTreeNode>().FirstOrDefault();
      if (root != null)
        root.IsExpanded = true;
    }

    public void QuickSearch(string searchString)
    {
      ArViewControl_ShowSearchView(searchString);
    }

    /// <summary>
    /// An empty collection is stored on first use so callers never get null, and a copied list is
    /// returned, so changing the result does not alter the settings.
    /// </summary>
    public IEnumerable<string> GetSearchTerms()
    {
      if (Properties.Settings.Default.SearchTerms == null)
        Properties.Settings.Default.SearchTerms = new StringCollection();
      return Properties.Settings.Default.SearchTerms.Cast<string>().ToList();
    }

    public event NotifyCollectionChangedEventHandler SearchTermsChanged;

    public void OnSearchTermsChanged()
    {
      // Reset tells listeners to reread the whole list through GetSearchTerms rather than apply
      // single-item changes.
      SearchTermsChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
    }

    /// <summary>
    /// Suspends model updates for the duration of an import; ImportEnded resumes them and refreshes
    /// the control, so the two calls are expected in pairs.
    /// </summary>
    internal void ImportStarted()
    {
      arViewControl.PackageViewModel?.SuspendUpdate();
    }

    internal void ImportEnded()
    {
      // Passing true to ResumeUpdate, then RefreshData reloads what the control shows after the
      // bulk changes.
      arViewControl.PackageViewModel?.ResumeUpdate(true);
      arViewControl.RefreshData();
    }

    /// <summary>
    /// Rebuilds the package model after an undo or redo step so the tree matches the restored
    /// project.
    /// </summary>
    internal void RefreshProjectManagerForUndoRedo()
    {
      PackageViewModel.Refresh();
    }
  }
}
