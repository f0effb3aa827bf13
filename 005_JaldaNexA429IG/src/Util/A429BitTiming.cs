namespace JaldaNex.A429.IG.Util
{
    /// <summary>
    /// Small class with static A429 functions that are useful.
    /// </summary>
    internal static class A429BitTiming
    {
        /// <summary>
        /// Gets the bit duration in ms.
        /// 32-bit word in the ARINC 429 is transmitted serially at a low frequency (maximum 200kHz)
        /// </summary>
        /// <param name="bitRate">bit rate in bps</param>
        /// <returns>the bit duration in milliseconds</returns>
        public static double GetBitDurationInmS(uint bitRate)
        {
            //duration of one bit in s
            double bitDurationInS = 1.0 / ((bitRate > 0) ? bitRate : 1000000);
            // Example: 100000 bps gives 0.00001 s, which is 0.01 ms. A zero bit rate falls back to
            // 1000000 bps, which is 0.001 ms.
            return bitDurationInS * 1000;
        }

        /// <summary>
        /// Gets the word duration in ms which consists of 32-bits.
        /// </summary>
        /// <param name="bitRate">The bit rate in bps.</param>
        /// <returns>duration in ms</returns>
        public static double GetWordDurationInmS(uint bitRate)
        {
           // Example: 100000 bps gives 32 × 0.01 = 0.32 ms per word.
           return 32 * GetBitDurationInmS(bitRate);
        }

        /// <summary>
        /// Gets the minimum waiting time between two words in ms in transceive mode. (maximum word frequency is 12.5 kHz).
        /// 4 bit to 4 seconds (programmable) gaps on the bus in the absence of data
        /// </summary>
        /// <param name="bitRate">bit rate in bps</param>
        /// <param name="gapBitTimes">programmed gap in bit times</param>
        /// <returns></returns>
        public static double GetWordValidMinCycleInmS(uint bitRate, double gapBitTimes)
        {
            double minWordCycle = GetWordDurationInmS(bitRate);
            // Gaps below one bit time, including negatives and NaN-free small values, are raised
            // to one; NaN fails the comparison and passes through.
            if (gapBitTimes < 1) {
                //clamp to one.
                gapBitTimes = 1;
            }

            // Example: 100000 bps with a gap of 4 gives 0.32 + 4 × 0.01 = 0.36 ms.
            minWordCycle += gapBitTimes * GetBitDurationInmS(bitRate);
            return minWordCycle;
        }
    }
}
