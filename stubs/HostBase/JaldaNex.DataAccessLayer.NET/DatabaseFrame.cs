// Stand-in for the host's database access layer (namespace JaldaNex.DataAccessLayer.NET): one frame of a database file.
using System.Collections.Generic;

namespace JaldaNex.DataAccessLayer.NET
{
    /// <summary>
    /// A frame (BO_ line) with its signals.
    /// </summary>
    public class DatabaseFrame
    {
        public uint ID { get; set; }
        public string Name { get; set; }
        public uint ByteCount { get; set; }
        public string Transmitter { get; set; }
        public List<DatabaseSignal> Signals { get; } = new List<DatabaseSignal>();
    }
}
