// Stand-in for the DevExpress WPF controls (DevExpress.Xpf.Editors): the base editor and the
// text editor. Nothing is drawn; the editor part is whatever control was set as EditCore.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/editors", "DevExpress.Xpf.Editors")]

namespace DevExpress.Xpf.Editors
{
  public abstract class BaseEdit : Control
  {
    public FrameworkElement EditCore { get; protected set; }
  }

  public class TextEdit : BaseEdit
  {
    public void SelectAll()
    {
      (EditCore as TextBox)?.SelectAll();
    }
  }
}
