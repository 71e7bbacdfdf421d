/*
 * Enables the port connector wizard only when a package view model exists and, for exactly one
 * globally selected object, the system configurator permits opening the port connector on the
 * composition that object stands for. Execute then hands the work to the package view model.
 */
using System.Linq;
using torneTec.SystemDesk.Components.BarKeeper;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using torneTec.SystemDesk.DomainModel.Diagram;

namespace torneTec.SystemDesk.Components.ARView.Commands
{
    /// <summary>
    /// Connect ports command
    /// </summary>
    internal class ConnectPortsWizardCommand : AbstractCommand
    {
        /// <summary>
        /// Return whether the command can execute
        /// </summary>
        public override bool CanExecute()
        {
            // Starting at true means that no selection, several selected objects, or one object of
            // an unrelated type leave only the package view model test.
            bool result = true;
            if ((ProjectManagerComponentAccess.ProjectManager.GloballySelectedObjects != null) &&
                (ProjectManagerComponentAccess.ProjectManager.GloballySelectedObjects.Length == 1))
            {
                object selectedObject = ProjectManagerComponentAccess.ProjectManager.GloballySelectedObjects.First();

                ICompositionSwComponentType compositionSwComponentType = selectedObject as ICompositionSwComponentType;
                IRootSwCompositionPrototype rootCompositionPrototype = selectedObject as IRootSwCompositionPrototype;
                IGraphicalCompositionDiagram diagram = selectedObject as IGraphicalCompositionDiagram;

                if (rootCompositionPrototype != null)
                {
                    // A root prototype is replaced by its type. If that type is not a composition,
                    // the variable becomes null and result stays true.
                    compositionSwComponentType = rootCompositionPrototype.GetPrototypeType() as ICompositionSwComponentType;
                }
                if (compositionSwComponentType != null)
                {
                    result = SystemConfiguratorComponentAccess.SystemConfigurator.MayOpenPortConnector(compositionSwComponentType);
                }
                if (diagram != null)
                {
                    // For a diagram the check uses its Composition, and this assignment overwrites
                    // any result set just above.
                    result = SystemConfiguratorComponentAccess.SystemConfigurator.MayOpenPortConnector(diagram.Composition);
                }
            }
            // Both conditions must hold. The non-short-circuit & also evaluates result when the
            // view model is null.
            return (ARViewComponent.ARViewPart.PackageViewModel != null) & result;
        }
        /// <summary>
        /// Exeutes the ConnectPorts command
        /// </summary>
        public override void Execute()
        {
            ARViewComponent.ARViewPart.PackageViewModel.OpenPortConnectorWizard();
        }
    }
}
