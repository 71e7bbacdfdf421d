/*
 * Offers the create-executable dialog only under a Developer license for a writable active
 * project. The package view must have exactly one selected element, and it must be a project, an
 * AR package or a composition type. Execute opens that dialog through the package view model.
 */
using torneTec.SystemDesk.Components.BarKeeper;
using System.Linq;
using torneTec.SystemDesk.DomainModel.EntityFoundation;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
using torneTec.SystemDesk.Core;

namespace torneTec.SystemDesk.Components.ARView.Commands
{
    public class CreateExecutablesCommand : AbstractCommand
    {
        public override bool CanExecute()
        {
            // || short-circuits, so CheckIsWriteable is called only after ActiveProject is known
            // to be non-null.
            if (!LMCouple.CheckLicense(LicenseType.Developer, false) ||
                ProjectManagerComponentAccess.ProjectManager.ActiveProject == null ||
                (!ProjectManagerComponentAccess.ProjectManager.ActiveProject.CheckIsWriteable()))
            {
                return false;
            }

            if (ARViewComponent.ARViewPart.PackageViewModel == null)
            {
                return false;
            }

            // Zero or several selected elements disable the command.
            if (ARViewComponent.ARViewPart.PackageViewModel.GetSelectedElements().Count() != 1)
            {
                return false;
            }

            // The count check above guarantees one element here, so FirstOrDefault returns it
            // rather than null.
            var selectedElement = ARViewComponent.ARViewPart.PackageViewModel.GetSelectedElements().FirstOrDefault();
            return (selectedElement is IProject) ||
                   (selectedElement is IARPackage) ||
                   (selectedElement is ICompositionSwComponentType);
        }

        public override void Execute()
        {
            // Execute repeats the view model null check, so a null view model makes it do nothing.
            if (ARViewComponent.ARViewPart.PackageViewModel != null)
            {
                ARViewComponent.ARViewPart.PackageViewModel.OpenCreateExecutableDialog();
            }
        }
    }
}
