/*
 * WPF window that shows a tree for an assigned view model. Its Loaded handler strips the minimize
 * and maximize buttons, and Escape or the close button closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls; 
using System.Windows.Input;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.GuiFoundation.Controls.TreeListControl;
using System.Windows.Interop;

namespace torneTec.SystemDesk.Components.ARView
{
    [System.Obsolete("", true)]
    public partial class ARFileViewWindow : Window
    { 
        private const int GWL_STYLE = -16;
        private const int WS_MAXIMIZEBOX = 0x10000;
        private const int WS_MINIMIZEBOX = 0x20000;        

        public IViewModel ViewModel
        {
            set
            {
                if (extendedTreeList1.ViewModel != value)
                {
                    IViewModel oldVM = extendedTreeList1.ViewModel;
                    extendedTreeList1.ViewModel = value;
                    // The old model is disposed only after the tree has switched to the new one,
                    // so the control never shows a disposed model.
                    if (oldVM != null) oldVM.Dispose();
                }
            }
        }

        public ARFileViewWindow()
        { 
            InitializeComponent();
        } 
        private void Window_Loaded(object sender, RoutedEventArgs e)
        { 
            IntPtr hwnd = new WindowInteropHelper(this).Handle;            
            int style = PInvokeHelper.GetWindowLongPtr(hwnd, GWL_STYLE).ToInt32();
            // Clearing just these two style bits hides both caption buttons and keeps every other
            // style flag.
            PInvokeHelper.SetWindowLong(hwnd, GWL_STYLE, style & ~WS_MAXIMIZEBOX & ~WS_MINIMIZEBOX);
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
                // Marking the key handled stops the preview event from reaching child controls.
                e.Handled = true;
            }
        }

        private void buttonClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }       
    }
}
