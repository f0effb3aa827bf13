/*
 * Holds the data gathered for a single node. The constructor gives every property a default, so no
 * string or list starts out null.
 */
using System.Collections.Generic;

namespace JaldaNex.MOST.SystemViewer.Model
{
    class Node
    {
        public uint NodeAdr { get; set; }

        public long NodeMacAdr { get; set; }

        public uint GroupAdr { get; set; }

        public uint NodePosition { get; set; }

        public BypassMode Bypass { get; set; }

        public TimingMode TimingMode { get; set; }

        public string ChipType { get; set; }
      
        public string MOSTVersion { get; set; }

        public bool SecondaryNode { get; set; }

        public string Name { get; set; }

        public bool IsVN { get; set; }

        public uint VNChannel { get; set; }

        public List<FBlock> FBlocks { get; set; }
        

        /// <summary>
        /// Numbers start at zero, bypass starts off, timing mode starts as sync master and strings
        /// start empty. FBlocks starts as an empty list, so callers can add to it without a null
        /// check.
        /// </summary>
        public Node()
        {
            NodeAdr = 0;
            NodeMacAdr = 0;
            GroupAdr = 0;
            NodePosition = 0;
            Bypass = BypassMode.eBypassOFF;
            TimingMode = TimingMode.eSyncMaster;
            ChipType = string.Empty;
            MOSTVersion = string.Empty;
            SecondaryNode = false;
            Name = string.Empty;
            IsVN = false;
            VNChannel = 0;
            FBlocks = new List<FBlock>();
        }

    }


}
