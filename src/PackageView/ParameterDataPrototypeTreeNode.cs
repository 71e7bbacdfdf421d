/*
 * Tree node for a parameter data prototype in the package view. It shows at most one child, the
 * prototype's type reference, and lets a single classic data type reference dragged from the
 * project manager be linked as that type. TypeTref changes made inside an open user transaction
 * are batched: the first change subscribes to the outer-transaction-finished event, and the
 * handler then calls RefreshData once under a read-only transaction and clears the flag.
 * RemoveTypeTref is handed to the child TypeRefTreeNode as its removal callback. DragOver only
 * tests the link inside a read-only transaction, and Drop sets it inside a writing transaction.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.AutosarDataPrototypeSubtypes;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    internal class ParameterDataPrototypeTreeNode : ReferrableTreeNode<IParameterDataPrototype>, ICanBeBatchDeleted<IParameterDataPrototype>, ICopyPasteContextTreeNode
    {
        /// <summary>
        /// True while a refresh waits for the outermost user transaction to finish, so further
        /// TypeTref changes in the same transaction do not subscribe the handler again.
        /// </summary>
        private bool reloadDispatched = false;

        /// <summary>
        /// Removal callback given to each TypeRefTreeNode child; a null argument is rejected
        /// through DoAssert before any comparison.
        /// </summary>
        internal void RemoveTypeTref(ITypeTref typeTref)
        {
            DoAssert.IfArgumentNull(typeTref, "typeTref");

            // The reference is cleared only if the prototype still holds this exact reference, so
            // a child built for a reference that has since been replaced does nothing.
            if (Entity.TypeTref.Value == typeTref)
            {
                this.Entity.TypeTref.Clear();
            }
        }

        public ParameterDataPrototypeTreeNode(TreeNode owner, IParameterDataPrototype entity)
          : base(owner, entity)
        {
        }

        /// <summary>
        /// The context menu offers Copy for this node but never Paste.
        /// </summary>
        public bool HasCopyMenu
        {
            get { return true; }
        }

        public bool HasPasteMenu
        {
            get
            {
                return false;
            }
        }

        ///<summary>This method gets the children of the node.</summary>
        protected override IEnumerable<ITreeNode> GetChildren()
        {
            // Yields nothing when no type reference is set, otherwise exactly one child.
            if (this.Entity.TypeTref.Value != null)
            {
                yield return new TypeRefTreeNode<ITypeTref>(this, this.Entity.TypeTref.Value, RemoveTypeTref);
            }
        }

        ///<summary>This method provides adding child elements.</summary>
        protected override void AddChildElement(object entity)
        {
            // Entities that are not type references are ignored.
            ITypeTref typeTref = entity as ITypeTref;

            if (typeTref != null)
            {
                this.Children.Add(new TypeRefTreeNode<ITypeTref>(this, typeTref, RemoveTypeTref));
            }
        }

        protected override void EntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a TypeTref change on a loaded node is intercepted; other properties, or an
            // unloaded node, go to the base handling. An intercepted change outside any
            // transaction, or while a reload is already pending, is neither deferred nor passed
            // on.
            if ((IsLoaded) && (e.PropertyName == "TypeTref"))
            {
                // Deferring to the end of the outermost transaction turns several TypeTref changes
                // in one transaction into a single refresh.
                if ((!reloadDispatched) && (UserTransactionManager.TransactionsInCurrentThread.Any()))
                {
                    reloadDispatched = true;
                    UserTransactionManager.OuterUserTransactionFinished += OuterUserTransactionFinished;
                }
            }
            else
            {
                base.EntityPropertyChanged(sender, e);
            }
        }

        private void OuterUserTransactionFinished(UserTransaction obj)
        {
            // Unsubscribing first makes the handler run once for each dispatch.
            UserTransactionManager.OuterUserTransactionFinished -= OuterUserTransactionFinished;
            using (UserTransactionManager.CreateTransaction("RefreshData", Properties.Resources.RefreshDataTransaction, UserTransactionType.ReadOnly, true, false))
            {
                RefreshData();
            }
            // Reset after the refresh so that a TypeTref change in a later transaction schedules a
            // new one.
            reloadDispatched = false;
        }

        ///<summary>This method is called when an object is dragged over this node control.</summary>
        public override void DragOver(System.Windows.DragEventArgs e)
        {
            base.DragOver(e);
            // Only drags whose CF_DragSource data is the string "ProjectManager" can add Link;
            // other drags keep whatever effects base.DragOver set.
            if (e.Data.GetDataPresent("CF_DragSource") && e.Data.GetData("CF_DragSource") as string == "ProjectManager")
            {
                if (LMCouple.CheckLicense(LicenseType.PackageViewEditing, false) == false)
                {
                    return;
                }
                IBaseElement[] droppedElements = torneTec.SystemDesk.GuiFoundation.Helper.DragDropHelper.GetDomainElements(e.Data);
                if (droppedElements != null)
                {
                    // Exactly one dropped element, and it must be a type reference; two elements,
                    // or one that is not an ITypeTref, give no Link.
                    if ((droppedElements.Length == 1) && (droppedElements[0] is ITypeTref))
                    {
                        ITypeTref tref = (ITypeTref)droppedElements[0];
                        if (tref.IsClassicDataType == false)
                        {
                            return;
                        }

                        // CheckSet is probed under a read-only transaction, and Link is ORed in so
                        // flags from base.DragOver are kept.
                        using (var t = UserTransactionManager.CreateTransaction("DragOver(ARView)", "DragOver(ARView)", UserTransactionType.ReadOnly, false, false))
                        {
                            if (this.Entity.TypeTref.CheckSet(tref))
                            {
                                e.Effects |= DragDropEffects.Link;
                            }
                        }
                    }
                }
            }
        }

        ///<summary>This method is called when an object was dropped on this node control.</summary>
        public override void Drop(System.Windows.DragEventArgs e)
        {
            // Drop repeats DragOver's source and license checks before a writing transaction is
            // opened.
            if (!e.Data.GetDataPresent("CF_DragSource") || e.Data.GetData("CF_DragSource") as string != "ProjectManager")
            {
                return;
            }

            if (LMCouple.CheckLicense(LicenseType.PackageViewEditing, false) == false)
            {
                return;
            }

            using (UserTransactionManager.CreateTransaction("SetTypeTref(ARView)", Properties.Resources.SetTrefTransaction, UserTransactionType.Transaction, true, false))
            {
                // base.Drop runs inside the same transaction as the Set, so both form one user
                // transaction.
                base.Drop(e);

                IBaseElement[] droppedElements = torneTec.SystemDesk.GuiFoundation.Helper.DragDropHelper.GetDomainElements(e.Data);

                if (droppedElements != null)
                {
                    if ((droppedElements.Length == 1) && (droppedElements[0] is ITypeTref))
                    {
                        ITypeTref tref = (ITypeTref)droppedElements[0];
                        if (tref.IsClassicDataType == false)
                        {
                            return;
                        }
                        // Unlike DragOver, Drop calls Set without a prior CheckSet.
                        this.Entity.TypeTref.Set(tref);
                    }
                }
            }
        }

        #region Interface ICanBeBatchDeleted<IParameterDataPrototype>

        /// <summary>
        /// Explicit interface implementation that exposes the node's entity to batch deletion.
        /// </summary>
        IParameterDataPrototype ICanBeBatchDeleted<IParameterDataPrototype>.Entity
        {
            get
            {
                return this.Entity;
            }
        }

        #endregion Interface ICanBeBatchDeleted<IParameterDataPrototype>
    }
}
