/*
 * Wraps one search result as a grid row. Most columns read through to the result on every access,
 * so they reflect its current state. The icon is resolved only once, in the constructor, from the
 * last dot-separated segment of the result's type name, with a generic element image as the
 * fallback. Role and Description go through the underlying element and give empty or null when it
 * is missing or of the wrong kind.
 */
using System;
using System.Diagnostics;
using System.Windows.Media;
using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
using torneTec.SystemDesk.DomainModel.Pool;
using torneTec.SystemDesk.DomainModel.Properties;
using torneTec.SystemDesk.GuiFoundation.Helper.PropertyChanged;

namespace torneTec.SystemDesk.Components.ARView
{
    internal sealed class ResultListViewModel : NotifyPropertyChanged
    {
        /// <summary>
        /// Assigned only in the constructor, after the null assertion, so the getters below can
        /// dereference it without a check.
        /// </summary>
        internal ISearchResultElement SearchResult { get; private set; }

        public ImageSource Image { get; private set; }

        /// <summary>
        /// Gets the short name of element
        /// </summary>
        public string ShortName
        {
            get { return SearchResult.NameOfElement; }
        }

        public string AutosarType
        {
            get
            {
                return SearchResult.AutosarTypeName;
            }
        }

        /// <summary>
        /// Gets the short name path of element
        /// </summary>
        public string Path
        {
            get { return SearchResult.ArPath; }
        }

        /// <summary>
        /// Uses the descriptor that ElementNameHelper returns for the element and discards the
        /// rank. The result is an empty string when the element is null.
        /// </summary>
        public string Role
        {
            get
            {
                var baseElement = SearchResult.Element;
                if (baseElement != null)
                {
                    int rank;
                    var descriptor = ElementNameHelper.GetDescriptor(baseElement, out rank);
                    return descriptor.PropertyName;
                }

                return string.Empty;
            }
        }

        public string EcuConfiguration
        {
            get { return SearchResult.EcuConfigurationName; }
        }

        /// <summary>
        /// Gets the description of the element
        /// </summary>
        internal string Description
        {
            get
            {
                // Elements that are not IIdentifiable have no description, so the getter returns
                // null and the description box is cleared.
                var identifiable = SearchResult.Element as IIdentifiable;
                if (identifiable != null)
                {
                    // at this point it can happen that we leave the read only transaction
                    // see LCM-7466, as a quick fix, add a read only transacton here
                    using (UserTransactionManager.CreateTransaction("GetDescription(ARView)", "GetDescription(ARView)", UserTransactionType.ReadOnly, false, false))
                    {
                        return identifiable.SdDescription.Value;
                    }
                }
                    
                return null;
            }
        }

        internal ResultListViewModel(ISearchResultElement element)
        {
            DoAssert.IfArgumentNull(element, "element");
            SearchResult = element;
            try
            {
                if (!string.IsNullOrEmpty(element.TypeName))
                {
                    // Example: "A.B.Port" has its last dot at index 3, and the increment makes pos
                    // 4, so "Port" is looked up. With no dot, -1 becomes 0 and the full name is
                    // used. Only a trailing dot reaches the else branch, because pos then equals
                    // the length.
                    var pos = element.TypeName.LastIndexOf('.');

                    if (++pos > -1 && pos < element.TypeName.Length)
                    {
                        // A type with no registered image falls back to the generic element image,
                        // so a non-empty type name normally yields an icon.
                        var imageResource = DomainImages.GetImage(element.TypeName.Substring(pos)) ?? DomainImages.GenericArElement;
                        Image = imageResource.Source;
                    }
                    else
                    {
                        var imageResource = DomainImages.GetImage(element.TypeName) ?? DomainImages.GenericArElement;
                        Image = imageResource.Source;
                    }
                }
                else
                {
                    Image = DomainImages.GenericArElement.Source;
                }
            }
            catch (Exception exc)
            {
                // A failure during the lookup is only traced. Image stays null, but SearchResult
                // is already set, so the row still shows its text columns.
                Trace.WriteLine(exc);
            }
        }
    }
}
