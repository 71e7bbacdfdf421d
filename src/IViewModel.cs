using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using torneTec.SystemDesk.GuiFoundation.Navigation;

namespace torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl
{
	/// <summary>
	/// Interface for application specific actions (like adding/deleting tree elements, reordering) to be decoupled from tree.
	/// </summary>
	public interface IViewModel: System.IDisposable
	{
		// Properties

		/// <summary>
		/// Collection containing the children.
		/// </summary>
		ObservableCollection<ITreeNode> Elements { get; }

		/// <summary>
		/// Setter for selected elements.
		/// </summary>
		IEnumerable<ITreeNode> SelectedElements { set; }

		/// <summary>
		/// Denotes, whether the element is able to be sorted.
		/// </summary>
		bool CanSort { get; }

		// Methods

		/// <summary>
		/// Called when the tree receives focus.
		/// </summary>
		void GotFocus();

		/// <summary>
		/// Check when the tree looses focus.
		/// </summary>
		void LostFocus();

		/// <summary>
		/// Called when an editor was shown.
		/// </summary>
		void ShowingEditor();

		/// <summary>
		/// Called when an editor was hidden.
		/// </summary>
		void HiddenEditor();

		/// <summary>
		/// Called when the parent element requests the selection.
		/// </summary>
		event System.EventHandler SelectRequested;

		/// <summary>
		/// Called when the parent element requests the edit.
		/// </summary>
		event System.EventHandler EditRequested;

		/// <summary>
		/// Called when the parent element requests the expand.
		/// </summary>
		event System.EventHandler ExpandRequested;

		/// <summary>
		/// Called when the parent element requests the collapse.
		/// </summary>
		event System.EventHandler CollapseRequested;

		/// <summary>
		/// Called when the parent element requests the child list to be suspended for updating.
		/// </summary>
		event System.EventHandler SuspendUpdateRequested;

		/// <summary>
		/// Called when the parent element requests the child list to be resumed for updating.
		/// </summary>
		event System.EventHandler ResumeUpdateRequested;

		/// <summary>
		/// Makes the given element under the mouse pointer selected.
		/// </summary>
		/// <param name="element">The instance to be selected.</param>
		void SelectElement(ITreeNode element);

		/// <summary>
		/// Starts editing the given element.
		/// </summary>
		/// <param name="element">The instance to edit.</param>
		void EditElement(ITreeNode element);

		/// <summary>
		/// Expands the given element.
		/// </summary>
		/// <param name="element">The instance to expand.</param>
		void ExpandElement(ITreeNode element);

		/// <summary>
		/// Collaspes the given element.
		/// </summary>
		/// <param name="element">The instance to collapse.</param>
		void CollapseElement(ITreeNode element);

		/// <summary>
		/// Suspends the child element updating.
		/// </summary>
		void SuspendUpdate();

		/// <summary>
		/// Resumes the child element updating.
		/// </summary>
		void ResumeUpdate();

		/// <summary>
		/// Requests to resume the update of the UI and refreshes what the nodes show if asked to.
		/// </summary>
		/// <param name="refresh">Whether the shown names and images are refreshed from the model; the nodes are kept.</param>
		void ResumeUpdate(bool refresh);

		/// <summary>
		/// Denotes whether the child element updating is currently suspended.
		/// </summary>
		bool IsUpdateSuspended { get; }

		/// <summary>
		/// Denotes whether the model content be cut.
		/// </summary>
		bool CanCut { get; }

		/// <summary>
		/// Denotes whether the model content be copied.
		/// </summary>
		bool CanCopy { get; }

		/// <summary>
		/// Denotes whether the model can be pasted into.
		/// </summary>
		bool CanPaste { get; }

		/// <summary>
		/// Denotes whether the selection can be cut.
		/// </summary>
		bool CanCutSelection { get; }

		/// <summary>
		/// Denotes whether the selection can be copied.
		/// </summary>
		bool CanCopySelection { get; }

		/// <summary>
		/// Denotes whether the selection can pasted into.
		/// </summary>
		bool CanPasteSelection { get; }

		/// <summary>
		/// Denotes whether the selection can be deleted.
		/// </summary>
		bool CanDeleteSelection { get; }

		/// <summary>
		/// Method for showing the context menu.
		/// </summary>
		/// <param name="contextMenuItems">The items to add to the context menu.</param>
		void ModifyContextMenu(ItemCollection contextMenuItems);

		/// <summary>
		/// KeyDown handler.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		void PreviewKeyDown(KeyEventArgs e);

		/// <summary>
		/// Executes the default double-click action.
		/// </summary>
		/// <param name="element">The element the double-click event was performed on.</param>
		void ExecuteDefault(ITreeNode element);

		/// <summary>
		/// Applies cut to the content of the ViewModel.
		/// </summary>
		void CutSelection();

		/// <summary>
		/// Applies copy to the content of the ViewModel.
		/// </summary>
		void CopySelection();

		/// <summary>
		/// Pastes the clipboard data to the current selection.
		/// </summary>
		void PasteSelection();

		/// <summary>
		/// Checks the allowed DragDropEffects.
		/// </summary>
		/// <returns>The allowed DragDropEffects.</returns>
		DragDropEffects GetDragAction();

		/// <summary>
		/// Gets the data over which to drag.
		/// </summary>
		DataObject GetDataObject();

		/// <summary>
		/// Handles visual actions during drag & drop.
		/// </summary>
		/// <param name="e">DragEventArguments.</param>
		void DragOver(DragEventArgs e);

		/// <summary>
		/// Handler for when an element is dropped on this one.
		/// </summary>
		/// <param name="e">DragEventArguments.</param>
		void Drop(DragEventArgs e);

		/// <summary>
		/// Searches for an element within the associated tree collection.
		/// </summary>
		/// <param name="element">The element to search for.</param>
		/// <param name="exactMatch">Specifies, whether to match reference or value equality.</param>
		/// <returns>The ITreeNode instance containing the element or null if it could not be found.</returns>
		ITreeNode LocateElement(object element, bool exactMatch);

		/// <summary>
		/// Searches for the node of the element that a navigation history entry names.
		/// </summary>
		/// <param name="navigationElement">The navigation history entry.</param>
		/// <returns>The found ITreeNode or null otherwise.</returns>
		ITreeNode LocateByNavigationElement(NavigationElement navigationElement);
	}
}
