// Stand-in for the DevExpress WPF controls (DevExpress.Xpf.Editors): the base editor and the
// text editor. A text editor shows its EditValue as text; while the view edits its cell, it shows
// a text box instead (its EditCore).
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/editors", "DevExpress.Xpf.Editors")]

namespace DevExpress.Xpf.Editors
{
  public abstract class BaseEdit : Control
  {
    private FrameworkElement shown;

    public FrameworkElement EditCore { get; protected set; }

    /// <summary>The element that the editor draws.</summary>
    protected FrameworkElement Shown
    {
      set
      {
        if (shown != null)
        {
          RemoveVisualChild(shown);
        }
        shown = value;
        AddVisualChild(shown);
        InvalidateMeasure();
      }
    }

    protected override int VisualChildrenCount
    {
      get { return shown != null ? 1 : 0; }
    }

    protected override Visual GetVisualChild(int index)
    {
      return shown;
    }
  }

  public class TextEdit : BaseEdit
  {
    public static readonly DependencyProperty EditValueProperty =
      DependencyProperty.Register("EditValue", typeof(object), typeof(TextEdit));

    private readonly TextBlock display = new TextBlock();

    public TextEdit()
    {
      display.SetBinding(TextBlock.TextProperty, new Binding("EditValue") { Source = this });
      Shown = display;
    }

    public object EditValue
    {
      get { return GetValue(EditValueProperty); }
      set { SetValue(EditValueProperty, value); }
    }

    /// <summary>The text in the text box while editing, otherwise null.</summary>
    internal string EditText
    {
      get { return (EditCore as TextBox)?.Text; }
    }

    public void SelectAll()
    {
      (EditCore as TextBox)?.SelectAll();
    }

    /// <summary>Shows a text box with the text and gives it the keyboard focus once it is loaded.</summary>
    internal void ShowEditCore(string text)
    {
      TextBox textBox = new TextBox { Text = text };
      textBox.Loaded += (sender, e) => textBox.Focus();
      EditCore = textBox;
      Shown = textBox;
    }

    /// <summary>Shows the EditValue as text again.</summary>
    internal void HideEditCore()
    {
      EditCore = null;
      Shown = display;
    }
  }
}
