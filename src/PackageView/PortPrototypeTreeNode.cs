/*
 * Shows a port prototype in the package tree, with at most one child node for the interface
 * reference that matches its kind: provided, required or provided-required. The node rebuilds its
 * children when one of those reference properties changes. It accepts a single port interface
 * dragged from the project view and assigns it to the port. The child reference nodes call back
 * into this node's RemoveInterfaceTref overloads when they are deleted. The context menu gains a
 * Find entry that searches for diagrams.
 */
#nullable disable

using System.Collections.Generic;
using torneTec.SystemDesk.Controls;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.Core;
using TreeNode = torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl.TreeNode;
using torneTec.SystemDesk.GuiFoundation.Helper;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.PPortPrototypeSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.RPortPrototypeSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components.PRPortPrototypeSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.Core.Interfaces;
using torneTec.SystemDesk.GuiFoundation.Gui;
using Resources = torneTec.SystemDesk.Components.ARView.Properties.Resources;
using torneTec.SystemDesk.Components.ARView.Messages;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
internal class PortPrototypeTreeNode : ReferrableTreeNode<IPortPrototype>, ICanBeBatchDeleted<IPortPrototype>, ICopyPasteContextTreeNode
{
	#region Constructors
	
	
	public PortPrototypeTreeNode(global::torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl.TreeNode owner, IPortPrototype entity)
		: base(owner, entity)
	{
	}

	#endregion
	#region private/internal methods

	/// <summary>
	/// The type checks run in P, R, PR order, and only the first match applies. The method yields
	/// nothing when the matching reference is unset, so the node has zero or one child.
	/// </summary>
	protected override IEnumerable<ITreeNode> GetChildren()
	{
		if (base.Entity is IPPortPrototype pPortPrototype)
		{
			if (pPortPrototype.ProvidedInterfaceTref.Value != null)
				yield return new ProvidedInterfaceTrefTreeNode(this, pPortPrototype.ProvidedInterfaceTref.Value);
		}
		else if (base.Entity is IRPortPrototype rPortPrototype)
		{
			if (rPortPrototype.RequiredInterfaceTref.Value != null)
				yield return new RequiredInterfaceTrefTreeNode(this, rPortPrototype.RequiredInterfaceTref.Value);
		}
		else if (base.Entity is IPRPortPrototype prPortPrototype)
		{
			if (prPortPrototype.ProvidedRequiredInterfaceTref.Value != null)
				yield return new ProvidedRequiredInterfaceTrefTreeNode(this, prPortPrototype.ProvidedRequiredInterfaceTref.Value);
		}
	}

	/// <summary>
	/// An added element becomes a child only when its reference type fits this port's kind. For
	/// example, a required reference offered to a provided port is silently ignored.
	/// </summary>
	protected override void AddChildElement(object entity)
	{
		if (entity is IProvidedInterfaceTref providedInterfaceTref && base.Entity is IPPortPrototype)
			this.Children.Add(new ProvidedInterfaceTrefTreeNode(this, providedInterfaceTref));
		else if (entity is IRequiredInterfaceTref requiredInterfaceTref && base.Entity is IRPortPrototype)
			this.Children.Add(new RequiredInterfaceTrefTreeNode(this, requiredInterfaceTref));
		else if (entity is IProvidedRequiredInterfaceTref providedRequiredInterfaceTref && base.Entity is IPRPortPrototype)
			this.Children.Add(new ProvidedRequiredInterfaceTrefTreeNode(this, providedRequiredInterfaceTref));
	}

	/// <summary>
	/// The node can be copied, but it offers no paste target.
	/// </summary>
	public bool HasCopyMenu => true;

	public override bool CanCopy => true;

	public bool HasPasteMenu => false;

	#endregion
	#region protected/internal methods

	/// <summary>
	/// For the three reference properties, the base handler is skipped. The whole child list is
	/// rebuilt with RefreshData, but only while the node is loaded.
	/// </summary>
	protected override void EntityPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
	{
		if (e.PropertyName == "RequiredInterfaceTref" || e.PropertyName == "ProvidedInterfaceTref" || e.PropertyName == "ProvidedRequiredInterfaceTref")
		{
			if (this.IsLoaded)
				this.RefreshData();
		}
		else
			base.EntityPropertyChanged(sender, e);
	}

	#region DND
	
	/// <summary>
	/// The drag shows the Copy effect only when all of these hold: the data comes from the project
	/// view, model editing is licensed, exactly one element is dragged, that element is a port
	/// interface, and the port accepts it.
	/// </summary>
	public override void DragOver(System.Windows.DragEventArgs e)
	{
		base.DragOver(e);

		// Only support Drag & Drop Interface hierarchy only from project view side and selection only one item.
		if (!e.Data.GetDataPresent("CF_DragSource") || (e.Data.GetData("CF_DragSource") as string) != "ProjectManager")
			return;

		if(!LMCouple.CheckLicense(LicenseType.ModelEditing))
			return;

		var entities = DragDropHelper.GetDomainElements(e.Data);

		if (entities != null && entities.Length == 1 && entities[0] is IPortInterface)
		{
			// CheckSetInterface is only evaluated here, inside a non-undoable transaction, to
			// decide the drag effect.
			using (UserTransactionManager.CreateTransaction(nameof(DragOver) + "(ARView)", nameof(DragOver) + "(ARView)", Core.Enumerations.UserTransactionType.NonUndoable, false, false))
			{
				if (base.Entity.CheckSetInterface((IPortInterface)entities[0]))
					e.Effects |= System.Windows.DragDropEffects.Copy;

			}
		}
	}

	/// <summary>
	/// This repeats DragOver's checks, because a drop is not guaranteed to have passed them. The
	/// base drop and the interface assignment share one undoable transaction.
	/// </summary>
	public override void Drop(System.Windows.DragEventArgs e)
	{
		// Only support Drag & Drop Interface hierarchy only from project view side and selection only one item.
		if (!e.Data.GetDataPresent("CF_DragSource") || (e.Data.GetData("CF_DragSource") as string) != "ProjectManager")
			return;

		if (!LMCouple.CheckLicense(LicenseType.ModelEditing))
			return;

		using (UserTransactionManager.CreateTransaction("SetInterface(ARView)", Resources.SetTrefTransaction, Core.Enumerations.UserTransactionType.UndoableRedoable, true, false))
		{
			base.Drop(e);

			var entities = DragDropHelper.GetDomainElements(e.Data);

			if (entities != null && entities.Length == 1 && entities[0] is IPortInterface)
			{
				// If the port already has an interface, the user is asked before it is replaced.
				// Any answer other than Yes leaves the current interface in place.
				if (base.Entity.GetInterface() != null)
				{
					var answer = ArViewMessages.InterfaceAlreadyAssignedQuestionMessage().Submit().Display();
					if (answer.DialogResult == Core.DialogResultCode.Yes)
					{
						base.Entity.TrySetInterface((IPortInterface)entities[0], false);
					}
				}
				else
				{
					base.Entity.TrySetInterface((IPortInterface)entities[0], false);
				}
			}
		}
	}
	
	#endregion

	/// <summary>
	/// This clears the interface only if the port is a required port and still references this
	/// exact tref. Setting the interface to null removes the reference. A failed result shows its
	/// message, unless the failure came from the user cancelling.
	/// </summary>
	internal void RemoveInterfaceTref(IRequiredInterfaceTref interfaceTref)
    {
		if (base.Entity is IRPortPrototype rPortPrototype 
			&& rPortPrototype.RequiredInterfaceTref.Value == interfaceTref)
		{
			var elementCheckResult = rPortPrototype.TrySetInterface(null, false);
			if (!elementCheckResult && !(elementCheckResult.Exception is DomainModel.Exceptions.UserCanceledOperationException))
			{
				elementCheckResult.Message.Submit().Display();
			}
		}
    }

	/// <summary>
	/// This is the provided-port counterpart of the overload above and uses the same matching and
	/// error handling.
	/// </summary>
	internal void RemoveInterfaceTref(IProvidedInterfaceTref interfaceTref)
    {
		if (base.Entity is IPPortPrototype pPortPrototype
			&& pPortPrototype.ProvidedInterfaceTref.Value == interfaceTref)
		{
			var elementCheckResult = pPortPrototype.TrySetInterface(null, false);
			if (!elementCheckResult && !(elementCheckResult.Exception is DomainModel.Exceptions.UserCanceledOperationException))
			{
				elementCheckResult.Message.Submit().Display();
			}
		}
    }

	/// <summary>
	/// This is the provided-required counterpart and uses the same matching and error handling.
	/// </summary>
	internal void RemoveInterfaceTref(IProvidedRequiredInterfaceTref interfaceTref)
    {
		if (base.Entity is IPRPortPrototype prPortPrototype
			&& prPortPrototype.ProvidedRequiredInterfaceTref.Value == interfaceTref)
		{
			var elementCheckResult = prPortPrototype.TrySetInterface(null, false);
			if (!elementCheckResult && !(elementCheckResult.Exception is DomainModel.Exceptions.UserCanceledOperationException))
			{
				elementCheckResult.Message.Submit().Display();
			}
		}
    }
	#endregion

	#region Context Menu

	public override void ModifyContextMenu(System.Windows.Controls.ItemCollection contextMenuItems)
	{
		base.ModifyContextMenu(contextMenuItems);
		// A Find submenu is inserted at the top of the menu, position 0, and gets a single
		// Diagrams item.
		MenuHelper.AddMenuItem(MenuHelper.InsertMenuItem(contextMenuItems, 0, Resources.Find).Items, Resources.Diagrams, this.FindPorts_Click);
	}

	private void FindPorts_Click(object sender, System.Windows.RoutedEventArgs e)
	{
		DiagramManagerComponentAccess.DiagramManager.ShowDialogFindDiagrams(this.Entity);

		// The handler may be called with null arguments, so Handled is set only when arguments
		// exist.
		if (e != null)
			e.Handled = true;
	}

	#endregion Context Menu

	#region ICanBeBatchDeleted implementation

	/// <summary>
	/// This gives batch deletion the port entity through the explicit interface.
	/// </summary>
	IPortPrototype ICanBeBatchDeleted<IPortPrototype>.Entity => Entity;

    #endregion
}
}
