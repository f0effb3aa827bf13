/*
 * Holds the settings of a frame or PDU filter as plain mutable state: the constructor gives every
 * field a default, and each virtual property reads or writes exactly one field with no checks or
 * side effects. Nothing in the class applies the filter; callers set the properties and other code
 * reads them back. Dispose does no work, so a disposed filter keeps its values and can still be
 * used.
 */
using System;

namespace Vector.SymbolAccess
{
    class VFrameOrPDUFilter : IFrameOrPDUFilter
    {
        #region Members

            ushort mChannel;
            VTransmitDir mDir;
            VFrameFormats mFrameFormats;
            bool mShowSymbolsWithoutTxNode;
            VLINSlaveResponseMode mLINSlaveResponseMode;
            UInt32 mPDUGroupId;
        #endregion
        #region Construction / Destruction
            public VFrameOrPDUFilter()
            {
                // 0xFFFF is 65535, the largest value a ushort can hold.
                mChannel = 0xFFFF; // All
                mDir = VTransmitDir.kNotSet;
                // The bitwise OR sets all three format flags, so a new filter starts with every
                // format included. Assigning FrameFormats later replaces the whole combination
                // rather than adding to it.
                mFrameFormats = VFrameFormats.kStandard | VFrameFormats.kExtended | VFrameFormats.kJ1939PG;
                mShowSymbolsWithoutTxNode = true;
                mLINSlaveResponseMode = VLINSlaveResponseMode.kComplete; // GetDatabaseContext may return "SSF" or "BusEventSSF" in order to obtain both, but for symbol browser, this is not required.       
                // Starts at UInt32.MaxValue (4294967295), the highest value the field can take.
                // This matches the all-bits-set default used for the channel.
                mPDUGroupId = UInt32.MaxValue;
            }

            /// <summary>
            /// Both branches are empty, so neither Dispose() nor a call with disposing false
            /// releases or resets anything.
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
                // Tells the runtime to skip any finalizer for this object, because Dispose(true)
                // has already run.
                GC.SuppressFinalize(this);
            }
        #endregion

        #region Public / Interface

            #region Methods
                #region Properties
                        /// <summary>
                        /// Each setter in this class stores the value as given, with no range check
                        /// and no change notification. Being virtual, any of these properties can
                        /// be overridden in a derived filter.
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

                        public virtual UInt32 PDUGroupId
                        {
                            get
                            {
                                return mPDUGroupId;
                            }
                            set
                            {
                                mPDUGroupId = value;
                            }
                        }


                #endregion
            #endregion
        #endregion
    }
}
