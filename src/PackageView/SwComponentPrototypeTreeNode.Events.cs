using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Components;
using torneTec.SystemDesk.DomainModel.AUTOSAR.SWComponentTemplate.Composition;
namespace torneTec.SystemDesk.Components.ARView.PackageView
{
    internal sealed partial class SwComponentPrototypeTreeNode
    {
        /// <summary>
        /// The children come from the type, so the node listens to the collections of the cached
        /// TypeTref: the ports, and for a composition also its component prototypes. Without a
        /// type there is nothing to listen to.
        /// </summary>
        private void ConnectEventsInternal()
        {
            if (TypeTref != null)
            {
                if (TypeTref is ICompositionSwComponentType composition)
                {
                    composition.Components.CollectionChanged += EntityCollectionChanged;
                }

                TypeTref.Ports.CollectionChanged += EntityCollectionChanged;
            }
        }

        /// <summary>
        /// Unhooks from the same TypeTref that ConnectEventsInternal used, so it must run before the
        /// cached type is replaced or cleared.
        /// </summary>
        private void DisconnectEventsInternal()
        {
            if (TypeTref != null)
            {
                TypeTref.Ports.CollectionChanged -= EntityCollectionChanged;

                if (TypeTref is ICompositionSwComponentType composition)
                {
                    composition.Components.CollectionChanged -= EntityCollectionChanged;
                }
            }
        }
    }
}
