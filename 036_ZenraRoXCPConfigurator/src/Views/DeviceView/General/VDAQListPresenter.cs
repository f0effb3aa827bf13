/*
 * Adapts one VDaqList for grid binding and validates edits before writing them to the wrapped
 * list. The fixed event channel is shown and set by event name, which is resolved against the
 * supplied VDaqEventList. The protocol type of the device decides how a fixed channel with no
 * matching event is shown. Numeric setters ignore out-of-range values and do not throw.
 */
using System;
using ZenraRo.XCPConfigurator.Database;
using ZenraRo.XCPConfigurator.Views.CustomControls.PropertyGrid;
using ZenraRo.XCPConfigurator.Utilities;
using ZenraRo.XCPConfigurator.Presenters;

namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
    internal class VDaqListPresenter
    {
        #region Private Members

        private VDaqList mDaqList;
        private VDaqEventList mDaqEventList;
        private Model.VDevice mDevice;

        #endregion

        #region Constructors and Destructor

        public VDaqListPresenter(VDaqList daqList, VDaqEventList daqEventList, Model.VDevice device)
        {
            mDaqList = daqList;
            mDaqEventList = daqEventList;
            mDevice = device;
        }

        #endregion

        #region Methods

        public VDaqList GetDaqList()
        {
            return mDaqList;
        }

        #endregion

        #region Data Bindings

        public ushort DaqListNr
        {
            get => mDaqList.DaqListNr;
            set
            {
                // Numbers 255 and above are dropped, so the stored value stays in the range 0 to
                // 254.
                if (value < 255)
                {
                    mDaqList.DaqListNr = value;
                }
            }
        }

        public byte FirstPid
        {
            get => mDaqList.FirstPid;
            set => mDaqList.FirstPid = value;
        }

        public byte NumberOdts
        {
            get => mDaqList.NumberOdts;
            set
            {
                // Zero ODTs is rejected, and the previous count stays.
                if (value == 0)
                {
                    return;
                }
                mDaqList.NumberOdts = value;
            }
        }

        public String FixedEventChannel
        {
            get
            {
                if (mDaqList.IsEventChannelFixed)
                {
                    // Linear search by DaqEventId. The name of the first matching event is
                    // returned, so duplicate ids resolve to the event that comes first in
                    // enumeration order.
                    foreach (VDaqEvent daqEvent in mDaqEventList.Values)
                    {
                        if (daqEvent.DaqEventId == mDaqList.FixedEventChannel)
                        {
                            return daqEvent.Name;
                        }
                    }
                }

                // Reached only when no event matched. For XCP, reading the property clears the
                // fixed flag on the list and returns the invalid text. Other protocols keep the
                // flag and show variable.
                if (mDaqList.IsEventChannelFixed && mDevice.ProtocolType == Public.ProtocolType.XCP)
                {
                    mDaqList.IsEventChannelFixed = false;
                    return Properties.Resources.StrInvalid;
                }

                return "variable";
            }

            set
            {
                bool found = false;
                // When no event has the given name, -1 is cast to ushort and 65535 is stored, and
                // the fixed flag is cleared.
                int invalidChannel = -1;

                foreach (VDaqEvent daqEvent in mDaqEventList.Values)
                {
                    // The first event whose name equals the value exactly, compared ordinally and
                    // case-sensitively, sets the channel.
                    if (daqEvent.Name == value)
                    {
                        mDaqList.FixedEventChannel = daqEvent.DaqEventId;
                        mDaqList.IsEventChannelFixed = true;
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    mDaqList.FixedEventChannel = (ushort)invalidChannel;
                    mDaqList.IsEventChannelFixed = false;
                }
            }
        }

        public String DaqCanId
        {
            get => XcpUtilities.GetIdHexString(mDaqList.DaqCanId);
            set
            {
                uint newDaqCanId = 0;
                // Text that does not parse as an id leaves DaqCanId unchanged.
                if (XcpUtilities.GetIdFromString(value, ref newDaqCanId))
                {
                    mDaqList.DaqCanId = newDaqCanId;
                }
            }
        }

        public byte MaxOdtEntry
        {
            // Stored as a zero-based index and shown as a count. Index 7 shows 8, and entering 8
            // stores 7. Entering 0 is ignored.
            get => (byte) (mDaqList.MaxOdtEntryIndex + 1);
            set
            {
                if (value == 0)
                {
                    return;
                }

                mDaqList.MaxOdtEntryIndex = (byte) (value - 1);
            }
        }

        public String DaqListMode
        {
            get
            {
                if (mDaqList.DaqSupported && mDaqList.StimSupported)
                {
                    return "DAQ/STIM";
                }
                return "DAQ";
            }
            set
            {
                // Only the exact texts DAQ and DAQ/STIM change the flags, and any other text is
                // ignored. DAQ support is set in both cases.
                if (value == "DAQ")
                {
                    mDaqList.DaqSupported = true;
                    mDaqList.StimSupported = false;
                }
                else if (value == "DAQ/STIM")
                {
                    mDaqList.DaqSupported = true;
                    mDaqList.StimSupported = true;
                }
            }
        }

        #endregion
    }
}
