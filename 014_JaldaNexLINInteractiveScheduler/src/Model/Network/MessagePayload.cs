/*
 * Wraps a frame's data bytes so that payloads can be compared by content. One constructor copies
 * the first eight bytes from a raw-data source, the other keeps the given array itself, and
 * GetPayload hands back that same array. Equality and the hash both walk the bytes, so payloads
 * with equal bytes compare equal and hash alike.
 */
using System;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network
{
    /// <summary>
    /// Data object the represents the payload of the interactive generator event.
    /// </summary>
    /// <inheritdoc/>
    internal class MessagePayload : IMessagePayload, IEquatable<IMessagePayload>
    {
        /// <summary>
        /// Represent empty <see cref="IMessagePayload"/>
        /// </summary>
        public static MessagePayload Empty = new MessagePayload(new byte[0]);

        /// <summary>
        /// Shared with the caller when built from a byte array, and returned as-is by GetPayload,
        /// so changing it from outside alters this payload's equality and hash.
        /// </summary>
        private readonly byte[] mPayload = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rawData">Object that gives access to raw data.</param>
        public MessagePayload(IFrameRawData rawData)
        {
            mPayload = new byte[8];

            for (int i = 0; i < 8; i++)
            {
                mPayload[i] = rawData[i];
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="payload">Buffer containing the payload.</param>
        public MessagePayload(byte[] payload)
        {
            mPayload = payload;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return Equals(obj as IMessagePayload);
        }

        /// <inheritdoc/>
        public bool Equals(IMessagePayload other)
        {
            if (other == null)
            {
                return false;
            }

            var otherData = other.GetPayload();

            // Payloads of different lengths never match, so Empty equals no eight-byte payload.
            if (otherData.Length != mPayload.Length)
            {
                return false;
            }

            for (int i = 0; i < otherData.Length; i++)
            {
                if (otherData[i] != mPayload[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            unchecked
            {
                // Example for bytes {1, 2}: 17*31+1 = 528, then 528*31+2 = 16370; unchecked lets
                // long payloads wrap on overflow instead of throwing, and Empty hashes to 17.
                int hash = 17;
                foreach (var value in mPayload)
                {
                    hash = hash * 31 + value;
                }
                return hash;
            }
        }

        public byte[] GetPayload()
        {
            return mPayload;
        }
    }
}
