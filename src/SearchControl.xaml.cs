/*
 * Searches the active project for elements by name and shows the result view models in the result
 * control. The search can be narrowed by a single type filter and by case and whole-word options,
 * which are restored from and saved to the user settings. A search can start from the constructor
 * text or from the Find button. Each non-empty search text is stored in a most-recent-first
 * history of at most ten terms, which the text combo box shows. The Loaded handler subscribes to
 * settings changes and Dispose unsubscribes.
 */
namespace torneTec.SystemDesk.Components.ARView
{
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using torneTec.SystemDesk.Core;
    using torneTec.SystemDesk.Core.Enumerations;
    using torneTec.SystemDesk.DomainModel.Pool;
    using ARView.Properties;

    /// <summary>
    /// Interaction logic for SearchControl.xaml
    /// </summary>
    public partial class SearchControl
    {
        #region 构造
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchControl"/> class.
        /// </summary>
        /// <param name="searchString">The text to search for initially.</param>
        public SearchControl(string searchString = null)
        {
            InitializeComponent();

            // Fills the type filter before any initial search, because Find reads the selected
            // type.
            this.InitializeTypes();

            // Restores the stored options before any initial search, because Find reads them.
            this.checkBoxCaseSensitive.IsChecked = Settings.Default.SearchCaseSensitive;
            this.checkBoxMatchWord.IsChecked = Settings.Default.SearchMatchWord;

            if (!string.IsNullOrEmpty(searchString))
            {
                this.comboBoxSearchText.Text = searchString;
                this.Find();
            }
        }
        #endregion


        #region 事件方法
        private void ButtonFind_Click(object sender, RoutedEventArgs e)
        {
            // Searches only when the active MDI child hosts a SearchControl.
            if (BarKeeperComponentAccess.BarKeeper.ActiveMdiChild?.Content is SearchControl)
            {
                this.Find();
            }
        }
        #endregion


        #region 查找
        private void Find()
        {
            Mouse.OverrideCursor = Cursors.Wait;

            // Old results are cleared first, so without an active project the result list stays
            // empty.
            this.resultControl.DataContext = null;

            if (ProjectManagerComponentAccess.ProjectManager.ActiveProject != null)
            {
                using (UserTransactionManager.CreateTransaction("Search(ARView)", Properties.Resources.SearchTransaction, default(UserTransactionType), true, false))
                {
                    // The list holds at most one short type name, the selected one, and is empty
                    // when nothing is selected.
                    IList<string> filterTypes = new List<string>();
                    var selectedItem = this.comboBoxTypeFilter.SelectedItem as string;
                    if (selectedItem != null)
                    {
                        filterTypes.Add(selectedItem);
                    }

                    var resultElements =
                    new List<ResultListViewModel>(
                        ProjectManagerComponentAccess.ProjectManager.ActiveProject.GetElementsByName(
                            filterTypes,
                            this.comboBoxSearchText.Text,
                            this.checkBoxCaseSensitive.IsChecked.Value,
                            this.checkBoxMatchWord.IsChecked.Value).Select(
                                item => new ResultListViewModel(item)));
                    this.resultControl.DataContext = resultElements;
                }
            }
            // The history is updated for any non-empty text, even when no project was active and
            // nothing was searched.
            if (!string.IsNullOrEmpty(this.comboBoxSearchText.Text))
            {
                StringCollection collection = new StringCollection();
                // A known term is moved to the front rather than added again, so the list never
                // holds it twice. GetSearchTerms creates the stored list while it is still null.
                if (ARViewComponent.ARViewPart.GetSearchTerms().Contains(this.comboBoxSearchText.Text))
                {
                    // Example: with history [a, b, c], searching b copies [a, b, c], removes b and
                    // inserts it at the front, giving [b, a, c].
                    collection.AddRange(
                        Settings.Default.SearchTerms.OfType<string>()
                        .ToArray());
                    collection.Remove(this.comboBoxSearchText.Text);
                    collection.Insert(0, this.comboBoxSearchText.Text);
                    // A new collection object replaces the stored one, which is why the combo box
                    // is rebound in Default_PropertyChanged.
                    Settings.Default.SearchTerms = collection;
                    SettingsManager.TrySave(Settings.Default);
                    ARViewComponent.ARViewPart.OnSearchTermsChanged();
                }
                else
                {
                    // The new term goes first and the older terms follow in their stored order.
                    collection.Add(this.comboBoxSearchText.Text);
                    collection.AddRange(
                        Settings.Default.SearchTerms.OfType<string>()
                        .ToArray());
                    // Example: ten stored terms plus the new one give eleven, and RemoveAt(10)
                    // drops the oldest, leaving ten.
                    while (collection.Count > 10)
                    {
                        collection.RemoveAt(10);
                    }

                    Settings.Default.SearchTerms = collection;
                    SettingsManager.TrySave(Settings.Default);
                    ARViewComponent.ARViewPart.OnSearchTermsChanged();
                }
            }

            Mouse.OverrideCursor = null;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribes itself so the setup below runs only on the first load.
            this.Loaded -= this.UserControl_Loaded;

            this.comboBoxSearchText.ItemsSource = ARViewComponent.ARViewPart.GetSearchTerms();
            // Detached again in Dispose; otherwise the static settings object would keep this
            // control referenced through the handler.
            Settings.Default.PropertyChanged += this.Default_PropertyChanged;

            this.comboBoxSearchText.Focus();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Shows searchable type names without their namespace prefix and preselects the first one.
        /// </summary>
        private void InitializeTypes()
        {
            if (ProjectManagerComponentAccess.ProjectManager.ActiveProject != null)
            {
                var types = ProjectManagerComponentAccess.ProjectManager.ActiveProject.GetSearchableTypes();
                if (types != null)
                {
                    var filteredManagedTypes = types.Select(item =>
                    {
                        if (!string.IsNullOrEmpty(item))
                        {
                            var lastIndexOf = item.LastIndexOf('.');
                            // The old index is compared and then incremented. "A.B.Type" gives
                            // index 3, then 4, and so "Type". A name without a dot (-1), a name
                            // starting with a dot (0) or a name ending with a dot ("A.B." gives 4,
                            // not below length 4) is left unchanged.
                            if(lastIndexOf++>0 && lastIndexOf < item.Length)
                            {
                                return item.Substring(lastIndexOf);
                            }
                        }

                        return item;
                    });
                    this.comboBoxTypeFilter.ItemsSource = filteredManagedTypes;
                }

                // With no types, nothing is selected and Find searches without a type filter.
                if (this.comboBoxTypeFilter.Items.Count > 0)
                {
                    this.comboBoxTypeFilter.SelectedIndex = 0;
                }
            }
        }

        private void Default_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Rebinds on every settings property change, including the option checkboxes, to pick
            // up the replaced history collection.
            this.comboBoxSearchText.ItemsSource = Settings.Default.SearchTerms;
        }
        #endregion

        private void CheckBoxCaseSensitive_Checked(object sender, RoutedEventArgs e)
        {
            // An indeterminate state is stored as false. Saving at once lets the next
            // SearchControl restore the option in its constructor.
            Settings.Default.SearchCaseSensitive = this.checkBoxCaseSensitive.IsChecked.HasValue ? this.checkBoxCaseSensitive.IsChecked.Value : false;
            SettingsManager.TrySave(Settings.Default);
        }

        private void CheckBoxMatchWord_Checked(object sender, RoutedEventArgs e)
        {
            Settings.Default.SearchMatchWord = this.checkBoxMatchWord.IsChecked.HasValue ? this.checkBoxMatchWord.IsChecked.Value : false;
            SettingsManager.TrySave(Settings.Default);
        }

        public void Dispose()
        {
            this.resultControl?.Dispose();
            Settings.Default.PropertyChanged -= this.Default_PropertyChanged;
        }
    }
}
