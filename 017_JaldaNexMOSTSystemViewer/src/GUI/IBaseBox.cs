using System.Drawing;

namespace JaldaNex.MOST.SystemViewer.GUI
{
    /// <summary>
    /// Position constants for the base box appearance.
    /// </summary>
    struct DrawCoord
    {
        /// <summary>
        /// Left position position box position.
        /// </summary>
        public const float NODEPOS_X = 5.0f;

        /// <summary>
        /// Top position box position.
        /// </summary>
        public const float NODEPOS_Y = 5.0f;

        /// <summary>
        /// Left position node addr.
        /// </summary>
        public const float NODEADDR_X = 70.0f;

        /// <summary>
        /// Baseline node addr.
        /// </summary>
        public const float NODEADDR_Y = 5.0f;

        /// <summary>
        /// Left position group addr.
        /// </summary>
        public const float GROUPADDR_X = 70.0f;

        /// <summary>
        /// Baseline group addr.
        /// </summary>
        public const float GROUPADDR_Y = 80.0f;

        /// <summary>
        /// Spacer from node addr to address number.
        /// </summary>
        public const float ADDR_CORRECTION_X = 5.0f;

        /// <summary>
        /// Left position node name.
        /// </summary>
        public const float NODENAME_X = 10.0f;

        /// <summary>
        /// Baseline node name.
        /// </summary>
        public const float NODENAME_Y = 20.0f;

        /// <summary>
        /// Left position HW interface information.
        /// </summary>
        public const float HW_INTERFACE_INFO_X = 10.0f;

        /// <summary>
        /// Baseline HW interface information.
        /// </summary>
        public const float HW_INTERFACE_INFO_Y = 65.0f;
    }

    /// <summary>
    /// Interface for base box drawing functionality.
    /// </summary>
    interface IBaseBox
    {
        /// <summary>
        /// Draw a base box.
        /// </summary>
        /// <param name="baseImage">General background image to draw on.</param>
        /// <param name="position">Node position.</param>
        /// <param name="address">Node address.</param>
        /// <param name="groupAdr">Group address.</param>
        /// <param name="nodeName">Name of the node.</param>
        /// <returns>Complete base box image.</returns>
        Image CreateBaseBox(Image baseImage, string position, string address, string groupAdr, string nodeName);

        /// <summary>
        /// Draw a base box for virtual network usage.
        /// </summary>
        /// <param name="baseImage">General background image to draw on.</param>
        /// <param name="position">Node position.</param>
        /// <param name="address">Node address.</param>
        /// <param name="groupAdr">Group address.</param>
        /// <param name="nodeName">Name of the node.</param>
        /// <param name="hwInterfaceInfo">HW interface information.</param>
        /// <returns>Complete base box image.</returns>
        Image CreateVNBox(Image baseImage, string position, string address, string groupAdr, string nodeName, string hwInterfaceInfo);
    }
}
