/*
 * Holds the persisted per-column view settings: a column type and a visibility flag, separate from
 * any filter logic. ConfiguredColumn writes both values through ISerializable. Its protected
 * constructor reads them back when the object is deserialized.
 */
using System;
using System.Runtime.Serialization;
using JaldaNex.Serialization;

namespace JaldaNex.J1587.FilterBlock
{
    /// <summary>
    /// Configuration of the column is a visibility flag - not related to the filter
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 0)]
    internal abstract class IConfiguredColumn : ISerializable
    {
        abstract public FilterColType Type
        {
            get;
        }

        abstract public bool Visible
        {
            get;
            set;
        }

        public abstract void GetObjectData(SerializationInfo info, StreamingContext context);
    };

    /// <summary>
    /// Fundamental representative of a configured column in the filter
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 0)]
    internal class ConfiguredColumn : IConfiguredColumn, ISerializable
    {
        private FilterColType mType;
        private bool mVisible;

        public ConfiguredColumn(FilterColType type, bool visible)
        {
            mType = type;
            mVisible = visible;
        }

        /// <summary>
        /// This is the deserialization constructor. It reads the SerializationVersion entry first
        /// and restores the fields only when its Patch is zero or higher. Otherwise the fields keep
        /// their defaults.
        /// </summary>
        protected ConfiguredColumn(SerializationInfo info, StreamingContext context)
        {
            var version = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));
            if (version.Patch >= 0)
            {
                // The column type is stored as a uint and cast back, so an enum value survives
                // only by its number. If FilterColType members are renumbered, stored
                // configurations are read as different columns.
                mType = (FilterColType)(uint)info.GetValue("Type", typeof(uint));
                mVisible = (bool)info.GetValue("Visible", typeof(bool));
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only Type and Visible are written, under the same keys the deserialization
            // constructor reads.
            info.AddValue("Type", (uint)mType);
            info.AddValue("Visible", mVisible);
        }

        public override FilterColType Type
        {
            get { return mType; }
        }

        public override bool Visible
        {
            get { return mVisible; }
            set { mVisible = value; }
        }
    }
}
