/*
 * Presents an application record data type as a tree node whose children are one node per entry of
 * Entity.Elements, rebuilt from that observed collection and kept in its order. Record elements
 * can be added by pasting from the project clipboard, or by dragging from the ProjectManager
 * source. A single dragged type reference adds a new element that points to it, while a Ctrl drag
 * of record elements copies them. Changes run in undoable user transactions, and drag-time checks
 * run only in read-only ones.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.ApplicationCompositeElementDataPrototypeSubtypes;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainModel.Services;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
	internal class ApplicationRecordDataTypeTreeNode : PackageableElementTreeNode<IApplicationRecordDataType>
	{
		public ApplicationRecordDataTypeTreeNode(ITreeNode owner, IApplicationRecordDataType entity) : base(owner, entity)
		{
		}

		public override bool HasPasteMenu
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Allowed only when the clipboard holds at least one item, every item is an application
		/// record element, and the entity accepts a copy of each; one mixed or refused item
		/// disables the whole paste.
		/// </summary>
		public override bool CanPaste
		{
			get
			{
				IProjectClipboardService projectClipboardService = ServiceProvider.TryGetService<IProjectClipboardService>();
				IDictionary<Guid, IBaseElement> data = projectClipboardService.GetData();
				if (data == null || data.Count < 1 || !data.Values.All((IBaseElement item) => item is IApplicationRecordElement))
				{
					return false;
				}
				return data.Values.All((IBaseElement item) => base.Entity.CheckAddRecordElementCopy((IApplicationRecordElement)item));
			}
		}

		public override void Paste()
		{
			IProjectClipboardService projectClipboardService = ServiceProvider.TryGetService<IProjectClipboardService>();
			IDictionary<Guid, IBaseElement> data = projectClipboardService.GetData();
			// All copies share one undoable transaction, so a single undo removes the whole paste;
			// OfType skips items that are not record elements.
			using (UserTransactionManager.CreateTransaction("AddElementCopy(ARView)", Resources.PasteTransaction, UserTransactionType.UndoableTransaction, true, false))
			{
				foreach (IApplicationRecordElement entity in from element in data.Values.OfType<IApplicationRecordElement>()
				select element)
				{
					base.Entity.AddRecordElementCopy(entity);
				}
			}
		}

		/// <summary>
		/// Watching Elements lets additions and removals in the model update this node's children.
		/// </summary>
		protected override IEnumerable<INotifyCollectionChanged> GetObservedCollections()
		{
			yield return base.Entity.Elements;
		}

		protected override IEnumerable<ITreeNode> GetChildren()
		{
			return from element in base.Entity.Elements
			select new ApplicationRecordElementTreeNode(this, element);
		}

		protected override void AddChildElement(object entity)
		{
			if (entity is IApplicationRecordElement applicationRecordElement)
			{
				base.Children.Add(new ApplicationRecordElementTreeNode(this, applicationRecordElement));
			}
		}

		/// <summary>
		/// The checks run after base.DragOver, and effects are OR-ed onto whatever it set; this
		/// node adds nothing unless the drag comes from the ProjectManager source and the basic
		/// license check passes.
		/// </summary>
		public override void DragOver(System.Windows.DragEventArgs e)
		{
			base.DragOver(e);
			if (!e.Data.GetDataPresent("CF_DragSource") || e.Data.GetData("CF_DragSource") as string != "ProjectManager")
			{
				return;
			}
			if (!LMCouple.CheckLicense(LicenseType.Basic, false))
			{
				return;
			}
			IBaseElement[] domainElements = DragDropHelper.GetDomainElements(e.Data);
			// One dragged type reference offers Link when a new element may be added; returning
			// here skips the copy check below.
			if (domainElements != null && domainElements.Length == 1 && domainElements[0] is ITypeTref)
			{
				using (UserTransactionManager.CreateTransaction("DragOver(ARView)", "DragOver(ARView)", UserTransactionType.ReadOnlyTransaction, false, false))
				{
					if (base.Entity.Elements.CheckAddNew())
					{
						e.Effects |= System.Windows.DragDropEffects.Link;
						return;
					}
				}
			}
			// With Ctrl held, Copy is offered only if every dragged item is a record element and
			// the entity accepts a copy of each.
			if (e.KeyStates.HasFlag(System.Windows.DragDropKeyStates.ControlKey) && domainElements != null && domainElements.Length != 0 && domainElements.All((IBaseElement item) => item is IApplicationRecordElement))
			{
				using (UserTransactionManager.CreateTransaction("DragOver(ARView)", "DragOver(ARView)", UserTransactionType.ReadOnlyTransaction, false, false))
				{
					if ((from item in domainElements
					select item).All((IBaseElement item) => base.Entity.CheckAddRecordElementCopy((IApplicationRecordElement)item)))
					{
						e.Effects |= System.Windows.DragDropEffects.Copy;
					}
				}
			}
		}

		public override void Drop(System.Windows.DragEventArgs e)
		{
			if (!e.Data.GetDataPresent("CF_DragSource") || e.Data.GetData("CF_DragSource") as string != "ProjectManager")
			{
				return;
			}
			if (!ServiceProvider.TryGetService<ILicenseManagement>().CheckLicense(LicenseType.Basic, false))
			{
				return;
			}
			// Ctrl picks the copy path; with Ctrl held, a single dropped type reference is not
			// linked, since the else branch below is then skipped.
			bool isCopy = e.KeyStates.HasFlag(System.Windows.DragDropKeyStates.ControlKey);
			string transactionName = Resources.AddElementsTransaction;
			if (isCopy)
			{
				transactionName = Resources.PasteTransaction;
			}
			// base.Drop runs inside the same undoable transaction, so its changes and the elements
			// added here are undone together.
			using (UserTransactionManager.CreateTransaction("AddApplicationRecordElement(ARView)", transactionName, UserTransactionType.UndoableTransaction, true, false))
			{
				base.Drop(e);
				IBaseElement[] domainElements = DragDropHelper.GetDomainElements(e.Data);
				if (isCopy)
				{
					if (domainElements != null && domainElements.Length != 0)
					{
						if (domainElements.All((IBaseElement item) => item is IApplicationRecordElement))
						{
							foreach (IApplicationRecordElement entity in domainElements.OfType<IApplicationRecordElement>())
							{
								base.Entity.AddRecordElementCopy(entity);
							}
						}
					}
				}
				else if (domainElements != null && domainElements.Length == 1 && domainElements[0] is ITypeTref)
				{
					// The new element is created first and then its TypeTref is set to the dropped
					// type.
					base.Entity.Elements.AddNew(true).TypeTref.Set((ITypeTref)domainElements[0], null, null);
				}
			}
		}

        protected override void MoveDownChild(TreeNode child)
		{
			if (child is ApplicationRecordElementTreeNode applicationRecordElementTreeNode)
			{
				using (UserTransactionManager.CreateTransaction("MoveElement(ARView)", string.Format(Resources.MovingElementDownTransaction, applicationRecordElementTreeNode.Entity.ElementType), UserTransactionType.UndoableTransaction, true, false))
				{
					int index = base.Entity.Elements.IndexOf(applicationRecordElementTreeNode.Entity);
					// Moves only when the element is found and is not last; with three elements,
					// index 2 stays and index 1 goes to 2.
					if (index >= 0 && index < base.Entity.Elements.Count - 1)
					{
						base.Entity.Elements.TryMove(applicationRecordElementTreeNode.Entity, index + 1);
					}
				}
			}
		}

        protected override void MoveUpChild(TreeNode child)
		{
			if (child is ApplicationRecordElementTreeNode applicationRecordElementTreeNode)
			{
				using (UserTransactionManager.CreateTransaction("MoveElement(ARView)", string.Format(Resources.MovingElementUpTransaction, applicationRecordElementTreeNode.Entity.ElementType), UserTransactionType.UndoableTransaction, true, false))
				{
					int index = base.Entity.Elements.IndexOf(applicationRecordElementTreeNode.Entity);
					// Index 0 (already first) and -1 (not found) leave the order unchanged.
					if (index >= 1)
					{
						base.Entity.Elements.TryMove(applicationRecordElementTreeNode.Entity, index - 1);
					}
				}
			}
		}

		protected override void LoadSorting()
		{
			// Iterates a snapshot because Move reorders Children; each node goes to its element's
			// position, so children [B, A] with elements [A, B] become [A, B] after B moves from 0
			// to 1.
			foreach (ApplicationRecordElementTreeNode item in base.Children.OfType<ApplicationRecordElementTreeNode>().ToList())
			{
				int nodeIndex = base.Children.IndexOf(item);
				int elementIndex = base.Entity.Elements.IndexOf(item.Entity);
				base.Children.Move(nodeIndex, elementIndex);
			}
		}
	}
}
