/*
 * Tests ARViewPart's stored sorting, its search terms and its clean-up of unreferenced elements
 * against a real Project. The constructor builds a fresh project and package for each test and
 * installs a ProjectManagerService with that project as active. It then publishes the component's
 * parts and reads the part from the static ARViewComponent.ARViewPart. The search terms live in
 * the static Settings.Default, so a test that changes them has to set them to a known value first.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using torneTec.SystemDesk.Components;
using torneTec.SystemDesk.Components.ARView;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.PortInterface;
using torneTec.SystemDesk.DomainModel.EntityFoundation;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using Xunit;
using Settings = torneTec.SystemDesk.Components.ARView.Properties.Settings;

namespace ARView.Tests
{
  /// <summary>
  /// The jobs of the published part that run without WPF, on a project with one package of three
  /// elements as the active project.
  /// </summary>
  public class ARViewPartTests
  {
    private readonly Project project = new Project("Project");
    private readonly IARPackage package;
    private readonly PackageableElement a, b, c;
    private readonly ARViewPart part;

    public ARViewPartTests()
    {
      package = project.RootAUTOSAR.Value.ArPackages.AddNew();
      a = (PackageableElement)package.Elements.AddNewApplicationSwComponentType(true);
      b = (PackageableElement)package.Elements.AddNewSenderReceiverInterface(true);
      c = (PackageableElement)package.Elements.AddNewCompuMethod(true);
      // The manager is installed before PublishParts runs, and the part is read only after that
      // call.
      ProjectManagerComponentAccess.ProjectManager = new ProjectManagerService { ActiveProject = project };
      new ARViewComponent().PublishParts();
      part = ARViewComponent.ARViewPart;
    }

    [Fact]
    public void Sorting_IsKeptInTheProjectAndClearedByAnEmptyList()
    {
      // The order c, a, b differs from the creation order a, b, c, so reading back the same
      // sequence shows the list is stored as given and not re-sorted.
      part.SetSorting(package, new List<Guid> { c.SdId, a.SdId, b.SdId });
      Assert.Equal(new[] { c.SdId, a.SdId, b.SdId }, ARViewPart.GetSorting(package));

      part.SetSorting(package, new List<Guid>());
      // An empty list leaves no stored entry at all, so the project reports null rather than an
      // empty sorting.
      Assert.Null(project.GetSortingOfChildren(package, CustomSortingElementViewIdEnum.ARView));

      Assert.Null(ARViewPart.GetSorting(null));
    }

    [Fact]
    public void SearchTerms_StartEmptyAreReturnedAsACopyAndTheirChangeIsAnnounced()
    {
      // Starting from null shows that GetSearchTerms returns an empty sequence and also puts a
      // collection into the settings, which the next assert checks.
      Settings.Default.SearchTerms = null;
      Assert.Empty(part.GetSearchTerms());
      Assert.NotNull(Settings.Default.SearchTerms);

      Settings.Default.SearchTerms.Add("first");
      IEnumerable<string> terms = part.GetSearchTerms();
      // "second" is added after the terms were taken, yet they still hold only "first", so
      // GetSearchTerms hands out a copy rather than a live view of the settings.
      Settings.Default.SearchTerms.Add("second");
      Assert.Equal(new[] { "first" }, terms);

      NotifyCollectionChangedEventArgs raised = null;
      part.SearchTermsChanged += (sender, e) => raised = e;
      part.OnSearchTermsChanged();
      // The event carries a Reset action rather than item-by-item changes.
      Assert.Equal(NotifyCollectionChangedAction.Reset, raised.Action);
    }

    [Fact]
    public void CleanUp_FindsTheElementsNothingRefersToAndDeletesThemOrTheGivenOnesThroughTheProject()
    {
      IRPortPrototype port = ((ISwComponentType)a).Ports.AddNewRPortPrototype();
      // Typing the port with b gives b a referrer, which leaves c as the only element expected
      // from GetUnreferencedElements.
      port.TrySetInterface((IPortInterface)b, false);
      Assert.Equal(new IBaseElement[] { c }, part.GetUnreferencedElements());

      // With null the part deletes what it finds unreferenced, here only c, through
      // project.Deletions, which keeps every deletion in call order.
      part.CleanUpElements(null);
      Assert.Equal(new[] { Deletion(c) }, project.Deletions);
      Assert.Equal(new IPackageableElement[] { a, b }, package.Elements);

      // With a given list only those elements are deleted, even a, which was not reported. Once a
      // and its port are gone, b has no referrer left and becomes the one unreferenced element.
      part.CleanUpElements(new IBaseElement[] { a });
      Assert.Equal(new[] { Deletion(c), Deletion(a) }, project.Deletions);
      Assert.Equal(new IBaseElement[] { b }, part.GetUnreferencedElements());
    }

    /// <summary>
    /// Builds the pair that project.Deletions is expected to hold for an element deleted with the
    /// PromptSingle confirmation mode.
    /// </summary>
    private static KeyValuePair<IBaseElement, DeletionConfirmationMode> Deletion(IBaseElement element)
    {
      return new KeyValuePair<IBaseElement, DeletionConfirmationMode>(element, DeletionConfirmationMode.PromptSingle);
    }
  }
}
