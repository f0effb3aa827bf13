/*
 * Wraps one signal from the McModule database and adds XCP settings to it. Name, id, comment and
 * address come from the wrapped signal; event cycle, read mode and write mode are stored here and
 * can be changed after construction. The constructor fills defaults and, for array signals,
 * resolves the axis signals through the owning database. AddSignalGroup records each group the
 * signal belongs to and builds a display string from them.
 */
using System.Collections.Generic;
using ZenraRo.XCPConfigurator.Public;
using Vector.McModule;

namespace ZenraRo.XCPConfigurator.Database
{
    class VDatabaseSignal
    {
        private List<VDatabaseSignalGroup> mSignalGroupList;
        /// <summary>
        /// Comma-separated full names of the groups, built up only by AddSignalGroup.
        /// </summary>
        private string mSignalGroupDisplayName;
        private string mSignalName;

        private uint mEventCycle;
        public string Name
        {
            get
            {
                return mSignalName;
            }
        }
        public uint EventCycle
        {
            get
            {
                return mEventCycle;
            }
            set
            {
                mEventCycle = value;
            }
        }

        private XcpSignalReadMode mReadMode;
        public XcpSignalReadMode ReadMode
        {
            get
            {
                return mReadMode;
            }
            set
            {
                mReadMode = value;
            }
        }

        private bool mWriteMode;
        public bool WriteMode
        {
            get
            {
                return mWriteMode;
            }
            set
            {
                mWriteMode = value;
            }
        }
        /// <summary>
        /// Read from the wrapped signal on each call, not cached.
        /// </summary>
        public uint SignalDatabaseId
        {
            get
            {
                return mMcSignal.UniqueId;
            }
        }

        private Vector.McModule.ISignal mMcSignal;
        public Vector.McModule.ISignal McSignal
        {
            get
            {
                return mMcSignal;
            }
        }

        private VDatabase mDatabase;
        public VDatabase Database
        {
            get
            {
                return mDatabase;
            }
        }

        private VAxisList mAxisList;
        public VAxisList AxisList
        {
            get
            {
                return mAxisList;
            }
        }

        public string Comment
        {
            get
            {
                return mMcSignal.Comment;
            }
        }
        public uint Address
        {
            get
            {
                return mMcSignal.Address;
            }
        }

        /// <summary>
        /// mcSignal is read at once for its name and read-only flag. The axis list must exist
        /// before LoadAxisData runs.
        /// </summary>
        public VDatabaseSignal(VDatabase database, Vector.McModule.ISignal mcSignal)
        {
            mMcSignal = mcSignal;
            mDatabase = database;
            mSignalGroupDisplayName = string.Empty;
            mSignalGroupList = new List<VDatabaseSignalGroup>();
            mReadMode = XcpSignalReadMode.Polling;
            mAxisList = new VAxisList();

            mSignalName = mcSignal.Name;
            mEventCycle = 100;
            // Writing is enabled unless the signal is read-only.
            mWriteMode = mcSignal.ReadOnly ? false : true;

            LoadAxisData();
        }

        public void AddSignalGroup(VDatabaseSignalGroup signalGroup)
        {
            // After adding groups named "A" and "B" the display is "A, B". Duplicates are not
            // checked, so adding a group twice lists it twice.
            if (mSignalGroupDisplayName.Length > 0) { mSignalGroupDisplayName += ", "; }
            mSignalGroupDisplayName += signalGroup.FullName;
            mSignalGroupList.Add(signalGroup);
        }
        public string SignalGroupDisplayName
        {
            get
            {
                return mSignalGroupDisplayName;
            }
        }

        private void LoadAxisData()
        {
            // Only stArrayX and stArrayY signals get axes; for all other types the axis list stays
            // empty.
            if (mMcSignal.SignalType == EnumSignalType.stArrayX || (mMcSignal.SignalType == EnumSignalType.stArrayY))
            {
                for (uint i = 0; i < mMcSignal.NumberAxisSignals; i++)
                {
                    // Each axis id is resolved through the owning database, in index order.
                    mAxisList.Add(mDatabase.McDatabase.GetSignal(mMcSignal.get_AxisId(i)));
                }
            }
        }
    }
}
