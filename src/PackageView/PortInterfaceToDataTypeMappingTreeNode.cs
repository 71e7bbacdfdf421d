/*
 * Shows a port-interface-to-data-type-mapping entity as a tree node whose children are reference
 * nodes: one for the assigned port interface, if any, and one per referenced data type mapping
 * set. Each child is given a callback that clears the port interface reference or removes its
 * mapping set from the list. Drag and drop from the project manager, with an Adaptive AUTOSAR
 * license check, assigns an interface or adds mapping sets inside user transactions. Sorting puts
 * interface nodes first and mapping set nodes after them, each group ordered by display name.
 */
using torneTec.SystemDesk.Components.ARView.Messages;
using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.PortInterface;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AdaptivePlatform.ApplicationDesign.PortInterface.PortInterfaceToDataTypeMappingSubtypes;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;
using DevExpress.Mvvm.Native;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;

#nullable disable
namespace torneTec.SystemDesk.Components.ARView.PackageView
{
  /// <summary>
  /// Copy is offered from this node's menu, but paste is not.
  /// </summary>
  internal class PortInterfaceToDataTypeMappingTreeNode(
    TreeNode owner,
    IPortInterfaceToDataTypeMapping entity) : ReferrableTreeNode<IPortInterfaceToDataTypeMapping>(owner, entity), ICanBeBatchDeleted<IPortInterfaceToDataTypeMapping>, ICopyPasteContextTreeNode
  {
    protected override void AddChildElement(object entity)
    {
      // The two type checks are independent, so an object that is a port interface reference is
      // added and then also tested as a mapping set.
      if (entity is IPortInterfaceRef portInterfaceRef)
        this.Children.Add(new TypeRefTreeNode<IPortInterfaceRef>(this, portInterfaceRef, new Action<IPortInterfaceRef>(this.RemovePortInterfaceReference)));
      if (!(entity is IDataTypeMappingSet dataTypeMappingSet))
        return;
      this.Children.Add(new TypeRefTreeNode<IDataTypeMappingSet>(this, dataTypeMappingSet, new Action<IDataTypeMappingSet>(this.RemoveDataTypeMappingSetReference)));
    }

    /// <summary>
    /// Only the mapping set list is watched as a collection; a change of the single port interface
    /// reference arrives through EntityPropertyChanged instead.
    /// </summary>
    protected override IEnumerable<INotifyCollectionChanged> GetObservedCollections()
    {
      yield return this.Entity.DataTypeMappingSetRefs;
    }

    protected override IEnumerable<ITreeNode> GetChildren()
    {
      // At most one interface child is produced, and none while the reference is unset.
      if (((IPropertyDescriptor<IPortInterfaceRef>) this.Entity.PortInterfaceRef).Value != null)
        yield return new TypeRefTreeNode<IPortInterfaceRef>(this, ((IPropertyDescriptor<IPortInterfaceRef>) this.Entity.PortInterfaceRef).Value, new Action<IPortInterfaceRef>(this.RemovePortInterfaceReference));
      foreach (IDataTypeMappingSet dataTypeMappingSet in this.Entity.DataTypeMappingSetRefs)
        yield return new TypeRefTreeNode<IDataTypeMappingSet>(this, dataTypeMappingSet, new Action<IDataTypeMappingSet>(this.RemoveDataTypeMappingSetReference));
    }

    public override void SortChildren()
    {
      // Sorting is skipped until children are loaded, since zero or one child has no order to
      // change.
      if (!this.IsLoaded || this.Children == null || this.Children.Count <= 1)
        return;
      // Example: children [MapB, IfaceX, MapA] become [IfaceX, MapA, MapB], with the interface
      // group first and each group in display-name order.
      System.Collections.Generic.List<ITreeNode> portInterfaceNodes = this.Children.Where<ITreeNode>(child => child is TypeRefTreeNode<IPortInterfaceRef>).OrderBy<ITreeNode, string>(child => child.DisplayName).ToList<ITreeNode>();
      System.Collections.Generic.List<ITreeNode> mappingSetNodes = this.Children.Where<ITreeNode>(child => child is TypeRefTreeNode<IDataTypeMappingSet>).OrderBy<ITreeNode, string>(child => child.DisplayName).ToList<ITreeNode>();
      this.Children.Clear();
      portInterfaceNodes.Concat<ITreeNode>(mappingSetNodes).ForEach<ITreeNode>(e => this.Children.Add(e));
      this.ClearSorting();
    }

    protected override System.Collections.Generic.IList<Guid> GetSorting(
      IBaseElement owner)
    {
      // A sorting stored for the owner takes precedence; the fallback builds child ids in the same
      // interface-then-mapping-set order that SortChildren uses.
      IEnumerable<Guid> guids = ARViewPart.GetSorting(owner);
      if (guids == null)
        guids = this.Children.Where<ITreeNode>(child => child is TypeRefTreeNode<IPortInterfaceRef>).OrderBy<ITreeNode, string>(child => child.DisplayName).Select<ITreeNode, Guid>(child => child.Id).Concat<Guid>(this.Children.Where<ITreeNode>(child => child is TypeRefTreeNode<IDataTypeMappingSet>).OrderBy<ITreeNode, string>(child => child.DisplayName).Select<ITreeNode, Guid>(child => child.Id)).ToList<Guid>();
      return guids.ToList<Guid>();
    }

    public bool HasCopyMenu => true;

    public override bool CanCopy => true;

    public bool HasPasteMenu => false;

    protected override void EntityPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Any property other than the port interface reference goes to the base handling; a
      // reference change rebuilds the node's data, but only once it is loaded.
      if (!(e.PropertyName == "PortInterfaceRef"))
        base.EntityPropertyChanged(sender, e);
      else
      {
        if (!this.IsLoaded)
          return;
        this.RefreshData();
      }
    }

    public override void DragOver(DragEventArgs e)
    {
      base.DragOver(e);
      // The Copy effect is offered only for data marked as coming from "ProjectManager", and only
      // when the Adaptive AUTOSAR license check passes.
      if (!e.Data.GetDataPresent("CF_DragSource") || !(e.Data.GetData("CF_DragSource") is string data) || data != "ProjectManager" || !LMCouple.CheckLicense(LicenseType.AdaptiveAutosar, false))
        return;
      IBaseElement[] domainElements = DragDropHelper.GetDomainElements(e.Data);
      // Exactly one service interface or persistency key-value storage interface is the case that
      // can set the port interface reference.
      if (domainElements != null && domainElements.Length == 1 && (domainElements[0] is IServiceInterface || domainElements[0] is IPersistencyKeyValueStorageInterface))
      {
        // The invisible transaction wraps CheckSet, which asks whether the interface could be
        // assigned.
        using (UserTransaction userTransaction = UserTransactionManager.CreateTransaction("DragOver(ARView)", "DragOver(ARView)", UserTransactionType.CommittableInvisible))
        {
          if (this.Entity.PortInterfaceRef.CheckSet((IPortInterfaceRef) domainElements.First<IBaseElement>()))
          {
            // A valid interface sets Copy and returns, so the mapping set test below never runs
            // for it.
            e.Effects |= DragDropEffects.Copy;
            return;
          }
        }
      }
      // Mapping sets are accepted only when every dropped element is one; a mixed selection gets
      // no effect.
      if (domainElements == null || domainElements.Length == 0 || !domainElements.All<IBaseElement>(item => item is IDataTypeMappingSet))
        return;
      using (UserTransactionManager.CreateTransaction("DragOver(ARView)", "DragOver(ARView)", UserTransactionType.CommittableInvisible))
      {
        // A single element that fails CheckAdd leaves the effect unchanged for the whole
        // selection.
        if (!domainElements.All<IBaseElement>(item => this.Entity.DataTypeMappingSetRefs.CheckAdd((IDataTypeMappingSet) item)))
          return;
        e.Effects |= DragDropEffects.Copy;
      }
    }

    public override void Drop(DragEventArgs e)
    {
      // The drop uses the same source-marker and license conditions as DragOver, so an unlicensed
      // or foreign drop does nothing.
      if (!e.Data.GetDataPresent("CF_DragSource") || !(e.Data.GetData("CF_DragSource") is string data) || data != "ProjectManager" || !LMCouple.CheckLicense(LicenseType.AdaptiveAutosar, false))
        return;
      IBaseElement[] domainElements = DragDropHelper.GetDomainElements(e.Data);
      if (domainElements != null && domainElements.Length == 1 && (domainElements[0] is IServiceInterface || domainElements[0] is IPersistencyKeyValueStorageInterface))
      {
        using (UserTransactionManager.CreateTransaction("SetInterface(ARView)", Resources.SetTrefTransaction, UserTransactionType.Committable))
        {
          // An existing assignment is replaced only after the user answers Yes to the question;
          // with no assignment, the reference is set directly.
          if (((IPropertyDescriptor<IPortInterfaceRef>) this.Entity.PortInterfaceRef).Value != null)
          {
            if (ArViewMessages.InterfaceAlreadyAssignedQuestionMessage().Submit().Display().DialogResult == DialogResultCode.Yes)
              this.Entity.PortInterfaceRef.TrySet((IPortInterfaceRef) domainElements[0]);
          }
          else
            this.Entity.PortInterfaceRef.TrySet((IPortInterfaceRef) domainElements[0]);
        }
      }
      if (domainElements != null && domainElements.Length != 0 && domainElements.All<IBaseElement>(item => item is IDataTypeMappingSet))
      {
        using (UserTransaction userTransaction = UserTransactionManager.CreateTransaction("SetDataTypeMappingSet(ARView)", Resources.AddElementsTransaction, UserTransactionType.Committable))
        {
          // All dropped mapping sets are added in one committable transaction.
          foreach (IDataTypeMappingSet entity in domainElements.Cast<IDataTypeMappingSet>())
          {
            // Sets already in the list are skipped, so a set dropped a second time is not
            // referenced twice.
            if (!((IListDescriptor<IDataTypeMappingSet>) this.Entity.DataTypeMappingSetRefs).Contains(entity))
              this.Entity.DataTypeMappingSetRefs.TryAdd(entity);
          }
        }
      }
    }

    internal void RemovePortInterfaceReference(IPortInterfaceRef portInterfaceRef)
    {
      // The argument is ignored; the single port interface reference is cleared whatever value is
      // passed.
      this.Entity.PortInterfaceRef.TrySet((IPortInterfaceRef) null);
    }

    internal void RemoveDataTypeMappingSetReference(
      IDataTypeMappingSet dataTypeMappingSet)
    {
      ((IListDescriptor<IDataTypeMappingSet>) this.Entity.DataTypeMappingSetRefs).TryRemove(dataTypeMappingSet);
    }

    /// <summary>
    /// Explicit implementation that hands the node's entity to batch deletion.
    /// </summary>
    IPortInterfaceToDataTypeMapping ICanBeBatchDeleted<IPortInterfaceToDataTypeMapping>.Entity => this.Entity;
  }
}
