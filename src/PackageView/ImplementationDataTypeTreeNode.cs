/*
 * Shows an implementation data type as a tree node whose children are its base type, computation
 * method, data constraint and referenced abstract implementation data type, each present only
 * while that reference is set. The node listens to the four reference objects on the static
 * data-definition content. A change to one of them during a user transaction defers a single
 * rebuild until the outermost transaction finishes. Removing a child clears the matching reference
 * with a null TrySet call. Drag-over and drop accept exactly one element dragged from the project
 * manager, check the license, then test or set the matching reference inside a transaction.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.BaseTypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.ComputationMethod;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AsamHdo.Constraints;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.ImplementationDataTypes;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.DomainModel.AUTOSAR.DataDictionary;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.GuiFoundation.Helper;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
	/// <summary>
	/// An ImplementationDataType tree node implements the ViewModel of an ImplementationDataType.
	/// </summary>
	internal class ImplementationDataTypeTreeNode : PackageableElementTreeNode<IImplementationDataType>
	{
		#region Constructor

		/// <summary>
		/// Creates an instance of ImplementationDataTypeTreeNode.
		/// </summary>
		/// <param name="owner">Tree node owning the new instance, may be null.</param>
		/// <param name="entity">Underlying domain element.</param>
		public ImplementationDataTypeTreeNode(TreeNode owner, IImplementationDataType entity)
			: base(owner, entity)
		{ }
		#endregion

		#region Identity

		/// <summary>
		/// Connects all events that can be received from the underlying entity.
		/// </summary>
		public override void ConnectEvents()
		{
			// Base subscriptions come first; the four reference objects below raise their own
			// PropertyChanged, which the shared handler tells apart by sender and property name.
			base.ConnectEvents();

			SwDataDefPropsContentStatic.BaseTypeRef.PropertyChanged += EntityPropertyChanged;
			SwDataDefPropsContentStatic.CompuMethodRef.PropertyChanged += EntityPropertyChanged;
			SwDataDefPropsContentStatic.DataConstrRef.PropertyChanged += EntityPropertyChanged;
			SwDataDefPropsContentStatic.ImplementationDataTypeRef.PropertyChanged += EntityPropertyChanged;
		}

		/// <summary>
		/// Disconnects all events that can be received from the underlying entity.
		/// </summary>
		public override void DisconnectEvents()
		{
			// Unsubscribes the same four handlers before the base teardown, the reverse of the
			// connect order.
			SwDataDefPropsContentStatic.BaseTypeRef.PropertyChanged -= EntityPropertyChanged;
			SwDataDefPropsContentStatic.CompuMethodRef.PropertyChanged -= EntityPropertyChanged;
			SwDataDefPropsContentStatic.DataConstrRef.PropertyChanged -= EntityPropertyChanged;
			SwDataDefPropsContentStatic.ImplementationDataTypeRef.PropertyChanged -= EntityPropertyChanged;

			base.DisconnectEvents();
		}
		#endregion

		#region Children
		/// <summary>
		/// Gets an enumerable of the child nodes.
		/// </summary>
		/// <returns>Enumerable of TreeNodeImpl.</returns>
		protected override IEnumerable<ITreeNode> GetChildren()
		{
			#region BaseTypeRef

			// Children are yielded lazily in a fixed order, and an unset reference yields no node;
			// a type with only a computation method set produces exactly one child.
			ISwBaseType swBaseType = Entity.GetBaseType();

			if (swBaseType != null)
			{
				// The removal callback lets the child node clear this entity's reference when the
				// child is deleted.
				yield return new TypeRefTreeNode<ISwBaseType>(this, swBaseType, RemoveSwBaseTypeRef);
			}
			#endregion

			#region CompuMethodRef

			ICompuMethod compuMethod = Entity.GetCompuMethod();

			if (compuMethod != null)
			{
				yield return new TypeRefTreeNode<ICompuMethod>(this, compuMethod, RemoveCompuMethod);
			}
			#endregion

			#region DataConstrRef

			IDataConstr dataConstr = Entity.GetDataConstr();

			if (dataConstr != null)
			{
				yield return new TypeRefTreeNode<IDataConstr>(this, dataConstr, RemoveDataConstr);
			}
			#endregion

			#region ImplementationDataTypeRef

			IAbstractImplementationDataType abstractImplementationDataType = Entity.GetAbstractTypeReference();

			if (abstractImplementationDataType != null)
			{
				yield return new TypeRefTreeNode<IAbstractImplementationDataType>(this, abstractImplementationDataType, RemoveTypeReference);
			}
			#endregion
		}

		/// <summary>
		/// Handles newly added child entities and creates new child nodes.
		/// </summary>
		/// <param name="entity">Newly added child entity.</param>
		protected override void AddChildElement(object entity)
		{
			#region BaseTypeRef

			// The type tests run in the same order as in GetChildren and the first match returns,
			// so an entity matching none of the four types adds no child.
			if (entity is ISwBaseType iSwBaseType)
			{
				Children.Add(new TypeRefTreeNode<ISwBaseType>(this, iSwBaseType, RemoveSwBaseTypeRef));
				return;
			}
			#endregion

			#region CompuMethodRef

			if (entity is ICompuMethod iCompuMethod)
			{
				Children.Add(new TypeRefTreeNode<ICompuMethod>(this, iCompuMethod, RemoveCompuMethod));
				return;
			}
			#endregion

			#region DataConstrRef

			if (entity is IDataConstr iDataConstr)
			{
				Children.Add(new TypeRefTreeNode<IDataConstr>(this, iDataConstr, RemoveDataConstr));
				return;
			}
			#endregion

			#region ImplementationDataTypeRef

			if (entity is IAbstractImplementationDataType iAbstractImplementationDataType)
			{
				Children.Add(new TypeRefTreeNode<IAbstractImplementationDataType>(this, iAbstractImplementationDataType, RemoveTypeReference));
			}
			#endregion
		}

		/// <summary>
		/// The argument is ignored: the entity's base type reference is cleared whatever element is
		/// passed, and the TrySet result is discarded.
		/// </summary>
		internal void RemoveSwBaseTypeRef(ISwBaseType swBaseTypeRef)
		{
			Entity.TrySetBaseType(null);
		}

		internal void RemoveCompuMethod(ICompuMethod compuMethod)
		{
			Entity.TrySetCompuMethod(null);
		}

		internal void RemoveDataConstr(IDataConstr dataConstr)
		{
			Entity.TrySetDataConstr(null);
		}

		internal void RemoveTypeReference(IAbstractImplementationDataType typeRef)
		{
			Entity.TrySetTypeReference(null);
		}

		/// <summary>
		/// Registered in ConnectEvents.&#xA;Handles changed properties of the underlying model entity.
		/// </summary>
		/// <param name="sender">Element that sent the event.</param>
		/// <param name="e">Describes the change that has occured.</param>
		protected override void EntityPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// The entity dropping its whole SwDataDefProps value removes every reference at once,
			// so the children are rebuilt immediately.
			if (IsLoaded && sender == Entity && e.PropertyName == "SwDataDefProps" && ((IAutosarDataType)Entity).SwDataDefProps.Value == null)
			{
				RefreshData();
			}
			else if (IsLoaded && sender is ISwDataDefPropsContent propsContent && propsContent.Owner is not null && propsContent.Owner.Owner == Entity &&
					 (e.PropertyName == "BaseTypeRef" || e.PropertyName == "CompuMethodRef" || e.PropertyName == "DataConstrRef" || e.PropertyName == "ImplementationDataTypeRef"))
			{
				// Several references changed in one transaction, for example base type and
				// computation method, subscribe only once because the flag is already set; outside
				// any transaction this branch returns without refreshing.
				if (!reloadDispatched && UserTransactionManager.TransactionsInCurrentThread.Any())
				{
					reloadDispatched = true;
					UserTransactionManager.OuterUserTransactionFinished += OuterUserTransactionFinished;
				}

				// Returning here keeps the base handler from also processing a reference change.
				return;
			}
			else
			{
				base.EntityPropertyChanged(sender, e);
			}
		}
		/// <summary>
		/// True from the moment a deferred refresh is subscribed until it has run.
		/// </summary>
		private bool reloadDispatched = false;
		private void OuterUserTransactionFinished(UserTransaction obj)
		{
			// Unsubscribing first makes each dispatch run exactly once.
			UserTransactionManager.OuterUserTransactionFinished -= OuterUserTransactionFinished;

			// The rebuild runs in its own transaction, after the outer transaction that changed
			// the references has finished.
			using (UserTransactionManager.CreateTransaction("RefreshData", Resources.RefreshDataTransaction))
			{
				RefreshData();
			}
			// Clearing the flag after the refresh lets the next reference change dispatch a new
			// one.
			reloadDispatched = false;
		}
		#endregion

		#region Drag&Drop

		/// <summary>
		/// Indicates the effect of a drag-and-drop operation, if the source tree node is dragged over this node.
		/// </summary>
		/// <param name="e">An object that contains the event data.</param>
		public override void DragOver(DragEventArgs e)
		{
			// Effects are only OR-ed onto what the base sets, so base effects survive.
			base.DragOver(e);

			// Only drags whose source marker is the project manager string are considered.
			if (!e.Data.GetDataPresent("CF_DragSource") || e.Data.GetData("CF_DragSource") as string != "ProjectManager")
			{
				return;
			}

			if (!LMCouple.CheckLicense( LicenseType.Standard, false ) )
			{
				return;
			}

			IBaseElement[] elements = DragDropHelper.GetDomainElements(e.Data);

			// A null result or any count other than one leaves the effects unchanged.
			if (elements is null || elements.Length != 1)
			{
				return;
			}

			using (UserTransactionManager.CreateTransaction("DragOver(ARView)", "DragOver(ARView)", UserTransactionType.Standard, false))
			{
				// Only the matching Check call decides whether Copy is offered; an element of none
				// of the four types adds no effect.
				if (elements[0] is ISwBaseType swBaseTypeElement)
				{
					if (Entity.CheckSetBaseType(swBaseTypeElement))
					{
						e.Effects |= DragDropEffects.Copy;
					}
				}
				else if (elements[0] is ICompuMethod compuMethodElement)
				{
					if (Entity.CheckSetCompuMethod(compuMethodElement))
					{
						e.Effects |= DragDropEffects.Copy;
					}
				}
				else if (elements[0] is IDataConstr dataConstrElement)
				{
					if (Entity.CheckSetDataConstr(dataConstrElement))
					{
						e.Effects |= DragDropEffects.Copy;
					}
				}
				else if (elements[0] is IImplementationDataType implementationDataTypeElement)
				{
					// A dropped implementation data type is checked as the type reference shown by
					// the abstract implementation data type child.
					if (Entity.CheckSetTypeReference(implementationDataTypeElement))
					{
						e.Effects |= DragDropEffects.Copy;
					}
				}
			}
		}

		/// <summary>
		/// Performs a drop operation. The element dragged to this node is connected to the underlying entity.
		/// </summary>
		/// <param name="e">An object that contains the event data.</param>
		public override void Drop(DragEventArgs e)
		{
			// Drop repeats the drag-over guards itself and does not call the base.
			if (!e.Data.GetDataPresent("CF_DragSource") || e.Data.GetData("CF_DragSource") as string != "ProjectManager")
			{
				return;
			}

			if (!LMCouple.CheckLicense( LicenseType.Standard, false ) )
			{
				return;
			}

			// All elements are read and set inside one AtomicChanges transaction, so the chosen
			// TrySet call is grouped as a single user action.
			using (UserTransactionManager.CreateTransaction("Drop(ARView)", Resources.SetTrefTransaction, UserTransactionType.AtomicChanges))
			{
				IBaseElement[] elements = DragDropHelper.GetDomainElements(e.Data);

				if (elements is null || elements.Length != 1)
				{
					return;
				}

				// Stays Empty when the element matches none of the four types.
				ElementCheckResult result = ElementCheckResult.Empty;

				if (elements[0] is ISwBaseType swBaseTypeElement)
				{
					result = Entity.TrySetBaseType(swBaseTypeElement);
				}
				else if (elements[0] is ICompuMethod compuMethodElement)
				{
					result = Entity.TrySetCompuMethod(compuMethodElement);
				}
				else if (elements[0] is IDataConstr dataConstrElement)
				{
					result = Entity.TrySetDataConstr(dataConstrElement);
				}
				else if (elements[0] is IImplementationDataType implementationDataTypeElement)
				{
					result = Entity.TrySetTypeReference(implementationDataTypeElement);
				}

				// A failed set shows its message, except when the failure comes from the user
				// cancelling the operation.
				if (!result && result.Exception is not DomainModel.Exceptions.UserCanceledOperationException)
				{
					result.Message.Submit().Display();
				}
			}
		}
		#endregion
	}
}
