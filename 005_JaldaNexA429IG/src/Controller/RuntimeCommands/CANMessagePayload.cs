/*
 * Wraps a CAN message payload for the runtime. It keeps its own copy of the bytes, so later
 * changes to the caller's array do not affect it.
 */
using System;
using System.Collections.Generic;
using JaldaNex.A429.IG.Model;

using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.A429.IG.Controller.RuntimeCommands
{
    /// <summary>
    /// Wrapper for message data transport to the runtime
    /// </summary>
    internal class CANMessagePayload : IMessagePayload
    {
        private byte[] mPayload = null;
        
        public CANMessagePayload(byte[] payload)
        {
            // Throws on a null payload, because Length is read before anything is copied.
            mPayload = new byte[payload.Length];
            payload.CopyTo(mPayload, 0);
        }

        #region IMessagePayload Members

        public byte[] GetPayload()
        {
            return mPayload;
        }

        #endregion
    }

}
