using System;
using DevExpress.Data;
using JaldaNex.StartValues.Model;
using JaldaNex.Serialization;
using System.Runtime.Serialization;

namespace JaldaNex.StartValues.GUI
{
    /// <summary>
    /// Handle user settings
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 2)]
    internal class ColumnSettings : ISerializable
    {
        /// <summary>
        ///The column handle, e.g. StartValuesModel.Handle_Symbol.
        ///This value corresponds to the Tag property of the column. 
        /// </summary>
        private int mHandle;

        /// <summary>
        /// The default width of the column. The order of the colums 
        /// in this class defines also the order of the columns on
        /// the TreeList. 
        /// </summary>
        private int mDefaultWidth;

        /// <summary>
        /// The width of the column. Usually this value can be changed 
        /// per end user.
        /// </summary>
        private int mWidth;

        /// <summary>
        /// Defines if and how the column is sorted, e.g. descending.
        /// </summary>
        private ColumnSortOrder mSortOrder;

        /// <summary>
        /// Visible Index of the Column
        /// </summary>
        private int mVisibleIndex;

        /// <summary>
        /// Constructor, constructs the default settings.
        /// </summary>
        public ColumnSettings(int handle, int defaultWidth, int defaultVisibleIndex)
        {
            Init(handle, defaultWidth, defaultVisibleIndex);
        }

        /// <summary>
        /// Constructor, constructs user settings after deserialization.
        /// </summary>
        public ColumnSettings(SerializationInfo info, StreamingContext context)
        {
            // The stored version decides which keys exist; reading a key newer than that version
            // would throw.
            SerializationVersion serializationVersion = info.GetValue("SerializationVersion", typeof(SerializationVersion)) as SerializationVersion;
            if (serializationVersion.IsGreaterOrEqualTo(1, 0, 0))
            {
                // version 1.0.0

                mHandle = info.GetInt32("mHandle");
                mDefaultWidth = info.GetInt32("mDefaultWidth");
                // Init sets the width to the default width and the sort order to None, so it runs
                // before the stored values are read. Passing -1 assigns the built-in visible index
                // for the handle.
                Init(mHandle, mDefaultWidth, -1);
                mWidth = info.GetInt32("mWidth");

                // Only 1.0.0 data stores the sort order as an enum; from 1.0.1 on it is read from
                // SortOrderInt below.
                if (!serializationVersion.IsGreaterOrEqualTo(1, 0, 1))
                {
                    // version 1.0.0
                    mSortOrder = (ColumnSortOrder)info.GetValue("mSortOrder", typeof(ColumnSortOrder));
                }
            }

            // This runs after Init, so the sort order read here is kept.
            if (serializationVersion.IsGreaterOrEqualTo(1, 0, 1))
            {
                // version 1.0.1
                mSortOrder = (ColumnSortOrder)info.GetInt32("SortOrderInt");
            }

            // Data older than 1.0.2 keeps the built-in visible index that Init assigned from the
            // handle.
            if (serializationVersion.IsGreaterOrEqualTo(1, 0, 2))
            {
                // version 1.0.2
                mVisibleIndex = info.GetInt32("mVisibleIndex");
            }
        }

        /// <summary>
        /// Initializes the object.
        /// </summary>
        private void Init(int handle, int defaultWidth, int defaultVisibleIndex)
        {
            mHandle = handle;
            mDefaultWidth = defaultWidth;
            mWidth = defaultWidth;
            mSortOrder = ColumnSortOrder.None;

            // Zero is not taken as an explicit index, so it falls through to the per-handle
            // defaults; unknown handles keep the field's default of 0.
            if (defaultVisibleIndex > 0)
            {
                mVisibleIndex = defaultVisibleIndex;
            }
            else
            {
                if (handle == StartValuesModel.Handle_Active)
                {
                    mVisibleIndex = 0;
                }

                if (handle == StartValuesModel.Handle_Type)
                {
                    mVisibleIndex = 1;
                }

                if (handle == StartValuesModel.Handle_ConfiguredValueObject)
                {
                    mVisibleIndex = 2;
                }

                if (handle == StartValuesModel.Handle_PhysicalValue)
                {
                    mVisibleIndex = 3;
                }

                if (handle == StartValuesModel.Handle_Unit)
                {
                    mVisibleIndex = 4;
                }

                if (handle == StartValuesModel.Handle_RawValue)
                {
                    mVisibleIndex = 5;
                }

                if (handle == StartValuesModel.Handle_Symbol)
                {
                    mVisibleIndex = 6;
                }

                if (handle == StartValuesModel.Handle_Comment)
                {
                    mVisibleIndex = 7;
                }
            }
        }

        #region ISerializable Members

        /// <summary>
        /// Serialization
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The streaming context must carry a SerializationVersion; any other Context makes
            // this cast throw.
            SerializationVersion serializationVersion = (SerializationVersion)context.Context;

            info.AddValue("mHandle", mHandle);
            info.AddValue("mDefaultWidth", mDefaultWidth);
            info.AddValue("mWidth", mWidth);

            // Older target versions also get the enum form so readers that expect mSortOrder still
            // find it; SortOrderInt is always written.
            if (!serializationVersion.IsGreaterOrEqualTo(4, 5, 0))
            {
                // version 1.0.0
                info.AddValue("mSortOrder", mSortOrder);
            }

            // version > 1.0.0
            info.AddValue("SortOrderInt", (int)mSortOrder);

            // version 1.0.2
            info.AddValue("mVisibleIndex", mVisibleIndex);
        }
        #endregion

        #region class properties
        internal int Handle
        {
            get { return mHandle; }
        }

        internal int DefaultWidth
        {
            get { return mDefaultWidth; }
        }

        internal int Width
        {
            get { return mWidth; }
            set { mWidth = value; }
        }

        internal ColumnSortOrder SortOrder
        {
            get { return mSortOrder; }
            set { mSortOrder = value; }
        }

        internal int VisibleIndex
        {
            get { return mVisibleIndex; }
            set { mVisibleIndex = value; }
        }

        #endregion
    }
}
