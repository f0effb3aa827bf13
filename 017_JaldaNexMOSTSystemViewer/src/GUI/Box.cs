/*
 * Builds a node box image by handing a box's stored text to a renderer picked by a type name. Box
 * captures the position, addresses, node name, interface text and the ss_block resource image
 * once. Each Create call then asks BoxFactory for a new renderer and returns whatever image that
 * renderer produces.
 */
using System.Drawing;
using JaldaNex.MOST.SystemViewer.Properties;

namespace JaldaNex.MOST.SystemViewer.GUI
{
    class Box
    {

        private Image mBoxBaseImage;

        private string mPosition;
        private string mAddress;
        private string mGroupAdr;
        private string mNodeName;
        private string mHwInterfaceInfo;

        public Box(string position, string address, string groupAdr, string nodeName, string hwInterfaceInfo)
        {
            this.mBoxBaseImage = Resources.ss_block;
            this.mPosition = position;
            this.mAddress = address;
            this.mGroupAdr = groupAdr;
            this.mNodeName = nodeName;
            this.mHwInterfaceInfo = hwInterfaceInfo;
        }


        /// <summary>
        /// Creates a base box image
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public Image CreateBaseBoxImage(string type)
        {
            // Only "active" and "passive" yield a renderer; any other type leaves baseBox null, so
            // this call throws a NullReferenceException.
            IBaseBox baseBox = BoxFactory.GetBaseBox(type);

            return baseBox.CreateBaseBox(this.mBoxBaseImage, this.mPosition, this.mAddress, this.mGroupAdr, this.mNodeName);

        }

        /// <summary>
        /// Creates a virtual node box image
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public Image CreateVNBoxImage(string type)
        {
            IBaseBox baseBox = BoxFactory.GetBaseBox(type);

            // Interface text is passed only here; CreateBaseBoxImage leaves it out.
            return baseBox.CreateVNBox(this.mBoxBaseImage, this.mPosition, this.mAddress, this.mGroupAdr, this.mNodeName, this.mHwInterfaceInfo);

        }

    }

    class BoxFactory
    {
        public static IBaseBox GetBaseBox(string type)
        {
            // Stays null when type matches no case; matching is exact and case-sensitive, so
            // "Active" also yields null.
            IBaseBox baseBox = null;

            switch (type)
            {
                case "active":
                    baseBox = new ActiveScanBox();
                    break;

                case "passive":
                    baseBox = new PassiveScanBox();
                    break;
            }

            return baseBox;
        }
    }
}
