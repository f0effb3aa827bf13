/*
 * Exposes the embedded images by name: each property asks one shared ResourceManager, created on
 * first use for the Resources resource of this assembly, for the object stored under its key in
 * Culture and casts it to Bitmap. Nothing is cached here beyond the manager, so every read goes
 * through the lookup again.
 */
using System.Globalization;
using System.Resources;

namespace JaldaNex.VisualSequencer.Properties
{
    /// <summary>
    /// The part's images, read from the embedded Resources.resx.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Null until the ResourceManager property is first read; later reads return the same
        /// manager.
        /// </summary>
        private static ResourceManager sResourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (sResourceManager == null)
                {
                    // The base name must equal the full name of the embedded resource; if it does
                    // not, the first lookup throws MissingManifestResourceException.
                    sResourceManager = new ResourceManager("JaldaNex.VisualSequencer.Properties.Resources", typeof(Resources).Assembly);
                }
                return sResourceManager;
            }
        }

        /// <summary>
        /// Left null, lookups use the current UI culture; a culture without its own entry falls
        /// back to its parent and finally to the neutral resources.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        internal static System.Drawing.Bitmap Breakpoint
        {
            // A missing key makes GetObject return null and the cast pass it through, so the
            // property yields null; an entry of another type throws InvalidCastException.
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Breakpoint", Culture); }
        }

        internal static System.Drawing.Bitmap Breakpoint_gray
        {
            // Keys are matched case-sensitively, as IgnoreCase is left false, so each literal must
            // be spelled as stored, underscore and case included.
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Breakpoint_gray", Culture); }
        }

        internal static System.Drawing.Bitmap Debug
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Debug", Culture); }
        }

        internal static System.Drawing.Bitmap Editor
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Editor", Culture); }
        }

        internal static System.Drawing.Bitmap Export
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Export", Culture); }
        }

        internal static System.Drawing.Bitmap Group_Comment
        {
            // The Group_ images are separate entries; each property reads only its own key.
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Group_Comment", Culture); }
        }

        internal static System.Drawing.Bitmap Group_ContinuousAction
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Group_ContinuousAction", Culture); }
        }

        internal static System.Drawing.Bitmap Group_FlowControl
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Group_FlowControl", Culture); }
        }

        internal static System.Drawing.Bitmap Group_SingleAction
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Group_SingleAction", Culture); }
        }

        internal static System.Drawing.Bitmap Group_Wait
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Group_Wait", Culture); }
        }

        internal static System.Drawing.Bitmap Group_Write
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Group_Write", Culture); }
        }

        internal static System.Drawing.Bitmap Import
        {
            // Renaming a property leaves its lookup intact, since the key is a literal; renaming
            // the entry requires changing the literal too.
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Import", Culture); }
        }

        internal static System.Drawing.Bitmap Pause
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Pause", Culture); }
        }

        internal static System.Drawing.Bitmap Redo
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Redo", Culture); }
        }

        internal static System.Drawing.Bitmap ReplayPeriodically
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ReplayPeriodically", Culture); }
        }

        internal static System.Drawing.Bitmap Run
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Run", Culture); }
        }

        internal static System.Drawing.Bitmap RunStep
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("RunStep", Culture); }
        }

        internal static System.Drawing.Bitmap RunUntilMeasurementEnd
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("RunUntilMeasurementEnd", Culture); }
        }

        internal static System.Drawing.Bitmap ShowColumn
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ShowColumn", Culture); }
        }

        internal static System.Drawing.Bitmap StartOnMeasurementStart
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("StartOnMeasurementStart", Culture); }
        }

        internal static System.Drawing.Bitmap Stop
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stop", Culture); }
        }

        internal static System.Drawing.Bitmap Undo
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Undo", Culture); }
        }

        internal static System.Drawing.Bitmap Validation
        {
            // Like every getter here, it performs a new lookup on each read, so a caller that
            // needs the same image several times can keep the returned bitmap.
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Validation", Culture); }
        }

        internal static System.Drawing.Bitmap ValidationEditing
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ValidationEditing", Culture); }
        }

        internal static System.Drawing.Bitmap ValidationError
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ValidationError", Culture); }
        }

        internal static System.Drawing.Bitmap ValidationOK
        {
            // A resource file for another culture only has to contain the entries it changes; the
            // rest come from the neutral one through the fallback.
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ValidationOK", Culture); }
        }
    }
}
