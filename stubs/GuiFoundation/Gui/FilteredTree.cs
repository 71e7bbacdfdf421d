// Stand-in for the host application's element selection dialog (torneTec.SystemDesk.GuiFoundation.Controls.FilteredTreeControl,
// DomainDialogs ... SelectionDialog): a tree of element view models that a selection view model fills;
// the dialog is accepted with what the view model has selected.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.GuiFoundation.Controls.FilteredTreeControl;

namespace torneTec.SystemDesk.GuiFoundation.Controls.FilteredTreeControl
{
  public enum SelectionMode { SingleSelection, MultipleWithoutChildrenAutomaticSelection }
}

namespace torneTec.SystemDesk.GuiFoundation.Controls.FilteredTreeControl.ViewModels
{
  public interface ITreeElementViewModel
  {
    ITreeElementViewModel Owner { get; set; }
    ObservableCollection<ITreeElementViewModel> Children { get; }
    bool HasChildren { get; }
    bool IsExpanded { get; set; }
    bool IsSelected { get; set; }
    void SelectAllChildren(bool select);
  }

  public class TreeElementViewModel : ITreeElementViewModel
  {
    public ITreeElementViewModel Owner { get; set; }
    public ObservableCollection<ITreeElementViewModel> Children { get; } = new ObservableCollection<ITreeElementViewModel>();
    public bool HasChildren => Children.Count > 0;
    public bool IsExpanded { get; set; }
    public bool IsSelected { get; set; }
    public virtual string DisplayName { get; protected set; }
    public virtual string ToolTip { get; set; }
    public virtual ImageSource Icon { get; protected set; }

    public void SelectAllChildren(bool select)
    {
      foreach (ITreeElementViewModel child in Children)
      {
        child.IsSelected = select;
        child.SelectAllChildren(select);
      }
    }
  }

  public class BaseElementTreeElementViewModel : TreeElementViewModel
  {
    public BaseElementTreeElementViewModel(IBaseElement element) { Element = element; }

    public IBaseElement Element { get; set; }
  }

  public class ReferrableTreeElementViewModel : BaseElementTreeElementViewModel
  {
    public ReferrableTreeElementViewModel(IBaseElement element) : base(element) { }
  }

  public class FilteredTreeViewModel
  {
    private ITreeElementViewModel focusedElement;

    public SelectionMode SelectionMode { get; set; }
    public ObservableCollection<ITreeElementViewModel> Elements { get; } = new ObservableCollection<ITreeElementViewModel>();
    public bool IsExpanded { get; set; }

    /// <summary>The focused element; as in the tree, focusing an element selects it.</summary>
    public ITreeElementViewModel FocusedElement
    {
      get { return focusedElement; }
      set
      {
        focusedElement = value;
        if (value != null)
          value.IsSelected = true;
      }
    }

    public IEnumerable<ITreeElementViewModel> SelectedTreeElements => Flatten(Elements).Where(element => element.IsSelected);

    /// <summary>Adds a view model for each element.</summary>
    public void CreateTreeByOwner(IEnumerable<IBaseElement> elements)
    {
      foreach (IBaseElement element in elements)
        Elements.Add(new ReferrableTreeElementViewModel(element));
    }

    private static IEnumerable<ITreeElementViewModel> Flatten(IEnumerable<ITreeElementViewModel> elements)
    {
      return elements.SelectMany(element => new[] { element }.Concat(Flatten(element.Children)));
    }
  }
}

namespace torneTec.SystemDesk.GuiFoundation.Helper.Dialogs
{
  public class SelectionDialogConfiguration
  {
    public IBaseElement RootElement { get; set; }
    public bool IsExpanded { get; set; }
    public SelectionMode SelectionMode { get; set; }
    public bool ShowPropertyView { get; set; }
    public string DialogTitle { get; set; }
    public string HeaderInfoText { get; set; }
  }
}

namespace torneTec.SystemDesk.DomainDialogs.EntityFoundation.Dialogs.SelectionDialog
{
  using torneTec.SystemDesk.GuiFoundation.Controls.FilteredTreeControl.ViewModels;

  /// <summary>A selection dialog's view model: a subclass fills the tree for the root element.</summary>
  public abstract class CustomSelectionViewModel
  {
    public FilteredTreeViewModel FilteredTreeViewModel { get; } = new FilteredTreeViewModel();
    public string DialogTitle { get; set; }

    protected abstract void CreateTree(IBaseElement owner);

    protected virtual bool CanHitOkButton() { return true; }

    /// <summary>The dialog fills the tree for its root element; the user accepts with OK where OK can be hit.</summary>
    internal bool Accept(IBaseElement root)
    {
      CreateTree(root);
      return CanHitOkButton();
    }

    public IEnumerable<T> GetSelectedElements<T>()
    {
      return FilteredTreeViewModel.SelectedTreeElements.OfType<BaseElementTreeElementViewModel>().Select(element => element.Element).OfType<T>();
    }
  }
}
