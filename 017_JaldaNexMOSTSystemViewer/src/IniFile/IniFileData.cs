/*
 * Plain data holder for a name, a list of FBlock entries and a node index. The constructor starts
 * these as an empty name, an empty list and 65535u.
 */
using System.Collections.Generic;
using JaldaNex.MOST.SystemViewer.Model;

namespace JaldaNex.MOST.SystemViewer.IniFile
{
    internal class IniFileData
    {
        public IniFileData()
        {
            Name = string.Empty;
            FBlocks = new List<FBlock>();
            NodeIndex = 65535u;
        }

        public string Name { get; set; }

        public List<FBlock> FBlocks { get; set; }

        public uint NodeIndex { get; set; }
    }
}
