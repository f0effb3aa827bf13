/*
 * Immutable key/value pair used in message property lists. Keys are EDefaultMessageProperties
 * values cast to uint, and values are widened to Int64.
 */
using System;
using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.A429.IG.Controller.RuntimeCommands
{
    internal class PropertyValue : IPropertyValue
    {
        internal PropertyValue(UInt32 key, Int64 value)
        {
            this.Key = key;
            this.Value = value;
        }

        #region IPropertyValue Members

        public uint Key
        { get; private set; }

        public long Value
        { get; private set; }

        #endregion
    }
}
