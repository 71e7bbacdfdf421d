/*
 * Shows a runnable entity in the package tree, with at most one child node for its SwAddrMethod
 * reference. Renaming goes through an undoable transaction that also updates the entity's symbol.
 * When the reference changes during a user transaction, the child refresh is postponed until the
 * outermost transaction finishes. A single SwAddrMethod dragged from the project view can be
 * dropped here to set the reference.
 */
#nullable disable

using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Controls;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.Core;
using TreeNode = torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl.TreeNode;
using torneTec.SystemDesk.GuiFoundation.Gui;
using torneTec.SystemDesk.GuiFoundation.Helper;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using System.Windows;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.InternalBehavior;
using Resources = torneTec.SystemDesk.Components.ARView.Properties.Resources;
using System;
using System.ComponentModel;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
internal class RunnableEntityTreeNode : ReferrableTreeNode<IRunnableEntity>, ICanBeBatchDeleted<IRunnableEntity>, ICopyPasteContextTreeNode
{
	#region Attributs

	/// <summary>
	/// This is true while OuterUserTransactionFinished is subscribed. It keeps several reference
	/// changes within one transaction from subscribing the handler more than once.
	/// </summary>
	private bool reloadDispatched;

	#endregion

	#region private/internal methods

	/// <summary>
	/// This is the removal callback given to the child TypeRefTreeNode. The reference is cleared
	/// only if it still points at the given method, so a stale callback changes nothing. A null
	/// argument fails the assert.
	/// </summary>
	internal void RemoveSwAddrMethod(ISwAddrMethod swAddrMethodRef)
    {
        Core.DoAssert.IfArgumentNull(swAddrMethodRef, nameof(swAddrMethodRef));
        if (this.Entity.SwAddrMethodRef.Value == swAddrMethodRef)
        {
            this.Entity.SwAddrMethodRef.Clear();
        }
    }

	#endregion

	#region public methods

	public override string DisplayName
	{
		get => base.DisplayName;
		set
		{
			// The old name is read before the base setter changes it, because
			// ModifySymbolAfterRename needs the previous name. Both steps sit in one undoable
			// transaction.
			string oldName = this.DisplayName;
			using (UserTransactionManager.CreateTransaction("RenameRunnableEntityTreeNode(ARView)", String.Format(Resources.RenameTransaction, oldName, value),
					Core.Enumerations.UserTransactionType.UndoableRedoable, false, false))
			{
				base.DisplayName = value;
				this.Entity.ModifySymbolAfterRename(oldName);
			}
		}
	}

	#endregion

	#region Constructors
	
	
	public RunnableEntityTreeNode(TreeNode owner, IRunnableEntity entity)
		: base(owner, entity)
	{
	}

	#endregion

	public bool HasCopyMenu => true;

	public bool HasPasteMenu => false;

	/// <summary>
	/// The node yields one child when a SwAddrMethod is referenced, and none otherwise.
	/// </summary>
	protected override IEnumerable<ITreeNode> GetChildren()
	{
		if (base.Entity.SwAddrMethodRef.Value != null)
			yield return new TypeRefTreeNode<ISwAddrMethod>(this, base.Entity.SwAddrMethodRef.Value, RemoveSwAddrMethod);
	}
	#region protected methods
	
	protected override void AddChildElement(object entity)
	{
		
		// Only SwAddrMethod elements become children; other types are ignored.
		if (entity is ISwAddrMethod swAddrMethodRef)
			this.Children.Add(new TypeRefTreeNode<ISwAddrMethod>(this, swAddrMethodRef, RemoveSwAddrMethod));
	}

	/// <summary>
	/// While the node is loaded, a SwAddrMethodRef change never reaches the base handler. The node
	/// either schedules a refresh or does nothing. While the node is not loaded, every change,
	/// including this one, goes to the base handler.
	/// </summary>
	protected override void EntityPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
	{
		if (this.IsLoaded)
		{
			if (e.PropertyName == nameof(IRunnableEntity.SwAddrMethodRef))
			{
				if (!reloadDispatched && UserTransactionManager.TransactionsInCurrentThread.Any())
				{
					// Following property changing caused by user transaction,
					// the refresh action will be dispatched to end of the user transaction ended.
					reloadDispatched = true;
					UserTransactionManager.OuterUserTransactionFinished += OuterUserTransactionFinished;
				}
				// Ignore the refresh action like this case.
				// - Not caused by user transaction.
				// - If the node is not loaded, the refresh action is run when the node is loaded.
			}
			else
			{
				base.EntityPropertyChanged(sender, e);
			}
		}
		else
		{
			base.EntityPropertyChanged(sender, e);
		}
	}

	/// <summary>
	/// The handler unsubscribes first, so it runs once per dispatch. It then refreshes inside a
	/// non-undoable transaction. Clearing the flag afterwards lets a later change schedule a new
	/// refresh.
	/// </summary>
	private void OuterUserTransactionFinished(UserTransaction obj)
	{
		UserTransactionManager.OuterUserTransactionFinished -= OuterUserTransactionFinished;
		using (UserTransactionManager.CreateTransaction(nameof(RefreshData), Resources.RefreshDataTransaction,
					Core.Enumerations.UserTransactionType.NonUndoable, true, false))
		{
			this.RefreshData();
		}
		reloadDispatched = false;
	}

	#region DND
	
	/// <summary>
	/// The same gates apply as for ports: the data must come from the project view, model editing
	/// must be licensed, exactly one element must be dragged, and the reference must accept it
	/// through CheckSet. CheckSet is evaluated inside a non-undoable transaction.
	/// </summary>
	public override void DragOver(DragEventArgs e)
	{
		base.DragOver(e);

		// Only support Drag & Drop Interface hierarchy only from project view side and selection only one item.
		if (!e.Data.GetDataPresent("CF_DragSource") || (e.Data.GetData("CF_DragSource") as string) != "ProjectManager")
			return;

		if(!LMCouple.CheckLicense(LicenseType.ModelEditing))
			return;

		var entities = DragDropHelper.GetDomainElements(e.Data);

		if (entities != null && entities.Length == 1 && entities[0] is ISwAddrMethod)
		{
			using (UserTransactionManager.CreateTransaction(nameof(DragOver) + "(ARView)", nameof(DragOver) + "(ARView)", Core.Enumerations.UserTransactionType.NonUndoable, false, false))
			{
				if (this.Entity.SwAddrMethodRef.CheckSet((ISwAddrMethod)entities[0]))
					e.Effects |= DragDropEffects.Copy;

			}
		}
	}

	/// <summary>
	/// The checks are repeated on drop. Unlike the port node, this sets the reference directly,
	/// replacing any existing method without asking the user.
	/// </summary>
	public override void Drop(DragEventArgs e)
	{
		// Only support Drag & Drop Interface hierarchy only from project view side and selection only one item.
		if (!e.Data.GetDataPresent("CF_DragSource") || (e.Data.GetData("CF_DragSource") as string) != "ProjectManager")
			return;

		if (!LMCouple.CheckLicense(LicenseType.ModelEditing))
			return;

		using (UserTransactionManager.CreateTransaction("SetSwAddrMethodRef(ARView)", Resources.SetTrefTransaction, Core.Enumerations.UserTransactionType.UndoableRedoable, true, false))
		{
			base.Drop(e);

			var entities = DragDropHelper.GetDomainElements(e.Data);

			if (entities != null && entities.Length == 1 && entities[0] is ISwAddrMethod)
			{
				this.Entity.SwAddrMethodRef.Set((ISwAddrMethod)entities[0]);
			}
		}
	}
	
	#endregion

	#endregion

	#region ICanBeBatchDeleted implementation

	/// <summary>
	/// This gives batch deletion the runnable entity through the explicit interface.
	/// </summary>
	IRunnableEntity ICanBeBatchDeleted<IRunnableEntity>.Entity => Entity;

    #endregion
}
}
