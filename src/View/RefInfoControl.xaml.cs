namespace torneTec.SystemDesk.Components.ARView.View
{
    using System.Windows;
    using System.Windows.Controls;
    using DevExpress.Xpf.Grid;
    using torneTec.SystemDesk.Core;
    using torneTec.SystemDesk.DomainModel.AUTOSAR.AUTOSARTemplates.SystemTemplate.SystemMapping.SoftwareMapping;
    using DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
    using DomainModel.EntityFoundation.Core;
    using DomainModel.Extensions.DiagramEditorExtension.DiagramEditorExtension;
    using DomainModel.Extensions.EntityFoundation.EntityFoundation.Core;
    using ARView.Properties;

    /// <summary>
    ///     Interaction logic for RefInfoControl.xaml
    /// </summary>

    public partial class RefInfoControl : UserControl
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="RefInfoControl"/> class.
        /// </summary>
        public RefInfoControl()
        {
            // Creates the navigation bar, the two reference tabs and the status bar of the XAML.
            this.InitializeComponent();
        }
    }

}
