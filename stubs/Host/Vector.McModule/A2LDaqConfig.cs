// Stand-in for the maker's A2L (ASAP2) reader library: the DAQ block of an IF_DATA (events, timestamps), or the
// event channels of a CCP IF_DATA (namespace Vector.McModule).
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

        /// <summary>
        /// Reads the event channels of a CCP IF_DATA: each RASTER block (name, short name, channel, scaling unit,
        /// rate), or where there is none, each SOURCE block (name, scaling unit, rate) on the channel its QP_BLOB
        /// names after RASTER, else on its DAQ list number.
        /// </summary>
        public void ReadCcpEvents(A2LBlock ifData)
        {
            foreach (A2LBlock raster in ifData.Children.FindAll(c => c.Keyword == "RASTER"))
            {
                mEvents.Add(CcpEvent(raster.Text(0), raster.Text(2), raster.Text(3), raster.Text(4)));
            }
            if (mEvents.Count > 0)
            {
                return;
            }
            foreach (A2LBlock source in ifData.Children.FindAll(c => c.Keyword == "SOURCE"))
            {
                A2LBlock qp = source.Child("QP_BLOB");
                string channel = qp == null ? null : qp.After("RASTER") ?? qp.Text(0);
                mEvents.Add(CcpEvent(source.Text(0), channel, source.Text(1), source.Text(2)));
            }
        }

        /// <summary>
        /// A CCP event channel; the scaling units 0 to 6 are 1 us to 1 s, the others (angle, new data) no time.
        /// </summary>
        private static A2LDaqEvent CcpEvent(string name, string channel, string scalingUnit, string rate)
        {
            int unit = (int)A2LBlock.Number(scalingUnit);
            return new A2LDaqEvent
            {
                Name = name,
                Id = (uint)A2LBlock.Number(channel),
                Rate = (uint)A2LBlock.Number(rate),
                Unit = unit >= 0 && unit <= 6 ? (EnumSampleUnit)(unit + (int)EnumSampleUnit.SU_MICROSECOND) : EnumSampleUnit.TICKS
            };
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
