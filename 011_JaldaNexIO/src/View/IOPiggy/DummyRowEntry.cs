/*
 * Placeholder row that implements the same row and error interfaces with fixed values. It keeps
 * only the pin, name and group from the constructor and reports itself as disabled, read-only,
 * valid and cyclic. Apart from EditItems and MergedRows, every setter discards its value, so edits
 * made through a view or an observer leave it unchanged.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using JaldaNex.IO.IOPiggy;

namespace JaldaNex.IO.View.IOPiggy
{
    internal class DummyRowEntry : IRowEntry, IDXDataErrorInfo
    {
        private readonly String mGroup;
        private readonly String mName;
        private readonly int mPin;
        protected RepositoryItem[] mEditItems;
        protected bool[] mMergedRows;

        public DummyRowEntry(int pin, String name, String group)
        {
            mPin = pin;
            mName = name;
            mGroup = group;
        }

        public String Group
        {
            get { return mGroup; }
        }

        public int Pin
        {
            get { return mPin; }
        }

        public String Name
        {
            get { return mName; }
            set { }
        }

        /// <summary>
        /// Always read-only, which makes AbstractRowEntry's duplicate-name check skip this row.
        /// </summary>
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

        public bool Function4
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// These two arrays are stored and returned as in other rows, so editors and merge flags
        /// assigned to a placeholder are kept.
        /// </summary>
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
        /// Always null and ignores assignment, so this row never reports a mode change.
        /// </summary>
        public IModeObserver ModeObserver
        {
            get { return null; }
            set { }
        }

        public List<IRowEntry> Rows
        {
            set { }
        }

        /// <summary>
        /// Always valid. GetError and GetPropertyError leave the passed ErrorInfo untouched, so no
        /// error is shown for this row.
        /// </summary>
        public bool IsValid
        {
            get { return true; }
        }

        public bool TriggerCyclic
        {
            get { return false; }
            set { }
        }

        public bool TriggerDigital
        {
            get { return false; }
            set { }
        }

        public bool TriggerAnalog
        {
            get { return false; }
            set { }
        }

        public TriggerType Acquisition
        {
            get { return TriggerType.Cyclic; }
            set { }
        }

        public void InitRow()
        {
        }

        #region IDXDataErrorInfo members

        public void GetError(ErrorInfo info)
        {
        }

        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
        }
        #endregion
    }
}
