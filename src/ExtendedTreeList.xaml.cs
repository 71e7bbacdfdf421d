/*
 * Connects a view model (IViewModel) to a DevExpress tree list and keeps the two in step in both
 * directions. Setting ViewModel, directly or through the bound dependency property, moves the
 * event subscriptions to the new view model and makes it the tree's DataContext. Requests from the
 * view model (edit, select, expand, collapse, suspend and resume updates) become operations on the
 * tree view. Tree events such as selection, expansion, editing, keys, context menu and drag and
 * drop flow back to the view model or to the row's ITreeNode. The processingIsExpandedChanged flag
 * stops expansion changes from echoing between the two sides, and suspendCounter nests data-update
 * batches.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Xpf.Grid;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using DevExpress.Utils;
using System.Windows.Threading;
using DevExpress.Xpf.Grid.TreeList;

namespace torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl
{
    /// <summary>
    /// Interaction logic for TreeList.xaml
    /// </summary>
    public partial class ExtendedTreeList : UserControl
    {
        #region " ViewModelGui "

        /// <summary>
        /// Lets the view model be supplied by binding; the change callback forwards the new value
        /// to the ViewModel setter, which does the actual wiring.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register("ViewModel", typeof(IViewModel), typeof(ExtendedTreeList), new PropertyMetadata(ViewModelGuiChanged));

        /// <summary>
        /// A new value that is not an IViewModel arrives as null through the as cast, so the setter
        /// detaches the old view model and clears the DataContext.
        /// </summary>
        static void ViewModelGuiChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
            if (sender is ExtendedTreeList) {
                // ViewModelGui gets changed by binding
                ((ExtendedTreeList)sender).ViewModel = e.NewValue as IViewModel;
            }
        }

        /// <summary>
        /// Gets the view of the tree list.
        /// </summary>
        public DevExpress.Xpf.Grid.TreeListView TreeListView => this.treeListView;

        /// <summary>
        /// Gets the tree list control.
        /// </summary>
        public DevExpress.Xpf.Grid.TreeListControl TreeListControl => this.treeListControl;

        /// <summary>
        /// Backing field for the view model whose request events are currently subscribed; every
        /// handler below reads it and checks it for null.
        /// </summary>
        IViewModel viewModel;
        /// <summary>
        /// Setting the same instance again does nothing, so handlers are never attached twice.
        /// Otherwise it detaches from the old view model, stores the new one, rebinds, expands the
        /// root nodes when already loaded, and then subscribes.
        /// </summary>
        public IViewModel ViewModel {
            internal get { return viewModel; }
            set {
                if (viewModel != value) {
                    if (viewModel != null) {
                        // Removing with a fresh delegate works because delegates for the same
                        // method and target compare equal, so the old view model stops driving
                        // this control.
                        viewModel.EditRequested -= new EventHandler(viewModel_EditRequested);
                        viewModel.SelectRequested -= new EventHandler(viewModel_SelectRequested);
                        viewModel.ExpandRequested -= new EventHandler(viewModel_ExpandRequested);
                        viewModel.CollapseRequested -= new EventHandler(viewModel_CollapseRequested);
                        viewModel.SuspendUpdateRequested -= new EventHandler(viewModel_SuspendUpdateRequested);
                        viewModel.ResumeUpdateRequested -= new EventHandler(viewModel_ResumeUpdateRequested);
                    }

                    viewModel = value;

                    // Bindings in the tree list resolve against the view model; a null view model
                    // leaves the tree without a DataContext.
                    this.treeListControl.DataContext = viewModel;
                    // Before the control is loaded, the Loaded handler performs this expansion
                    // instead.
                    if (IsLoaded) {
                        ExpandRootNode();
                    }

                    if (viewModel != null) {
                        viewModel.EditRequested += new EventHandler(viewModel_EditRequested);
                        viewModel.SelectRequested += new EventHandler(viewModel_SelectRequested);
                        viewModel.ExpandRequested += new EventHandler(viewModel_ExpandRequested);
                        viewModel.CollapseRequested += new EventHandler(viewModel_CollapseRequested);
                        viewModel.SuspendUpdateRequested += new EventHandler(viewModel_SuspendUpdateRequested);
                        viewModel.ResumeUpdateRequested += new EventHandler(viewModel_ResumeUpdateRequested);
                    }
                }
            }
        }

        /// <summary>
        /// Expands each top-level node and then fits the column widths; with no root nodes it does
        /// neither.
        /// </summary>
        private void ExpandRootNode() {
            if (this.treeListView.Nodes.Count > 0) {
                foreach (TreeListNode node in this.treeListView.Nodes) {
                    this.treeListView.ExpandNode(node.RowHandle);
                }
                treeListView.BestFitColumns();
            }
        }

        #endregion

		/// <summary>
		/// The Loaded subscription covers a view model that was assigned before the control entered
		/// the visual tree.
		/// </summary>
		public ExtendedTreeList()
		{
			this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(ExtendedTreeList_Loaded);
            this.treeListView.ShowFocusedRectangle = true;
		}

        private void ExtendedTreeList_Loaded(object sender, RoutedEventArgs e) {
            ExpandRootNode();
        }

        #region " View Model "

        /// <summary>
        /// The sender is the item to edit. The work is queued at ApplicationIdle, so it runs after
        /// pending dispatcher work at higher priority. The item is made the only selected and
        /// focused row before AllowEditing is enabled and the editor opens. If the item has no node
        /// in the tree, editing is never enabled.
        /// </summary>
        private void viewModel_EditRequested(object sender, EventArgs e) {
            this.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(delegate
            {
                // Reselection is skipped only when exactly this item is already the single
                // selected row.
                if (this.treeListView.SelectedRows.Count != 1 || !this.treeListView.SelectedRows.Contains(sender)) {
                    TreeListNode node = this.treeListView.GetNodeByContent(sender);
                    if (node != null) {
                        this.treeListView.ClearSelection();
                        this.treeListView.SelectNode(node);
                        this.treeListView.FocusedNode = node;
                    } else {
                        return;
                    }
                }
                // Editing is switched on only here and switched off again in
                // treeListView_HiddenEditor, so in-place editing follows an EditRequested.
                treeListView.AllowEditing = true;
                this.treeListView.ShowEditor();
            }));
        }

        /// <summary>
        /// Does the same selection and focusing as the edit request, but synchronously; an item
        /// with no node is ignored.
        /// </summary>
        private void viewModel_SelectRequested(object sender, EventArgs e) {
            if (this.treeListView.SelectedRows.Count != 1 || !this.treeListView.SelectedRows.Contains(sender)) {
                TreeListNode node = this.treeListView.GetNodeByContent(sender);
                if (node != null) {
                    this.treeListView.ClearSelection();
                    this.treeListView.SelectNode(node);
                    this.treeListView.FocusedNode = node;
                }
            }
		}

        /// <summary>
        /// Set while one side pushes an expansion state to the other; handlers reached while it is
        /// set skip writing the state back. For example, a view-model expand sets node.IsExpanded,
        /// and the NodeExpanding handler then leaves ITreeNode.IsExpanded alone.
        /// </summary>
        bool processingIsExpandedChanged;

        /// <summary>
        /// Only ITreeNode senders are handled, because the item's IsLoaded state is read below.
        /// </summary>
        private void viewModel_CollapseRequested(object sender, EventArgs e) {
            if (!processingIsExpandedChanged && sender is ITreeNode)
            {
                processingIsExpandedChanged = true;
                TreeListNode node = this.treeListView.GetNodeByContent(sender);
                if (node != null) {
                    node.IsExpanded = false;
                    // Keeps the expand button of a collapsed node whose children are not loaded,
                    // so the tree offers the expander that loads them again.
                    if (!((ITreeNode)sender).IsLoaded)
                    {
                        node.IsExpandButtonVisible = DevExpress.Utils.DefaultBoolean.True;
                    }
                    
                }

                processingIsExpandedChanged = false;
            }
        }

        /// <summary>
        /// Mirrors the collapse request. A sender without a node in the tree is ignored, but the
        /// flag is still reset.
        /// </summary>
        private void viewModel_ExpandRequested(object sender, EventArgs e) {
            if (!processingIsExpandedChanged && sender is ITreeNode)
            {
                processingIsExpandedChanged = true;
                TreeListNode node = this.treeListView.GetNodeByContent(sender);
                if (node != null) {
                    node.IsExpanded = true;
                }

                processingIsExpandedChanged = false;
            }
        }

        #endregion

        #region " Update "

        /// <summary>
        /// Nesting depth of suspend requests. Suspend, Suspend, Resume, Resume gives 1
        /// (BeginDataUpdate), 2, 1, 0 (EndDataUpdate), so only the outermost pair reaches the
        /// control.
        /// </summary>
        int suspendCounter;

        private void viewModel_SuspendUpdateRequested(object sender, EventArgs e) {
            if (++suspendCounter < 2) {
                treeListControl.BeginDataUpdate();
            }
        }

        private void viewModel_ResumeUpdateRequested(object sender, EventArgs e) {
            if (--suspendCounter < 1) {
                treeListControl.EndDataUpdate();
            }
        }

        #endregion

        /// <summary>
        /// Restricts a multi-selection to siblings of the first selected node, then publishes the
        /// selected items to the view model.
        /// </summary>
        private void treeListView_SelectionChanged(object sender, TreeListSelectionChangedEventArgs e) {
            if (this.treeListView.SelectedRows.Count > 1) {
                // The handler detaches itself so the UnselectNode calls below do not re-enter it,
                // and it reattaches afterwards.
                this.treeListView.SelectionChanged -= new DevExpress.Xpf.Grid.TreeList.TreeListSelectionChangedEventHandler(this.treeListView_SelectionChanged);

                // Deselect nodes with different parent node
                TreeListNode[] selectedNodes = this.treeListView.GetSelectedNodes();
                // Walks from the last index down to 1, comparing each node's parent with that of
                // node 0. With three selected nodes, indexes 2 and 1 are checked.
                int i = selectedNodes.Length;
                while (--i > 0) {
                    if (selectedNodes[0].ParentNode != selectedNodes[i].ParentNode) {
                        this.treeListView.UnselectNode(selectedNodes[i]);
                    }
                }

                this.treeListView.SelectionChanged += new DevExpress.Xpf.Grid.TreeList.TreeListSelectionChangedEventHandler(this.treeListView_SelectionChanged);
            }

            if (viewModel != null) {
                // OfType drops rows that are not ITreeNode. It is lazily evaluated, so the
                // sequence is read only when the view model enumerates it.
                viewModel.SelectedElements = this.treeListView.SelectedRows.OfType<ITreeNode>();
            }
        }

        private void treeListView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
        }

        /// <summary>
        /// Double-clicks are ignored while editing. ExecuteDefault runs only for a hit on a row
        /// cell or row indicator whose content is an ITreeNode. The call runs inside a
        /// UserTransaction that is disposed afterwards.
        /// </summary>
        private void treeListView_RowDoubleClick(object sender, RowDoubleClickEventArgs e) {
            if (this.treeListView.IsEditing) {
                return;
            }

            using (UserTransaction ut = UserTransactionManager.CreateTransaction(UserTransactionType.None))
            {
                if (e.HitInfo.InRow && e.HitInfo is TreeListViewHitInfo && (((TreeListViewHitInfo)e.HitInfo).HitTest == TreeListViewHitTest.RowIndicator || ((TreeListViewHitInfo)e.HitInfo).HitTest == TreeListViewHitTest.RowCell))
                {
                    TreeListNode node = this.treeListView.GetNodeByRowHandle(e.HitInfo.RowHandle);
                    if (node != null && node.Content is ITreeNode && viewModel != null)
                    {
                        viewModel.ExecuteDefault((ITreeNode)node.Content);
                    }
                }
            }
        }

        /// <summary>
        /// While editing, only Left and Right with a fully selected editor text are intercepted,
        /// and no key reaches the view model. Otherwise, Left collapses or moves to the parent and
        /// Right expands or moves to the first child. Keys left unhandled are passed to the view
        /// model.
        /// </summary>
        private void treeListView_PreviewKeyDown(object sender, KeyEventArgs e) {
            if (this.treeListView.IsEditing) {
                if ((e.Key == Key.Left || e.Key == Key.Right) && Keyboard.Modifiers == ModifierKeys.None) {
                    // Prevent the focused cell from being moved beyond the edge when the content of 
                    // active editor is completely selected.
                    TextBox textBox = this.treeListView.ActiveEditor != null ? this.treeListView.ActiveEditor.EditCore as TextBox : null;
                    // For a fully selected "abc" (start 0, length 3), Left leaves the caret at 0
                    // and Right places it at 3. Handling the key keeps the grid from moving focus
                    // to another cell.
                    if (textBox != null && textBox.SelectionStart == 0 && textBox.SelectionLength == textBox.Text.Length) {
                        if (e.Key == Key.Left) {
                            textBox.SelectionLength = 0;
                        } else {
                            textBox.SelectionLength = 0;
                            textBox.SelectionStart = textBox.Text.Length;
                        }
                        e.Handled = true;
                    }
                }
                return;
            }

            if (e.Key == Key.Left) {
                TreeListNode node = this.treeListView.FocusedNode;
                if (node != null) {
                    // An expanded node with children is collapsed first; only a collapsed node or
                    // a leaf moves the focus up to its parent.
                    if (node.IsExpanded && node.HasChildren) {
                        node.IsExpanded = false;
                        e.Handled = true;
                    } else if (node.ParentNode != null) {
                        this.treeListView.ClearSelection();
                        this.treeListView.SelectNode(node.ParentNode);
                        this.treeListView.FocusedNode = node.ParentNode;
                        e.Handled = true;
					}
				}
			}
			else if (e.Key == Key.Right)
            {
				TreeListNode node = this.treeListView.FocusedNode;
				if (node != null)
                {
					// A collapsed node is expanded without checking HasChildren.
					if (!node.IsExpanded)
                    {
						node.IsExpanded = true;
                        e.Handled = true;
					}
					else if (node.HasChildren)
                    {
						// An expanded node whose Nodes collection is empty leaves the key
						// unhandled.
						TreeListNode childNode = node.Nodes.Count > 0 ? node.Nodes[0] : null;
						if (childNode != null)
                        {
							this.treeListView.ClearSelection();
							this.treeListView.SelectNode(childNode);
							this.treeListView.FocusedNode = childNode;
							e.Handled = true;
						}
					}
				}
			}

			// Only keys the tree did not use are offered to the view model.
			if (e.Handled)
				return;

            if (viewModel != null)
            {
                viewModel.PreviewKeyDown(e);
            }
        }

        /// <summary>
        /// The menu is rebuilt by the view model on every opening. It is suppressed when opened by
        /// mouse outside a row cell or indicator, while editing, or when the view model adds no
        /// items.
        /// </summary>
        private void treeListView_ContextMenuOpening(object sender, ContextMenuEventArgs e) {
            this.treeListView.ContextMenu.Items.Clear();

            // WPF reports negative cursor coordinates for a menu opened by keyboard, so the hit
            // test is skipped in that case.
            if (e.CursorLeft >= 0 && e.CursorTop >= 0) {
                TreeListViewHitInfo treeListViewHitInfo = this.treeListView.CalcHitInfo(e.OriginalSource as DependencyObject);
                if (treeListViewHitInfo != null) {
                    if (!treeListViewHitInfo.InRow || (treeListViewHitInfo.HitTest != TreeListViewHitTest.RowCell && treeListViewHitInfo.HitTest != TreeListViewHitTest.RowIndicator)) {
                        e.Handled = true;
                        return;
                    }
                }
            }

            if (treeListView.IsEditing) {
                e.Handled = true;
                return;
            }

            if (viewModel != null) {
                viewModel.ModifyContextMenu(this.treeListView.ContextMenu.Items);
            }

            if (this.treeListView.ContextMenu.Items.Count == 0) {
                e.Handled = true;
            }
		}

		/// <summary>
		/// Clearing on close means each opening starts from an empty item list.
		/// </summary>
		private void treeListView_ContextMenuClosing(object sender, ContextMenuEventArgs e) {
            this.treeListView.ContextMenu.Items.Clear();
        }

		/// <summary>
		/// The wait cursor set here is cleared in treeListView_NodeExpanded. A user expansion is
		/// written to the item's IsExpanded unless the change came from a view-model request.
		/// </summary>
		private void treeListView_NodeExpanding(object sender, TreeListNodeAllowEventArgs e) {
            Mouse.OverrideCursor = Cursors.Wait;
            if (!processingIsExpandedChanged && e.Node.Content is ITreeNode)
            {
                processingIsExpandedChanged = true;
                ((ITreeNode)e.Node.Content).IsExpanded = true;

                processingIsExpandedChanged = false;
            }
		}

		private void treeListView_NodeExpanded(object sender, TreeListNodeEventArgs e)
		{
            Mouse.OverrideCursor = null;
		}

        private void treeListView_NodeCollapsing(object sender, TreeListNodeAllowEventArgs e) {
            Mouse.OverrideCursor = Cursors.Wait;
        }

        /// <summary>
        /// Writes a user collapse back to the item and keeps its expand button. The finally block
        /// resets the wait cursor set in treeListView_NodeCollapsing even if the item throws.
        /// </summary>
        private void treeListView_NodeCollapsed(object sender, TreeListNodeEventArgs e)
        {
            try
            {
                if (!processingIsExpandedChanged && e.Node.Content is ITreeNode)
                {
                    processingIsExpandedChanged = true;
                    ((ITreeNode)e.Node.Content).IsExpanded = false;
                    // After a user collapse the expand button stays offered, in the same way as for
                    // a collapse requested by the view model.
                    e.Node.IsExpandButtonVisible = DevExpress.Utils.DefaultBoolean.True;

                    processingIsExpandedChanged = false;
                }

            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Raised after the row's ITreeNode and the view model have been told that editing starts.
        /// </summary>
        public event EventHandler ShowingEditor;

        protected void OnShowingEditor() {
            if (ShowingEditor != null) {
                ShowingEditor(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raised after the item's IsEditing is cleared and the view model's HiddenEditor has run.
        /// </summary>
        public event EventHandler HiddenEditor;

        protected void OnHiddenEditor() {
            if (HiddenEditor != null) {
                HiddenEditor(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Order: mark the item as editing, notify the view model, then raise ShowingEditor for
        /// outside listeners.
        /// </summary>
        private void treeListView_ShowingEditor(object sender, TreeListShowingEditorEventArgs e) {
            if (e.Node.Content is ITreeNode) {
                ((ITreeNode)e.Node.Content).IsEditing = true;
            }
            if (viewModel != null) {
                viewModel.ShowingEditor();
            }
            OnShowingEditor();
        }

        private void treeListView_ValidateCell(object sender, TreeListCellValidationEventArgs e) {
            // Cell validation has to be performed in editor/converter/formatter.
        }

        private void treeListView_ValidateNode(object sender, TreeListNodeValidationEventArgs e) {
            // Cell validation has to be performed in editor/converter/formatter.
        }

        /// <summary>
        /// When the event carries no node, the focused row is used to clear IsEditing. AllowEditing
        /// is reset so that a new EditRequested is needed to edit again.
        /// </summary>
        void treeListView_HiddenEditor(object sender, TreeListEditorEventArgs e) {
            if (e.Node != null && e.Node.Content is ITreeNode) {
                ((ITreeNode)e.Node.Content).IsEditing = false;
            } else if (treeListView.FocusedRow is ITreeNode) {
                ((ITreeNode)treeListView.FocusedRow).IsEditing = false;
            }

            treeListView.AllowEditing = false;
            if (viewModel != null) {
                viewModel.HiddenEditor();
            }
            OnHiddenEditor();
        }

        /// <summary>
        /// dragStarted is set by a left press on a selected row and cleared on release or once a
        /// drag begins. dragPosition holds the press point.
        /// </summary>
        bool dragStarted;
        Point dragPosition;

        /// <summary>
        /// While editing, a click inside a row cell leaves the editor open. A click elsewhere
        /// commits first, and a failed commit stops all further handling of the press.
        /// </summary>
        private void treeListView_PreviewMouseDown(object sender, MouseButtonEventArgs e) {
            if (this.treeListView.IsEditing) {
                TreeListViewHitInfo treeListViewHitInfo = this.treeListView.CalcHitInfo(e.OriginalSource as DependencyObject);
                if (treeListViewHitInfo != null && treeListViewHitInfo.HitTest == TreeListViewHitTest.RowCell) {
                    return;
                }
                if (!this.treeListView.CommitEditing()) {
                    return;
                }
            }

            int dataRowHandle;
            // A right press keeps an existing multi-selection when it lands on one of its rows, so
            // the context menu applies to all of them; otherwise that row alone becomes selected.
            if (e.ChangedButton == MouseButton.Right && e.ButtonState == MouseButtonState.Pressed) {
                dataRowHandle = this.treeListView.GetRowHandleByMouseEventArgs(e);
                if (dataRowHandle != DataControlBase.InvalidRowHandle) {
                    if (!this.treeListView.IsRowSelected(dataRowHandle)) {
                        this.treeListView.ClearSelection();
                        this.treeListView.SelectNode(dataRowHandle);
                    }
                    this.treeListView.FocusedNode = this.treeListView.GetNodeByRowHandle(dataRowHandle);
                }
            } else if (e.ChangedButton == MouseButton.Left && e.ButtonState == MouseButtonState.Pressed) {
                dataRowHandle = this.treeListView.GetRowHandleByMouseEventArgs(e);
                if (dataRowHandle == DataControlBase.InvalidRowHandle) {
                    return;
                }

                // A left press on an unselected row does not arm a drag and leaves selection to
                // the grid.
                if (!this.treeListView.SelectedRows.Contains(this.treeListView.GetNodeByRowHandle(dataRowHandle).Content)) {
                    return;
                }

                this.dragStarted = true;
                // GetPosition(null) measures against the root element, the same reference that
                // PreviewMouseMove uses.
                this.dragPosition = e.GetPosition(null);
            }
        }

        void treeListView_PreviewMouseMove(object sender, MouseEventArgs e) {
            if (!this.dragStarted) {
                return;
            }

            if (e.LeftButton != MouseButtonState.Pressed) {
                this.dragStarted = false;
                return;
            }

            Point currentPosition = e.GetPosition(null);

            // The drag starts once either axis exceeds the system threshold. With a minimum
            // horizontal distance of 4, for example, a 5-pixel move starts it.
            Vector drag = this.dragPosition - currentPosition;
            if (Math.Abs(drag.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(drag.Y) > SystemParameters.MinimumVerticalDragDistance) {
                this.dragStarted = false;

                // The view model decides the allowed effect and the payload. None or a null
                // DataObject cancels the drag. DoDragDrop blocks until the drop ends.
                DragDropEffects action = this.viewModel.GetDragAction();
                if (action == DragDropEffects.None) {
                    return;
                }

                DataObject data = this.viewModel.GetDataObject();
                if (data != null)
                {
                    DragDrop.DoDragDrop(this.treeListView, data, action);
                }
            }
        }

        /// <summary>
        /// The item under the pointer sets the drag effects. An empty area goes to the view model.
        /// A row whose content is not an ITreeNode, or having no view model over an empty area,
        /// gives None.
        /// </summary>
        private void treeListView_DragOver(object sender, DragEventArgs e) {
            int dataRowHandle = this.treeListView.GetRowHandleByTreeElement(e.OriginalSource as DependencyObject);
            TreeListNode node = this.treeListView.GetNodeByRowHandle(dataRowHandle);
            if (node != null && node.Content is ITreeNode) {
                ((ITreeNode)node.Content).DragOver(e);
            } else if (node == null && viewModel != null) {
                viewModel.DragOver(e);
            } else {
                e.Effects = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Routes the drop the same way as treeListView_DragOver. The handler batches data updates
        /// and shows a wait cursor, and both are undone in finally even if the drop throws.
        /// </summary>
        private void treeListView_Drop(object sender, DragEventArgs e) {
            using (UserTransaction ut = UserTransactionManager.CreateTransaction(UserTransactionType.None))
            {
                Mouse.OverrideCursor = Cursors.Wait;
                treeListControl.BeginDataUpdate();
                
                try
                {
                    int dataRowHandle = this.treeListView.GetRowHandleByTreeElement(e.OriginalSource as DependencyObject);
                    TreeListNode node = this.treeListView.GetNodeByRowHandle(dataRowHandle);
                    if (node != null && node.Content is ITreeNode)
                    {
                        ((ITreeNode)node.Content).Drop(e);
                    }
                    else if (node == null && viewModel != null)
                    {
                        viewModel.Drop(e);
                    }
                }
                finally
                {
                    treeListControl.EndDataUpdate();
                    Mouse.OverrideCursor = null;
                }
            }
        }

        /// <summary>
        /// Auto-scrolls during a drag. Within 30 units of the top or bottom edge, each event
        /// scrolls 5 units. With a height of 400, a pointer at Y 385 is past 370 and scrolls down.
        /// </summary>
        private void treeListView_PreviewDragOver(object sender, DragEventArgs e) {
            FrameworkElement parent = sender as FrameworkElement;
            if (parent == null) {
                return;
            }

            ScrollViewer scroll = GetFirstVisualChild<ScrollViewer>(parent);
            if (scroll == null) {
                return;
            }
            
            double relPosY = e.GetPosition(parent).Y;

            if (relPosY < 30d) {
                scroll.ScrollToVerticalOffset(scroll.VerticalOffset - 5);
            } else if (relPosY > parent.ActualHeight - 30d) {
                scroll.ScrollToVerticalOffset(scroll.VerticalOffset + 5);
            }
        }

        /// <summary>
        /// Depth-first search: each child is tested and then searched through before its next
        /// sibling. Returns null when nothing matches or when depObj is null.
        /// </summary>
        private static T GetFirstVisualChild<T>(DependencyObject depObj) where T : DependencyObject {
            if (depObj != null) {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++) {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T) {
                        return (T)child;
                    }

                    T childOfChild = GetFirstVisualChild<T>(child);
                    if (childOfChild != null) {
                        return childOfChild;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Selecting the whole text on focus sets up the full-selection case that
        /// treeListView_PreviewKeyDown checks for Left and Right.
        /// </summary>
        private void PART_Editor_GotFocus(object sender, RoutedEventArgs e) {
            if (e.OriginalSource is DevExpress.Xpf.Editors.TextEdit) {
                ((DevExpress.Xpf.Editors.TextEdit)e.OriginalSource).SelectAll();
            } else if (e.OriginalSource is TextBox) {
                ((TextBox)e.OriginalSource).SelectAll();
            }
        }
    }
}
