// Stand-in for the DevExpress WPF controls (DevExpress.Xpf.Bars): the bar items that the
// plug-in looks up by key.
namespace DevExpress.Xpf.Bars
{
  /// <summary>A check item of the ribbon; it starts unchecked.</summary>
  public class BarCheckItem
  {
    public bool? IsChecked { get; set; } = false;
  }

  public class BarEditItem
  {
  }
}
