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
        /// Loads the XAML for this control, whose root is an empty grid.
        /// </summary>
        public RefInfoElementControl()
        {
            this.InitializeComponent();
        }

    }
}
