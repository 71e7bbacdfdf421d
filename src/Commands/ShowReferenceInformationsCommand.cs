/*
 * Shows reference information for each selected referrable element in the package view, calling
 * the view part once per element.
 */
using System.Linq;
using torneTec.SystemDesk.Components.BarKeeper;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;

namespace torneTec.SystemDesk.Components.ARView.Commands
{
    #region Using Directives

    #endregion Using Directives

    internal class ShowReferenceInformationsCommand : AbstractCommand
    {
        #region Public

        public override bool CanExecute()
        {
            // All returns true for an empty sequence, so with nothing selected the command stays
            // enabled and Execute loops zero times.
            return ARViewComponent.ARViewPart.PackageViewModel != null && ARViewComponent.ARViewPart.PackageViewModel.GetSelectedElements().All(e => e is IReferrable);
        }

        public override void Execute()
        {
            foreach (var element in ARViewComponent.ARViewPart.PackageViewModel.GetSelectedElements<IReferrable>())
            {
                ARViewComponent.ARViewPart.ShowReferenceInformation(element);
            }
        }

        #endregion Public
    }
}
