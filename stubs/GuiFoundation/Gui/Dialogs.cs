// Stand-in for the host application's dialog base classes (torneTec.SystemDesk.GuiFoundation.Controls.Dialogs
// and .ViewModels.Dialogs): a view is a user control that a view model shows in a window.
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace torneTec.SystemDesk.GuiFoundation.Controls.Dialogs
{
  public class BaseView : UserControl { }
}

namespace torneTec.SystemDesk.GuiFoundation.ViewModels.Dialogs
{
  using torneTec.SystemDesk.GuiFoundation.Controls.Dialogs;

  public abstract class BaseViewModel<TView> : INotifyPropertyChanged where TView : BaseView, new()
  {
    public event PropertyChangedEventHandler PropertyChanged;

    public double DialogMinHeight { get; set; }
    public Window Dialog { get; protected set; }
    public abstract string DialogTitle { get; }

    public virtual void BeforeOpeningDialog() { }
  }
}
