/*
 * Wraps the properties byte of a DAQ event as an entry for a selection list. ToString gives the
 * DAQ/STIM resource text only when both bit 0x04 and bit 0x08 are set, and the DAQ text otherwise.
 */
using ZenraRo.XCPConfigurator.Properties;

namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
    internal class VDaqEventDirectionItem
    {
        #region Private Members

        private byte mProperties;
        readonly private byte kPropertyBitDaqSupport = 0x04;
        readonly private byte kPropertyBitStimSupport = 0x08;

        #endregion

        #region Construction

        public VDaqEventDirectionItem(byte properties)
        {
            mProperties = properties;
        }

        #endregion

        #region Data Bindings

        public byte Properties => mProperties;

        #endregion

        #region Overriden Methods

        public override string ToString()
        {
            // Example: 0x0C shows DAQ/STIM, while 0x04 or 0x08 alone shows DAQ.
            if ((mProperties & kPropertyBitDaqSupport) != 0 && (mProperties & kPropertyBitStimSupport) != 0)
            {
                return Resources.StrDAQSTIM;
            }

            return Resources.StrDAQ;
        }

        #endregion
    }
}
