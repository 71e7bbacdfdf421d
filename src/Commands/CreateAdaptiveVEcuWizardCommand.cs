using System.Linq;
using torneTec.SystemDesk.Components.BarKeeper;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;

namespace torneTec.SystemDesk.Components.ARView.Commands
{
    /// <summary>
    /// Create AdaptiveVEcu command
    /// </summary>
    internal class CreateAdaptiveVEcuWizardCommand : AbstractCommand
    {
        /// <summary>
        /// Returns whether the command can execute
        /// </summary>
        public override bool CanExecute()
        {
            if (ARViewComponent.ARViewPart.PackageViewModel == null)
            {
                return false;
            }

            // A single selected composition is checked first. Otherwise a single selected
            // component of any kind is checked.
            var selectedCompositions = ARViewComponent.ARViewPart.PackageViewModel.GetSelectedElements<ICompositionSwComponentType>().ToList();
            if (selectedCompositions.Count() == 1)
            {
                return SystemConfiguratorComponentAccess.SystemConfigurator.CanCreateAdaptiveVEcu(selectedCompositions.First());
            }
            var selectedComponents = ARViewComponent.ARViewPart.PackageViewModel.GetSelectedElements<ISwComponentType>().ToList();
            return (selectedComponents.Count() == 1) && SystemConfiguratorComponentAccess.SystemConfigurator.CanCreateAdaptiveVEcu(selectedComponents.First());
        }

        /// <summary>
        /// Executes the create adaptive vEcu wizard command
        /// </summary>
        public override void Execute()
        {
            // Takes the component that CanExecute checked: a single selected composition first,
            // else the first selected ISwComponentType; with nothing selected, First throws.
            var selectedCompositions = ARViewComponent.ARViewPart.PackageViewModel.GetSelectedElements<ICompositionSwComponentType>().ToList();
            var selectedComponent = selectedCompositions.Count == 1 ? selectedCompositions.First() : ARViewComponent.ARViewPart.PackageViewModel.GetSelectedElements<ISwComponentType>().First();
            SystemConfiguratorComponentAccess.SystemConfigurator.OpenCreateAdaptiveVEcuWizard(selectedComponent);
        }
    }
}
