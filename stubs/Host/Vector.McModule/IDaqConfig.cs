// Stand-in for the maker's A2L (ASAP2) reader library: the DAQ settings of a device (namespace Vector.McModule).
using System;
using System.Collections.Generic;

namespace Vector.McModule
{
    public interface IDaqConfig
    {
        event EventHandler DAQEventListChanged;

        uint TimestampTicks { get; }
        EnumSampleUnit Unit { get; }
        uint TimestampSize { get; }
        bool TimestampsFixed { get; }
        bool DaqListAutoDetection { get; set; }
        bool DaqListDynamic { get; set; }
        bool UseA2LEventList { get; set; }
        bool UseA2lDaqLists { get; set; }
        bool UsePredefinedDaqLists { get; set; }

        bool TimestampsSupported();

        bool PidOffSupported();

        uint Identifier();

        IList<IDaqEvent> CreateDaqEventList();

        IList<IDaqList> CreateDaqListList();
    }
}
