/*
 * Runs user-driven validation on the base elements selected in a focused package view. A lone
 * system or ECU configuration is validated with itself as the second argument. Any other selection
 * is rewritten first: a selected project is replaced by its root AUTOSAR, and each composition
 * diagram is replaced by the elements the diagram manager returns for it. The result is then
 * validated with null.
 */
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Components.BarKeeper;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SystemTemplate;
using torneTec.SystemDesk.DomainModel.Diagram;
using torneTec.SystemDesk.DomainModel.EntityFoundation;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.Components.ARView.Commands
{
    #region Using Directives

    #endregion Using Directives

    internal class ValidateSelectedElementCommand : AbstractCommand
    {
        #region Public

        public override bool CanExecute()
        {
            return ARViewComponent.ARViewPart.PackageViewModel != null
                   && ARViewComponent.ARViewPart.PackageViewModel.HasFocus
                   && ARViewComponent.ARViewPart.PackageViewModel.GetSelectedElements<IBaseElement>().Any();
        }

        public override void Execute()
        {
            ValidateSelectedElements(ARViewComponent.ARViewPart.PackageViewModel.GetSelectedElements<IBaseElement>().ToList());
        }

        private static void ValidateSelectedElements(List<IBaseElement> elements)
        {
            // This guards the elements[0] access below, since Execute builds the list again
            // without checking the selection.
            if (elements.Count == 0)
            {
                return;
            }

            // if one system or one ecu configuration is selected, perform a complete validation
            if (elements.Count == 1 && (elements[0] is ISystem || elements[0] is IEcuConfiguration))
            {
                ValidationManagerComponentAccess.ValidationManager.ValidateUserDriven(elements, elements[0]);
                return;
            }

            // Only the first element's project is looked up, so the replacement below applies to
            // that project alone.
            var project = elements[0].GetProject();

            // purge selection from duplicates
            // (if project or root entities are selected + the children, like diagrams, packages, ...)
            if (elements.Contains(project))
            {
                // RemoveAll drops every occurrence, so a project listed twice still yields a
                // single root AUTOSAR entry.
                elements.RemoveAll(e => e == project);
                elements.Add(project.RootAUTOSAR.Value);
            }

            // ToList takes a snapshot of the diagrams, so the list can be changed inside the loop
            // without breaking the enumeration.
            foreach (IGraphicalCompositionDiagram compositionDiagram in elements.OfType<IGraphicalCompositionDiagram>()
                                                                                .ToList())
            {
                elements.RemoveAll(e => e == compositionDiagram);
                // The diagram's elements are appended at the end, so they follow the elements that
                // were already selected.
                elements.AddRange(
                                  DiagramManagerComponentAccess.DiagramManager.GetDiagramElementsForValidation(compositionDiagram, null));
            }

            ValidationManagerComponentAccess.ValidationManager.ValidateUserDriven(elements, null);
        }
        #endregion Public
    }
}
