/*
 * Groups the trace settings into general, view, buffer and layout objects held by TraceSettings.
 * UpdateGlobalSettings copies only the highlight flag and the buffer sizes and modes from another
 * instance. General settings, layouts and the buffer priority flag stay as they are.
 * TraceLayoutSettings keeps own and predefined column layouts in lists and optional default
 * layouts. Layouts from other windows go into a dictionary keyed by window and layout name.
 */
using System;
using System.Collections.Generic;

namespace JaldaNex.Trace
{
    public class TraceSettings
    {
        public TraceSettings(TraceGeneralSettings gSettings, TraceViewSettings vSettings, TraceBufferSettings sbSettings, TraceLayoutSettings lSettings)
        {
            GeneralSettings = gSettings;
            ViewSettings = vSettings;
            BufferSettings = sbSettings;
            LayoutSettings = lSettings;
        }

        /// <summary>
        /// Public fields set from the constructor; any of the four parts may be null, which
        /// UpdateGlobalSettings tolerates.
        /// </summary>
        public TraceGeneralSettings GeneralSettings;

        public TraceViewSettings ViewSettings;

        public TraceBufferSettings BufferSettings;

        public TraceLayoutSettings LayoutSettings;
        
        internal void UpdateGlobalSettings(TraceSettings newSettings)
        {
            // A null argument, or a null part on either side, skips that part without error.
            if (newSettings == null)
                return;
            if (ViewSettings != null && newSettings.ViewSettings != null)
            {
                ViewSettings.SpecificHLEnabled = newSettings.ViewSettings.SpecificHLEnabled;
            }
            if (BufferSettings != null && newSettings.BufferSettings != null)
            {
                BufferSettings.SBMemoryMode = newSettings.BufferSettings.SBMemoryMode;
                BufferSettings.SBSwapFileMode = newSettings.BufferSettings.SBSwapFileMode;
                BufferSettings.MaxHistorySize = newSettings.BufferSettings.MaxHistorySize;
                BufferSettings.ViewBufferSize = newSettings.BufferSettings.ViewBufferSize;
                BufferSettings.NPBufferSize = newSettings.BufferSettings.NPBufferSize;
            }
        }

    }

    public class TraceGeneralSettings
    {
        public TraceGeneralSettings
            (bool cont, bool absolute, int sigSortCriteria, bool eventFading, bool byteFading, bool sigSortEnabled, bool fixedModeEnabled)
        {
            ContinuousMode = cont;
            FixedModeEnabled = fixedModeEnabled;
            AbsoluteTimeMode = absolute;
            SignalSortCriteria = sigSortCriteria;
            EventFadingEnabled = eventFading;
            ByteFadingEnabled = byteFading;
            SignalSortingEnabled = sigSortEnabled;
        }

        public bool ContinuousMode { get; set; }

        public bool FixedModeEnabled { get; set; }

        public bool AbsoluteTimeMode { get; set; }

        public int SignalSortCriteria { get; set; }

        public Boolean SignalSortingEnabled { get; set; }

        public Boolean EventFadingEnabled { get; set; }

        public Boolean ByteFadingEnabled { get; set; }
    }

    public class TraceViewSettings
    {
        public TraceViewSettings(Boolean specificHL)
        {
            SpecificHLEnabled = specificHL;
        }

        public Boolean SpecificHLEnabled;
    }

    public class TraceLayoutSettings
    {
        public TraceLayoutSettings(int layoutIndex)
        {
            CurrentColumnLayoutIndex = layoutIndex;
            // Both lists and the foreign dictionary start empty, so layouts can be added at once.
            // The default layouts start unset and DefaultUserLayoutEnabled starts false.
            OwnLayouts = new List<ColumnLayout>();
            PredefinedLayouts = new List<ColumnLayout>();
            ForeignLayouts = new Dictionary<string, ColumnLayout>();
            DefaultLayout = null;
            DefaultUserLayout = null;
            DefaultUserLayoutEnabled = false;
        }

        public List<ColumnLayout> OwnLayouts;

        public List<ColumnLayout> PredefinedLayouts;

        internal Dictionary<string, ColumnLayout> ForeignLayouts;

        public int CurrentColumnLayoutIndex { get; set; }

        public ColumnLayout DefaultLayout;

        public ColumnLayout DefaultUserLayout;

        public Boolean DefaultUserLayoutEnabled;

        /// <summary>
        /// Keys have the form "window:layout", and a taken key gets a numeric suffix starting at 2.
        /// Example: with "Trace:Std" and "Trace:Std (2)" present, the new layout is stored under
        /// "Trace:Std (3)". The given layout object is stored, not a copy.
        /// </summary>
        public void AddForeignLayout(string windowName, string layoutName, ColumnLayout layout)
        {
            string key = windowName + ":" + layoutName;
            string uniqueKey = key;
            int counter = 2;
            // Each pass tries a higher counter, and the dictionary holds finitely many keys, so
            // the loop ends.
            while (ForeignLayouts.ContainsKey(uniqueKey))
            {
                uniqueKey = key + " (" + counter + ")";
                counter++;
            }
            ForeignLayouts.Add(uniqueKey, layout);
        }
    }

    public class TraceBufferSettings
    {
        public TraceBufferSettings(bool prio, int memoryMode, int swapFileMode,
                            UInt64 maxHistory, UInt64 viewBufferSize, UInt64 npBufferSize)
        {
            HighPrioritySBClient = prio;
            SBMemoryMode = memoryMode;
            SBSwapFileMode = swapFileMode;
            MaxHistorySize = maxHistory;
            ViewBufferSize = viewBufferSize;
            NPBufferSize = npBufferSize;
        }

        public int SBMemoryMode { get; set; }

        public int SBSwapFileMode { get; set; }

        public UInt64 MaxHistorySize { get; set; }

        public UInt64 ViewBufferSize { get; set; }

        public UInt64 NPBufferSize { get; set; }

        public Boolean HighPrioritySBClient { get; set; }
    }
}
