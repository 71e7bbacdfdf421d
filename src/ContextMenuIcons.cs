/*
 * Loads the ContextMenuIcons.xaml resource dictionary once and exposes each of its entries as an
 * Image through a static property keyed by a string. The dictionary is held in one private static
 * property that every getter reads. Each getter does only an indexer lookup and a cast, so a
 * property name here and the key in the XAML must match exactly. Adding an icon means adding a
 * keyed Image to the XAML and a matching getter below.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace torneTec.SystemDesk.Components.ARView
{
    internal static class ContextMenuIcons
    {
        /// <summary>
        /// Set only by the static constructor. After that it is only read, by the indexer lookups
        /// in the getters.
        /// </summary>
        private static ResourceDictionary Resources { get; set; }

        /// <summary>
        /// The runtime runs this once, before the first member of the class is used. If the XAML
        /// fails to load, the type initializer fails, and every later access to any icon throws as
        /// well.
        /// </summary>
        static ContextMenuIcons()
        {
            // The leading slash makes this a relative pack URI that points to the
            // Resources/ContextMenuIcons.xaml file inside the ARView assembly. Moving or renaming
            // the file breaks every getter.
            Resources = new ResourceDictionary { Source = new Uri("/torneTec.SystemDesk.Components.ARView;component/Resources/ContextMenuIcons.xaml", UriKind.RelativeOrAbsolute) };
        }

        /// <summary>
        /// The key string must equal the x:Key in the XAML. An entry under that key that is not an
        /// Image makes the cast throw InvalidCastException.
        /// </summary>
        internal static Image Copy
        {
            get
            {
                return (Image)Resources["Copy"];
            }
        }

        internal static Image Paste
        {
            get
            {
                return (Image)Resources["Paste"];
            }
        }

        internal static Image Delete
        {
            get
            {
                return (Image)Resources["Delete"];
            }
        }

        internal static Image Validate
        {
            get
            {
                return (Image)Resources["Validate"];
            }
        }

        internal static Image Help
        {
            get
            {
                return (Image)Resources["Help"];
            }
        }

        /// <summary>
        /// The import and export icons follow the same pattern. Only the key differs from one
        /// getter to the next.
        /// </summary>
        internal static Image ImportAutosar
        {
            get
            {
                return (Image)Resources["ImportAutosar"];
            }
        }

        internal static Image ImportA2L
        {
            get
            {
                return (Image)Resources["ImportA2L"];
            }
        }

        internal static Image ImportAutosarTemplates
        {
            get
            {
                return (Image)Resources["ImportAutosarTemplates"];
            }
        }

        internal static Image ExportAutosar
        {
            get
            {
                return (Image)Resources["ExportAutosar"];
            }
        }

        internal static Image ImportAutosarEngineeringObjects
        {
            get
            {
                return (Image)Resources["ImportAutosarEngineeringObjects"];
            }
        }

        internal static Image ExportAutosarEngineeringObjects
        {
            get
            {
                return (Image)Resources["ExportAutosarEngineeringObjects"];
            }
        }

        internal static Image ImportNetworkDescription
        {
            get
            {
                return (Image)Resources["ImportNetworkDescription"];
            }
        }

        internal static Image ExportSystemExtract
        {
            get
            {
                return (Image)Resources["ExportSystemExtract"];
            }
        }

        internal static Image ProjectManager
        {
            get
            {
                return (Image)Resources["ProjectManager"];
            }
        }

        internal static Image BindVariants
        {
            get
            {
                return (Image)Resources["BindVariants"];
            }
        }

        internal static Image Search
        {
            get
            {
                return (Image)Resources["Search"];
            }
        }

        internal static Image RefInfo
        {
            get
            {
                return (Image)Resources["RefInfo"];
            }
        }

        internal static Image CreateAdaptiveVEcu
        {
            get
            {
                return (Image)Resources["CreateAdaptiveVEcu"];
            }
        }

        internal static Image OpenCreateVEcuWizard
        {
            get
            {
                return (Image)Resources["OpenCreateVEcuWizard"];
            }
        }

        internal static Image DataMappingEditor
        {
            get
            {
                return (Image)Resources["DataMappingEditor"];
            }
        }

        internal static Image PortConnector
        {
            get
            {
                return (Image)Resources["PortConnector"];
            }
        }

        internal static Image DefaultCompositionDiagram
        {
            get
            {
                // The last getter. Any new icon added to the XAML needs its own getter of this
                // shape before callers can reach it.
                return (Image)Resources["DefaultCompositionDiagram"];
            }
        }
    }
}
