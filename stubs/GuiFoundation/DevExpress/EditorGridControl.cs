// Stand-in for the host application's grid control (GuiFoundation.Controls.Editors), which
// derives from the grid of the DevExpress WPF controls.
using DevExpress.Xpf.Grid;

namespace torneTec.SystemDesk.GuiFoundation.Controls.Editors
{
  public class EditorGridControl : GridControl
  {
  }
}
