/*
 * Shows one record element as a tree node whose only possible child is a node for its type
 * reference, present when TypeTref has a value. The child receives RemoveTypeRef as a callback,
 * which clears the reference only if it still points to that type. When TypeTref changes during a
 * user transaction, the child list is refreshed once, after the outermost transaction finishes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.ApplicationCompositeElementDataPrototypeSubtypes;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
	internal class ApplicationRecordElementTreeNode : ReferrableTreeNode<IApplicationRecordElement>, ICopyPasteContextTreeNode
	{
		/// <summary>
		/// Set while a refresh is queued, so that several TypeTref changes in one transaction
		/// subscribe the handler only once.
		/// </summary>
		private bool reloadDispatched;

		internal void RemoveTypeRef(ITypeTref typeRef)
		{
			if (base.Entity.TypeTref.Value == typeRef)
			{
				base.Entity.TrySetTypeTref(null);
			}
		}

		public ApplicationRecordElementTreeNode(TreeNode owner, IApplicationRecordElement entity) : base(owner, entity)
		{
		}

		public bool HasCopyMenu
		{
			get
			{
				return true;
			}
		}

		public bool HasPasteMenu
		{
			get
			{
				return false;
			}
		}

		protected override IEnumerable<ITreeNode> GetChildren()
		{
			if (base.Entity.TypeTref.Value != null)
			{
				yield return new TypeRefTreeNode<ITypeTref>(this, base.Entity.TypeTref.Value, RemoveTypeRef);
			}
			yield break;
		}

		protected override void AddChildElement(object entity)
		{
			if (entity is ITypeTref typeTref)
			{
				base.Children.Add(new TypeRefTreeNode<ITypeTref>(this, typeTref, RemoveTypeRef));
			}
		}

		protected override void EntityPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// A TypeTref change on a loaded node is never passed to the base handler; it only
			// queues a refresh, and with no transaction open nothing is queued.
			if (base.IsLoaded && e.PropertyName == "TypeTref")
			{
				if (!reloadDispatched && UserTransactionManager.TransactionsInCurrentThread.Any<UserTransaction>())
				{
					reloadDispatched = true;
					UserTransactionManager.OuterUserTransactionFinished += new Action<UserTransaction>(OuterUserTransactionFinished);
				}
				return;
			}
			base.EntityPropertyChanged(sender, e);
		}

		private void OuterUserTransactionFinished(UserTransaction obj)
		{
			// Unsubscribes first so the handler runs once per queued refresh; the flag is cleared
			// only after the refresh, letting later changes queue a new one.
			UserTransactionManager.OuterUserTransactionFinished -= new Action<UserTransaction>(OuterUserTransactionFinished);
			using (UserTransactionManager.CreateTransaction("RefreshData", Resources.RefreshDataTransaction, UserTransactionType.ReadOnlyTransaction, true, false))
			{
				base.RefreshData();
			}
			reloadDispatched = false;
		}
	}
}
