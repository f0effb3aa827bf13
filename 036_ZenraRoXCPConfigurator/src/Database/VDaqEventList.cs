/*
 * Stores DAQ events by uint key, adding nothing to the base dictionary.
 */
using System.Collections.Generic;

namespace ZenraRo.XCPConfigurator.Database
{
    internal class VDaqEventList : Dictionary<uint, VDaqEvent>
    {
        public VDaqEventList()
        {

        }
    }
}
