/*
 * Makes a right-aligned grey label that shows a number rounded to a fixed count of decimals,
 * followed by an optional unit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar
{
    public sealed class MGUILabel : Label
    {
        public string Unit => mUnit;
        public double Value
        {
            get { return mValue; }
            set
            {
                // With two decimals and unit "V", 3.14159 is stored as 3.14 and shown as "3.14 V";
                // the getter returns the rounded value.
                value = Math.Round(value, mNumDecimals);
                Text = value.ToString(Formats[mNumDecimals]);
                if (mUnit != "")
                    Text += ' ' + mUnit;

                mValue = value;
            }
        }

        public MGUILabel(string unit, int numDecimals)
        {
            //style
            TextAlign = ContentAlignment.MiddleRight;
            ForeColor = SystemColors.GrayText;

            //set values
            mNumDecimals = numDecimals;
            mUnit = unit;

            // Runs the setter once, so the label shows 0 in its format from the start.
            Value = mValue;
        }

        /// <summary>
        /// Indexed by the decimal count, covering counts 0 to 6.
        /// </summary>
        private static readonly string[] Formats = {"0", "#####0.0", "#####0.00", "#####0.000", "#####0.0000", "#####0.00000", "#####0.000000"};

        private readonly int mNumDecimals;
        private readonly string mUnit = "";
        private double mValue;
    }
}
