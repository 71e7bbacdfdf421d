using System.Collections.Generic;
using System.Collections.Specialized;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;

namespace torneTec.SystemDesk.Components.ARView.ExportedTypes
{
  /// <summary>
  /// What the element-tree panel offers the other components of the application.
  /// </summary>
  public interface IARView
  {
    /// <summary>
    /// Selects the node of an element in the tree.
    /// </summary>
    void Locate(object element, bool exactMatch);

    /// <summary>
    /// Opens the window that shows where an element is referenced and what it references.
    /// </summary>
    void ShowReferenceInformation(object entity);

    /// <summary>
    /// Returns the elements of the active project that nothing uses.
    /// </summary>
    IEnumerable<ICanBeCleanedUp> GetUnreferencedElements();

    /// <summary>
    /// Deletes the given elements, or all unused elements when none are given.
    /// </summary>
    void CleanUpElements(IEnumerable<IBaseElement> elements);

    /// <summary>
    /// Expands the project node of the tree.
    /// </summary>
    void ExpandProjectNode();

    /// <summary>
    /// Searches the project for a text.
    /// </summary>
    void QuickSearch(string searchString);

    /// <summary>
    /// Returns the stored search terms.
    /// </summary>
    IEnumerable<string> GetSearchTerms();

    /// <summary>
    /// Occurs when the stored search terms change.
    /// </summary>
    event NotifyCollectionChangedEventHandler SearchTermsChanged;

    /// <summary>
    /// Raises <see cref="SearchTermsChanged"/>.
    /// </summary>
    void OnSearchTermsChanged();

    /// <summary>
    /// Shows the ECU configurations of the project again.
    /// </summary>
    void RefreshDisplayedEcuConfigurations();
  }
}
