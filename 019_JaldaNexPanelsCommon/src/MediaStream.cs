/*
 * Mutable record of a stream's index, bus type, channel number (starting at 1) and 8-byte id.
 */
using System;

namespace JaldaNex.Panels.Common
{
    public class MediaStream
    {
        public MediaStream()
        {}

        #region Variables

        public int mIndex;
        public int mBusType;
        public int mChannelNumber = 1;
        public Byte[] mStreamId = new Byte[8]; 

        #endregion Variables

    }
}
