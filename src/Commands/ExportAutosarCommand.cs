/*
 * Exports the package-view selection through the AUTOSAR serializer's user-driven export. Whether
 * it is enabled is a flag set via SetCanExecute. Execute builds one of three kinds of call: a lone
 * project exports every package of its root AUTOSAR, a lone ECU configuration exports its own
 * packages and passes itself as the third argument, and any other selection is split into packages
 * and packageable elements.
 */
using System.Linq;
using torneTec.SystemDesk.Components.BarKeeper;
using torneTec.SystemDesk.DomainModel.AUTOSAR.AutosarTopLevelStructure;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.Components.ARView.Commands
{
    #region Using Directives

    #endregion Using Directives

    internal class ExportAutosarCommand : AbstractCommand
    {
        private bool canExecute;

        #region Internal

        internal void SetCanExecute(bool canExecuteExport)
        {
            this.canExecute = canExecuteExport;
        }

        #endregion Internal

        #region Public

        public override bool CanExecute()
        {
            return this.canExecute;
        }

        public override void Execute()
        {
            var selectedElements = ARViewComponent.ARViewPart.PackageViewModel.GetSelectedElements().ToList();

            // if a single project is selected
            if (selectedElements.Count == 1 && selectedElements.First() is IProject project)
            {
                // The element list and the third argument are both null here; only the project's
                // package list is handed over.
                AutosarSerializerComponentAccess.AutosarSerializer.ExportElementsUserDriven(project.RootAUTOSAR.Value.ArPackages.ToList(), null, null);
            }
            // if a single autosar is selected
            else if (selectedElements.Count == 1 && selectedElements.First() is IEcuConfiguration ecuConfiguration)
            {
                AutosarSerializerComponentAccess.AutosarSerializer.ExportElementsUserDriven(ecuConfiguration.ArPackages.ToList(), null, ecuConfiguration);
            }
            // if only elements are selected
            else
            {
                // Selected items that match neither type are left out of both lists.
                var entities = selectedElements.OfType<IPackageableElement>().ToList();
                var packages = selectedElements.OfType<IARPackage>().ToList();
                // The root AUTOSAR is taken from the first packageable element, or from the first
                // package when no element is selected; if both lists are empty, the
                // null-conditional leaves it null. Example: two packages and no elements selected
                // gives the first package's root.
                var autosar = ((IEntityInRootAutosar)entities.FirstOrDefault() ?? packages.FirstOrDefault())?.RootAutosar;
                AutosarSerializerComponentAccess.AutosarSerializer.ExportElementsUserDriven(packages, entities, autosar);
            }
        }

        #endregion Public
    }
}
