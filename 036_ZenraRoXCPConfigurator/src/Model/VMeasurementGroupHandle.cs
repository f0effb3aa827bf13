/*
 * Packs a device handle and a measurement group number into one 16-bit value used as the group's
 * identity.
 */
using System;
using ZenraRo.XCPConfigurator.Public;

namespace ZenraRo.XCPConfigurator.Model
{
    internal class VMeasurementGroupHandle : IMeasurementGroupHandle
    {
        #region constructor

        public VMeasurementGroupHandle( byte deviceHandle , byte measurementGroupHandle )
        {
            // The device goes in the high byte and the group in the low byte: device 2, group 3
            // gives 0x0203, which is 515.
            mMeasurementGroupHandle = (UInt16)( ( deviceHandle << 8 ) | measurementGroupHandle );
        }

        #endregion

        #region IMeasurementGroupHandle

        public UInt16 Value
        {
            get
            {
                return mMeasurementGroupHandle;
            }
        }

        #endregion

        #region privates fields

        private UInt16 mMeasurementGroupHandle;

        #endregion
    }
}
