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

  public class ProgressDialogSettings
  {
    public string Title { get; private set; }
    public int Maximum { get; private set; }

    public static ProgressDialogSettings Create(string title, double minimum, int maximum) { return new ProgressDialogSettings { Title = title, Maximum = maximum }; }

    public static ProgressDialogSettings CreateIndeterminate(string title) { return new ProgressDialogSettings { Title = title }; }
  }

  public class ProgressDialog
  {
    public static ProgressDialog Current { get; private set; }

    public ProgressDialogSettings Settings { get; private set; }
    public int ProgressValue { get; set; }
    public string ProgressText { get; private set; }

    public static void OpenDialog(ProgressDialogSettings settings) { Current = new ProgressDialog { Settings = settings }; }

    public static void PerformAction(Action action, string text = null)
    {
      ReportProgress(text);
      try { action(); }
      finally { Current = null; }
    }

    public static void ReportProgress(string text) { if (Current != null) Current.ProgressText = text; }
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
