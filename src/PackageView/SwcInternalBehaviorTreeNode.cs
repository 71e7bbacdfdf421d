/*
 * Shows an internal behavior as a tree node whose children are the implementations that reference
 * this behavior, followed by its runnables. Runnable additions arrive through the observed
 * runnable collection, while any change to an implementation's behavior reference triggers a full
 * refresh of the node. Clipboard paste and Ctrl-drag copy runnables into the behavior, and
 * dragging implementations from the project manager links them here. The context menu creates
 * runnables or implementations, starts an A2L variable import and creates internal init values,
 * each inside its own user transaction.
 */
using torneTec.SystemDesk.Components.ARView.Properties;
using torneTec.SystemDesk.Components.VariableDescriptionServices;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainDialogs.EntityFoundation.Gui.DevEx.GridControl.ContextMenuServices;
using torneTec.SystemDesk.DomainDialogs.EntityFoundation.Gui.DevEx.GridControl.CopyPaste.Batch;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcImplementation;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.SwcInternalBehavior;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.EntityFoundation.EntityDescriptors;
using torneTec.SystemDesk.DomainModel.Services;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using torneTec.SystemDesk.GuiFoundation.Helper;
using DevExpress.Mvvm.Native;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace torneTec.SystemDesk.Components.ARView.PackageView {
  /// <summary>
  /// Implements both the batch-delete and copy-paste node contracts, so both copy and paste menus
  /// are always shown for this node.
  /// </summary>
  internal class SwcInternalBehaviorTreeNode: ReferrableTreeNode<ISwcInternalBehavior>, ICanBeBatchDeleted<ISwcInternalBehavior>, ICopyPasteContextTreeNode {
    public SwcInternalBehaviorTreeNode(ITreeNode owner, ISwcInternalBehavior entity): base(owner, entity) {
    }

    public bool HasCopyMenu { get => true; }

    public bool HasPasteMenu { get => true; }

    /// <summary>
    /// True only when the clipboard holds at least one element and every element is a runnable that
    /// CheckAddRunnableCopy accepts. A clipboard mixing runnables with anything else disables
    /// paste, even though Paste itself would skip the non-runnables. The checks run inside an
    /// invisible transaction that is disposed before the result is used.
    /// </summary>
    public override bool CanPaste {
      get {
        IDictionary<Guid, IBaseElement> data = ServiceProvider.TryGetService<IProjectClipboardService>().GetData();
        if (data == null || data.Count < 1) {
          return false;
        }
        using (UserTransaction transaction = UserTransactionManager.CreateTransaction("CompatibilityCheck(ARView)", Resources.CompatibilityCheck, UserTransactionType.Invisible)) {
          if (data.Values.All(item => item is IRunnableEntity && this.Entity.CheckAddRunnableCopy((IRunnableEntity)item))) {
            return true;
          }
        }
        return false;
      }
    }

    /// <summary>
    /// Copies only the runnable values and silently skips other clipboard elements; all copies are
    /// made within one transactional user transaction.
    /// </summary>
    public override void Paste() {
      IDictionary<Guid, IBaseElement> data = ServiceProvider.TryGetService<IProjectClipboardService>().GetData();
      if (data == null || data.Count < 1) {
        return;
      }
      using (UserTransactionManager.CreateTransaction("AddElementCopy(ARView)", Resources.PasteTransaction, UserTransactionType.Transactional)) {
        foreach (IRunnableEntity item in data.Where(item => item.Value is IRunnableEntity).Select(item => (IRunnableEntity)item.Value)) {
          this.Entity.AddRunnableCopy(item);
        }
      }
    }

    public override void ConnectEvents() {
      base.ConnectEvents();
      // An implementation anywhere in the model can point its behavior reference at this
      // behavior, so the static descriptor of that reference is observed.
      SwcImplementationStatic.BehaviorRef.PropertyChanged += this.BehaviorRefOnPropertyChanged;
    }

    public override void DisconnectEvents() {
      // Detached before the base disconnects, so the static event no longer holds this node.
      SwcImplementationStatic.BehaviorRef.PropertyChanged -= this.BehaviorRefOnPropertyChanged;
      base.DisconnectEvents();
    }

    /// <summary>
    /// Any change to any implementation's behavior reference reloads this node, whether or not it
    /// involves this behavior.
    /// </summary>
    private void BehaviorRefOnPropertyChanged(object sender, PropertyChangedEventArgs e) => this.RefreshData();

    /// <summary>
    /// Only runnables and implementations get child nodes; entities of any other type are ignored
    /// here.
    /// </summary>
    protected override void AddChildElement(object entity) {
      if (entity is IRunnableEntity runnableEntity) {
        this.Children.Add(new RunnableEntityTreeNode(this, runnableEntity));
      } else if (entity is ISwcImplementation swcImplementation) {
        this.Children.Add(new MappedSwcImplementationTreeNode(this, swcImplementation));
      }
    }

    /// <summary>
    /// Only the runnable collection is watched, so implementation mappings become visible through
    /// the behavior-reference handler instead.
    /// </summary>
    protected override IEnumerable<INotifyCollectionChanged> GetObservedCollections() {
      yield return this.Entity.Runnables;
    }

    /// <summary>
    /// Yields implementations before runnables, matching the grouping that SortChildren and
    /// GetSorting keep.
    /// </summary>
    protected override IEnumerable<ITreeNode> GetChildren() {
      foreach (var swcImplementation in this.Entity.Implementations) {
        yield return new MappedSwcImplementationTreeNode(this, swcImplementation);
      }
      foreach (var runnable in this.Entity.Runnables) {
        yield return new RunnableEntityTreeNode(this, runnable);
      }
    }

    /// <summary>
    /// Rebuilds the child list as implementations by display name followed by runnables by display
    /// name. For example, [Run B, Impl Z, Run A] becomes [Impl Z, Run A, Run B]. Nothing happens
    /// when the node is not loaded or has fewer than two children. Afterwards ClearSorting is
    /// called, so this name-based order replaces any stored order.
    /// </summary>
    public override void SortChildren() {
      if (this.IsLoaded && this.Children != null && this.Children.Count > 1) {
        var mappedImplementations = this.Children.Where(child => child is MappedSwcImplementationTreeNode).OrderBy(child => child.DisplayName).ToList();
        var runnableEntities = this.Children.Where(child => child is RunnableEntityTreeNode).OrderBy(child => child.DisplayName).ToList();
        this.Children.Clear();
        mappedImplementations.Concat(runnableEntities).ForEach(e => this.Children.Add(e));
        this.ClearSorting();
      }
    }

    /// <summary>
    /// Uses the order stored by ARViewPart for the owner when there is one; otherwise builds the
    /// same grouped name order as SortChildren, as child ids. The result is always returned as a
    /// new list.
    /// </summary>
    protected override IList<Guid> GetSorting(IBaseElement owner) {
      var sorting = ARViewPart.GetSorting(owner);
      if (sorting == null) {
        var mappedImplementationsOrder = this.Children.Where(child => child is MappedSwcImplementationTreeNode).OrderBy(child => child.DisplayName).Select(child => child.Id);
        var runnableEntitiesOrder = this.Children.Where(child => child is RunnableEntityTreeNode).OrderBy(child => child.DisplayName).Select(child => child.Id);
        sorting = mappedImplementationsOrder.Concat(runnableEntitiesOrder).ToList();
      }
      return sorting.ToList();
    }

    /// <summary>
    /// Inserts the New submenu, the Import submenu, the init-values item and a separator at fixed
    /// positions 0 to 3, ahead of the base items. Only the implementation entry has an enable
    /// check.
    /// </summary>
    public override void ModifyContextMenu(System.Windows.Controls.ItemCollection contextMenuItems) {
      base.ModifyContextMenu(contextMenuItems);
      var newMenu = MenuHelper.InsertMenuItem(contextMenuItems, 0, Resources.New);
      this.AddMenuItem(newMenu.Items, Resources.RunnableEntity, this.AddNewRunnable, null);
      this.AddMenuItem(newMenu.Items, Resources.SwcImplementation, this.AddNewImplementation, this.CheckAddNewImplementation);
      MenuHelper.AddMenuItem(MenuHelper.InsertMenuItem(contextMenuItems, 1, Resources.Import).Items, Resources.VariableDesc_Import, this.StartVariableImport, ContextMenuIcons.ImportA2L);
      MenuHelper.InsertMenuItem(contextMenuItems, 2, Resources.CreateInternalInitValues, this.CreateInternalInitValues);
      MenuHelper.InsertSeparator(contextMenuItems, 3);
    }

    /// <summary>
    /// Handled is set only after the import call returns and its transaction has been disposed.
    /// </summary>
    private void StartVariableImport(object sender, RoutedEventArgs e) {
      using (UserTransactionManager.CreateTransaction("StartVariableImport", Resources.ImportVariablesTransaction, UserTransactionType.Transactional, false)) {
        VariableDescriptionServicesComponentAccess.VariableDescriptionServices.ImportA2LFileInteractive(this.Entity);
      }
      e.Handled = true;
    }

    /// <summary>
    /// Creates init values for compound primitive parameters of this behavior within one user
    /// transaction.
    /// </summary>
    private void CreateInternalInitValues(object sender, RoutedEventArgs e) {
      using (UserTransactionManager.CreateTransaction("CreateInternalInitValues", Resources.CreateInternalInitValuesTransaction)) {
        this.Entity.CreateInternalInitValuesForCompoundPrimitiveParameters();
      }
      e.Handled = true;
    }

    /// <summary>
    /// The new implementation is created in the behavior's owning package, not under the behavior.
    /// Setting its behavior reference is what maps it here, and that reference change makes this
    /// node refresh.
    /// </summary>
    private object AddNewImplementation() {
      var result = this.Entity.OwningPackage.Elements.AddNewSwcImplementation();
      result.BehaviorRef.Set(this.Entity);
      return result;
    }

    private ElementCheckResult CheckAddNewImplementation() => this.Entity.OwningPackage.Elements.CheckAddNewSwcImplementation();

    /// <summary>
    /// Reacts only to drags from the project manager when the ArAdvanced license check passes. Link
    /// is offered when every item is an implementation that is not already mapped here and shares
    /// this behavior's AUTOSAR root.
    /// </summary>
    public override void DragOver(DragEventArgs e) {
      base.DragOver(e);
      if (e.Data.GetDataPresent("CF_DragSource") && e.Data.GetData("CF_DragSource") as string == "ProjectManager") {
        if (!LMCouple.CheckLicense(LicenseType.ArAdvanced)) {
          return;
        }
        var items = DragDropHelper.GetDomainElements(e.Data);
        if (items != null && items.Any()) {
          using (UserTransactionManager.CreateTransaction("DragOver(ARView)", "DragOver(ARView)", UserTransactionType.Invisible)) {
            if (items.All(item => item is ISwcImplementation swcImplementation && !this.Entity.Implementations.Contains(swcImplementation) && swcImplementation.RootAutosar == this.Entity.RootAutosar)) {
              e.Effects = DragDropEffects.Link;
            }
          }
        }
        // With Ctrl held and only runnables dragged, Copy is added to the effects when each
        // runnable may be copied here.
        if ((e.KeyStates & DragDropKeyStates.ControlKey) == DragDropKeyStates.ControlKey && items != null && items.Any() && items.All(item => item is IRunnableEntity)) {
          using (UserTransactionManager.CreateTransaction("DragOver(ARView)", "DragOver(ARView)", UserTransactionType.Invisible)) {
            if (items.All(item => this.Entity.CheckAddRunnableCopy((IRunnableEntity)item))) {
              e.Effects |= DragDropEffects.Copy;
            }
          }
        }
      }
    }

    /// <summary>
    /// Implementations already mapped to another behavior are re-linked only after the user answers
    /// Yes to a confirmation message; unmapped ones are linked at once, and those already mapped
    /// here are skipped. Runnable copies are added only with Ctrl held and only when every dropped
    /// item is a copyable runnable. This branch returns before Handled is set.
    /// </summary>
    public override void Drop(DragEventArgs e) {
      if (e.Data.GetDataPresent("CF_DragSource") && e.Data.GetData("CF_DragSource") as string == "ProjectManager") {
        if (!LMCouple.CheckLicense(LicenseType.ArAdvanced)) {
          return;
        }
        using (UserTransactionManager.CreateTransaction("SetBehaviorRef(ARView)", Resources.SetTrefTransaction, UserTransactionType.Transactional, false)) {
          var items = DragDropHelper.GetDomainElements(e.Data);
          if (items != null && items.Any()) {
            foreach (var swcImplementation in items.Where(item => item is ISwcImplementation).Select(item => (ISwcImplementation)item)) {
              if (!this.Entity.Implementations.Contains(swcImplementation)) {
                if (swcImplementation.BehaviorRef.Value != null) {
                  if (Messages.ArViewMessages.ImplementationAlreadyMappedMessage(swcImplementation.ShortName.Value, swcImplementation.BehaviorRef.Value.ShortName.Value, this.Entity.ShortName.Value).Submit().Display().DialogResult == DialogResultCode.Yes) {
                    swcImplementation.BehaviorRef.Set(this.Entity);
                  }
                } else {
                  swcImplementation.BehaviorRef.Set(this.Entity);
                }
              }
            }
          }
          if ((e.KeyStates & DragDropKeyStates.ControlKey) == DragDropKeyStates.ControlKey && items != null && items.Any() && items.All(item => item is IRunnableEntity runnableEntity && this.Entity.CheckAddRunnableCopy(runnableEntity))) {
            foreach (var item in items.OfType<IRunnableEntity>()) {
              this.Entity.AddRunnableCopy(item);
            }
            return;
          }
          e.Handled = true;
        }
      }
    }

    /// <summary>
    /// Gives the batch-delete interface the same entity the tree node wraps.
    /// </summary>
    ISwcInternalBehavior ICanBeBatchDeleted<ISwcInternalBehavior>.Entity => this.Entity;

    /// <summary>
    /// The new runnable lands in the observed runnable collection, so its child node comes from
    /// AddChildElement rather than from this method.
    /// </summary>
    private object AddNewRunnable() {
      return this.Entity.Runnables.AddNew();
    }
  }
}
