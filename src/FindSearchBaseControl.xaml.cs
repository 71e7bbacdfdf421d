/*
 * Shows a list of search results, bound as the DataContext list of ResultListViewModel rows, and
 * keeps the rest of the application in step with the selected row. A change of selection enables
 * or disables the menu items, fills the description box and makes the row's element the single
 * globally selected object. A double click or the Properties menu or command opens the element's
 * dialog, and Locate hands the element to the AR view part. Every action goes through a helper
 * that shows a "deleted" message when the row's element is gone. Dispose empties the bound list in
 * place.
 */
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using torneTec.SystemDesk.Components.ARView.Messages;
using torneTec.SystemDesk.DomainModel.Pool;
using torneTec.SystemDesk.GuiFoundation.Helper;

namespace torneTec.SystemDesk.Components.ARView
{
    public partial class FindSearchBaseControl : IDisposable
    {
        /// <summary>
        /// Created on the first read of PropertiesCommand and reused after that.
        /// </summary>
        private RelayCommand propertiesCommand;

        public FindSearchBaseControl()
        {
            InitializeComponent();
            // The description box starts empty until a row is selected.
            textBoxDescription.Text = string.Empty;
        }

        public ICommand PropertiesCommand
        {
            get
            {
                return propertiesCommand
                       ?? (propertiesCommand = new RelayCommand(ShowProperties));
            }
        }

        /// <summary>
        /// The command parameter is ignored. The command always acts on the grid's current
        /// SelectedItem, and does nothing when there is none or when it is not a
        /// ResultListViewModel.
        /// </summary>
        private void ShowProperties(object o)
        {
            var objectForSelectedRow = listViewResult.SelectedItem as ResultListViewModel;

            if (objectForSelectedRow != null)
            {
                ShowDialogForElement(objectForSelectedRow);
            }
        }

        /// <summary>
        /// Replaces the whole global selection with an array holding only this element. A null row
        /// does nothing, and a row whose element is null shows the deleted message instead.
        /// </summary>
        private void GloballySelectElement(ResultListViewModel element)
        {
            if (element != null)
            {
                var baseelement = element.SearchResult.Element;
                if (baseelement != null)
                {
                    ProjectManagerComponentAccess.ProjectManager.GloballySelectedObjects = new object[] { baseelement };
                }
                else
                {
                    ArViewMessages.ElementHasBeenDeletedMessage().Submit().Display();
                }
            }
        }

        private void LocateElement(ResultListViewModel element)
        {
            if (element != null)
            {
                var baseelement = element.SearchResult.Element;
                if (baseelement != null)
                {
                    // The second argument is false, so this asks for a non-exact locate of the
                    // element.
                    ARViewComponent.ARViewPart.Locate(baseelement, false);
                }
                else
                {
                    ArViewMessages.ElementHasBeenDeletedMessage().Submit().Display();
                }
            }
        }

        /// <summary>
        /// This helper is the only one that also checks CheckIsAlive, so an element that still
        /// exists but is no longer alive also gets the deleted message. After the dialog returns,
        /// the description box is reloaded, and PropertyChanged is raised with an empty name, which
        /// by the usual convention marks every property as changed so the row picks up edits made
        /// in the dialog.
        /// </summary>
        private void ShowDialogForElement(ResultListViewModel element)
        {
            if (element != null)
            {
                var baseelement = element.SearchResult.Element;
                if (baseelement != null && baseelement.CheckIsAlive())
                {
                    DialogManagerComponentAccess.DialogManager.ShowDialog(baseelement, null);
                    textBoxDescription.Text = element.Description;
                    element.OnPropertyChanged(string.Empty);
                }
                else
                {
                    ArViewMessages.ElementHasBeenDeletedMessage().Submit().Display();
                }
            }
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // set labels
            textBoxDescription.Text = null;
            if (this.DataContext is System.Collections.IList)
            {
                // The count is read only when the DataContext changes. For example, a list of 3
                // rows shows "Result: 3", and items added to the same list later do not update the
                // label.
                labelResult.Content = "Result: " + ((System.Collections.IList)this.DataContext).Count.ToString();
            }
            else
            {
                labelResult.Content = null;
            }
        }

        private void TableView_OnRowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            // The handlers pass the selection straight through. The helpers handle a null or
            // mistyped selection.
            ShowDialogForElement(listViewResult.SelectedItem as ResultListViewModel);
        }

        private void MenuItemLocate_Click(object sender, RoutedEventArgs e)
        {
            LocateElement(listViewResult.SelectedItem as ResultListViewModel);
        }

        private void MenuItemProperties_Click(object sender, RoutedEventArgs e)
        {
            ShowDialogForElement(listViewResult.SelectedItem as ResultListViewModel);
        }

        /// <summary>
        /// Handling of selection changed event.
        /// </summary>
        private void GridControl_OnSelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            // The menu items and the description box follow the selection. Selecting a row also
            // changes the global selection, so it counts as a navigation for the rest of the
            // application.
            var objectForSelectedRow = listViewResult.SelectedItem as ResultListViewModel;

            if (objectForSelectedRow != null)
            {
                //---enable loacte in AR-View menu item---
                locateMenuItem.IsEnabled = true;

                //---enable show properties in menu item---
                showPropertiesMenuItem.IsEnabled = true;

                // show the description
                textBoxDescription.Text = objectForSelectedRow.Description;

                // Select the element globally in the project browser.
                GloballySelectElement(objectForSelectedRow);
            }
            else
            {
                //---disable locate in AR-View menu item---
                locateMenuItem.IsEnabled = false;

                //---disable show properties in menu item---
                showPropertiesMenuItem.IsEnabled = false;

                if (textBoxDescription != null)
                {
                    textBoxDescription.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// On got focus event
        /// </summary>
        private void TableView_OnGotFocus(object sender, RoutedEventArgs e)
        {
            var objectForSelectedRow = listViewResult?.SelectedItem as ResultListViewModel;
            var selectedBaseElement = objectForSelectedRow?.SearchResult.Element;
            if (selectedBaseElement != null)
            {
                // The global selection is restored only when exactly one object is globally
                // selected and it is a different reference. An empty or null selection, or a
                // selection of several objects, is left as it is.
                if (ProjectManagerComponentAccess.ProjectManager.GloballySelectedObjects?.Length == 1 && ProjectManagerComponentAccess.ProjectManager.GloballySelectedObjects[0] != selectedBaseElement)
                {
                    GloballySelectElement(objectForSelectedRow);
                }
            }
        }

        private void TableView_OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // The menu is suppressed when no row is selected, so Locate and Properties never open
            // without a target.
            if (listViewResult.SelectedItems.Count == 0 || listViewResult.SelectedItem == null)
            {
                e.Handled = true;
            }
        }

        public void Dispose()
        {
            (this.DataContext as System.Collections.IList)?.Clear();
            // The list is cleared in place before being dropped, so any other holder of the same
            // list instance also sees it empty.
            this.DataContext = null;
        }
    }
}
