/*
 * Identifies a database entry by its database, node, frame and network names, and the signal form
 * adds a signal name. The frame form writes those four names through .NET serialization and reads
 * them back under fixed keys. The signal form gives value equality, so it can serve as a
 * dictionary or set key. The setters are protected, so only constructors and derived types fill in
 * the names.
 */
namespace JaldaNex.A429.IG.Model.Database
{
    using System;
    using JaldaNex.A429.IG.Util;
    using JaldaNex.Serialization;

    /// <summary>
    /// Holds the four shared name parts. The internal constructor stores them as given, without
    /// checks.
    /// </summary>
    public class DatabaseID
    {
        protected internal string NetworkName { get; protected set; }

        protected internal string NodeName { get; protected set; }

        protected internal string DatabaseName { get; protected set; }

        protected internal string FrameName { get; protected set; }

        #region constructors

        internal DatabaseID(string databaseName, string nodeName, string frameName, string networkName)
        {
            DatabaseName = databaseName;
            NodeName = nodeName;
            FrameName = frameName;
            NetworkName = networkName;
        }

        #endregion
    }

    [Serializable]
    [Versionable(1, 0, 0)]
    public class DatabaseFrameID : DatabaseID, System.Runtime.Serialization.ISerializable
    {
        #region constructors

        internal DatabaseFrameID(string databaseName, string nodeName, string frameName, string networkName)
            : base(databaseName,nodeName, frameName, networkName)
        {

        }

        /// <summary>
        /// Deserialization constructor. The base call first sets empty strings, then each name is
        /// read back under the key that GetObjectData writes, so renaming a key on one side breaks
        /// reading data written by the other.
        /// </summary>
        public DatabaseFrameID(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base("","","","")
        {
            DatabaseName = info.GetString("DatabaseName");
            NodeName = info.GetString("NodeName");
            FrameName = info.GetString("FrameName");
            NetworkName = info.GetString("NetworkName");
        }

        #endregion

        #region implementation

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("DatabaseName", DatabaseName);
            info.AddValue("NodeName", NodeName);
            info.AddValue("FrameName", FrameName);
            info.AddValue("NetworkName", NetworkName);
        }


        #endregion
    }

    public class DatabaseSignalID : DatabaseID, IEquatable<DatabaseSignalID>
    {
        public string SignalName { get; private set; }

        public DatabaseSignalID(string databaseName, string nodeName, string frameName, string signalName, string networkName) 
            :base(databaseName, nodeName, frameName, networkName)
        {
            SignalName = signalName;
        }

        public override bool Equals(object obj)
        {
            DatabaseSignalID other = obj as DatabaseSignalID;
            return other != null && Equals(other);
        }

        /// <summary>
        /// Weights the five names by 3, 5, 7, 11 and 13. NodeName is coalesced to empty, so a null
        /// and an empty node hash alike, which matches Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return DatabaseName.GetHashCode() * 3 + (NodeName ?? string.Empty).GetHashCode() * 5 + FrameName.GetHashCode() * 7 + SignalName.GetHashCode() * 11 + NetworkName.GetHashCode() * 13;
        }

        public bool Equals(DatabaseSignalID other)
        {
            // All five names must match by ordinal string comparison, except that a null and an
            // empty NodeName count as equal. For example, two IDs that differ only by NodeName
            // null versus "" are equal.
            if (DatabaseName == other.DatabaseName && (NodeName == other.NodeName || (string.IsNullOrEmpty(NodeName) && string.IsNullOrEmpty(other.NodeName))) && FrameName == other.FrameName && SignalName == other.SignalName && NetworkName == other.NetworkName)
            {
                return true;
            }
            return false;
        }
    }


}
