/*
 * Shows a data prototype's type reference as a tree child and lets the user set it by dropping one
 * type dragged from the ProjectManager. The child node gets RemoveTypeTref as its callback for
 * clearing the reference. A TypeTref change refreshes the node immediately, and the base handler
 * still runs afterwards. The node also offers a copy menu without paste and exposes its entity for
 * batch deletion.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.Core.EntityFoundationHelper.TransactionHelper;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Datatype.AutosarDataPrototypeSubtypes;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;
using System.ComponentModel;

namespace torneTec.SystemDesk.Components.ARView.PackageView
{
  internal class VariableDataPrototypeTreeNode : ReferrableTreeNode<IAutosarDataPrototype>, ICanBeBatchDeleted<IAutosarDataPrototype>, ICopyPasteContextTreeNode
  {
    public VariableDataPrototypeTreeNode(TreeNode owner, IAutosarDataPrototype entity)
      : base(owner, entity)
    {
    }

    /// <summary>
    /// Clears the type reference only while it still equals the given type; any other type leaves
    /// it unchanged.
    /// </summary>
    internal void RemoveTypeTref(ITypeTref typeTref)
    {
      DoAssert.IfArgumentNull<ITypeTref>(typeTref, nameof (typeTref));
      if (this.Entity.TypeTref.Value == typeTref)
        this.Entity.TypeTref.Clear();
    }

    /// <summary>
    /// Yields no child when no type is referenced and exactly one reference node otherwise.
    /// </summary>
    protected override IEnumerable<ITreeNode> GetChildren()
    {
      if (this.Entity.TypeTref.Value != null)
        yield return new TypeRefTreeNode<ITypeTref>(this, this.Entity.TypeTref.Value, new Action<ITypeTref>(this.RemoveTypeTref));
    }

    protected override void AddChildElement(object entity)
    {
      if (!(entity is ITypeTref typeTref))
        return;
      this.Children.Add(new TypeRefTreeNode<ITypeTref>(this, typeTref, new Action<ITypeTref>(this.RemoveTypeTref)));
    }

    /// <summary>
    /// Unlike a deferred refresh, this reloads children right away and then still passes every
    /// change to the base handler.
    /// </summary>
    protected override void EntityPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (this.IsLoaded && e.PropertyName == "TypeTref")
        this.RefreshData();
      base.EntityPropertyChanged(sender, e);
    }

    public override void DragOver(DragEventArgs e)
    {
      base.DragOver(e);
      // Leaves the effects as the base set them unless the drag comes from the ProjectManager and
      // the AUTOSAR license is present.
      if (!e.Data.GetDataPresent("CF_DragSource") || !(e.Data.GetData("CF_DragSource") as string == "ProjectManager") || !LMCouple.CheckLicense(LicenseType.AUTOSAR))
        return;
      IBaseElement[] domainElements = DragDropHelper.GetDomainElements(e.Data);
      // Exactly one element is required, and it must be a type reference. It is cast to
      // IAutosarDataType for the CheckSetTypeTref test.
      if (domainElements == null || domainElements.Length != 1 || !(domainElements[0] is ITypeTref typeTref))
        return;
      using (UserTransactionManager.CreateTransaction("DragOver(ARView)", "DragOver(ARView)"))
      {
        if (!this.Entity.CheckSetTypeTref((IAutosarDataType) typeTref))
          return;
        e.Effects |= DragDropEffects.Copy;
      }
    }

    public override void Drop(DragEventArgs e)
    {
      if (!e.Data.GetDataPresent("CF_DragSource") || !(e.Data.GetData("CF_DragSource") as string == "ProjectManager") || !LMCouple.CheckLicense(LicenseType.AUTOSAR))
        return;
      // base.Drop and the reference update share this one transaction, with base.Drop running
      // first.
      using (UserTransactionManager.CreateTransaction("SetTypeTref(ARView)", Resources.SetTrefTransaction, UserTransactionType.Realtimesteplocked | UserTransactionType.LongTransaction))
      {
        base.Drop(e);
        IBaseElement[] domainElements = DragDropHelper.GetDomainElements(e.Data);
        // Repeats the DragOver checks, including CheckSetTypeTref, so a type that test rejects is
        // never set.
        if (domainElements == null || domainElements.Length != 1 || !(domainElements[0] is ITypeTref typeTref) || !this.Entity.CheckSetTypeTref((IAutosarDataType) typeTref))
          return;
        this.Entity.TypeTref.Set(typeTref);
      }
    }

    public bool HasCopyMenu => true;

    public bool HasPasteMenu => false;

    /// <summary>
    /// Returns the same entity the node wraps, for batch deletion.
    /// </summary>
    IAutosarDataPrototype ICanBeBatchDeleted<IAutosarDataPrototype>.Entity => this.Entity;
  }
}
