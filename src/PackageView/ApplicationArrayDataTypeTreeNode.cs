/*
 * Shows an application array data type as a tree node with at most one child, a node for its
 * element type reference. It listens to the static TypeTref change event of composite element data
 * prototypes. Changes to prototypes owned by this array are collected into one refresh that runs
 * after the outermost user transaction finishes. Dropping exactly one application data type from
 * the project manager sets the array's element type reference, and the child node's removal
 * callback clears it again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using torneTec.SystemDesk.Components.ARView.Messages;
using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainModel.Exceptions;
using torneTec.SystemDesk.GuiFoundation;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    internal class ApplicationArrayDataTypeTreeNode : PackageableElementTreeNode<IApplicationArrayDataType>
    {
        /// <summary>
        /// True while a refresh is waiting for the outer transaction, so the handler is subscribed
        /// at most once.
        /// </summary>
        private bool reloadDispatched;

        internal void RemoveTypeReference(IApplicationDataType typeRef)
        {
            // The argument is not used; the element type reference is reset to default whichever
            // type is passed.
            Entity.TrySetElementTypeTRef(default);
        }

        public ApplicationArrayDataTypeTreeNode(TreeNode owner, IApplicationArrayDataType entity)
          : base(owner, entity)
        {
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <inheritdoc />
        public override void ConnectEvents()
        {
            base.ConnectEvents();
            // A static event, so it fires for prototypes of any array and EntityPropertyChanged
            // filters by owner.
            ApplicationCompositeElementDataPrototypeStatic.TypeTref.PropertyChanged += EntityPropertyChanged;
        }

        /// <inheritdoc />
        public override void DisconnectEvents()
        {
            ApplicationCompositeElementDataPrototypeStatic.TypeTref.PropertyChanged -= EntityPropertyChanged;
            base.DisconnectEvents();
        }

        protected override IEnumerable<ITreeNode> GetChildren()
        {
            // No child appears when the reference is unset or does not resolve to an application
            // data type.
            if (Entity.ElementTypeTRef is IApplicationDataType typeRef)
            {
                yield return new TypeRefTreeNode<IApplicationDataType>(this, typeRef, RemoveTypeReference);
            }
        }

        protected override void AddChildElement(object entity)
        {
            // Unlike the component node, this override does not call the base.
            if (entity is IApplicationDataType typeRef)
            {
                Children.Add(new TypeRefTreeNode<IApplicationDataType>(this, typeRef, RemoveTypeReference));
            }
        }

        protected override void EntityPropertyChanged(object sender, PropertyChangedEventArgs? e)
        {
            // With a null e, the null-conditional check yields false and this branch is skipped.
            if (IsLoaded && sender == Entity && e?.PropertyName == nameof(IApplicationArrayDataType.Element) && Entity.Element.Value == null)
            {   // Element is null (last element of array was removed) -> array still exists, but no elementsize can be provided -> disable
                RefreshData();
            }
            else if (IsLoaded && sender is IApplicationCompositeElementDataPrototype element && element.Owner == Entity)
            {
                // Outside any transaction no refresh is scheduled, and the base handler is not
                // called for these prototype changes either.
                if (!reloadDispatched && UserTransactionManager.TransactionsInCurrentThread.Any())
                {
                    reloadDispatched = true;
                    // Several prototype changes within one transaction result in one refresh.
                    UserTransactionManager.OuterUserTransactionFinished += OuterUserTransactionFinished;
                }

                return;
            }
            else
            {
                base.EntityPropertyChanged(sender, e);
            }
        }

        private void OuterUserTransactionFinished(UserTransaction obj)
        {
            // Unsubscribes first so each scheduled refresh runs once.
            UserTransactionManager.OuterUserTransactionFinished -= OuterUserTransactionFinished;
            // The refresh runs in its own indirect-observable transaction.
            using (UserTransactionManager.CreateTransaction("RefreshData", Resources.RefreshDataTransaction, UserTransactionType.IndirectObservable, true, false))
            {
                RefreshData();
            }

            // Cleared last so a change made in a later transaction can schedule again.
            reloadDispatched = false;
        }

        public override void DragOver(DragEventArgs e)
        {
            base.DragOver(e);

            if (!e.Data.GetDataPresent("CF_DragSource") || (e.Data.GetData("CF_DragSource") as string != "ProjectManager"))
            {
                return;
            }

            if (!LMCouple.CheckLicense(LicenseType.DragOperation, false))
            {
                return;
            }

            IBaseElement[] transferredEntities = DragDropHelper.GetDomainElements(e.Data);

            // Exactly one dropped element is accepted, because an array has one element type.
            if (transferredEntities == null || transferredEntities.Length != 1)
            {
                return;
            }

            if (transferredEntities[0] is IApplicationDataType typeRef)
            {
                using (UserTransactionManager.CreateTransaction("DragOver(ARView)", "DragOver(ARView)", UserTransactionType.IndirectObservable, false, false))
                {
                    // Only checks the reference and does not set it; the |= keeps effects already
                    // granted by base.DragOver.
                    if (Entity.CheckSetElementTypeTRef(typeRef))
                    {
                        e.Effects |= DragDropEffects.Link;
                    }
                }
            }
        }

        public override void Drop(DragEventArgs e)
        {
            if (!e.Data.GetDataPresent("CF_DragSource") || (e.Data.GetData("CF_DragSource") as string != "ProjectManager"))
            {
                return;
            }

            if (!LMCouple.CheckLicense(LicenseType.DragOperation, false))
            {
                return;
            }

            // Unlike DragOver, base.Drop runs only after the source and license checks and inside
            // this transaction.
            using (UserTransactionManager.CreateTransaction("SetUnitRef(ARView)", Resources.SetTrefTransaction, UserTransactionType.Observable, true, false))
            {
                base.Drop(e);
                IBaseElement[] transferredEntities = DragDropHelper.GetDomainElements(e.Data);

                if (transferredEntities == null || transferredEntities.Length != 1)
                {
                    return;
                }

                if (transferredEntities[0] is IApplicationDataType typeRef)
                {
                    ElementCheckResult checkResult = Entity.TrySetElementTypeTRef(typeRef);

                    // Failed assignments show their message unless the user cancelled the
                    // operation.
                    if (!checkResult && !(checkResult.Exception is UserCanceledOperationException))
                    {
                        checkResult.Message.Submit().Display();
                    }
                }
            }
        }
    }
}
