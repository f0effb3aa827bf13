/*
 * Static bit helpers: one counts the set bits of an unsigned value, the other splits a signed
 * value into runs of adjacent set bits, each returned as a BitBlock with inclusive bounds.
 */
using System.Collections.Generic;



namespace ZenraRo.SensorConfigurator.Source.Common
{
    /// <summary>
    /// Helper class for bit analysis.
    /// </summary>
    internal class BitAnalyzer
    {
        public class BitBlock
        {
            public BitBlock(int first, int last)
            {
                FirstBitIndex = first;
                LastBitIndex = last;
                // Both bounds are inclusive, so a block from bit 5 to bit 6 has length 2.
                LengthBits = LastBitIndex - FirstBitIndex + 1;
            }

            public int FirstBitIndex { get; private set; }

            public int LastBitIndex { get; private set; }

            public int LengthBits { get; private set; }
        }

        public static int CountBits(uint value)
        {
            int count = 0;
            while (value != 0)
            {
                count++;
                // Clearing the lowest set bit makes the loop run once per set bit, e.g. 12 becomes
                // 8, then 0, giving 2.
                value &= value - 1;
            }

            return count;
        }

        /// <summary>
        /// For 99 (binary 1100011) this yields blocks 0..1 and 5..6.
        /// </summary>
        public static List<BitBlock> FindSetBitBlocks(int value)
        {
            var blocks = new List<BitBlock>();
            var first_bit = 0;
            var has_block = false;

            for (int k = 0; k < 32; k++)
            {
                int b = (value >> k) & 1;

                if (!has_block && b == 1)
                {
                    has_block = true;
                    first_bit = k;
                    continue;
                }

                if (has_block && b == 0)
                {
                    has_block = false;
                    blocks.Add(new BitBlock(first_bit, k - 1));
                }
            }

            // Still open block at end of for loop
            if (has_block)
            {
                // A run reaching bit 31 has no following zero, e.g. -1 gives one block 0..31.
                blocks.Add(new BitBlock(first_bit, 31));
            }

            return blocks;
        }
    }
}
