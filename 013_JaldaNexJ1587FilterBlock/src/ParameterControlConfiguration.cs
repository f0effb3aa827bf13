/*
 * Holds the layout settings for a parameter control: a group index and a per-column list of type
 * and visibility. It saves and restores them through ISerializable. A new instance takes its
 * columns from ParameterColumnInfoMap, while a deserialized one takes both values from the stored
 * data.
 */
namespace JaldaNex.J1587.FilterBlock
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using JaldaNex.Serialization;

    [Serializable]
    [Versionable(1, 0, 0)]
    class ParameterControlConfiguration : IControlConfiguration, ISerializable
    {
        private int mGroupIndex;
        public int GroupIndex
        {
            get
            {
                return this.mGroupIndex;
            }
            set
            {
                this.mGroupIndex = value;
            }
        }

        private List<IConfiguredColumn> mColumnConfig = new List<IConfiguredColumn>();

        public ParameterControlConfiguration()
        {
            this.mGroupIndex = 0;
            // Columns follow the order in which the map enumerates them, and each is copied with
            // its default visibility.
            foreach (ColumnInfo current in ParameterColumnInfoMap.Instance())
            {
                this.mColumnConfig.Add(new ConfiguredColumn(current.Type, current.Visible));
            }
        }

        protected ParameterControlConfiguration(SerializationInfo info, StreamingContext context)
        {
            // The fields are read only when the stored version's Patch is at least zero; otherwise
            // the field initializer leaves an empty column list and GroupIndex stays 0.
            if (((SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion))).Patch >= 0)
            {
                this.mGroupIndex = (int)info.GetValue("GroupIndex", typeof(int));
                this.mColumnConfig = (List<IConfiguredColumn>)info.GetValue("ColumnConfiguration", typeof(List<IConfiguredColumn>));
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("GroupIndex", this.mGroupIndex);
            info.AddValue("ColumnConfiguration", this.mColumnConfig);
        }

        public ControlType Type
        {
            get
            {
                return ControlType.ParameterControl;
            }
        }

        public List<IConfiguredColumn> ColumnConfig
        {
            get
            {
                return this.mColumnConfig;
            }
        }
    }
}
