using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.ApplicationStructure;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using System;
using System.Windows;
using torneTec.SystemDesk.Core.Enumerations;
using DomainModelEntityFoundationCore = torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
	/// <summary>
	/// A MappedExecutableTreeNode represents an Executable element in MappingTable.
	/// </summary>
	internal class MappedExecutableTreeNode : EntityRefTreeNode<IExecutable>
	{
		#region Fields
		/// <summary>
		/// Kept in its own field because Dispose clears it, while the base still holds the entity.
		/// </summary>
		private IExecutable executable;
		#endregion

		#region Constructor

		/// <summary>
		/// Creates an instance of MappedExecutableTreeNode.
		/// </summary>
		/// <param name="owner">TreeNode owning the new instance, may be null.</param>
		/// <param name="entity">Underlying domain element.</param>
		public MappedExecutableTreeNode(TreeNode owner, IExecutable entity) : base(owner, entity)
		{
			this.executable = entity;
		}
		#endregion

		#region Identity

		/// <summary>
		/// Connects all events that can be received from the underlying entity.
		/// </summary>
		public override void ConnectEvents()
		{
			// Subscribes only to a live element, because an element that was already deleted will
			// not raise NotifyDeleted again.
			if (this.executable is not null)
			{
				if (this.executable.CheckIsAlive())
				{
					this.executable.NotifyDeleted += this.EntityOnNotifyDeleted;
				}
			}

			base.ConnectEvents();
		}

		/// <summary>
		/// Disconnects all events that can be received from the underlying entity.
		/// </summary>
		public override void DisconnectEvents()
		{
			base.DisconnectEvents();

			if (this.executable is not null)
			{
				// Unsubscribes even when the element is no longer alive; removing a handler that
				// was never added has no effect.
				this.executable.NotifyDeleted -= this.EntityOnNotifyDeleted;
			}
		}

		private void EntityOnNotifyDeleted(object sender, EventArgs e)
		{
            // When the executable is deleted, the owning node rebuilds its children so this
            // reference node is dropped.
            this.Owner?.RefreshData();
        }
        #endregion

        #region Operations
        /// <summary>
        /// Deletes the wrapped reference element.
        /// </summary>
        public override void Delete()
        {
            using (UserTransactionManager.CreateTransaction("RemoveReference(ARView)",
				Resources.RemoveReferenceTransaction, UserTransactionType.AtomicChanges))
            {
				// Deleting the node clears the reference to the root application type and leaves
				// the executable itself in place.
				this.Entity.ClearRootApplicationTypeTref();
            }
		}
		#endregion

		#region IDisposable Implementation

		/// <summary>
		/// Frees the resources associated with this instance.
		/// </summary>
		/// <param name="disposing">Indicates if the instance is beeing disposed.</param>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			// Cleared after base disposal, so the DisconnectEvents call in the base still finds
			// the element.
			this.executable = null;
		}
        #endregion
    }
}
