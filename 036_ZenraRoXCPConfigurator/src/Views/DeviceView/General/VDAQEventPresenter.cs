/*
 * Adapts one VDaqEvent for grid binding, and every property reads or writes the wrapped event
 * directly. The channel is shown as hex text, the sample unit is mapped to one of the shared unit
 * items of VDAQConfigurationUtilities, and the properties byte is mapped to a direction item. Name
 * and channel changes raise events, and the channel event carries the id from before the change.
 * The Unit getter returns the shared items, so VDAQConfigurationUtilities.InitControlsLayout must
 * have created them first; until then it returns null.
 */
using McModule = Vector.McModule;
using System;
using ZenraRo.XCPConfigurator.Database;
using ZenraRo.XCPConfigurator.Presenters;
using ZenraRo.XCPConfigurator.Utilities;

namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
    internal class VDaqEventPresenter
    {
        #region Delegates

        public delegate void DaqEventIdChangedHandler(VDaqEventPresenter presenter, ushort oldChannel);
        public delegate void DaqEventNameChangedHandler();

        public event DaqEventIdChangedHandler DaqEventIdChanged;
        public event DaqEventNameChangedHandler DaqEventNameChanged;

        #endregion

        #region Private Members 

        readonly private byte kPropertyBitDaqSupport = 0x04;
        readonly private byte kPropertyBitStimSupport = 0x08;
        private VDaqEvent mDaqEvent;

        #endregion

        #region Construction and Destruction

        public VDaqEventPresenter(VDaqEvent daqEvent)
        {
            mDaqEvent = daqEvent;
        }

        #endregion

        #region Methods

        public VDaqEvent GetDaqEvent()
        {
            return mDaqEvent;
        }

        #endregion

        #region Data Bindings

        public String Name
        {
            get => mDaqEvent.Name;

            set
            {
                // The name is written before the event is raised, so handlers already read the new
                // name.
                mDaqEvent.Name = value;
                DaqEventNameChanged?.Invoke();
            }
        }

        public string Channel
        {
            get => (XcpUtilities.GetValueAsHexString(mDaqEvent.DaqEventId));
            set
            {
                // Accepts hex or decimal text through XcpUtilities. Only values 0 to 254 are
                // stored, so 255 or text that does not parse leaves the id unchanged and raises no
                // event.
                uint newEventChannel = 0;
                if (XcpUtilities.GetValueFromHexOrDecString(value, ref newEventChannel) && (newEventChannel < 255))
                {
                    // The old id is captured before the write so the event can report it.
                    uint oldEventChannel = (uint)mDaqEvent.DaqEventId;
                    mDaqEvent.DaqEventId = (ushort)newEventChannel;

                    DaqEventIdChanged?.Invoke(this, (ushort)oldEventChannel);
                }
            }
        }

        public uint Rate
        {
            get => mDaqEvent.Rate;
            set => mDaqEvent.Rate = value;
        }

        public VDaqEventUnitItem Unit
        {
            get
            {
                // A rate of 0 means not cyclic whatever unit is stored. For example, Rate 0 with
                // SU_10MILLISECOND shows as not cyclic.
                if (mDaqEvent.Rate == 0)
                {
                    return VDAQConfigurationUtilities.DaqEventUnitNotcyclic;
                }

                switch (mDaqEvent.Unit)
                {

                    case McModule.EnumSampleUnit.SU_PICOSECOND:
                        return VDAQConfigurationUtilities.DaqEventUnit1ps;

                    case McModule.EnumSampleUnit.SU_10PICOSECOND:
                        return VDAQConfigurationUtilities.DaqEventUnit10ps;

                    case McModule.EnumSampleUnit.SU_100PICOSECOND:
                        return VDAQConfigurationUtilities.DaqEventUnit100ps;

                    case McModule.EnumSampleUnit.SU_NANOSECOND:
                        return VDAQConfigurationUtilities.DaqEventUnit1ns;

                    case McModule.EnumSampleUnit.SU_10NANOSECOND:
                        return VDAQConfigurationUtilities.DaqEventUnit10ns;

                    case McModule.EnumSampleUnit.SU_100NANOSECOND:
                        return VDAQConfigurationUtilities.DaqEventUnit100ns;

                    case McModule.EnumSampleUnit.SU_MICROSECOND:
                        return VDAQConfigurationUtilities.DaqEventUnit1us;

                    case McModule.EnumSampleUnit.SU_10MICROSECOND:
                        return VDAQConfigurationUtilities.DaqEventUnit10us;

                    case McModule.EnumSampleUnit.SU_100MICROSECOND:
                        return VDAQConfigurationUtilities.DaqEventUnit100us;

                    case McModule.EnumSampleUnit.SU_MILLISECOND:
                        return VDAQConfigurationUtilities.DaqEventUnit1ms;

                    case McModule.EnumSampleUnit.SU_10MILLISECOND:
                        return VDAQConfigurationUtilities.DaqEventUnit10ms;

                    case McModule.EnumSampleUnit.SU_100MILLISECOND:
                        return VDAQConfigurationUtilities.DaqEventUnit100ms;

                    case McModule.EnumSampleUnit.SU_SECOND:
                        return VDAQConfigurationUtilities.DaqEventUnit1s;
                }

                // Units outside the thirteen listed cases also fall back to not cyclic.
                return VDAQConfigurationUtilities.DaqEventUnitNotcyclic;
            }

            set
            {
                // Choosing not cyclic stores milliseconds and a zero rate, which matches the Rate
                // 0 check in the getter. Any other item changes only the unit and keeps the
                // current rate.
                if (value.IsNotCyclic)
                {
                    mDaqEvent.Unit = McModule.EnumSampleUnit.SU_MILLISECOND;
                    Rate = 0;
                }
                else
                    mDaqEvent.Unit = value.Unit;
            }
        }        

        public byte Priority
        {
            get => mDaqEvent.Priority;
            set => mDaqEvent.Priority = value;
        }

        public VDaqEventDirectionItem DaqStim
        {
            get
            {
                // Uses the same bits 0x04 and 0x08 as VDaqEventDirectionItem. The setter copies
                // the whole properties byte, so it replaces any other bits as well.
                if ((mDaqEvent.Properties & kPropertyBitDaqSupport) != 0 && (mDaqEvent.Properties & kPropertyBitStimSupport) != 0)
                {
                    return VDAQConfigurationDialogXCP.DaqEventDirectionDaqStim;
                }

                return VDAQConfigurationDialogXCP.DaqEventDirectionDaq;
            }
            set => mDaqEvent.Properties = value.Properties;
        }
        #endregion
    }
}
