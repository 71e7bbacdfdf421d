// Stand-in for the host application's WPF dialog framework (torneTec.SystemDesk.DialogFoundationWPF):
// a view is a user control that a view model shows in a window; the progress dialog runs its
// action at once.
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace torneTec.SystemDesk.DialogFoundationWPF.DialogBase
{
  public class BaseView : UserControl { }

  /// <summary>The title and range of a progress dialog; no dialog is drawn here, so none is kept.</summary>
  public class ProgressDialogSettings
  {
    public static ProgressDialogSettings Create(string title, double minimum, int maximum) { return new ProgressDialogSettings(); }

    public static ProgressDialogSettings CreateIndeterminate(string title) { return new ProgressDialogSettings(); }
  }

  public class ProgressDialog
  {
    public static ProgressDialog Current { get; private set; }

    public int ProgressValue { get; set; }

    public static void OpenDialog(ProgressDialogSettings settings) { Current = new ProgressDialog(); }

    public static void PerformAction(Action action, string text = null)
    {
      ReportProgress(text);
      try { action(); }
      finally { Current = null; }
    }

    public static void ReportProgress(string text) { }
  }
}

namespace torneTec.SystemDesk.DialogFoundationWPF.ViewModelBase
{
  using torneTec.SystemDesk.DialogFoundationWPF.DialogBase;

  public abstract class BaseViewModel<TResult, TView> : INotifyPropertyChanged where TView : BaseView, new()
  {
    public event PropertyChangedEventHandler PropertyChanged;

    public int MainModuleNumber { get; set; }
    public int SubModuleNumber { get; set; }
    public int ContextId { get; set; }
    public double DialogWidth { get; set; }
    public double DialogHeight { get; set; }
    public double DialogMinWidth { get; set; }
    public double DialogMinHeight { get; set; }
    public Window Dialog { get; protected set; }
    public abstract string DialogTitle { get; }

    protected virtual bool CanHitCancelButton() { return true; }

    public virtual void BeforeOpeningDialog() { }

    public virtual void BeforeClosingDialog() { }

    protected void OnPropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)); }
  }
}

namespace torneTec.SystemDesk.DialogFoundationWPF.Commands
{
  /// <summary>The host's dialog commands; the plug-in imports the namespace only.</summary>
  public interface IDialogCommand { }
}
