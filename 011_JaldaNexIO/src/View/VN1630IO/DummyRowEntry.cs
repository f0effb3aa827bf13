/*
 * Placeholder grid row with a fixed pin, name and group that cannot be changed. Its setters
 * discard their values, except EditItems and MergedRows, which are stored. The mode always reads
 * as Disabled, validation always passes, and no mode observer can be attached. Because ReadOnly is
 * always true, AbstractRowEntry's duplicate-name check skips this row, so its name may match an
 * editable row without raising an error.
 */
using System.Collections.Generic;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;

namespace JaldaNex.IO.View.VN1630IO
{
    class DummyRowEntry : IRowEntry, IDXDataErrorInfo
    {
        private readonly string mGroup;
        private readonly string mName;
        private readonly int mPin;
        protected RepositoryItem[] mEditItems;
        protected bool[] mMergedRows;

        #region Constructor

        public DummyRowEntry(int pin, string name, string group)
        {
            mPin = pin;
            mName = name;
            mGroup = group;
        }

        #endregion

        #region IRowEntry Members

        public string Group
        {
            get { return mGroup; }
        }

        public int Pin
        {
            get { return mPin; }
        }

        public string Name
        {
            get { return mName; }
            // Edits coming from the grid are dropped, so the name given to the constructor stays
            // fixed.
            set { }
        }

        public bool ReadOnly
        {
            get { return true; }
            set { }
        }

        public IOMode Mode
        {
            get { return IOMode.Disabled; }
            set { }
        }

        /// <summary>
        /// Only Disabled reads true, which matches the fixed Disabled mode.
        /// </summary>
        public bool Disabled
        {
            get { return true; }
            set { }
        }

        public bool Function1
        {
            get { return false; }
            set { }
        }

        public bool Function2
        {
            get { return false; }
            set { }
        }

        public bool Function3
        {
            get { return false; }
            set { }
        }

        public RepositoryItem[] EditItems
        {
            get { return mEditItems; }
            set { mEditItems = value; }
        }

        public bool[] MergedRows
        {
            get { return mMergedRows; }
            set { mMergedRows = value; }
        }

        /// <summary>
        /// Always returns null and ignores assignment, so mode changes are never passed on from
        /// this row.
        /// </summary>
        public IModeObserver ModeObserver
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// The row list is ignored because this row runs no duplicate-name check.
        /// </summary>
        public List<IRowEntry> Rows
        {
            set { }
        }

        public bool IsValid
        {
            get { return true; }
        }

        public void InitRow()
        {
        }

        #endregion

        #region IDXDataErrorInfo Members

        /// <summary>
        /// Leaves info as it was given, so the error provider shows no error for this row.
        /// </summary>
        public void GetError(ErrorInfo info)
        {
        }

        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
        }

        #endregion
    }
}
