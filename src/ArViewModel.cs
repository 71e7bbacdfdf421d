/*
 * Abstract base for AR view models; one static flag is shared by all of them.
 */
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;


namespace torneTec.SystemDesk.Components.ARView
{
    internal abstract class ArViewModel : ViewModel
    {
        #region Properties

        internal static bool ShowTypeInfo { get; set; }

        #endregion
    }
}
