/*
 * Holds the signals and nested groups of one database signal group inside a measurement group. The
 * name is always read from the database group, and the constructor starts both lists empty.
 */
using ZenraRo.XCPConfigurator.Database;

namespace ZenraRo.XCPConfigurator.Model
{
    /// <summary>
    /// An A2L signal group within a measurement group: its signals and sub groups.
    /// </summary>
    internal class VSignalGroupInstance
    {
        private VDatabaseSignalGroup mDatabaseSignalGroup;
        private VSignalInstanceList mSignalInstanceList;
        private VSignalGroupInstanceList mSignalGroupList;

        public VSignalGroupInstance(VDatabaseSignalGroup databaseSignalGroup)
        {
            // The database group must not be null, because Name reads from it on every call.
            mDatabaseSignalGroup = databaseSignalGroup;
            mSignalInstanceList = new VSignalInstanceList();
            mSignalGroupList = new VSignalGroupInstanceList();
        }

        public string Name
        {
            get { return mDatabaseSignalGroup.Name; }
        }

        public VSignalInstanceList SignalInstanceList
        {
            get { return mSignalInstanceList; }
        }

        public VSignalGroupInstanceList SignalGroupList
        {
            get { return mSignalGroupList; }
        }

        public void AddSignal(VSignalInstance signal)
        {
            // Adding a signal that is already present is ignored, so each signal appears at most
            // once.
            if (!mSignalInstanceList.Contains(signal))
            {
                mSignalInstanceList.Add(signal);
            }
        }
    }
}
