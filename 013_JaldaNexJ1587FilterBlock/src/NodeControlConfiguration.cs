/*
 * Holds the persisted view state of the node control: which filter group is shown and a visibility
 * entry for each column. A new instance gets one column entry for each column description in
 * NodeColumnInfoMap, using that description's default visibility. A deserialized instance takes
 * its group index and column list from the stored data instead.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using JaldaNex.Serialization;

namespace JaldaNex.J1587.FilterBlock
{
    /// <summary>
    /// Control configuration inhabits all visuals data
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 0)]
    internal class NodeControlConfiguration : IControlConfiguration,ISerializable
    {
        /// <summary>
        /// The index of the group displayed.
        /// </summary>
        private int mGroupIndex;

        /// <summary>
        /// The index of the displayed fitler group.
        /// </summary>
        public int GroupIndex
        {
            get { return mGroupIndex; }
            set { mGroupIndex = value; }
        }

        /// <summary>
        /// Configuration for displayed columns (not related to the filter!)
        /// </summary>
        private List<IConfiguredColumn> mColumnConfig = new List<IConfiguredColumn>();

        /// <summary>
        /// Fundamental constructor for configuration object
        /// </summary>
        public NodeControlConfiguration()
        {
            // The constructor adds one ConfiguredColumn per column description, in the map's
            // enumeration order.
            mGroupIndex = 0;
            foreach (ColumnInfo ci in NodeColumnInfoMap.Instance())
            {
                mColumnConfig.Add(new ConfiguredColumn(ci.Type, ci.Visible));
            }
        }

        /// <summary>
        /// The deserialization constructor does not run the default constructor, so the column list
        /// holds only the columns that were stored. If Patch is below zero, the group index stays 0
        /// and the list stays empty from its initializer.
        /// </summary>
        protected NodeControlConfiguration(SerializationInfo info, StreamingContext context)
        {
            var version = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));
            if (version.Patch >= 0)
            {

                mGroupIndex = (int)info.GetValue("GroupIndex", typeof(int));
                // The restored list replaces the list created by the field initializer.
                mColumnConfig = (List<IConfiguredColumn>)info.GetValue("ColumnConfiguration", typeof(List<IConfiguredColumn>));
            }
        }


        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("GroupIndex", mGroupIndex);
            info.AddValue("ColumnConfiguration", mColumnConfig);
        }

        /// <summary>
        /// Identification of the control type the configuration is associated to
        /// </summary>
        public ControlType Type
        {
            // Always NodeControl, whatever the stored data says.
            get { return ControlType.NodeControl; }
        }
        
        /// <summary>
        /// Get the list of column configurations
        /// </summary>
        public List<IConfiguredColumn> ColumnConfig
        {
            // Returns the live list, so changes made by callers are what gets serialized next.
            get { return mColumnConfig; }
        }
    }

}
