/*
 * Tree node for a parameter interface. It lists one ParameterDataPrototypeTreeNode for each entry
 * in the interface's Parameters collection and observes that collection. Parameter data prototypes
 * can be added as copies by clipboard paste or by a drag from the project manager. Classic data
 * type references can be dragged in, and each one creates a new parameter typed by it. Feasibility
 * is probed in CanPaste and in DragOver, the latter under read-only transactions. Paste and Drop
 * make their changes inside one writing transaction each.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.AutosarDataPrototypeSubtypes;
using torneTec.SystemDesk.DomainModel.Services;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    internal class ParameterInterfaceTreeNode : PackageableElementTreeNode<IParameterInterface>
    {
        public ParameterInterfaceTreeNode(TreeNode owner, IParameterInterface entity) : base(owner, entity)
        {
        }

        public override bool HasPasteMenu
        {
            get { return true; }
        }

        public override bool CanPaste
        {
            get
            {
                // Paste is possible only when the clipboard is non-empty and holds nothing but
                // parameter data prototypes. For example, two parameters and one port give false,
                // with no per-item check.
                IDictionary<Guid, IBaseElement> data = ServiceProvider.TryGetService<IProjectClipboardService>().GetData();
                if (data == null || data.Count < 1 || !data.Values.All(item => item is IParameterDataPrototype))
                {
                    return false;
                }

                // Every clipboard item must also pass CheckAddParameterCopy; one rejected item
                // disables the whole paste.
                return data.Values.All(item => Entity.CheckAddParameterCopy((IParameterDataPrototype)item));
            }
        }

        public override void Paste()
        {
            // Paste does not repeat the CanPaste checks. It copies every parameter data prototype
            // in the clipboard and skips other items.
            IDictionary<Guid, IBaseElement> data = ServiceProvider.TryGetService<IProjectClipboardService>().GetData();
            // All copies go into a single user transaction.
            using (UserTransactionManager.CreateTransaction("AddElementCopy(ARView)", Properties.Resources.PasteTransaction, UserTransactionType.Transaction, true, false))
            {
                foreach (IParameterDataPrototype item in data.Values.OfType<IParameterDataPrototype>())
                {
                    this.Entity.AddParameterCopy(item);
                }
            }
        }

        ///<summary>This method provides adding child elements.</summary>
        protected override void AddChildElement(object entity)
        {
            // Only parameter data prototypes get a child node; other entities are ignored.
            IParameterDataPrototype parameter = entity as IParameterDataPrototype;

            if (parameter != null)
            {
                this.Children.Add(new ParameterDataPrototypeTreeNode(this, parameter));
            }
        }

        /// <inheritdoc />
        protected override IEnumerable<INotifyCollectionChanged> GetObservedCollections()
        {
            // Parameters is the only collection this node observes.
            yield return this.Entity.Parameters;
        }

        ///<summary>This method gets the children of the node.</summary>
        protected override IEnumerable<ITreeNode> GetChildren()
        {
            foreach (IParameterDataPrototype parameter in this.Entity.Parameters)
            {
                yield return new ParameterDataPrototypeTreeNode(this, parameter);
            }
        }

        ///<summary>This method is called when an object is dragged over this node control.</summary>
        public override void DragOver(System.Windows.DragEventArgs e)
        {
            base.DragOver(e);

            if (!e.Data.GetDataPresent("CF_DragSource") || e.Data.GetData("CF_DragSource") as string != "ProjectManager")
            {
                return;
            }

            if (LMCouple.CheckLicense(LicenseType.PackageViewEditing, false) == false)
            {
                return;
            }

            IBaseElement[] droppedElements = torneTec.SystemDesk.GuiFoundation.Helper.DragDropHelper.GetDomainElements(e.Data);

            if (droppedElements != null)
            {
                if (droppedElements.Length > 0)
                {
                    // Link requires every dropped element to be a classic data type reference. Two
                    // classic references plus one non-classic reference give no Link.
                    if (droppedElements.All(item => item is ITypeTref && ((ITypeTref)item).IsClassicDataType))
                    {
                        using (var t = UserTransactionManager.CreateTransaction("DragOver(ARView)", "DragOver(ARView)", UserTransactionType.ReadOnly, false, false))
                        {
                            // CheckAddNew is asked once, however many references were dropped.
                            if (Entity.Parameters.CheckAddNew())
                            {
                                e.Effects |= DragDropEffects.Link;
                            }
                        }
                    }
                }
            }

            // This block is reached only after the source and license checks above have passed.
            // With Ctrl held, Copy is added when every element is a parameter data prototype
            // accepted by CheckAddParameterCopy.
            if (e.KeyStates.HasFlag(DragDropKeyStates.ControlKey))
            {
                if (droppedElements != null && droppedElements.Length > 0)
                {
                    if (droppedElements.All(item => item is IParameterDataPrototype))
                    {
                        using (var t = UserTransactionManager.CreateTransaction("DragOver(ARView)", "DragOver(ARView)", UserTransactionType.ReadOnly, false, false))
                        {
                            if (droppedElements.All(item => this.Entity.CheckAddParameterCopy((IParameterDataPrototype)item)))
                            {
                                e.Effects |= DragDropEffects.Copy;
                            }
                        }
                    }
                }
            }
        }

        ///<summary>This method is called when an object was dropped on this node control.</summary>
        public override void Drop(System.Windows.DragEventArgs e)
        {
            if (!e.Data.GetDataPresent("CF_DragSource") || e.Data.GetData("CF_DragSource") as string != "ProjectManager")
            {
                return;
            }

            if (LMCouple.CheckLicense(LicenseType.PackageViewEditing, false) == false)
            {
                return;
            }

            // base.Drop and all additions share one writing transaction.
            using (UserTransactionManager.CreateTransaction("SetTypeTref(ARView)", Properties.Resources.SetTrefTransaction, UserTransactionType.Transaction, false, false))
            {
                base.Drop(e);

                IBaseElement[] droppedElements = torneTec.SystemDesk.GuiFoundation.Helper.DragDropHelper.GetDomainElements(e.Data);

                if (droppedElements != null && droppedElements.Length > 0)
                {
                    // The copy branch does not look at the Ctrl key. It is taken whenever every
                    // dropped element is an acceptable parameter, and otherwise the drop falls
                    // through to the type-reference branch.
                    if (droppedElements.All(item => item is IParameterDataPrototype && this.Entity.CheckAddParameterCopy((IParameterDataPrototype)item)))
                    {
                        foreach (IParameterDataPrototype item in droppedElements.OfType<IParameterDataPrototype>())
                        {
                            this.Entity.AddParameterCopy(item);
                        }
                    }
                    else
                    {
                        // Each classic reference creates a new parameter and sets its type, while
                        // non-classic references and other elements are skipped. For example,
                        // three references with one non-classic add two parameters. The ?. skips
                        // Set when AddNew returns null.
                        foreach (ITypeTref tref in droppedElements.OfType<ITypeTref>().Where(tref => tref.IsClassicDataType))
                        {
                            this.Entity.Parameters.AddNew(true)?.TypeTref.Set(tref);
                        }
                    }
                }
            }
        }
    }
}
