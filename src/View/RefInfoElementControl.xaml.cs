namespace torneTec.SystemDesk.Components.ARView.View
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using DevExpress.Xpf.Grid;
    using DevExpress.Xpf.Grid.Native;
    using DomainModel.Extensions.EntityFoundation.EntityFoundation.Core;
    using DomainModel.EntityFoundation.Core;
    using ARView.Properties;

    /// <summary>
    /// Interaction logic for RefInfoElementControl.xaml
    /// </summary>
    public partial class RefInfoElementControl : UserControl
    { 
        /// <summary>
        /// Loads the XAML for this control, which shows one reference row's view model: the element's
        /// image and link, its role and its child path.
        /// </summary>
        public RefInfoElementControl()
        {
            this.InitializeComponent();
        }

    }
}
