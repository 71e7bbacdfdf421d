using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Navigation;

namespace torneTec.SystemDesk.Components.ARView
{
    public partial class ARViewControl
    {
        private IViewModel packageViewModel;

        /// <summary>
        /// The control owns the view model it is given. Replacing it detaches the old one from the
        /// tree list first and then disposes it, so the tree never binds to a disposed model.
        /// Assigning the same instance again does nothing.
        /// </summary>
        public IViewModel PackageViewModel
        {
            get { return packageViewModel; }
            set
            {
                if (!ReferenceEquals(packageViewModel, value))
                {
                    if (packageViewModel != null)
                    {
                        extendedTreeList1.ViewModel = null;
                        packageViewModel.Dispose();
                    }

                    packageViewModel = value;
                    extendedTreeList1.ViewModel = value;
                }
            }
        }

        /// <summary>
        /// will be used to navigate between the activated and deactivated state of the control, should not be necessary 
        /// for ar view, but it can only navigate between activated controls
        /// </summary>
        /// <remarks>For navigation between the arview and other views, the activation is handled by the arview component, 
        /// and both objects are used; the object of the component is always there, just not always activated</remarks>
        private readonly object navigationTrackingObject = new object();
        

        public ARViewControl()
        {
           
            InitializeComponent();

            LostFocus += ARViewControl_LostFocus;
        }

        internal void ActivateControl(object sender, EventArgs e)
        {
            ProjectManagerComponentAccess.NavigationManager.ActivateUndoRedoNavigationTracking(navigationTrackingObject);
            packageViewModel?.GotFocus();
        }

        internal void DeactivateControl(object sender, EventArgs e)
        {
            ProjectManagerComponentAccess.NavigationManager.DeactivateUndoRedoNavigationTracking(navigationTrackingObject);
            // A pending cell edit is committed, or rolled back if the commit fails, before focus
            // handling moves on, so no half-edited value is left behind.
            if (extendedTreeList1.TreeListView.IsEditing)
            {
                // try to commit, cancel edit, if error
                if (!extendedTreeList1.TreeListView.CommitEditing())
                    extendedTreeList1.TreeListView.CancelRowEdit();
            }
            packageViewModel?.LostFocus();
        }

        /// <summary>
        /// Fixes issue LCM-4316
        /// </summary>
        private void ARViewControl_LostFocus(object sender, RoutedEventArgs e)
        {
            // LostFocus bubbles up from child elements. Only focus leaving a TextBox, which is the
            // in-place editor, ends the edit.
            if (e.OriginalSource is System.Windows.Controls.TextBox)
            {
                // are we in a textbox editing?
                if (extendedTreeList1.TreeListView.IsEditing)
                {
                    // try to commit, cancel edit, if error
                    if (!extendedTreeList1.TreeListView.CommitEditing())
                        extendedTreeList1.TreeListView.CancelRowEdit();
                }
            }

        }


        /// <summary>
        /// Locate given element in the TreeList
        /// </summary>
        /// <param name="element">An element</param>
        /// <param name="exactMatch">If true it locates the given element, otherwise it also locates parent elements.</param>
        internal void Locate(object element, bool exactMatch)
        {
            if (packageViewModel != null)
            {
                // Locating runs inside a read-only transaction, so the model is not changed while
                // the tree is walked. If no node is found, the selection stays as it was.
                using (UserTransactionManager.CreateTransaction("LocateElement(ARView)", Properties.Resources.LocateElement, UserTransactionType.ReadOnly, true, false))
                {
                    var node = packageViewModel.LocateElement(element, exactMatch);
                    if (node != null)
                    {
                        packageViewModel.SelectElement(node);
                    }
                }
            }
        }

        /// <summary>
        /// Locate element associated with navigation element in the TreeList
        /// </summary>
        /// <param name="nav">An element</param>
        internal bool LocateByNavigationElement(NavigationElement nav)
        {
            DoAssert.IfArgumentNull(nav, "nav");
            if (packageViewModel != null)
            {
                using (UserTransactionManager.CreateTransaction("LocateElement(ARView)", Properties.Resources.LocateElement, UserTransactionType.ReadOnly, true, false))
                {
                    var node = packageViewModel.LocateByNavigationElement(nav);
                    if (node != null)
                    {
                        packageViewModel.SelectElement(node);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        ///  Handling the Show Type Information Option in ARView context menu
        /// </summary>
        internal void ShowTypeInfoChanged()
        {
            // The selection is copied before the refresh because the refresh rebuilds the row
            // nodes. It is then restored by matching the content again, and items no longer
            // present are dropped.
            var selectedItems = extendedTreeList1.TreeListControl.SelectedItems.OfType<ITreeNode>().ToList();

            using (new BeginEndDataUpdateMonitor(extendedTreeList1.TreeListControl))
            {
                extendedTreeList1.TreeListControl.RefreshData();
            }

            // we need back the selection, for better user experience
            extendedTreeList1.TreeListControl.BeginSelection();
            extendedTreeList1.TreeListControl.UnselectAll();
            foreach (var item in selectedItems)
            {
                var node = extendedTreeList1.TreeListView.GetNodeByContent(item);
                if (node != null)
                {
                    extendedTreeList1.TreeListControl.SelectItem(node);
                }
            }

            extendedTreeList1.TreeListControl.EndSelection();

        }

        /// <summary>
        /// Ctrl + F shortcut handling
        /// </summary>
        private void UserControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Matches Ctrl+F only with no other modifier held. The key is marked handled even when
            // the command cannot run, so the tree list does not get it.
            if (e.Key == Key.F && ModifierKeys.Control == Keyboard.Modifiers)
            {
                if (ARViewComponent.ARViewPart.ShowSearchViewCommand.CanExecute())
                {
                    ARViewComponent.ARViewPart.ShowSearchViewCommand.Execute();
                }
                
                e.Handled = true;
            }
        }

        internal void RefreshData()
        {
            using (new BeginEndDataUpdateMonitor(extendedTreeList1.TreeListControl))
            {
                extendedTreeList1.TreeListControl.RefreshData();
            }
        }
    }
}
