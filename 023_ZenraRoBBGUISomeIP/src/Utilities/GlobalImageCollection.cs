/*
 * Holds one shared image collection, built on the first access to Instance, that loads four
 * network images from the resources and records the position each one received.
 */
using ZenraRo.BBGUI.SomeIP.Properties;

namespace ZenraRo.BBGUI.SomeIP.Utilities
{
    using DevExpress.Utils;

    /// <summary>
    /// Singleton for holding a collection of images which can be used by all controls.
    /// </summary>
    internal class GlobalImageCollection : ImageCollection
    {
        internal static GlobalImageCollection Instance
        {
            get { return sInstance ?? (sInstance = new GlobalImageCollection()); }
        }

        private static GlobalImageCollection sInstance;

        private GlobalImageCollection()
        {
            AddImages();
        }

        internal int EthernetSegmentIndex { get; private set; }
        internal int SubNetIndex { get; private set; }
        internal int IPAddressIndex { get; private set; }
        internal int PortIndex { get; private set; }

        /// <summary>
        /// Each index is the position returned by Images.Add, so controls pick an image through
        /// these properties rather than through fixed numbers.
        /// </summary>
        private void AddImages()
        {
            EthernetSegmentIndex = Images.Add(Resources.EthernetSegment);
            SubNetIndex = Images.Add(Resources.SubNetAddress);
            IPAddressIndex = Images.Add(Resources.IPAddress);
            PortIndex = Images.Add(Resources.EthernetPort);
        }

    }
}
