/*
 * Drives the reference browser window for one AUTOSAR element: it shows the element's name, path
 * and image, and lists the elements that refer to it and the elements it refers to. Navigation by
 * typed path, selection dialog, owner lookup or link always goes through NavigateToNewEntity. That
 * method saves a RefInfoViewModelPage snapshot on the back stack and calls ReplaceEntity, which
 * calls Refresh to rebuild both lists. Back and forward move snapshots between the two stacks, and
 * LoadPage restores the view from one. Most commands check CheckIsAlive first, so an element that
 * has been deleted from the project leaves the view in place but makes those actions do nothing.
 */
using System;
using torneTec.SystemDesk.GuiFoundation.Helper;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.GuiFoundation.Helper.PropertyChanged;
using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.Components.ARView.RefInfo.SelectionDialog;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.Components.ARView.Messages;
using torneTec.SystemDesk.Components.BarKeeper;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using DevExpress.Data.Filtering;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.DataTypes;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Input;
using System.Windows.Controls;
using torneTec.SystemDesk.DomainModel.Extensions.EntityFoundation.EntityFoundation.Core;

namespace torneTec.SystemDesk.Components.ARView.RefInfo
{
    /// <summary>
    ///     Shows references of an entity element of the AUTOSAR project.
    /// </summary>
    internal sealed class RefInfoViewModel : BasePropertyChanged, IEntityNavigator, IDisposable
    {
        #region fields

        /// <summary>
        /// Scratch lists that hold the new rows only inside Refresh, before they are sorted into
        /// the observable collections; Refresh sets them back to null afterwards.
        /// </summary>
        private List<RefInfoElementViewModel> _referencedElementsUnsorted;
        private List<RefInfoElementViewModel> _referencingElementsUnsorted;
        /// <summary>
        /// Backing field for ShowInternals; LoadPage writes it directly so that restoring a page
        /// does not trigger a second Refresh.
        /// </summary>
        private bool _showInternals;
        #endregion
        #region properties

        internal IReferrable Entity { get; private set; }
        public string ElementName { get; private set; }
        public ImageSource ElementImage { get; private set; }
        /// <summary>
        /// False when Entity is null or no longer alive; it is raised again on every CommandManager
        /// requery so that bindings notice a deleted element.
        /// </summary>
        public bool ElementIsAlive
        {
            get { return Entity?.CheckIsAlive() == true; }
        }
        public string StatusBarText { get; private set; }
        public string IncomingReferences { get; private set; }
        public string OutgoingReferences { get; private set; }
        public string Time { get; private set; }
        public IWindow Window { get; private set; }
        public string Path { get; set; }

        private string _inputPath;
        /// <summary>
        /// Text typed by the user. A valid path that resolves to an element navigates there;
        /// otherwise a validation error is attached to this property and the displayed element
        /// stays the same.
        /// </summary>
        public string InputPath
        {
            get { return _inputPath; }
            set
            {
                _inputPath = value;
                // The old error is cleared first, so each failure path below leaves exactly one
                // fresh error.
                DeleteError("InputPath");
                if (string.IsNullOrWhiteSpace(_inputPath))
                {
                    AddError("InputPath", Resources.Error_PathMustNotBeEmpty, Severity.Error);
                    OnPropertyChanged("InputPath");
                    return;
                }
                // The result converts to bool for success and carries MessageText describing why
                // the path format was rejected.
                var check = ElementCheckResultHelper.CheckAbsoluteAUTOSARPath(_inputPath);
                if (!check)
                {
                    AddError("InputPath", check.MessageText, Severity.Error);
                    OnPropertyChanged("InputPath");
                    return;
                }
                // One AUTOSAR path can resolve to several elements; only IReferrable matches are
                // kept, because only those can be shown.
                var entities = ProjectManagerComponentAccess.ProjectManager.ActiveProject.GetElementsByArPath(_inputPath).OfType<IReferrable>().ToArray();
                if (entities.Length == 0)
                {
                    AddError("InputPath", Resources.Error_NoElementFoundAtPath, Severity.Error);
                    OnPropertyChanged("InputPath");
                    return;
                }
                IReferrable newEntity;
                if (entities.Length == 1)
                    newEntity = entities[0];
                else
                    newEntity = ReferrableSelectionViewModel.SelectAmbiguousElement(entities);
                if (newEntity == null)
                    return;
                NavigateToNewEntity(newEntity);
            }
        }

        public ObservableCollection<RefInfoElementViewModel> ReferencedElements { get; private set; }
        public ObservableCollection<RefInfoElementViewModel> ReferencingElements { get; private set; }
        public RelayCommand RefreshCommand { get; private set; }
        public RelayCommand SelectCommand { get; private set; }
        public RelayCommand PropertiesCommand { get; private set; }
        public RelayCommand UpCommand { get; private set; }
        public RelayCommand BackCommand { get; private set; }
        public RelayCommand ForwardCommand { get; private set; }
        public RelayCommand ElementLinkCommand { get; private set; }
        public RelayCommand ElementLinkRightClickCommand { get; private set; }
        public RelayCommand InputPathEscapeCommand { get; private set; }
        public string ElementLinkToolTip { get; private set; }
        public string ElementImageToolTip { get; private set; }
        /// <summary>
        /// 0 selects the incoming (referencing) tab and 1 the outgoing (referenced) tab, as
        /// PreferTabWithContent uses them.
        /// </summary>
        public int SelectedTabIndex { get; set; }
        public CriteriaOperator ReferencingElementsFilterCriteria { get; set; }
        public CriteriaOperator ReferencedElementsFilterCriteria { get; set; }
        public RefInfoElementViewModel ReferencingElementsCurrentItem { get; set; }
        public RefInfoElementViewModel ReferencedElementsCurrentItem { get; set; }

        /// <summary>
        /// History of earlier views. Navigating to a new element pushes the current view here and
        /// empties ForwardPages, the same way browser history works.
        /// </summary>
        public Stack<RefInfoViewModelPage> BackPages { get; }
        public Stack<RefInfoViewModelPage> ForwardPages { get; }

        /// <summary>
        /// Switching the flag refreshes both lists at once, because the shown references depend on
        /// it.
        /// </summary>
        public bool ShowInternals
        {
            get => _showInternals;
            set
            {
                if (_showInternals != value)
                {
                    _showInternals = value;
                    OnPropertyChanged("ShowInternals");
                    Refresh(null);
                }
            }
        }

        #endregion
        #region private methods

        /// <summary>
        /// SelectNewElement receives the current element only while it is alive, so a deleted
        /// element is never offered as the starting point.
        /// </summary>
        private void ShowSelectionDialog(object obj)
        {
            IReferrable currentReferrable = null;
            if (Entity?.CheckIsAlive() == true)
                currentReferrable = Entity;
            var newEntity = ReferrableSelectionViewModel.SelectNewElement(currentReferrable);
            if (newEntity == null)
                return;
            NavigateToNewEntity(newEntity);
        }

        /// <summary>
        /// Runs the same owner walk and checks as NavigateToNewEntity but only reports the outcome:
        /// the reason is an error text when no IReferrable owner exists, or an info text when that
        /// owner is already shown.
        /// </summary>
        public bool CanNavigateToNewEntity(IBaseElement newEntityGeneric, out string reason)
        {
            var origEntity = newEntityGeneric;
            // Walks up the Owner chain to the nearest IReferrable. For example, a non-referrable
            // child of a referrable component resolves to that component.
            while (newEntityGeneric != null && !(newEntityGeneric is IReferrable))
                newEntityGeneric = newEntityGeneric.Owner;
            if (newEntityGeneric == null)
            {
                ElementNameHelper.GetMessageInfos(origEntity, out var typeName, out var elementName);
                reason = string.Format(Resources.Error_CannotNavigateNotReferrable, typeName, elementName);
                return false;
            }
            var newEntity = (IReferrable) newEntityGeneric;
            if (newEntity == Entity)
            {
                reason = (origEntity == newEntity)
                    ? Resources.InfoMessage_ElementAlreadyDisplayedInReferenceBrowser
                    : Resources.InfoMessage_ParentElementAlreadyDisplayedInReferenceBrowser;
                return false;
            }
            reason = null;
            return true;
        }

        /// <summary>
        /// The single entry point for moving to another element. A non-referrable element is
        /// replaced by its nearest referrable owner; an error is shown when there is none.
        /// </summary>
        public void NavigateToNewEntity(IBaseElement newEntityGeneric)
        {
            var origEntity = newEntityGeneric;
            while (newEntityGeneric != null && !(newEntityGeneric is IReferrable))
                newEntityGeneric = newEntityGeneric.Owner;
            if (newEntityGeneric == null)
            {
                ElementNameHelper.GetMessageInfos(origEntity, out var typeName, out var elementName);
                ArViewMessages.GenericErrorMessage(String.Format(Resources.Error_CannotNavigateNotReferrable, 
                    typeName,
                    elementName)).Submit().Display();
                return;
            }
            var newEntity = (IReferrable) newEntityGeneric;
            if (newEntity != Entity)
            {
                // The snapshot has to be taken before ReplaceEntity changes Entity and rebuilds
                // the lists, so that it records the view being left.
                BackPages.Push(new RefInfoViewModelPage(this));
                ForwardPages.Clear();
                ReplaceEntity(newEntity);
                // Filters belong to the old element's rows, so they are cleared for the new one;
                // LoadPage brings them back from a snapshot.
                ReferencingElementsFilterCriteria = null;
                ReferencedElementsFilterCriteria = null;
                OnPropertyChanged("ReferencingElementsFilterCriteria");
                OnPropertyChanged("ReferencedElementsFilterCriteria");
                return;
            }
            // The message tells apart asking for the shown element itself and asking for a child
            // whose referrable owner is already shown.
            ArViewMessages.GenericInfoMessage((origEntity == newEntity)
                ? Resources.InfoMessage_ElementAlreadyDisplayedInReferenceBrowser
                : Resources.InfoMessage_ParentElementAlreadyDisplayedInReferenceBrowser).Submit().Display();
        }

        /// <summary>
        /// Moves away from the selected tab when all of its rows are IsEmpty and the other tab has
        /// at least one row that is not. For example, with tab 0 selected, no referencing elements
        /// and three referenced ones, it switches to tab 1.
        /// </summary>
        private void PreferTabWithContent()
        {
            switch (SelectedTabIndex)
            {
                case 0:
                    if (ReferencingElements.All(e => e.IsEmpty) && ReferencedElements.Any(e => !e.IsEmpty))
                    {
                        SelectedTabIndex = 1;
                        OnPropertyChanged("SelectedTabIndex");
                    }
                    break;
                case 1:
                    if (ReferencedElements.All(e => e.IsEmpty) && ReferencingElements.Any(e => !e.IsEmpty))
                    {
                        SelectedTabIndex = 0;
                        OnPropertyChanged("SelectedTabIndex");
                    }
                    break;
            }
        }
        /// <summary>
        /// Restores a snapshot. Tab, internals flag and filters are set before ReplaceEntity so
        /// that its Refresh builds the lists with the saved ShowInternals value.
        /// </summary>
        private void LoadPage(RefInfoViewModelPage page)
        {
            SelectedTabIndex = page.SelectedTabIndex;
            OnPropertyChanged("SelectedTabIndex");
            _showInternals = page.ShowInternals;
            OnPropertyChanged("ShowInternals");
            ReferencingElementsFilterCriteria = page.ReferencingElementsFilterCriteria;
            ReferencedElementsFilterCriteria = page.ReferencedElementsFilterCriteria;
            OnPropertyChanged("ReferencingElementsFilterCriteria");
            OnPropertyChanged("ReferencedElementsFilterCriteria");
            ReplaceEntity(page.Entity);
            // The current item is restored by position, because Refresh has created new row
            // objects. If the saved index is -1, or is 3 while the list now has only 2 rows, the
            // selection is cleared instead.
            if (page.ReferencingElementsCurrentItemIndex != -1 &&
                page.ReferencingElementsCurrentItemIndex <= ReferencingElements.Count - 1)
                ReferencingElementsCurrentItem = ReferencingElements[page.ReferencingElementsCurrentItemIndex];
            else
                ReferencingElementsCurrentItem = null;
            if (page.ReferencedElementsCurrentItemIndex != -1 &&
                page.ReferencedElementsCurrentItemIndex <= ReferencedElements.Count - 1)
                ReferencedElementsCurrentItem = ReferencedElements[page.ReferencedElementsCurrentItemIndex];
            else
                ReferencedElementsCurrentItem = null;
            OnPropertyChanged("ReferencingElementsCurrentItem");
            OnPropertyChanged("ReferencedElementsCurrentItem");
        }

        /// <summary>
        /// Swaps the displayed element, gives it a fresh context-menu command, clears any path
        /// error and rebuilds everything through Refresh.
        /// </summary>
        private void ReplaceEntity(IReferrable newEntity)
        {
            Entity = newEntity;
            ElementLinkRightClickCommand?.Dispose();
            ElementLinkRightClickCommand = new OpenContextMenuCommand(Entity);
            DeleteError("InputPath");
            Refresh(null);
        }

        internal bool CanRefresh(object obj)
        {
            return Entity?.CheckIsAlive() == true;
        }

        /// <summary>
        /// Rebuilds all displayed data from Entity; it does nothing when the element is missing or
        /// deleted. The reads run inside a user transaction that the using block closes.
        /// </summary>
        internal void Refresh(object parameter)
        {
            if (Entity?.CheckIsAlive() != true) return;
            using (var t = UserTransactionManager.CreateTransaction("Refresh(Reference Information)",
                Resources.RefreshRefInfoTransaction, UserTransactionType.OpenUserDialog))
            {
                Path = Entity.AUTOSARPathName;
                // The backing field is written directly so that the InputPath setter's validation
                // and navigation do not run for a path that is already shown.
                _inputPath = Path;
                ElementName = Entity.ShortName.Value;
                ElementImage = Entity.ActualWpfImage.Source;
                OnPropertyChanged("Path");
                OnPropertyChanged("InputPath");
                OnPropertyChanged("ElementName");
                OnPropertyChanged("ElementImage");
                Window.Caption = Path;
                _referencingElementsUnsorted = Entity
                    .GetReferencingElements(ShowInternals)
                    .Select(o => new RefInfoElementViewModel(o, this, true))
                    .ToList();
                _referencedElementsUnsorted = Entity
                    .GetReferencedElements(ShowInternals)
                    .Select(o => new RefInfoElementViewModel(o, this, false))
                    .ToList();
                // The counts are taken before any placeholder rows are added below, so an element
                // with no references reports 0 rather than 1.
                StatusBarText = string.Format(Resources.StatusBarText_References,
                    _referencingElementsUnsorted.Count, _referencedElementsUnsorted.Count);
                OnPropertyChanged("StatusBarText");
                IncomingReferences = _referencingElementsUnsorted.Count.ToString();
                OnPropertyChanged("IncomingReferences");
                OutgoingReferences = _referencedElementsUnsorted.Count.ToString();
                OnPropertyChanged("OutgoingReferences");
                // Formatted as hour without padding, then minutes and seconds, e.g. 9:05:07,
                // showing when the lists were last refreshed.
                Time = DateTime.Now.ToString("H:mm:ss");
                OnPropertyChanged("Time");
                ElementLinkToolTip = Resources.InfoMessage_ElementAlreadyDisplayedInReferenceBrowser + 
                                     Environment.NewLine + Environment.NewLine +
                                     Helper.CreateEntityToolTip(Entity, true);
                OnPropertyChanged("ElementLinkToolTip");
                ElementImageToolTip = Helper.CreateEntityToolTip(Entity, false);
                OnPropertyChanged("ElementImageToolTip");
                // The lists are cleared and refilled rather than replaced, so bindings to
                // ReferencingElements and ReferencedElements stay attached to the same collection
                // instances. The rows they held are disposed first, as on closing.
                foreach (var o in ReferencingElements.Concat(ReferencedElements))
                    o.Dispose();
                ReferencingElements.Clear();
                ReferencedElements.Clear();
                // Incoming rows sort by ElementChild, then path, then role; outgoing rows below
                // use role before path.
                foreach (var o in _referencingElementsUnsorted.OrderBy(o => o.ElementChild)
                    .ThenBy(o => o.ElementPath)
                    .ThenBy(o => o.ElementRole))
                    ReferencingElements.Add(o);
                _referencingElementsUnsorted = null;
                foreach (var o in _referencedElementsUnsorted.OrderBy(o => o.ElementChild)
                    .ThenBy(o => o.ElementRole)
                    .ThenBy(o => o.ElementPath))
                    ReferencedElements.Add(o);
                _referencedElementsUnsorted = null;
                // An empty list gets a single row made with the view-model-only constructor, so
                // neither tab is ever shown without rows.
                if (ReferencedElements.Any() == false)
                    ReferencedElements.Add(new RefInfoElementViewModel(this));
                if (ReferencingElements.Any() == false)
                    ReferencingElements.Add(new RefInfoElementViewModel(this));
                // One command instance serves both left and right click on the element link, and
                // it replaces both earlier commands.
                var c = new OpenContextMenuCommand(Entity);
                ElementLinkCommand?.Dispose();
                ElementLinkCommand = c;
                ElementLinkRightClickCommand?.Dispose();
                ElementLinkRightClickCommand = c;
                OnPropertyChanged("ElementLinkCommand");
                OnPropertyChanged("ElementLinkRightClickCommand");
                // Waiting on an ApplicationIdle operation from the UI thread keeps the dispatcher
                // processing its queue until all work of higher priority, such as binding updates
                // and layout for the refilled lists, has run.
                Application.Current.Dispatcher
                    .BeginInvoke(DispatcherPriority.ApplicationIdle,
                        (Action) delegate()
                        {
                            // Silence warning CC0022
                        })
                    .Wait();
                
                
            }
        }

        private bool CanShowProperties(object obj)
        {
            return Entity?.CheckIsAlive() == true;
        }

        /// <summary>
        /// The dialog gets the element's root cast to IEcuConfiguration, which becomes null when
        /// the root is some other type.
        /// </summary>
        private void ShowProperties(object obj)
        {
            if (Entity?.CheckIsAlive() != true) return;
            DialogManagerComponentAccess.DialogManager.ShowDialog(Entity, Entity.RootAutosar as IEcuConfiguration);
        }

        /// <summary>
        /// Up is possible only when the element is alive and has at least one referrable owner.
        /// </summary>
        private bool CanGoUp(object obj)
        {
            return Entity?.CheckIsAlive() == true && Helper.IterateReferrableOwners(Entity).Any();
        }

        private void GoUp(object obj)
        {
            if (Entity?.CheckIsAlive() != true) return;
            // The first owner from IterateReferrableOwners is the target; going through
            // NavigateToNewEntity records history like any other navigation.
            var newEntity = Helper.IterateReferrableOwners(Entity).FirstOrDefault();
            if (newEntity == null)
                return;
            NavigateToNewEntity(newEntity);
        }

        #endregion
        #region construction and destruction

        /// <summary>
        /// The entity must not be null. All collections and commands are created before the first
        /// Refresh, because Refresh fills these collections and disposes and replaces the link
        /// commands.
        /// </summary>
        internal RefInfoViewModel(IReferrable entity, IWindow window)
        {
            DoAssert.IfArgumentNull(entity, "entity");
            Entity = entity;
            Window = window;
            // This handler has to be removed again in Dispose.
            CommandManager.RequerySuggested += CommandManagerOnRequerySuggested;
            ElementNameHelper.GetMessageInfos(entity, out string element_type, out string element_path);
            // This path is only a starting value; Refresh replaces it with AUTOSARPathName when
            // the entity is alive.
            Path = element_path;
            BackPages = new Stack<RefInfoViewModelPage>();
            ForwardPages = new Stack<RefInfoViewModelPage>();
            ReferencedElements = new ObservableCollection<RefInfoElementViewModel>();
            ReferencingElements = new ObservableCollection<RefInfoElementViewModel>();
            RefreshCommand = new RelayCommand(Refresh, CanRefresh);
            SelectCommand = new RelayCommand(ShowSelectionDialog, o => true);
            PropertiesCommand = new RelayCommand(ShowProperties, CanShowProperties);
            UpCommand = new RelayCommand(GoUp, CanGoUp);
            BackCommand = new RelayCommand(GoBack, CanGoBack);
            ForwardCommand = new RelayCommand(GoForward, CanGoForward);
            var c = new OpenContextMenuCommand(Entity);
            ElementLinkCommand = c;
            ElementLinkRightClickCommand = c;
            // Escape discards the typed text by restoring the shown path through the backing
            // field, so no navigation is triggered, and removes any error.
            InputPathEscapeCommand = new RelayCommand(o =>
            {
                _inputPath = Path;
                DeleteError("InputPath");
                OnPropertyChanged("InputPath");
            });
            Refresh(null);
            // Runs only once, at construction; later navigation keeps whatever tab the user or a
            // restored page chose.
            PreferTabWithContent();
        }

        private void CommandManagerOnRequerySuggested(object sender, EventArgs eventArgs)
        {
            OnPropertyChanged("ElementIsAlive");
        }

        private void GoBack(object obj)
        {
            NavigateInPages(BackPages, ForwardPages);
        }

        private bool CanGoBack(object obj)
        {
            return CanNavigateInPages(BackPages);
        }

        private void GoForward(object obj)
        {
            NavigateInPages(ForwardPages, BackPages);
        }

        private bool CanGoForward(object obj)
        {
            return CanNavigateInPages(ForwardPages);
        }

        /// <summary>
        /// Pops entries until it finds one whose element is still alive and throws away the dead
        /// ones on the way. If the back stack holds a live A under a deleted B, B is dropped and A
        /// is loaded. The current view is pushed onto the other stack only when a live page was
        /// found.
        /// </summary>
        private void NavigateInPages(Stack<RefInfoViewModelPage> myPages, Stack<RefInfoViewModelPage> otherPages)
        {
            RefInfoViewModelPage page = null;
            while (myPages.Count > 0)
            {
                var p = myPages.Pop();
                if (p.IsAlive)
                {
                    page = p;
                    break;
                }
            }
            if (page != null)
            {
                otherPages.Push(new RefInfoViewModelPage(this));
                LoadPage(page);
            }
        }

        /// <summary>
        /// This matches NavigateInPages: dead entries do not count, so the button is disabled when
        /// every saved element has been deleted.
        /// </summary>
        private bool CanNavigateInPages(Stack<RefInfoViewModelPage> pages)
        {
            return pages.Any(p => p.IsAlive);
        }

        /// <summary>
        /// Detaches from the CommandManager event, disposes every command and every row, and drops
        /// the entity and window references. After this call the instance must not be refreshed or
        /// navigated.
        /// </summary>
        public void Dispose()
        {
            Entity = null;
            CommandManager.RequerySuggested -= CommandManagerOnRequerySuggested;
            RefreshCommand?.Dispose();
            RefreshCommand = null;
            SelectCommand?.Dispose();
            SelectCommand = null;
            PropertiesCommand?.Dispose();
            PropertiesCommand = null;
            UpCommand?.Dispose();
            UpCommand = null;
            BackCommand?.Dispose();
            BackCommand = null;
            ForwardCommand?.Dispose();
            ForwardCommand = null;
            ElementLinkCommand?.Dispose();
            ElementLinkCommand = null;
            ElementLinkRightClickCommand?.Dispose();
            ElementLinkRightClickCommand = null;
            InputPathEscapeCommand?.Dispose();
            InputPathEscapeCommand = null;
            Window = null;
            foreach(var o in ReferencedElements.Concat(ReferencingElements))
                o.Dispose();
        }

        #endregion
    }

    /// <summary>
    /// Immutable snapshot of one view for the back and forward history: element, tab, internals
    /// flag, filters and current-row positions.
    /// </summary>
    internal class RefInfoViewModelPage
    {
        public IReferrable Entity { get; }
        public int SelectedTabIndex { get; }
        public bool ShowInternals { get; }
        public CriteriaOperator ReferencingElementsFilterCriteria { get; }
        public CriteriaOperator ReferencedElementsFilterCriteria { get; }
        /// <summary>
        /// Holds -1 when no row was current or the current row was not in the list, because IndexOf
        /// returns -1 for an item it does not find.
        /// </summary>
        public int ReferencingElementsCurrentItemIndex { get; set; }
        public int ReferencedElementsCurrentItemIndex { get; set; }

        /// <summary>
        /// A page whose element has since been deleted is skipped by NavigateInPages and ignored by
        /// CanNavigateInPages.
        /// </summary>
        public bool IsAlive
        {
            get { return Entity?.CheckIsAlive() == true; }
        }

        /// <summary>
        /// Reads the view model's state as it is at the moment of the call, so callers create the
        /// page before changing Entity.
        /// </summary>
        public RefInfoViewModelPage(RefInfoViewModel vm)
        {
            Entity = vm.Entity;
            SelectedTabIndex = vm.SelectedTabIndex;
            ShowInternals = vm.ShowInternals;
            ReferencingElementsFilterCriteria = vm.ReferencingElementsFilterCriteria;
            ReferencedElementsFilterCriteria = vm.ReferencedElementsFilterCriteria;
            ReferencingElementsCurrentItemIndex = vm.ReferencingElements.IndexOf(vm.ReferencingElementsCurrentItem);
            ReferencedElementsCurrentItemIndex = vm.ReferencedElements.IndexOf(vm.ReferencedElementsCurrentItem);
        }
    }
}
