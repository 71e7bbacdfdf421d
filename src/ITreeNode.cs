using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using torneTec.SystemDesk.Components.Pool;

namespace torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl
{
	/// <summary>
	/// Interface of a tree node, extending INotifyPropertyChanged.
	/// </summary>
	public interface ITreeNode : INotifyPropertyChanged, System.IDisposable
	{
		// Properties

		/// <summary>
		/// Backreference to the ViewModel.
		/// </summary>
		IViewModel ViewModel { get; }

		/// <summary>
		/// Owner of this tree node instance.
		/// </summary>
		ITreeNode Owner { get; }

		/// <summary>
		/// Unique id of this node.
		/// </summary>
		System.Guid Id { get; }

		/// <summary>
		/// The object shown by this node.
		/// </summary>
		object Tag { get; }

		/// <summary>
		/// Indicates whether the node is disposed.
		/// </summary>
		bool IsDisposed { get; }

		/// <summary>
		/// Flag indicating whether the node is being edited.
		/// </summary>
		bool IsEditing { get; set; }

		/// <summary>
		/// Controls whether the node is expanded.
		/// </summary>
		bool IsExpanded { get; set; }

		/// <summary>
		/// Indicates whether the node is already expanded.
		/// </summary>
		bool IsLoaded { get; }

		/// <summary>
		/// The ImageSource of an image associated with this node.
		/// </summary>
		ImageSource ImageSource { get; }

		/// <summary>
		/// The name to display.
		/// </summary>
		string DisplayName { get; set; }

		/// <summary>
		/// An observable collection with all child nodes.
		/// </summary>
		ObservableCollection<ITreeNode> Children { get; }

		/// <summary>
		/// Denotes whether the node can be cut.
		/// </summary>
		bool CanCut { get; }

		/// <summary>
		/// Denotes whether the node can be copied.
		/// </summary>
		bool CanCopy { get; }

		/// <summary>
		/// Denotes whether the node can be pasted to.
		/// </summary>
		bool CanPaste { get; }

		/// <summary>
		/// Denotes whether the node can be renamed.
		/// </summary>
		bool CanRename { get; }

		/// <summary>
		/// Denotes whether the node can be deleted.
		/// </summary>
		bool CanDelete { get; }

		// Methods

		/// <summary>
		/// Updates the node and its loaded children from the model.
		/// </summary>
		void RefreshData();

		/// <summary>
		/// Moves the element up in the list and model.
		/// </summary>
		void MoveUp();

		/// <summary>
		/// Moves the element down in the list and model.
		/// </summary>
		void MoveDown();

		/// <summary>
		/// Sorts the element respectively to the content and the list.
		/// </summary>
		void SortChildren();

		/// <summary>
		/// When implemented by the inheriting class, deletes the ITreeNode object.
		/// </summary>
		void Delete();

		/// <summary>
		/// Pastes the current clipboard DataObject to the associated treenode
		/// </summary>
		void Paste();

		/// <summary>
		/// KeyDown handler handling only the Keys.Enter event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		void PreviewKeyDown(KeyEventArgs e);

		/// <summary>
		/// Executes the default doubleclick behaviour of this specific node.
		/// </summary>
		void ExecuteDefault();

		/// <summary>
		/// Returns the wanted action when dropping an object over this node.
		/// </summary>
		/// <returns>The allowed DragonDropEffect.</returns>
		DragDropEffects GetDragAction();

		/// <summary>
		/// Controls visual feedback of this node when dragging.
		/// </summary>
		/// <param name="e">DragEventArguments.</param>
		void DragOver(DragEventArgs e);

		/// <summary>
		/// Handler for drop event on this node.
		/// </summary>
		/// <param name="e">DragEventArguments.</param>
		void Drop(DragEventArgs e);

		/// <summary>
		/// Searches for a node containing the specified element within this recursively.
		/// </summary>
		/// <param name="element">The element to search for.</param>
		/// <param name="exactMatch">Indicates whether to use ReferenceEquals instead of Equals.</param>
		/// <returns>The found ITreeNode or null otherwise.</returns>
		ITreeNode LocateElement(object element, bool exactMatch);
	}
}
