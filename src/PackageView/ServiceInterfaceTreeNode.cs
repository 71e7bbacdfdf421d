/*
 * Shows a service interface as a tree node whose children are its events, fields, methods and
 * triggers. Users can copy elements of those four kinds into it by paste or by a Ctrl drag from
 * the project manager, or create new ones from a context menu. GetChildren builds the child nodes
 * and GetObservedCollections names the same four collections. AddChildElement maps one added
 * entity to its node type. CanPaste and DragOver run the interface's Check*Copy methods before
 * offering a copy, and Paste and Drop call the matching Add*Copy methods inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.CommonStructure.TriggerDeclaration;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.Services;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;
using torneTec.SystemDesk.GuiFoundation.Services;
using torneTec.SystemDesk.SystemAnalysis;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
  /// <summary>
  /// Entity is the service interface, and every child node is created with this node as its owner.
  /// </summary>
  internal class ServiceInterfaceTreeNode : PackageableElementTreeNode<IServiceInterface>
  {
    public ServiceInterfaceTreeNode(TreeNode owner, IServiceInterface entity)
      : base(owner, entity)
    {
    }

    /// <summary>
    /// Always true; CanPaste separately decides from the clipboard content whether a paste is
    /// possible.
    /// </summary>
    public override bool HasPasteMenu => true;

    public override bool CanPaste
    {
      get
      {
        IDictionary<Guid, DomainModel.EntityFoundation.Core.IBaseElement> clipboardElements = ServiceProvider.TryGetService<IProjectClipboardService>()
          .GetData();
        // True only if the clipboard holds at least one element, every element is an event, field,
        // method or trigger, and each passes its kind's Check*Copy on this interface. Example: a
        // field together with an element of any other type gives false from the type test alone,
        // and an empty dictionary gives false from the count.
        return clipboardElements != null && clipboardElements.Count >= 1 && clipboardElements.Values.All(item => ((item as IVariableDataPrototype) != null || (item as IField) != null || (item as IClientServerOperation) != null) || (item as ITrigger) != null) && clipboardElements.Values.OfType<IClientServerOperation>().All(item => Entity.CheckAddMethodCopy(item)) && clipboardElements.Values.OfType<IVariableDataPrototype>().All(item => Entity.CheckAddEventCopy(item)) && clipboardElements.Values.OfType<IField>().All(item => Entity.CheckAddFieldCopy(item)) && clipboardElements.Values.OfType<ITrigger>().All(item => Entity.CheckAddTriggerCopy(item));
      }
    }

    /// <summary>
    /// Adds copies grouped by kind (events, fields, methods, then triggers) whatever their
    /// clipboard order, and skips elements of other types. The Check*Copy tests from CanPaste are
    /// not repeated here.
    /// </summary>
    public override void Paste()
    {
      IDictionary<Guid, DomainModel.EntityFoundation.Core.IBaseElement> clipboardElements = ServiceProvider.TryGetService<IProjectClipboardService>()
          .GetData();
      // All copies from one paste are added inside this single Undo transaction.
      using (UserTransactionManager.CreateTransaction("AddElementCopy(ARView)", Properties.Resources.PasteTransaction, Core.Enumerations.UserTransactionType.Undo, true))
      {
        foreach (IVariableDataPrototype item in clipboardElements.Values.OfType<IVariableDataPrototype>())
        {
          Entity.AddEventCopy(item);
        }

        foreach (IField field in clipboardElements.Values.OfType<IField>())
        {
          Entity.AddFieldCopy(field);
        }

        foreach (IClientServerOperation method in clipboardElements.Values.OfType<IClientServerOperation>())
        {
          Entity.AddMethodCopy(method);
        }

        foreach (ITrigger trigger in clipboardElements.Values.OfType<ITrigger>())
        {
          Entity.AddTriggerCopy(trigger);
        }
      }
    }

    /// <summary>
    /// Maps one added entity to a node: methods and triggers get a CopyableIdentifiableTreeNode,
    /// and events and fields share VariableDataPrototypeTreeNode. An entity of any other type adds
    /// no child.
    /// </summary>
    protected override void AddChildElement(object entity)
    {
      if (entity is IClientServerOperation method)
      {
        Children.Add(new CopyableIdentifiableTreeNode(this, method));
      }
      else if (entity is IVariableDataPrototype || entity is IField)
      {
        Children.Add(new VariableDataPrototypeTreeNode(this, (IAutosarDataPrototype)entity));
      }
      else if (entity is ITrigger trigger)
      {
        Children.Add(new CopyableIdentifiableTreeNode(this, trigger));
      }
    }

    /// <summary>
    /// These are the four collections this node watches, matching the kinds that GetChildren lists
    /// and AddChildElement handles.
    /// </summary>
    protected override IEnumerable<INotifyCollectionChanged> GetObservedCollections()
    {
      yield return Entity.Events;
      yield return Entity.Fields;
      yield return Entity.Methods;
      yield return Entity.Triggers;
    }

    /// <summary>
    /// Yields a new node for each element on every enumeration, grouped by kind in the same order
    /// that Paste adds them.
    /// </summary>
    protected override IEnumerable<ITreeNode> GetChildren()
    {
      foreach (IVariableDataPrototype ev in Entity.Events)
      {
        yield return new VariableDataPrototypeTreeNode(this, ev);
      }

      foreach (IField field in Entity.Fields)
      {
        yield return new VariableDataPrototypeTreeNode(this, field);
      }

      foreach (IClientServerOperation method in Entity.Methods)
      {
        yield return new CopyableIdentifiableTreeNode(this, method);
      }

      foreach (ITrigger trigger in Entity.Triggers)
      {
        yield return new CopyableIdentifiableTreeNode(this, trigger);
      }
    }

    /// <summary>
    /// base.DragOver runs first, and this method only ORs Copy into the effects it set, so any
    /// effect the base chose is kept.
    /// </summary>
    public override void DragOver(DragEventArgs e)
    {
      base.DragOver(e);
      // A drag source other than the string ProjectManager, or a failed SystemDeskSdk license
      // check, leaves the effects as the base set them.
      if (!e.Data.GetDataPresent("CF_DragSource") || e.Data.GetData("CF_DragSource") as string != "ProjectManager" || !LMCouple.CheckLicense(LicenseType.SystemDeskSdk))
      {
        return;
      }

      DomainModel.EntityFoundation.Core.IBaseElement[] domainElements = DragDropHelper.GetDomainElements(e.Data);
      // No copy is offered without the Ctrl key, with no elements, or if any element falls outside
      // the four kinds.
      if (!e.KeyStates.HasFlag(DragDropKeyStates.ControlKey) || domainElements == null || domainElements.Length == 0 || !domainElements.All(item => ((item as IVariableDataPrototype) != null || (item as IField) != null || (item as IClientServerOperation) != null) || (item as ITrigger) != null))
      {
        return;
      }

      // This transaction is created without the Undo type that Paste and Drop pass.
      using (UserTransactionManager.CreateTransaction("DragOver(ARView)", "DragOver(ARView)"))
      {
        // Copy is granted only when every kind passes all its checks. A kind missing from the
        // selection passes trivially, because All on an empty set is true.
        if (domainElements.OfType<IVariableDataPrototype>().All(item => Entity.CheckAddEventCopy(item))
          && domainElements.OfType<IField>().All(item => Entity.CheckAddFieldCopy(item))
          && domainElements.OfType<IClientServerOperation>().All(item => Entity.CheckAddMethodCopy(item))
          && domainElements.OfType<ITrigger>().All(item => Entity.CheckAddTriggerCopy(item)))
        {
          e.Effects |= DragDropEffects.Copy;
        }
      }
    }

    /// <summary>
    /// Unlike DragOver, Drop does not call base. It also repeats only the type test, not the
    /// Check*Copy tests, before adding copies in the same kind order as Paste.
    /// </summary>
    public override void Drop(DragEventArgs e)
    {
      if (!e.Data.GetDataPresent("CF_DragSource") || e.Data.GetData("CF_DragSource") as string != "ProjectManager" || !LMCouple.CheckLicense(LicenseType.SystemDeskSdk))
      {
        return;
      }

      // The transaction opens before the elements are read, so the early return below also leaves
      // through the using block.
      using (UserTransactionManager.CreateTransaction("AddElement(ARView)", Properties.Resources.PasteTransaction, Core.Enumerations.UserTransactionType.Undo, true))
      {
        DomainModel.EntityFoundation.Core.IBaseElement[] domainElements = DragDropHelper.GetDomainElements(e.Data);
        // With no elements or no Ctrl key, the drop is marked handled and nothing is added.
        if (domainElements == null || domainElements.Length == 0 || !e.KeyStates.HasFlag(DragDropKeyStates.ControlKey))
        {
          e.Handled = true;
          return;
        }

        if (domainElements.All(item => ((item as IVariableDataPrototype) != null || (item as IField) != null || (item as IClientServerOperation) != null) || (item as ITrigger) != null))
        {
          foreach (IVariableDataPrototype item in domainElements.OfType<IVariableDataPrototype>())
          {
            Entity.AddEventCopy(item);
          }

          foreach (IField field in domainElements.OfType<IField>())
          {
            Entity.AddFieldCopy(field);
          }

          foreach (IClientServerOperation method in domainElements.OfType<IClientServerOperation>())
          {
            Entity.AddMethodCopy(method);
          }

          foreach (ITrigger trigger in domainElements.OfType<ITrigger>())
          {
            Entity.AddTriggerCopy(trigger);
          }
        }
        else
        {
          // If any element is outside the four kinds, nothing is added, not even the valid
          // elements, and the drop is only marked handled.
          e.Handled = true;
        }
      }
    }

    /// <summary>
    /// Puts a New submenu at index 0, above the items the base added, with Event, Field, Method and
    /// Trigger entries in that order.
    /// </summary>
    public override void ModifyContextMenu(System.Windows.Controls.ItemCollection contextMenuItems)
    {
      base.ModifyContextMenu(contextMenuItems);

      var newMenu = MenuHelper.InsertMenuItem(contextMenuItems, 0, Properties.Resources.New);
      AddMenuItem(newMenu.Items, Properties.Resources.Event, AddEvent, null);
      AddMenuItem(newMenu.Items, Properties.Resources.Field, AddField, null);
      AddMenuItem(newMenu.Items, Properties.Resources.Method, AddMethod, null);
      AddMenuItem(newMenu.Items, Properties.Resources.Trigger, AddTrigger, null);
    }

    /// <summary>
    /// Each Add* action creates one element in its collection with default components and returns
    /// it, and the attribute names the type created.
    /// </summary>
    [NewElementAction(typeof(IVariableDataPrototype))]
    private object AddEvent()
    {
      return Entity.Events.AddNew(createDefaultComponents: true);
    }

    [NewElementAction(typeof(IField))]
    private object AddField()
    {
      return Entity.Fields.AddNew(createDefaultComponents: true);
    }

    [NewElementAction(typeof(IClientServerOperation))]
    private object AddMethod()
    {
      return Entity.Methods.AddNew(createDefaultComponents: true);
    }

    [NewElementAction(typeof(ITrigger))]
    private object AddTrigger()
    {
      return Entity.Triggers.AddNew(createDefaultComponents: true);
    }
  }
}
