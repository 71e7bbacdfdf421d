// Stand-in for the DevExpress WPF controls (DevExpress.Xpf.Bars): the bar items that the
// plug-in looks up by key.
namespace DevExpress.Xpf.Bars
{
  public class BarCheckItem
  {
    public bool? IsChecked { get; set; }
  }

  public class BarEditItem
  {
  }
}
