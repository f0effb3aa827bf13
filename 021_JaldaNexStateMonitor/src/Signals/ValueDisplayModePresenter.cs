/*
 * Wraps one value display mode (symbolic, physical, raw decimal, raw hex or raw binary) for use in
 * selection lists. It converts modes to and from integers and supplies a localized label through
 * ToString. It also builds the set of modes offered for a draw type. The integer conversions
 * depend on the enum's declaration order, so reordering the enum changes the numbers that ToInt
 * returns and the int constructor accepts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JaldaNex.StateMonitor.Resources;

namespace JaldaNex.StateMonitor.Signals
{
    internal class ValueDisplayModePresenter
    {
        internal enum DisplayMode
        {
            eSymbolic,
            ePhysical,
            eRawDec,
            eRawHex,
            eRawBin
        }

        internal ValueDisplayModePresenter()
            : this(DisplayMode.eSymbolic)
        {
        }

        internal ValueDisplayModePresenter(DisplayMode mode)
            : base()
        {
            Mode = mode;
        }

        /// <summary>
        /// Integers 0 to 4 map in enum order; anything else, such as 7 or -1, falls back to
        /// symbolic.
        /// </summary>
        internal ValueDisplayModePresenter(int mode)
            : base()
        {
            int modeInt = mode;
            switch (modeInt)
            {
                case 0:
                    this.Mode = DisplayMode.eSymbolic;
                    break;
                case 1:
                    this.Mode = DisplayMode.ePhysical;
                    break;
                case 2:
                    this.Mode = DisplayMode.eRawDec;
                    break;
                case 3:
                    this.Mode = DisplayMode.eRawHex;
                    break;
                case 4:
                    this.Mode = DisplayMode.eRawBin;
                    break;
                default:
                    this.Mode = DisplayMode.eSymbolic;
                    break;
            }
        }

        public int ToInt()
        {
            // Uses the enum's default numbering, 0 for eSymbolic through 4 for eRawBin, which
            // matches the cases of the int constructor.
            return (int)Mode;
        }

        public override string ToString()
        {
            switch (Mode)
            {
                case DisplayMode.eSymbolic:
                    return Strings.STR_MODE_SYMBOLIC;
                case DisplayMode.ePhysical:
                    return Strings.STR_MODE_PHYSICAL;
                case DisplayMode.eRawDec:
                    return Strings.STR_MODE_RAW_DEC;
                case DisplayMode.eRawHex:
                    return Strings.STR_MODE_RAW_HEX;
                case DisplayMode.eRawBin:
                    return Strings.STR_MODE_RAW_BIN;
                default:
                    // Reached only when Mode holds a value cast from an undefined integer; it then
                    // returns the type name instead of a label.
                    return base.ToString();
            }
        }

        internal static ValueDisplayModePresenter[] GetValues()
        {
            // Produces one presenter per enum member in declaration order, five in total.
            Array values = Enum.GetValues(typeof(DisplayMode));
            ValueDisplayModePresenter[] arr = new ValueDisplayModePresenter[values.Length];

            int index = 0;
            foreach (DisplayMode mode in values)
                arr[index++] = new ValueDisplayModePresenter(mode);

            return arr;
        }

        internal static ValueDisplayModePresenter[] GetValues(DrawType drawType)
        {
            // Frame-state items are offered only symbolic, raw decimal and raw hex. Every other
            // draw type gets all five modes.
            if (drawType == DrawType.FrameState)
            {
                var list = new List<ValueDisplayModePresenter>() {
                    new ValueDisplayModePresenter(DisplayMode.eSymbolic),
                    new ValueDisplayModePresenter(DisplayMode.eRawDec),
                    new ValueDisplayModePresenter(DisplayMode.eRawHex)
                };
                return list.ToArray();
            }

            return GetValues();
        }

        /// <summary>
        /// True for physical and symbolic, false for the three raw modes.
        /// </summary>
        internal bool PhysicalInputFormatExpected()
        {
            // raw expects integer immediate, physical double
            return this.Mode == ValueDisplayModePresenter.DisplayMode.ePhysical ||
                   this.Mode == ValueDisplayModePresenter.DisplayMode.eSymbolic;
        }

        public ValueDisplayModePresenter.DisplayMode Mode { get; set; }
    }
}
