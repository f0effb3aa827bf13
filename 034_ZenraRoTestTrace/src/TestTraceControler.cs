/*
 * Plain data holders for test trace settings. TestTraceSettings groups the general, view, buffer
 * and layout parts, and a column layout is a list of columns that can be deep-copied.
 * UpdateGlobalSettings merges five buffer values from another snapshot into the existing buffer
 * object, leaving every other part and the high-priority flag untouched.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using JaldaNex;

namespace ZenraRo.TestTrace
{
    /// <summary>
    /// Aggregate with public fields; any of the four parts may be null, as the constructor stores
    /// whatever it receives.
    /// </summary>
    public class TestTraceSettings
    {
        public TestTraceSettings(TestTraceGeneralSettings gSettings, TestTraceViewSettings vSettings, TestTraceBufferSettings sbSettings, TestTraceLayoutSettings lSettings)
        {
            GeneralSettings = gSettings;
            ViewSettings = vSettings;
            BufferSettings = sbSettings;
            LayoutSettings = lSettings;
        }

        /// <summary>
        /// A null snapshot is ignored, and nothing is copied unless both this object and the
        /// snapshot have buffer settings. The existing buffer object is updated in place, so anyone
        /// already holding a reference to it sees the new values.
        /// </summary>
        internal void UpdateGlobalSettings(TestTraceSettings newSettings)
        {
            if (newSettings == null)
                return;

            if (BufferSettings != null && newSettings.BufferSettings != null)
            {
                this.BufferSettings.SBMemoryMode = newSettings.BufferSettings.SBMemoryMode;
                this.BufferSettings.SBSwapFileMode = newSettings.BufferSettings.SBSwapFileMode;
                this.BufferSettings.MaxHistorySize = newSettings.BufferSettings.MaxHistorySize;
                this.BufferSettings.ViewBufferSize = newSettings.BufferSettings.ViewBufferSize;
                this.BufferSettings.NPBufferSize = newSettings.BufferSettings.NPBufferSize;
            }
        }

        public TestTraceGeneralSettings GeneralSettings;
        public TestTraceViewSettings ViewSettings;
        public TestTraceBufferSettings BufferSettings;
        public TestTraceLayoutSettings LayoutSettings;
    }

    public class TestTraceGeneralSettings
    {
        public TestTraceGeneralSettings(bool absolute)
        {
            AbsoluteTimeMode = absolute;
        }
        public bool AbsoluteTimeMode { get; set; }
    }

    public class TestTraceViewSettings
    {
        public TestTraceViewSettings()
        {
        }
    }

    public class TestTraceLayoutSettings
    {
        public TestTraceLayoutSettings()
        {
            // Both layouts start unset until a caller assigns them.
            OwnLayout = null;
            DefaultLayout = null;
        }

        public ColumnLayout OwnLayout;
        public ColumnLayout DefaultLayout;
    }

    public class ColumnLayout
    {
        public ColumnLayout(string name, int descr, int id)
        {
            LayoutName = name;
            LayoutDescription = descr;
            LayoutId = id;
            // A new layout always starts with an empty, non-null column list.
            Columns = new List<Column>();
        }
        public string LayoutName { get; set; }
        /// <summary>
        /// Description and id are fixed after construction; only the name can change.
        /// </summary>
        public int LayoutDescription { get; private set; }
        public int LayoutId { get; private set; }
        public List<Column> Columns;

        /// <summary>
        /// Deep copy: every column is cloned, so editing the copy does not touch the source. The
        /// clone's id is always -1, whatever the source id; for example, a layout with id 3 and two
        /// columns yields id -1 and two new Column objects.
        /// </summary>
        public ColumnLayout Clone()
        {
            ColumnLayout clone = new ColumnLayout(this.LayoutName, this.LayoutDescription, -1);
            foreach (Column column in this.Columns)
            {
                clone.Columns.Add(column.Clone());
            }
            return clone;
        }
    }

    public class Column
    {
        public Column(string name, bool userName, int pos, int width)
        {
            ColumnName = name;
            UserName = userName;
            ColumnPosition = pos;
            ColumnWidth = width;
        }
        public string ColumnName { get; internal set; }
        public bool UserName { get; private set; }
        public int ColumnPosition { get; internal set; }
        public int ColumnWidth { get; internal set; }
        /// <summary>
        /// Copies all four values into a new object; they are all strings, booleans or integers, so
        /// the copy shares no mutable state with the source.
        /// </summary>
        public Column Clone()
        {
            return new Column(this.ColumnName, this.UserName, this.ColumnPosition, this.ColumnWidth);
        }
    }

    public class TestTraceBufferSettings
    {
        /// <summary>
        /// The constructor takes the priority flag first, but UpdateGlobalSettings leaves it
        /// unchanged and copies only the other five values.
        /// </summary>
        public TestTraceBufferSettings(bool prio, int memoryMode, int swapFileMode, UInt64 maxHistory, UInt64 viewBufferSize, UInt64 npBufferSize)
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
        public bool HighPrioritySBClient { get; set; }
    }
}
