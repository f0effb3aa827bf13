/*
 * Holds an editable copy of a DAQ event's id, name, rate, unit, maximum DAQ list count, priority
 * and properties. The values are either copied from an IDaqEvent or supplied directly with no
 * backing object. Besides the id that DaqEventId can change, the class keeps the id the event had
 * when loaded, or -1 for one built from values. SetMcDaqEvent and SetOriginalEventId attach a
 * backing object or original id later, without touching the copied fields.
 */
using System;
using Vector.McModule;

namespace ZenraRo.XCPConfigurator.Database
{
    internal class VDaqEvent
    {
        private IDaqEvent mDaqEvent;

        private uint mId;
        private string mName;
        private uint mRate;
        private EnumSampleUnit mUnit;
        /// <summary>
        /// Stored as int so -1 can mean the event did not come from an IDaqEvent.
        /// </summary>
        private int mOriginalEventId;
        private byte mMaxDaqList;
        private byte mPriority;
        private byte mProperties;

        public VDaqEvent(IDaqEvent daqEvent)
        {
            this.mDaqEvent = daqEvent;
            this.mId = daqEvent.Id;
            // Under the default unchecked conversion, uint ids above int.MaxValue would turn
            // negative here.
            this.mOriginalEventId = (int)daqEvent.Id;
            this.mName = daqEvent.Name;
            this.mRate = daqEvent.Rate;
            this.mUnit = daqEvent.Unit;
            this.mMaxDaqList = daqEvent.MaxDaqList;
            this.mPriority = daqEvent.Priority;
            this.mProperties = daqEvent.Properties;
        }

        public VDaqEvent(UInt32 id, String name, UInt32 rate, EnumSampleUnit unit, byte maxDaqLists, byte priority, byte properties)
        {
            this.mDaqEvent = null;
            this.mId = id;
            // -1 marks an event built from values rather than loaded.
            this.mOriginalEventId = -1;
            this.mName = name;
            this.mRate = rate;
            this.mUnit = unit;
            this.mMaxDaqList = maxDaqLists;
            this.mPriority = priority;
            this.mProperties = properties;
        }

        public ushort DaqEventId
        {
            // Only the low 16 bits are returned. Example: mId 70000 reads back as 4464.
            get { return (ushort)this.mId; }
            set { this.mId = (uint)value; }
        }

        public string Name
        {
            get { return this.mName; }
            set {
                this.mName = value;
            }
        }

        public EnumSampleUnit Unit
        {
            get { return this.mUnit; }
            set { this.mUnit = value; }
        }

        public uint Rate
        {
            get { return this.mRate; }
            set { this.mRate = value; }
        }

        /// <summary>
        /// There is no setter, so this value is fixed once either constructor sets it.
        /// </summary>
        internal byte MaxDaqList
        {
            get { return this.mMaxDaqList; }
        }

        internal byte Priority
        {
            get { return this.mPriority; }
            set { this.mPriority = value; }
        }

        internal byte Properties
        {
            get { return this.mProperties; }
            set { this.mProperties = value; }
        }

        internal IDaqEvent McDaqEvent 
        {
            get { return this.mDaqEvent; }
        }

        /// <summary>
        /// Replaces only the reference, so the copied name, rate and other fields keep their
        /// current values.
        /// </summary>
        internal void SetMcDaqEvent(IDaqEvent mcDaqEvent)
        {
            this.mDaqEvent = mcDaqEvent;
        }

        internal void SetOriginalEventId(uint id)
        {
            this.mOriginalEventId = (int)id;
        }
    }
}
