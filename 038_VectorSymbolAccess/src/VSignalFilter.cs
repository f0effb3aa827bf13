/*
 * Holds the criteria of a signal filter as plain mutable state: the constructor gives all nine
 * fields a default, and each virtual property reads or writes one field with no checks. The class
 * applies no filtering itself; callers set the properties and other code reads them back. Channel,
 * transmit direction, frame formats, the tx-node flag and LIN slave response mode start with the
 * same defaults as VFrameOrPDUFilter. The signal-specific criteria start at kNone, kAll, null and
 * false.
 */
using System;

namespace Vector.SymbolAccess
{
    class VSignalFilter : ISignalFilter
    {
        #region Members

            ushort mChannel;
            VTransmitDir mDir;
            VSymbolType mSignalType;
            VSignalDataType mDataType;
            INodeItem mRxNode;
            bool mValueTableMode;
            VFrameFormats mFrameFormats;
            bool mShowSymbolsWithoutTxNode;
            VLINSlaveResponseMode mLINSlaveResponseMode;
        #endregion

        #region Construction / Destruction

            public VSignalFilter()
            {
                // 0xFFFF is 65535, the largest value a ushort can hold.
                mChannel = 0xFFFF; // All
                mDir = VTransmitDir.kNotSet;
                // SignalType holds a VSymbolType, the same enum that item classes use to report
                // their own kind, and a new filter starts with kNone.
                mSignalType = VSymbolType.kNone;
                mDataType = VSignalDataType.kAll;
                // No receive node is set by default, and the RxNode setter also accepts null.
                mRxNode = null;
                mValueTableMode = false;
                // The bitwise OR sets all three format flags. Assigning FrameFormats replaces the
                // whole set, so to drop one flag a caller must clear it from the current value and
                // assign the result.
                mFrameFormats = VFrameFormats.kStandard | VFrameFormats.kExtended | VFrameFormats.kJ1939PG;
                mShowSymbolsWithoutTxNode = true;
                mLINSlaveResponseMode = VLINSlaveResponseMode.kComplete; // GetDatabaseContext may return "SSF" or "BusEventSSF" in order to obtain both, but for symbol browser, this is not required.       
            }

            /// <summary>
            /// Both branches are empty, so disposal releases nothing, leaves every field intact,
            /// and the filter can still be used afterwards.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    // dispose managed objects
                }
                else
                {
                    // dispose unmanaged resources
                }
            }

            public void Dispose()
            {
                Dispose(true);
                // Keeps the runtime from running any finalizer once Dispose(true) has completed.
                GC.SuppressFinalize(this);
            }

        #endregion
        #region Public / Interface

            #region Methods
                #region Properties
                        /// <summary>
                        /// Like every property here, the setter stores the value as given, with no
                        /// range check or notification. The property is virtual, so a derived
                        /// filter may override it.
                        /// </summary>
                        public virtual ushort Channel
                        {
                            get
                            {
                                return mChannel;
                            }
                            set
                            {
                                mChannel = value;
                            }
                        }

                        public virtual VTransmitDir TransmitDir
                        {
                            get
                            {
                                return mDir;
                            }
                            set
                            {
                                mDir = value;
                            }
                        }

                        public virtual VSymbolType SignalType
                        {
                            get
                            {
                                return mSignalType;
                            }
                            set
                            {
                                mSignalType = value;
                            }
                        }

                        public virtual VSignalDataType DataType
                        {
                            get
                            {
                                return mDataType;
                            }
                            set
                            {
                                mDataType = value;
                            }
                        }

                        /// <summary>
                        /// The filter keeps a reference to the node item but does not own it:
                        /// Dispose leaves it untouched and never disposes it.
                        /// </summary>
                        public virtual INodeItem RxNode
                        {
                            get
                            {
                                return mRxNode;
                            }
                            set
                            {
                                mRxNode = value;
                            }
                        }

                        /// <summary>
                        /// A plain flag, false by default; this class gives it no meaning beyond
                        /// storing it.
                        /// </summary>
                        public virtual bool ValueTableMode
                        {
                            get
                            {
                                return mValueTableMode;
                            }
                            set
                            {
                                mValueTableMode = value;
                            }
                        }

                        public virtual VFrameFormats FrameFormats
                        {
                            get
                            {
                                return mFrameFormats;
                            }
                            set
                            {
                                mFrameFormats = value;
                            }
                        }

                        public virtual bool ShowSymbolsWithoutTxNode
                        {
                            get
                            {
                                return mShowSymbolsWithoutTxNode;
                            }
                            set
                            {
                                mShowSymbolsWithoutTxNode = value;
                            }
                        }

                        public virtual VLINSlaveResponseMode LINSlaveResponseMode
                        {
                            get
                            {
                                return mLINSlaveResponseMode;
                            }
                            set
                            {
                                mLINSlaveResponseMode = value;
                            }
                        }


                #endregion
            #endregion
        #endregion

    }
}
