/*
 * Holds a frame-control configuration made of a single group index and reports its control type as
 * frame control. It saves and restores that index through custom serialization: GetObjectData
 * stores it under the "GroupIndex" key, and the protected constructor reads it back under the same
 * key.
 */
using System;
using System.Runtime.Serialization;

using JaldaNex.Serialization;

namespace JaldaNex.FlexRay.FilterBlock
{

    [Serializable]
    [Versionable(1, 0, 0)]
    internal class FrameControlConfiguration : IControlConfiguration, ISerializable
    {
        #region Members

        private int mGroupIndex;

        #endregion

        #region Properties

        public int GroupIndex
        {
            get
            {
                return mGroupIndex;
            }
            set
            {
                mGroupIndex = value;
            }
        }

        #endregion

        #region Constructors

        public FrameControlConfiguration()
        {
            // A new configuration starts at group index 0.
            mGroupIndex = 0;
        }

        protected FrameControlConfiguration(SerializationInfo info, StreamingContext context)
        {
            SerializationVersion objectVersion = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

            // The index is restored only when the stored version's Patch is non-negative;
            // otherwise mGroupIndex keeps its default of 0.
            if (objectVersion.Patch >= 0)
            {
                mGroupIndex = (int)info.GetValue("GroupIndex", typeof(int));
            }
        }
        #endregion

        #region IControlConfiguration Members

        public ControlType Type
        {
            get
            {
                return ControlType.FrameControl;
            }
        }

        #endregion

        #region ISerializable Members

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // This key must match the one the deserialization constructor reads, or restoring the
            // object will not find the value.
            info.AddValue("GroupIndex", mGroupIndex);
        }

        #endregion
    }
}
