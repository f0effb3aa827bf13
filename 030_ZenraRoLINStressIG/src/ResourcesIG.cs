/*
 * Looks up the module's icons and bitmaps by name in one embedded resource set. The
 * ResourceManager is created on first use and shared after that, and each property casts the
 * object it fetches to its drawing type.
 */
namespace ZenraRo.LIN.StressIG
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to the module's icons and images.
    /// </summary>
    internal class ResourcesIG
    {
        /// <summary>
        /// Created on the first read of ResourceManager and reused by every property after that.
        /// </summary>
        private static ResourceManager resourceMan;
        /// <summary>
        /// Never assigned here, so it stays null and every lookup uses the thread's current UI
        /// culture.
        /// </summary>
        private static CultureInfo resourceCulture;

        internal ResourcesIG()
        {
        }

        /// <summary>
        /// Created only on demand, so no resource set is opened until an icon or bitmap is first
        /// asked for.
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager("ZenraRo.LIN.StressIG.ResourcesIG", typeof(ResourcesIG).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Every read fetches the object again; a missing name yields null, and a stored object of
        /// another type makes the cast throw InvalidCastException.
        /// </summary>
        internal static Icon IconWindow { get { return (Icon)ResourceManager.GetObject("IconWindow", resourceCulture); } }
        internal static Icon IconNode { get { return (Icon)ResourceManager.GetObject("IconNode", resourceCulture); } }
        internal static Icon IconFrameMsg { get { return (Icon)ResourceManager.GetObject("IconFrameMsg", resourceCulture); } }
        internal static Icon IconFrameEventTrig { get { return (Icon)ResourceManager.GetObject("IconFrameEventTrig", resourceCulture); } }
        internal static Icon IconPredfCmd { get { return (Icon)ResourceManager.GetObject("IconPredfCmd", resourceCulture); } }
        internal static Bitmap new_icon { get { return (Bitmap)ResourceManager.GetObject("new_icon", resourceCulture); } }
        internal static Bitmap symbol_explorer_icon { get { return (Bitmap)ResourceManager.GetObject("symbol_explorer_icon", resourceCulture); } }
        internal static Bitmap delete_icon { get { return (Bitmap)ResourceManager.GetObject("delete_icon", resourceCulture); } }
        internal static Bitmap move_up_icon { get { return (Bitmap)ResourceManager.GetObject("move_up_icon", resourceCulture); } }
        internal static Bitmap move_down_icon { get { return (Bitmap)ResourceManager.GetObject("move_down_icon", resourceCulture); } }
    }
}
