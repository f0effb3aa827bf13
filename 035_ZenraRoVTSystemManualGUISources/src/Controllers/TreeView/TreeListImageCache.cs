/*
 * Serves six status images to the tree list, loading each from the project resources on its first
 * read and returning the same stored Image on later reads. Since the class is static, every
 * TreeListItem shares these instances.
 */
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Properties;


namespace ZenraRo.VTSystem.ManualGUI.Sources.Controllers.TreeView
{
    /// <summary>
    /// Class provides image resources as lazy structure 
    /// </summary>
    internal static class TreeListImageCache
    {
        private static Image _startValDisabled;
        private static Image _startValEnabled;
        private static Image _startValDisabledModified;
        private static Image _startValEnabledModified;
        private static Image _startValEmpty;
        private static Image _startValNone;


        /// <summary>
        /// The null-coalescing assignment loads only while the field is null; if the resource
        /// itself were null, each read would load again.
        /// </summary>
        public static Image StartValDisabled => _startValDisabled ?? (_startValDisabled = Properties.Resources.StartValDisabled);

	    public static Image StartValEnabled => _startValEnabled ?? (_startValEnabled = Properties.Resources.StartValEnabled);

	    public static Image StartValDisabledModified => _startValDisabledModified ?? (_startValDisabledModified = Properties.Resources.StartValDisabledModified);

	    public static Image StartValEnabledModified => _startValEnabledModified ?? (_startValEnabledModified = Properties.Resources.StartValEnabledModified);

	    public static Image StartValEmpty => _startValEmpty ?? (_startValEmpty = Properties.Resources.StartValEmpty);

	    public static Image StartValNone => _startValNone ?? (_startValNone = Properties.Resources.StartValNone);
    }
}
