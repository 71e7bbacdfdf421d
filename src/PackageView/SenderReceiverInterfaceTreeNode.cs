/*
 * Shows a sender-receiver interface in the package tree, with one child node for each of its data
 * elements, and handles paste and drag-and-drop onto it. Clipboard paste and Ctrl-drop both copy
 * variable data prototypes into the interface, but only when every one of them passes the
 * interface's copy check. A plain drop of classic data types creates one new data element per type
 * and sets its type reference. Drag-over and drop act only on data whose drag-source marker is
 * "ProjectManager" and only when the license check passes.
 */
using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.AutosarDataPrototypeSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.Services;
using torneTec.SystemDesk.General.Enumerations.Helper;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    /// <summary>
    /// Tree node class representing a sender-receiver interface.
    /// </summary>
    internal class SenderReceiverInterfaceTreeNode : PackageableElementTreeNode<ISenderReceiverInterface>
    {
        #region Constructors

        /// <summary>
        /// Creates a new SenderReceiverInterfaceTreeNode.
        /// </summary>
        /// <param name="owner">The owner node.</param>
        /// <param name="entity">The sender-receiver interface being represented by the new tree node.</param>
        public SenderReceiverInterfaceTreeNode(TreeNode owner, ISenderReceiverInterface entity)
            : base(owner, entity)
        {
        }
        #endregion Constructors

        #region Public Properties
        /// <summary>
        ///  Gets a value indicating whether this entity has child entities that can be pasted.
        /// </summary>
        public override bool HasPasteMenu
        {
            // The paste menu is offered unconditionally; whether paste is actually allowed is
            // decided by CanPaste.
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Gets a value indicating whether the contents of the clipboard represents data elements that can be pasted as children of this entity
        /// </summary>
        public override bool CanPaste
        {
            get
            {
                // The clipboard contents are keyed by Guid; only the values are inspected here.
                IDictionary<Guid, torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement> data = Core.ServiceProvider.TryGetService<IProjectClipboardService>().GetData();
                // The inner branch runs only for a non-null, non-empty set whose values are all
                // variable data prototypes; any other mix, even one foreign element, yields false.
                if (!((data is null) || (data.Count < 1) || !data.Values.All((item) => item is IVariableDataPrototype)))
                {
                    // All-or-nothing: if one of, say, three prototypes fails
                    // CheckAddDataElementCopy, paste is refused for the whole set.
                    return data.Values.All((item) => Entity.CheckAddDataElementCopy((IVariableDataPrototype)item));
                }
                return false;
            }
        }
        #endregion Public Properties

        #region Public Methodes
        /// <summary>
        /// Paste the elements, if they are allowed by this entity
        /// </summary>
        public override void Paste()
        {
            IDictionary<Guid, torneTec.SystemDesk.DomainModel.EntityFoundation.Core.IBaseElement> data = Core.ServiceProvider.TryGetService<IProjectClipboardService>().GetData();
            // All copies are made inside one transaction labelled with the paste resource text.
            using (UserTransactionManager.CreateTransaction("AddElementCopy(ARView)", Resources.PasteTransaction, UserTransactionType.Default, true))
            {
                // OfType skips any clipboard value that is not a variable data prototype, so a
                // mixed clipboard pastes only the prototypes.
                foreach (var item in data.Values.OfType<IVariableDataPrototype>())
                {
                    Entity.AddDataElementCopy(item);
                }
            }
        }
        #endregion Public Methodes

        #region Prtoected Methodes

        /// <inheritdoc/>
        protected override void AddChildElement(object entity)
        {
            // Items of any other type are ignored and get no child node.
            if (entity is IVariableDataPrototype variableDataPrototype)
            {
                Children.Add(new VariableDataPrototypeTreeNode(this, variableDataPrototype));
            }
        }

        /// <inheritdoc />
        protected override IEnumerable<INotifyCollectionChanged> GetObservedCollections()
        {
            // DataElements is the only collection reported for observation, matching the children
            // built in GetChildren and AddChildElement.
            yield return Entity.DataElements;
        }

        /// <inheritdoc/>
        protected override IEnumerable<ITreeNode> GetChildren()
        {
            // One child node per data element, in the collection's order.
            foreach (var variableDataPrototype in Entity.DataElements)
            {
                yield return new VariableDataPrototypeTreeNode(this, variableDataPrototype);
            }
        }

        /// <summary>
        /// Gets called when this entity is being dragged over.
        /// </summary>
        /// <param name="e">The event.</param>
        public override void DragOver(DragEventArgs e)
        {
            base.DragOver(e);

            // Effects from base.DragOver are kept, and nothing is added for data lacking this
            // drag-source marker.
            if (e.Data.GetDataPresent("CF_DragSource") && (e.Data.GetData("CF_DragSource") as string) == "ProjectManager")
            {
                if (LMCouple.CheckLicense((LicenseType)torneTec.SystemDesk.Licensing.LicenseType.CmpARTUAsWorkstation, false) is false)
                {
                    return;
                }

                // The link check below needs a non-null, non-empty array in which every element is
                // a classic data type.
                var elements = DragDropHelper.GetDomainElements(e.Data);
                if ((elements != null) && (elements.Length != 0)
                    && elements.All((item) => item is ITypeTref tref && tref.IsClassicDataType))
                {
                    // The check runs inside a transaction of type None, which is disposed when the
                    // block is left.
                    using var transaction = UserTransactionManager.CreateTransaction("DragOver(ARView)", "DragOver(ARView)", UserTransactionType.None);

                    if (Entity.DataElements.CheckAddNew())
                    {
                        // Link is OR-ed into the effects, and the early return skips the Ctrl copy
                        // check, so link wins when both could apply.
                        e.Effects |= DragDropEffects.Link;
                        return;
                    }
                }
                // The copy path is considered only while Ctrl is held.
                if ((e.KeyStates & DragDropKeyStates.ControlKey) == DragDropKeyStates.ControlKey && ((elements != null) && (elements.Length != 0)))
                {
                    if (elements.All((item) => item is IVariableDataPrototype))
                    {
                        using var transaction = UserTransactionManager.CreateTransaction("DragOver(ARView)", "DragOver(ARView)", UserTransactionType.None);

                        // Copy is offered only if every dragged prototype passes the interface's
                        // copy check.
                        if (elements.All((item) => Entity.CheckAddDataElementCopy((IVariableDataPrototype)item)))
                        {
                            e.Effects |= DragDropEffects.Copy;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets called when something is being dropped onto this entity.
        /// </summary>
        /// <param name="e">The event.</param>
        public override void Drop(DragEventArgs e)
        {
            if (e.Data.GetDataPresent("CF_DragSource") && (e.Data.GetData("CF_DragSource") as string) == "ProjectManager")
            {
                if (LMCouple.CheckLicense((LicenseType)torneTec.SystemDesk.Licensing.LicenseType.CmpARTUAsWorkstation, false) is false)
                {
                    return;
                }

                // Ctrl selects copying, which also switches the transaction label to the paste
                // text.
                bool isCopyAction = (e.KeyStates & DragDropKeyStates.ControlKey) == DragDropKeyStates.ControlKey;
                string transaction = Resources.AddElementsTransaction;
                if (isCopyAction)
                {
                    transaction = Resources.PasteTransaction;
                }

                // base.Drop and every change below share this one transaction, disposed when the
                // method returns.
                using var t = UserTransactionManager.CreateTransaction("SetTypeTref(ARView)", transaction, UserTransactionType.Default);
                base.Drop(e);

                var elements = DragDropHelper.GetDomainElements(e.Data);
                if (elements is not null)
                {
                    // Copying needs a non-empty array in which all elements are prototypes that
                    // pass the check; otherwise control falls through to the type-reference loop,
                    // which adds only classic ITypeTref elements.
                    if (isCopyAction && (elements.Length != 0)
                        && elements.All((item) => item is IVariableDataPrototype vdp && Entity.CheckAddDataElementCopy(vdp)))
                    {
                        foreach (var item in elements.OfType<IVariableDataPrototype>())
                        {
                            Entity.AddDataElementCopy(item);
                        }
                        return;
                    }
                    foreach (var tref in elements.OfType<ITypeTref>().Where((tref) => tref.IsClassicDataType))
                    {
                        // AddNew(true) may return null, in which case the conditional access skips
                        // setting the type reference for that item.
                        Entity.DataElements.AddNew(true)?.TypeTref.Set(tref);
                    }
                }
            }
        }

        #endregion Prtoected Methodes
    }
}
