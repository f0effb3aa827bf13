/*
 * Grid row for one pin of a VN1630 IO config, wrapping an IIOElement. Name and mode go straight to
 * the element, and one boolean per mode lets each mode appear as its own column. Each mode change
 * made through Mode or a boolean setter is passed to the optional IModeObserver, which is how
 * MergedRowObserver keeps paired rows in step. Name validation for the DevExpress error provider
 * walks the shared row list, so Rows must be assigned before IsValid or GetError is used.
 * Subclasses supply only the Group caption.
 */
using System;
using System.Collections.Generic;

using DevExpress.XtraGrid;
using DevExpress.Utils;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using JaldaNex.IO.Properties;

namespace JaldaNex.IO.View.VN1630IO
{
    abstract class AbstractRowEntry : IRowEntry, IDXDataErrorInfo
    {
        protected JaldaNex.IO.VN1630IO.IVN1630IOConfig mConfig;
        protected RepositoryItem[] mEditItems;
        protected IIOElement mIOElement;
        protected bool[] mMergedRows;
        protected IModeObserver mModeObserver;
        protected int mPin;
        /// <summary>
        /// Other rows skip read-only rows when they look for duplicate names.
        /// </summary>
        protected bool mReadOnly;
        /// <summary>
        /// Shared list of every row in the grid, assigned through the write-only Rows property and
        /// searched by the duplicate-name check.
        /// </summary>
        protected List<IRowEntry> mRows;

        #region Constructor

        public AbstractRowEntry(int pin, IIOElement ioElement, JaldaNex.IO.VN1630IO.IVN1630IOConfig config)
        {
            mPin = pin;
            mIOElement = ioElement;
            mConfig = config;
        }

        #endregion

        #region Abstract methods and properties

        public abstract string Group { get; }

        #endregion

        #region Auxiliary methods

        /// <summary>
        /// Reports the element's current mode after the change; with no observer attached, the mode
        /// still changes but nothing else happens.
        /// </summary>
        protected void NotifyModeObserver()
        {
            if (mModeObserver != null)
            {
                mModeObserver.OnSetMode(mIOElement.Mode);
            }
        }

        #endregion

        #region IRowEntry Members

        public int Pin
        {
            get { return mPin; }
        }

        public string Name
        {
            get { return mIOElement.Name; }
            set { mIOElement.Name = value; }
        }

        public bool ReadOnly
        {
            get { return mReadOnly; }
            set { mReadOnly = value; }
        }

        public IOMode Mode
        {
            get { return mIOElement.Mode; }
            set
            {
                mIOElement.Mode = value;
                NotifyModeObserver();
            }
        }

        public bool Disabled
        {
            get { return mIOElement.Mode == IOMode.Disabled; }
            // A false value is ignored, so clearing this flag leaves the mode unchanged; the mode
            // changes only when another flag is set to true. Function1, Function2 and Function3
            // follow the same pattern.
            set
            {
                if (value)
                {
                    mIOElement.Mode = IOMode.Disabled;
                    NotifyModeObserver();
                }
            }
        }

        public bool Function1
        {
            get { return mIOElement.Mode == IOMode.Function1; }
            set
            {
                if (value)
                {
                    mIOElement.Mode = IOMode.Function1;
                    NotifyModeObserver();
                }
            }
        }

        public bool Function2
        {
            get { return mIOElement.Mode == IOMode.Function2; }
            set
            {
                if (value)
                {
                    mIOElement.Mode = IOMode.Function2;
                    NotifyModeObserver();
                }
            }
        }

        public bool Function3
        {
            get { return mIOElement.Mode == IOMode.Function3; }
            set
            {
                if (value)
                {
                    mIOElement.Mode = IOMode.Function3;
                    NotifyModeObserver();
                }
            }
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

        public IModeObserver ModeObserver
        {
            get { return mModeObserver; }
            set { mModeObserver = value; }
        }

        public List<IRowEntry> Rows
        {
            set { mRows = value; }
        }

        /// <summary>
        /// Runs the full check into a fresh ErrorInfo; both name errors are Critical, so either one
        /// makes the row invalid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                ErrorInfo info = new ErrorInfo();
                GetError(info);
                return info.ErrorType != ErrorType.Critical;
            }
        }

        /// <summary>
        /// Sends the starting mode to the observer, so an observer attached after construction can
        /// align the paired row.
        /// </summary>
        public void InitRow()
        {
            NotifyModeObserver();
        }

        #endregion

        #region IDXDataErrorInfo Members

        public void GetError(ErrorInfo info)
        {
            GetPropertyError("Name", info);
        }

        /// <summary>
        /// Only "Name" is checked; any other property name leaves info unchanged.
        /// </summary>
        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            if (propertyName == "Name")
            {
                // alreadyDefinedError stays false, so the duplicate check always runs, and a name
                // that is both malformed and duplicated ends up with the duplicate message in
                // place of the invalid-name text.
                bool alreadyDefinedError = false;
                if (!SysVarChecker.CheckSysVarValidName(Name))
                {
                    info.ErrorText = LocalStrings.SysVarNameInvalid;
                    info.ErrorType = ErrorType.Critical;
                }

                if (!alreadyDefinedError)
                {
                    bool isValid = true;
                    // A row matches when it is another object, is not read-only and has an exactly
                    // equal, case-sensitive name; for example, two editable rows both named "DIN0"
                    // each report the name as already defined.
                    foreach (IRowEntry e in mRows)
                    {
                        if (this != e && !e.ReadOnly && e.Name.Equals(Name))
                        {
                            isValid = false;
                            break;
                        }
                    }

                    if (!isValid)
                    {
                        info.ErrorText = LocalStrings.SysVarNameAlreadyDefined;
                        info.ErrorType = ErrorType.Critical;
                    }
                }
            }
        }

        #endregion
    }
}
