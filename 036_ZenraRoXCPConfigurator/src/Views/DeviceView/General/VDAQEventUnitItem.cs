/*
 * Pairs a sample unit with a not-cyclic flag so the pair can serve as a combo-box entry. ToString
 * gives the display label, and the flag takes precedence over the unit. CompareTo orders items by
 * the enum value of the unit alone.
 */
using System;
using ZenraRo.XCPConfigurator.Database;
using ZenraRo.XCPConfigurator.Properties;
using Vector.McModule;

namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
    internal class VDaqEventUnitItem : IComparable
    {
        #region Private Members

        private EnumSampleUnit mUnit;

        #endregion

        #region Private Members

        /// <summary>
        /// When true, ToString shows the not-cyclic text, and VDaqEventPresenter.Unit stores a zero
        /// rate.
        /// </summary>
        private bool mNotCyclic;

        #endregion

        #region Constructor

        public VDaqEventUnitItem(EnumSampleUnit unit, bool notCyclic = false)
        {
            mUnit = unit;
            mNotCyclic = notCyclic;
        }

        #endregion

        #region Properties

        public EnumSampleUnit Unit => mUnit;
        internal bool IsNotCyclic => mNotCyclic;

        #endregion

        #region Overriden Methods

        /// <summary>
        /// Gives a short unit label. Any unit without a case gets the not-cyclic text as well.
        /// </summary>
        public override string ToString()
        {
            if (mNotCyclic)
            {
                return Resources.StrNotCyclic;
            }
            switch (mUnit)
            {
                case EnumSampleUnit.SU_PICOSECOND:
                    return "ps";

                case EnumSampleUnit.SU_10PICOSECOND:
                    return " 10ps";

                case EnumSampleUnit.SU_100PICOSECOND:
                    return " 100ps";

                case EnumSampleUnit.SU_NANOSECOND:
                    return "ns";

                case EnumSampleUnit.SU_10NANOSECOND:
                    return " 10ns";

                case EnumSampleUnit.SU_100NANOSECOND:
                    return " 100ns";

                case EnumSampleUnit.SU_MICROSECOND:
                    return "us";

                case EnumSampleUnit.SU_10MICROSECOND:
                    return " 10us";

                case EnumSampleUnit.SU_100MICROSECOND:
                    return " 100us";

                case EnumSampleUnit.SU_MILLISECOND:
                    return "ms";

                case EnumSampleUnit.SU_10MILLISECOND:
                    return " 10ms";

                case EnumSampleUnit.SU_100MILLISECOND:
                    return " 100ms";

                case EnumSampleUnit.SU_SECOND:
                    return "s";
            }

            return Resources.StrNotCyclic;
        }

        /// <summary>
        /// Compares only mUnit, so the not-cyclic item, built with SU_MILLISECOND, compares equal
        /// to the 1 ms item. Null or an object of another type yields -1.
        /// </summary>
        public int CompareTo(object obj)
        {
            VDaqEventUnitItem eventUnitItem = obj as VDaqEventUnitItem;
            if (eventUnitItem != null)
            {
                return mUnit.CompareTo(eventUnitItem.mUnit);
            }

            return -1;
        }


        #endregion
    }
}
