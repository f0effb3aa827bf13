// Host stand-in (part 017): the MOST function catalogue, read from a small text file of "ID;name" lines.
using System;
using System.Collections.Generic;
using System.IO;
using Vector.MOST;

namespace HostStart.Most017
{
    /// <summary>
    /// Serves the FBlock names of a catalogue file: one "0x22;AudioAmplifier" line an FBlock, '#' starts a comment.
    /// </summary>
    public class FCatCatalogue : IFCatManager
    {
        private readonly Dictionary<uint, FCatFBlockNode> mFBlocks = new Dictionary<uint, FCatFBlockNode>();

        public FCatCatalogue(string path)
        {
            foreach (string line in File.ReadAllLines(path))
            {
                string[] fields = line.Split(';');
                if (line.StartsWith("#") || fields.Length != 2)
                {
                    continue;
                }
                uint id = Convert.ToUInt32(fields[0].Trim(), 16);
                mFBlocks[id] = new FCatFBlockNode(fields[1].Trim());
            }
        }

        public IFCatNode GetFBlockNode(uint fBlockId)
        {
            FCatFBlockNode node;
            return mFBlocks.TryGetValue(fBlockId, out node) ? node : null;
        }
    }
}
