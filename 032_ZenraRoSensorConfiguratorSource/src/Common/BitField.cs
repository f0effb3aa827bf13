using System;
using System.Collections.Generic;



namespace ZenraRo.SensorConfigurator.Source.Common
{
    /// <summary>
    /// Can handle an arbitrary amount of bits, string-like indexing and retrieiving. That is bit 0 to the left and going right
    /// </summary>
    public class BitField
    {
        /// <summary>
        /// Number of bits. It always equals the list count after Resize.
        /// </summary>
        public int Size { get; private set; }

        /// <summary>
        /// One byte per bit, holding 0 or 1. Index 0 is the leftmost and most significant bit.
        /// </summary>
        private readonly List<byte> mBits;

        public BitField(int bitCount)
        {
            Size = bitCount;
            mBits = new List<byte>();
            Resize(bitCount);
        }

        /// <summary>
        /// Directly extract an integer number from the bit field
        /// Returns 0 on any error
        /// </summary>
        /// <param name="startIndex">index from where to start extraction</param>
        /// <param name="bitCount">bits counted from startIndex to the right</param>
        /// <returns></returns>
        public uint ExtractInteger(int startIndex, int bitCount)
        {
            // Only the upper bound is checked. Example: reading 3 bits at index 2 of a 4-bit field
            // returns 0.
            if (startIndex + bitCount > Size)
            {
                return 0;
            }

            uint sum = 0;
            uint weight = 1;
            // Walks from the rightmost bit leftwards, doubling the weight. Bits 1,0,1 give 5.
            for (int k = startIndex + bitCount - 1; k >= startIndex; k--)
            {
                sum += mBits[k] * weight;
                weight *= 2;
            }

            return sum;
        }

        /// <summary>
        /// Enlarge or shrink the bit field to another size
        /// </summary>
        public void Resize(int bitCount)
        {
            Size = bitCount;

            // Delete from the end to shrink
            while (mBits.Count > bitCount)
            {
                // Shrinking drops bits from the right end. Enlarging appends zeros there.
                mBits.RemoveAt(mBits.Count - 1);
            }

            // Add zeroes at the end to enlarge
            while (mBits.Count < bitCount)
            {
                mBits.Add(0);
            }
        }

        /// <summary>
        /// Set an integer in a bit field at a given index.
        /// Will automatically expand or shrink the bit field to the required size.
        ///
        /// Example usage:
        /// bf.SetInteger(2, 4, 5)          sets the string to 00010 at index 4
        /// bf.SetInteger(6, 1, 3)          sets the string to 110 at index 1
        /// bf.SetInteger(287454020, 4, 8)  sets the string to 01000100 at index 4
        /// </summary>
        public void SetInteger(uint value, int startIndex, int bitCount)
        {
            // Resize as appropriate
            if (startIndex + bitCount > Size)
            {
                // The field only grows here. It is never shrunk.
                Resize(startIndex + bitCount);
            }

            // Fill with the integer value
            for (int k = 0; k < bitCount; k++)
            {
                // Takes the low bitCount bits of value, most significant first. Higher bits are
                // ignored, so value 6 with 2 bits writes 1,0.
                uint bit = (value >> (bitCount - k - 1)) & 1;
                mBits[startIndex + k] = (byte)bit;
            }
        }

        /// <summary>
        /// Converts the bit field content to a byte array using LSB to MSB order
        /// </summary>
        /// <returns></returns>
        public byte[] ToByteArray()
        {
            // Integer division drops trailing bits beyond a multiple of 8, so 12 bits give one
            // byte.
            var byte_array = new byte[Size / 8];

            for (int k = 0; k < Size / 8; k++)
            {
                // Each byte is read with its first bit as the most significant.
                byte_array[k] = (byte)ExtractInteger(k * 8, 8);
            }

            return byte_array;
        }
    }
}
