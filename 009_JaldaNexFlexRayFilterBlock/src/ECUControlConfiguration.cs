/*
 * Holds the ECU control setting, a group index that starts at 0, and saves and restores it through
 * ISerializable. GetObjectData writes the "GroupIndex" entry, and the deserialization constructor
 * reads a "SerializationVersion" entry before it reads the index back.
 */
using System;
using System.Runtime.Serialization;

using JaldaNex;
using JaldaNex.BasicTypes;
using JaldaNex.Serialization;

namespace JaldaNex.FlexRay.FilterBlock
{
    #region Class ECUControlConfiguration

    /// <summary>
    /// ECU Control configuration settings.
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 0)]
    internal class ECUControlConfiguration : IControlConfiguration, ISerializable
    {
        private Int32 mGroupIndex;

        #region Constructors
        public ECUControlConfiguration()
        {
            this.mGroupIndex = 0;
        }

        protected ECUControlConfiguration(SerializationInfo info, StreamingContext context)
        {
            SerializationVersion currentVersion = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));
            // The check passes for any version whose patch number is zero or more, so the group
            // index is read for every such version.
            if (currentVersion.Patch >= 0)
            {
                this.mGroupIndex = (Int32)info.GetValue("GroupIndex", typeof(Int32));
            }
        }
        #endregion

        #region IControlConfiguration
        public ControlType Type
        {
            get { return ControlType.ECUControl; }
        }


        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
             // This key must match the one read in the serialization constructor, or restoring the
             // object fails to find the index.
             info.AddValue("GroupIndex", this.mGroupIndex);
        }
        #endregion

        #region Properties
        public Int32 GroupIndex
        {
            get { return this.mGroupIndex; }
            set { this.mGroupIndex = value; }
        }
        #endregion
    }
    #endregion
}
