/*
 * Holds the eight data bytes of a frame as separate named properties in a serializable property
 * list. An indexer maps positions 0 to 7 onto those properties. The constructor fills missing
 * bytes with 0xff. Editing is limited by the parent frame's Dlc, which locks every byte position
 * at or beyond it.
 */
using System;
using System.Runtime.Serialization;
using JaldaNex.Serialization;
using Utilities = JaldaNex.LIN.InteractiveScheduler.Utilities.Containers;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network
{
    [Serializable]
    [Versionable(1, 0, 0)]
    internal class FrameRawDataDataModel : Utilities.Containers.SerializablePropertyList, Interfaces.IFrameRawData
    {
        public byte B0
        {
            get { return GetPropertyValue<byte>(); }
            set { SetPropertyValue(value); }
        }

        public byte B1
        {
            get { return GetPropertyValue<byte>(); }
            set { SetPropertyValue(value); }
        }

        public byte B2
        {
            get { return GetPropertyValue<byte>(); }
            set { SetPropertyValue(value); }
        }

        public byte B3
        {
            get { return GetPropertyValue<byte>(); }
            set { SetPropertyValue(value); }
        }

        public byte B4
        {
            get { return GetPropertyValue<byte>(); }
            set { SetPropertyValue(value); }
        }

        public byte B5
        {
            get { return GetPropertyValue<byte>(); }
            set { SetPropertyValue(value); }
        }

        public byte B6
        {
            get { return GetPropertyValue<byte>(); }
            set { SetPropertyValue(value); }
        }

        public byte B7
        {
            get { return GetPropertyValue<byte>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Indexed reads and writes go through the named properties, so both views share one
        /// storage.
        /// </summary>
        [IgnoreDataMember]
        public byte this[int byteIndex]
        {
            get
            {
                // The range check runs first, so the default branch is reached only for 7; index 8
                // throws instead of returning B7.
                if (byteIndex < 0 || byteIndex > 7)
                {
                    throw new IndexOutOfRangeException("The index must be in the range from 0 to 7.");
                }

                switch (byteIndex)
                {
                    case 0: return B0;
                    case 1: return B1;
                    case 2: return B2;
                    case 3: return B3;
                    case 4: return B4;
                    case 5: return B5;
                    case 6: return B6;
                    default: return B7;
                }
            }
            set
            {
                // Same guard as the getter, so writing index 8 throws rather than overwriting B7.
                if (byteIndex < 0 || byteIndex > 7)
                {
                    throw new IndexOutOfRangeException("The index must be in the range from 0 to 7.");
                }

                switch (byteIndex)
                {
                    case 0: B0 = value; break;
                    case 1: B1 = value; break;
                    case 2: B2 = value; break;
                    case 3: B3 = value; break;
                    case 4: B4 = value; break;
                    case 5: B5 = value; break;
                    case 6: B6 = value; break;
                    default: B7 = value; break;
                }
            }
        }


        public FrameRawDataDataModel(byte[] initalData = null)
        {
            // Each slot takes the matching input byte, or 0xff when there is none. For example,
            // {0x12, 0x34} gives B0=0x12, B1=0x34 and B2..B7=0xff. A null array gives all 0xff,
            // and input bytes past the eighth are ignored.
            for (int byteIndex = 0; byteIndex < 8; byteIndex++)
            {
                this[byteIndex] = (initalData != null && byteIndex < initalData.Length)
                    ? initalData[byteIndex]
                    : (byte) 0xff;
            }
        }


        protected FrameRawDataDataModel(SerializationInfo info, StreamingContext context) : base(info, context) {}



        public override bool IsPropertyReadOnly(string propertyName)
        {
            // Only two-character names starting with B or b count as data bytes; other names fall
            // through to the base rule.
            if (!string.IsNullOrWhiteSpace(propertyName) &&
                propertyName.StartsWith("B", StringComparison.InvariantCultureIgnoreCase) &&
                propertyName.Length == 2)
            {
                byte byteIndex;

                var parentFrame = Parent as Interfaces.IFrame;
                if (parentFrame != null &&
                    Byte.TryParse(propertyName[1].ToString(), out byteIndex))
                {
                    // Dlc 4 leaves B0..B3 editable and makes B4..B7 read-only.
                    return byteIndex >= (byte)parentFrame.Dlc;
                }

                // With no parent frame, or a non-digit second character such as "BX", the byte is
                // reported read-only.
                return true;
            }

            return base.IsPropertyReadOnly(propertyName);
        }
    }
}
