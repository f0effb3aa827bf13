/*
 * Lets the user edit a frequency in MHz, kHz or Hz while keeping it at BaseFrequencyHz divided by
 * a whole divider. An edit in the numeric box is converted to Hz, snapped by
 * GetNearestAllowedValue, written back, and reported through OnPrescalerChanged and then
 * OnFrequencyChanged. A unit change goes through OnFactorChanged, which rescales the limits,
 * decimals, step and shown value. mBlockUpdates keeps the control's own writes to the numeric box
 * from being handled as user edits.
 */
using System;
using System.Windows.Forms;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.UI.Common;

namespace ZenraRo.SensorConfigurator.Source.UI.UserControls.SpiControls
{
    public partial class FrequencyEdit : UserControl
    {
        private static readonly decimal MinimumDivider = 10;
        private static readonly decimal MaximumDivider = 1000000;
        /// <summary>
        /// Allowed frequencies are this divided by an integer; divider 100 gives 1 MHz.
        /// </summary>
        private static readonly decimal BaseFrequencyHz = 100000000;
        private static readonly decimal MinimumHz = 100;
        private static readonly decimal MaximumHz = 10000000;

        public event PrescalerChangedHandler OnPrescalerChanged;
        public event FrequencyChangedHandler OnFrequencyChanged;
        public event UnitChangedHandler OnUnitChanged;

        public delegate void PrescalerChangedHandler(object sender, Int32 newPrescaler);
        public delegate void FrequencyChangedHandler(object sender, decimal newFrequency);
        public delegate void UnitChangedHandler(object sender, HertzUnits newUnit);

        /// <summary>
        /// Hz per display unit, indexed like the combo box: 0 MHz, 1 kHz, 2 Hz.
        /// </summary>
        private readonly decimal[] mFactors = { 1000000, 1000, 1 };
        /// <summary>
        /// A 1 Hz step in every unit, so the step in display units is 1 divided by the factor, for
        /// example 0.000001 MHz.
        /// </summary>
        private readonly decimal[] mIncrementsHz = { 1, 1, 1 };

        private decimal mCurFactor = 1000000; // Initialize for statistical analysis tools
        
        /// <summary>
        /// Last snapped frequency in Hz; 1 MHz matches divider 100.
        /// </summary>
        private decimal mCurHz = 1000000;
        private bool mBlockUpdates;

        /// <summary>
        /// Divider behind mCurHz; it is 0 until the first snap.
        /// </summary>
        public decimal CurPrescaler { get; private set; }

        public FrequencyEdit()
        {
            InitializeComponent();

            // Initialize gui elements
            mCbxUnit.SelectedIndex = 0;
            // Applies the MHz limits and shows mCurHz as 1 MHz.
            OnFactorChanged();
        }

        public decimal FrequencyHz
        {
            get { return mCurHz; }
            set
            {
                // Only writes the display value; mCurHz changes when the numeric box's
                // ValueChanged handler snaps it.
                GuiUtils.SafelySetNumericUpDown(mNumFlex, value / mCurFactor);
            }
        }

        public HertzUnits Unit
        {
            get
            {
                // Any other index, including no selection, reads as Hz.
                if (mCbxUnit.SelectedIndex == 0)
                {
                    return HertzUnits.MHz;
                }
                if (mCbxUnit.SelectedIndex == 1)
                {
                    return HertzUnits.KHz;
                }
                return HertzUnits.Hz;
            }
        }

        public void ChooseBestMatchingUnit()
        {
            // Goes from Hz up to MHz and keeps the last unit whose value is at least 1, which is
            // the largest such unit. So 2 500 000 Hz selects MHz (2.5), and 50 000 Hz selects kHz
            // because 0.05 MHz fails.
            for (Int32 i = mFactors.Length - 1; i >= 0; i--)
            {
                decimal currentSelection = FrequencyHz / mFactors[i];
                if (currentSelection >= 1)
                {
                    mCbxUnit.SelectedIndex = i;
                }
            }
        }

        private static Int32 ComputeDecimalPlaces(decimal factor)
        {
            // Truncated log10 of the factor: 1000000 gives 6 decimals, 1000 gives 3 and 1 gives 0,
            // enough to show whole Hz.
            double logFactor = Math.Log10((double)factor);
            return Math.Max(0, (Int32)logFactor);
        }

        private decimal GetNearestAllowedValue(decimal inputHz, bool getSmallerValue)
        {
            // The numeric limits keep the input between 100 Hz and 10 MHz, so the raw divider lies
            // between 10 and 1000000.
            decimal dividerRaw = BaseFrequencyHz / inputHz;
            decimal divider = Math.Round(dividerRaw);
            // Make sure the value increases/decreases with every click
            // Important due to rounding precision
            if (divider == CurPrescaler)
            {
                // For example, at divider 100 (1 MHz) a step up to 1 000 001 Hz gives 99.9999,
                // which rounds back to 100, so Floor picks 99 and 1 010 101.01 Hz. A step down to
                // 999 999 Hz gives 100.0001, so Ceiling picks 101 and 990 099.01 Hz.
                divider = getSmallerValue ? Math.Ceiling(dividerRaw) : Math.Floor(dividerRaw);
            }
            decimal retVal = BaseFrequencyHz / divider;
            CurPrescaler = Convert.ToInt32(divider);
            // Raised on every snap, before the caller reports the frequency.
            OnPrescalerChanged?.Invoke(this, Convert.ToInt32(CurPrescaler));

            return retVal;
        }

        private void OnFactorChanged()
        {
            // Raised so that the writes to the limits and value below are not snapped as edits;
            // the limits come first so the value lands in range.
            mBlockUpdates = true;
            // calculate minimum and maximum for gui representation
            mNumFlex.Minimum = 100 / mCurFactor;
            // Limits are 100 Hz to 10 MHz in display units: 0.0001 to 10 MHz, 0.1 to 10000 kHz, or
            // 100 to 10000000 Hz.
            mNumFlex.Maximum = 10000000 / mCurFactor;
            mNumFlex.DecimalPlaces = ComputeDecimalPlaces(mCurFactor);
            mNumFlex.Increment = mIncrementsHz[mCbxUnit.SelectedIndex] / mCurFactor;
            GuiUtils.SafelySetNumericUpDown(mNumFlex, mCurHz / mCurFactor);
            mBlockUpdates = false;
        }

        private void OnMCbxUnitSelectedIndexChanged(object sender, EventArgs e)
        {
            // The index follows the mFactors order, which is the same mapping as the Unit getter
            // and SetUnit.
            mCurFactor = mFactors[mCbxUnit.SelectedIndex];
            OnFactorChanged();
            if (OnUnitChanged != null && !mBlockUpdates) 
            {
                OnUnitChanged(this, Unit);
            }
        }

        private void OnMNumFlexValueChanged(object sender, EventArgs e)
        {
            if (mBlockUpdates)
            {
                return;
            }

            // Set first so that writing the snapped value back does not re-enter this handler.
            mBlockUpdates = true;
            decimal guiValueInHz = mNumFlex.Value * mCurFactor;
            // The direction comes from comparing with the previous snapped value. For example, in
            // kHz typing 333 gives 333000 Hz, the divider 300.3 rounds to 300, and 333333.33 Hz is
            // written back as 333.333 kHz.
            mCurHz = GetNearestAllowedValue(guiValueInHz, guiValueInHz < mCurHz);
            GuiUtils.SafelySetNumericUpDown(mNumFlex, mCurHz / mCurFactor);
            if (OnFrequencyChanged != null)
            {
                // Receives the snapped Hz, not the typed value.
                OnFrequencyChanged.Invoke(this, mCurHz);
            }
            mBlockUpdates = false;
        }

        public void SetUnit(HertzUnits unit)
        {
            mBlockUpdates = true;
            // Any unit other than MHz or KHz selects Hz.
            if (unit == HertzUnits.MHz)
            {
                mCbxUnit.SelectedIndex = 0;
            }
            else if (unit == HertzUnits.KHz)
            {
                mCbxUnit.SelectedIndex = 1;
            }
            else
            {
                mCbxUnit.SelectedIndex = 2;
            }
            mBlockUpdates = false;
        }
    }
}
