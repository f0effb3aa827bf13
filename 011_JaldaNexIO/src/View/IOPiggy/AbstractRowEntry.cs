/*
 * Wraps one I/O pin element as a row object that exposes its mode, trigger and naming properties
 * and reports DevExpress data errors. Name and Mode read and write the wrapped element directly.
 * The trigger members are left to subclasses, which map them onto shared acquisition settings in
 * the config. Every mode change made through these properties is passed to an optional mode
 * observer, and InitRow sends the current mode once. Validation checks the name against a syntax
 * rule, against the names of other editable rows in the assigned Rows list, and against the
 * config's protected names.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using JaldaNex.IO.IOPiggy;
using JaldaNex.IO.Properties;
namespace JaldaNex.IO.View.IOPiggy
{
    internal abstract class AbstractRowEntry : IRowEntry, IDXDataErrorInfo
    {
        protected IIOPiggyConfig mConfig;
        protected RepositoryItem[] mEditItems;
        protected IIOElement mIOElement;
        protected bool[] mMergedRows;
        protected IModeObserver mModeObserver;
        protected int mPin;
        protected bool mReadOnly;
        /// <summary>
        /// Sibling rows used by the duplicate-name check. Rows must be assigned before GetError
        /// runs, because the foreach over a null list throws.
        /// </summary>
        protected List<IRowEntry> mRows;

        public AbstractRowEntry(int pin, IIOElement ioElement, IIOPiggyConfig config)
        {
            mPin = pin;
            mIOElement = ioElement;
            mConfig = config;
        }

        public abstract string Group { get; }

        public abstract bool TriggerCyclic { get; set; }

        public abstract bool TriggerDigital { get; set; }

        public abstract bool TriggerAnalog { get; set; }

        public abstract TriggerType Acquisition { get; set; }

        /// <summary>
        /// Sends the element's mode after it has changed, so the observer sees the new value. With
        /// no observer set, a mode change affects only this row.
        /// </summary>
        protected void NotifyModeObserver()
        {
            if (mModeObserver != null)
            {
                mModeObserver.OnSetMode(mIOElement.Mode);
            }
        }

        public int Pin
        {
            get { return mPin; }
        }

        public String Name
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
                this.NotifyModeObserver();
            }
        }

        /// <summary>
        /// Each of these flags stands for one mode. Reading compares it with the current mode, and
        /// assigning true selects that mode and notifies the observer. Assigning false is ignored,
        /// so the mode only changes when another flag is set to true.
        /// </summary>
        public bool Disabled
        {
            get { return mIOElement.Mode == IOMode.Disabled; }
            set
            {
                if (value)
                {
                    mIOElement.Mode = IOMode.Disabled;
                    this.NotifyModeObserver();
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
                    this.NotifyModeObserver();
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
                    this.NotifyModeObserver();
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
                    this.NotifyModeObserver();
                }
            }
        }

        public bool Function4
        {
            get { return mIOElement.Mode == IOMode.Function4; }
            set
            {
                if (value)
                {
                    mIOElement.Mode = IOMode.Function4;
                    this.NotifyModeObserver();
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
        /// Builds a fresh ErrorInfo and runs the name checks. Only Critical makes the row invalid,
        /// and every check here sets Critical, so any failing check makes this return false.
        /// </summary>
        public bool IsValid
        {
            get
            {
                var errorInfo = new ErrorInfo();
                GetError(errorInfo);
                return errorInfo.ErrorType != ErrorType.Critical;
            }
        }

        /// <summary>
        /// Reports the current mode once, so an observer attached after construction can align the
        /// rows it watches.
        /// </summary>
        public void InitRow()
        {
            this.NotifyModeObserver();
        }

        #region IDXDataErrorInfo members
        public void GetError(ErrorInfo info)
        {
            GetPropertyError("Name", info);
        }

        /// <summary>
        /// Only the "Name" property is validated; any other property name leaves info unchanged.
        /// Each failing check overwrites both ErrorText and ErrorType, so when several fail the
        /// last message stays. For example, a name that is both duplicated and protected reports
        /// the protected-name text.
        /// </summary>
        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            if (propertyName == "Name")
            {
                // 1. Check if the given system variable name is valid
                bool isValid = false;
                if (!SysVarChecker.CheckSysVarValidName(this.Name))
                {
                    info.ErrorText = LocalStrings.SysVarNameInvalid;
                    info.ErrorType = ErrorType.Critical;
                }

                // 2. Check for name conflicts with other system variable names
                if (!isValid)
                {
                    bool isUnique = true;
                    foreach (IRowEntry entry in mRows)
                    {
                        // The row itself and read-only rows are skipped, so placeholder rows never
                        // cause a conflict. string.Equals compares ordinally and case-sensitively,
                        // so names that differ only in case both pass.
                        if (!this.Equals(entry) && !entry.ReadOnly && entry.Name.Equals(this.Name))
                        {
                            isUnique = false;
                            break;
                        }
                    }

                    if (!isUnique)
                    {
                        info.ErrorText = LocalStrings.SysVarNameAlreadyDefined;
                        info.ErrorType = ErrorType.Critical;
                    }
                }

                // 3. Check for protected names
                if (!isValid)
                {
                    bool isProtected = false;
                    // Requires an exact, case-sensitive match with one of the names the config
                    // returns. An empty list means no name is protected.
                    foreach (string protectedName in mConfig.GetProtectedSysVarNames())
                    {
                        if (this.Name.Equals(protectedName))
                        {
                            isProtected = true;
                            break;
                        }
                    }

                    if (isProtected)
                    {
                        info.ErrorText = LocalStrings.ProtectedName;
                        info.ErrorType = ErrorType.Critical;
                    }
                }
            }
        }
        #endregion
    }
}
