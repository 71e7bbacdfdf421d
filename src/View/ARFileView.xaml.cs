/*
 * Code-behind for the ARFileView markup; the constructor only builds the controls declared there
 * and adds no logic beyond BaseView.
 */
using System.Windows;
using System.Windows.Controls; 
using torneTec.SystemDesk.DialogFoundationWPF.DialogBase;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.DialogFoundationWPF.ViewModelBase;
using System.Windows.Interop;

namespace torneTec.SystemDesk.Components.ARView.View
{
    /// <summary>
    /// Interaction logic for ARFileView.xaml
    /// </summary>
    public partial class ARFileView : BaseView
    {
        public ARFileView()
        {
            InitializeComponent();
        }
    }
}
