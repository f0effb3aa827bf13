/*
 * Pairs a device name with a node index, starting as an empty name and index 0xffff.
 */
using JaldaNex.MOST.SystemViewer.Properties;

namespace JaldaNex.MOST.SystemViewer
{
    internal class DevNameIdx
    {
        public string Name { get; set; }
        public uint NodeIndex { get; set; }

        public DevNameIdx()
        {
            Name = string.Empty;
            NodeIndex = 0xffff;
        }
    }
}
