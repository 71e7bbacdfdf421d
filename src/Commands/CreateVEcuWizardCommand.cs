/*
 * Enables the create-VEcu wizard from the package view. If exactly one software component type is
 * selected, the system configurator decides for that type; otherwise it decides with its
 * parameterless check. Executing only opens the wizard on the package view model.
 */
using System.Linq;
using torneTec.SystemDesk.Components.BarKeeper;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;

namespace torneTec.SystemDesk.Components.ARView.Commands
{
    #region Using Directives

    #endregion Using Directives

    internal class CreateVEcuWizardCommand : AbstractCommand
    {
        #region Public

        public override bool CanExecute()
        {
            if (ARViewComponent.ARViewPart.PackageViewModel == null)
            {
                return false;
            }

            var elements = ARViewComponent.ARViewPart.PackageViewModel.GetSelectedElements<ISwComponentType>().ToList();
            // With zero or several selected component types, control falls through to the
            // selection-independent check below.
            if (elements.Count() == 1)
            {
                // if exactly one swComponentType is selected
                return SystemConfiguratorComponentAccess.SystemConfigurator.CanCreateVEcu(elements.First());
            }
            return SystemConfiguratorComponentAccess.SystemConfigurator.CanCreateVEcu();
        }

        public override void Execute()
        {
            ARViewComponent.ARViewPart.PackageViewModel.OpenCreateVEcuWizard();
        }

        #endregion Public
    }
}
