// Stand-in for the maker's A2L (ASAP2) reader library: the DAQ block of an IF_DATA (events, timestamps)
// (namespace Vector.McModule).
using System;
using System.Collections.Generic;

namespace Vector.McModule
{
    internal class A2LDaqConfig : IDaqConfig
    {
        private readonly List<IDaqEvent> mEvents = new List<IDaqEvent>();
        private bool mTimestampsSupported;

        public event EventHandler DAQEventListChanged;

        public A2LDaqConfig(A2LBlock daq)
        {
            Unit = EnumSampleUnit.SU_MICROSECOND;
            if (daq == null)
            {
                return;
            }
            DaqListDynamic = daq.Text(0) == "DYNAMIC";
            foreach (A2LBlock ev in daq.Children.FindAll(c => c.Keyword == "EVENT"))
            {
                mEvents.Add(new A2LDaqEvent
                {
                    Name = ev.Text(0),
                    Id = (uint)A2LBlock.Number(ev.Text(2)),
                    MaxDaqList = (byte)A2LBlock.Number(ev.Text(4)),
                    Rate = (uint)A2LBlock.Number(ev.Text(5)),
                    Unit = (EnumSampleUnit)((int)A2LBlock.Number(ev.Text(6)) + (int)EnumSampleUnit.SU_NANOSECOND),
                    Priority = (byte)A2LBlock.Number(ev.Text(7))
                });
            }
            A2LBlock timestamp = daq.Child("TIMESTAMP_SUPPORTED");
            if (timestamp != null)
            {
                mTimestampsSupported = true;
                TimestampTicks = (uint)A2LBlock.Number(timestamp.Text(0));
                string size = timestamp.Text(1);
                TimestampSize = size == "SIZE_BYTE" ? 1u : size == "SIZE_WORD" ? 2u : 4u;
                TimestampsFixed = timestamp.Tokens.Contains("TIMESTAMP_FIXED");
            }
        }

        public uint TimestampTicks { get; private set; }
        public EnumSampleUnit Unit { get; private set; }
        public uint TimestampSize { get; private set; }
        public bool TimestampsFixed { get; private set; }
        public bool DaqListAutoDetection { get; set; }
        public bool DaqListDynamic { get; set; }
        public bool UseA2LEventList { get; set; } = true;
        public bool UseA2lDaqLists { get; set; } = true;
        public bool UsePredefinedDaqLists { get; set; }

        public bool TimestampsSupported()
        {
            return mTimestampsSupported;
        }

        public bool PidOffSupported()
        {
            return false;
        }

        public uint Identifier()
        {
            return 0;
        }

        public IList<IDaqEvent> CreateDaqEventList()
        {
            return new List<IDaqEvent>(mEvents);
        }

        public IList<IDaqList> CreateDaqListList()
        {
            return new List<IDaqList>();
        }
    }
}
