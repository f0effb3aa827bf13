using System;
using System.Drawing;
using System.Windows.Forms;
using ZenraRo.SensorConfigurator.Resources.Strings;

namespace ZenraRo.SensorConfigurator
{
    /// <summary>
    /// Dialog for editing init data, initialized with constructor and filled with member function.
    /// </summary>
    public partial class InitDataDialog : DialogTemplate
    {
        #region Main

        /// <summary>
        /// Constructor to initialize a dialog to edit an init data.
        /// </summary>
        public InitDataDialog()
        {
            // Initialize UI
            InitializeComponent();

            // Load tooltips
            mCbxManufacturer.SetToolTip(Tooltips.InitDataDialog_mCbxManufacturer, Tooltips.InitDataDialog_mCbxManufacturer_title);
            mCbxRevision.SetToolTip(Tooltips.InitDataDialog_mCbxRevision, Tooltips.InitDataDialog_mCbxRevision_title);
            mCbxSensorType.SetToolTip(Tooltips.InitDataDialog_mCbxSensorType, Tooltips.InitDataDialog_mCbxSensorType_title);
            mNumInitCodeSensor.SetToolTip(Tooltips.InitDataDialog_mNumInitCodeSensor, Tooltips.InitDataDialog_mNumInitCodeSensor_title);
            mNumInitCodeVehicle.SetToolTip(Tooltips.InitDataDialog_mNumInitCodeVehicle, Tooltips.InitDataDialog_mNumInitCodeVehicle_title);
            mNumInitDateDay.SetToolTip(Tooltips.InitDataDialog_mNumInitDateDay, Tooltips.InitDataDialog_mNumInitDateDay_title);
            mNumInitDateMonth.SetToolTip(Tooltips.InitDataDialog_mNumInitDateMonth, Tooltips.InitDataDialog_mNumInitDateMonth_title);
            mNumInitDateYear.SetToolTip(Tooltips.InitDataDialog_mNumInitDateYear, Tooltips.InitDataDialog_mNumInitDateYear_title);
            mNumInitNibbleCount.SetToolTip(Tooltips.InitDataDialog_mNumInitNibbleCount, Tooltips.InitDataDialog_mNumInitNibbleCount_title);
            mNumInitRepeats.SetToolTip(Tooltips.InitDataDialog_mNumInitRepeats, Tooltips.InitDataDialog_mNumInitRepeats_title);
            mNumInitSensorParam.SetToolTip(Tooltips.InitDataDialog_mNumInitSensorParam, Tooltips.InitDataDialog_mNumInitSensorParam_title);
            mTxtInitSpecificData.SetToolTip(Tooltips.InitDataDialog_mTxtInitSpecificData, Tooltips.InitDataDialog_mTxtInitSpecificData_title);

            // Fixed dialog size
            Size = new Size(305, 345);
            MinimizeBox = false;
            MaximizeBox = false;
            SizeGripStyle = SizeGripStyle.Hide;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Index of the init data sensor parameter
        /// </summary>
        public uint SensorParam
        {
            // The control shows the value shifted by mLowerLimit. The property stores a zero-based
            // value: with mLowerLimit 1, a control value of 5 gives 4.
            get { return (uint)(mNumInitSensorParam.Value - mLowerLimit); }
            // The setter adds mLowerLimit back, so get(set(v)) returns v as long as the control's
            // range accepts v + mLowerLimit.
            set { mNumInitSensorParam.Value = value + mLowerLimit; }
        }

        /// <summary>
        /// Index of the init data sensor vehicle
        /// </summary>
        public uint VehicleParam
        {
            get { return (uint)(mNumInitCodeVehicle.Value - mLowerLimit); }
            set { mNumInitCodeVehicle.Value = value + mLowerLimit; }
        }

        /// <summary>
        /// Manufacturer code
        /// </summary>
        public uint Manufacturer
        {
            // The code is the combo's item position. SelectedIndex -1 (nothing selected) cast to
            // uint gives 4294967295.
            get { return (uint)mCbxManufacturer.SelectedIndex; }
            // A value outside the item range throws ArgumentOutOfRangeException from
            // SelectedIndex.
            set { mCbxManufacturer.SelectedIndex = (int)value; }
        }

        /// <summary>
        /// Sensor type code
        /// </summary>
        public uint SensorType
        {
            get { return (uint)mCbxSensorType.SelectedIndex; }
            set { mCbxSensorType.SelectedIndex = (int)value; }
        }

        /// <summary>
        /// Sensor revision code
        /// </summary>
        public uint Revision
        {
            get { return (uint)mCbxRevision.SelectedIndex; }
            set { mCbxRevision.SelectedIndex = (int)value; }
        }

        /// <summary>
        /// Day of the month as manufacturing date. Only 1 to 31 allowed (and only if year and month is configured).
        /// </summary>
        public uint DateD
        {
            // The decimal cast to uint throws OverflowException for negative values, so the
            // control's minimum must be zero or more.
            get { return (uint)mNumInitDateDay.Value; }
            set { mNumInitDateDay.Value = value; }
        }

        /// <summary>
        /// Month as manufacturing date. Only 1 to 12 allowed (and only if year and day is configured).
        /// </summary>
        public uint DateM
        {
            get { return (uint)mNumInitDateMonth.Value; }
            set { mNumInitDateMonth.Value = value; }
        }

        /// <summary>
        /// Year as manufacturing date. Only 4bit numbers allowed (and only if month and day is configured).
        /// </summary>
        public uint DateY
        {
            get { return (uint)mNumInitDateYear.Value; }
            set { mNumInitDateYear.Value = value; }
        }

        /// <summary>
        /// Device number in 4-bit nibbles. This value defines the relevant number of nibbles that represent the device number.
        /// The device number is a way to distinguish look-alike PSI5 devices.
        /// </summary>
        public uint Nibblecount
        {
            get { return (uint)mNumInitNibbleCount.Value; }
            set { mNumInitNibbleCount.Value = value; }
        }

        /// <summary>
        /// Index of the init repetition for random values
        /// </summary>
        public uint Repetition
        {
            get { return (uint)mNumInitRepeats.Value; }
            set { mNumInitRepeats.Value = value; }
        }

        /// <summary>
        /// Specific init data value
        /// </summary>
        public uint SpecificData
        {
            // SpecificData reads the text box's Value as a number, so that control must carry a
            // numeric value.
            get { return (uint)mTxtInitSpecificData.Value; }
            set { mTxtInitSpecificData.Value = value; }
        }

        /// <summary>
        /// Random sensor parameters
        /// </summary>
        public bool UseRandomParam
        {
            get { return mChkInitRandomParam.Checked; }
            set { mChkInitRandomParam.Checked = value; }
        }

        /// <summary>
        /// Random sensor data
        /// </summary>
        public bool UseRandomData
        {
            get { return mChkInitRandomData.Checked; }
            set { mChkInitRandomData.Checked = value; }
        }

        /// <summary>
        /// Random vehicle result
        /// </summary>
        public bool UseRandomVehicle
        {
            get { return mChkInitRandomVehicle.Checked; }
            set { mChkInitRandomVehicle.Checked = value; }
        }

        /// <summary>
        /// Lower limit for random init code
        /// </summary>
        public uint RandomInitLower
        {
            get { return (uint)mNumInitRandomLower.Value; }
            set { mNumInitRandomLower.Value = value; }
        }

        /// <summary>
        /// Upper boundary of random range
        /// </summary>
        public uint RandomInitUpper
        {
            get { return (uint)mNumInitRandomUpper.Value; }
            set { mNumInitRandomUpper.Value = value; }
        }

        /// <summary>
        /// Enables date assignment parameters if true, disable otherwise.
        /// </summary>
        public bool UseRandomDate
        {
            get { return mChkInitRandomDate.Checked; }
            set { mChkInitRandomDate.Checked = value; }
        }

        /// <summary>
        /// Day of the month as manufacturing date. Only 1 to 31 allowed (only if year and month can be configured manually).
        /// </summary>
        public uint DateDrandLower
        {
            get { return (uint)mNumInitDateDayRandLower.Value; }
            set { mNumInitDateDayRandLower.Value = value; }
        }

        /// <summary>
        /// Day of the month as manufacturing date. Only 1 to 31 allowed (only if year and month can be configured manually).
        /// </summary>
        public uint DateDrandUpper
        {
            get { return (uint)mNumInitDateDayRandUpper.Value; }
            set { mNumInitDateDayRandUpper.Value = value; }
        }

        /// <summary>
        /// Month as manufacturing date. Only 1 to 12 allowed (only if year and day can be configured manually).
        /// </summary>
        public uint DateMrandLower
        {
            get { return (uint)mNumInitDateMonthRandLower.Value; }
            set { mNumInitDateMonthRandLower.Value = value; }
        }

        /// <summary>
        /// Month as manufacturing date. Only 1 to 12 allowed (only if year and day can be configured manually).
        /// </summary>
        public uint DateMrandUpper
        {
            get { return (uint)mNumInitDateMonthRandUpper.Value; }
            set { mNumInitDateMonthRandUpper.Value = value; }
        }

        /// <summary>
        /// Year as manufacturing date. Only 4bit numbers allowed (only if month and day can be configured manually).
        /// </summary>
        public uint DateYrandLower
        {
            get { return (uint)mNumInitDateYearRandLower.Value; }
            set { mNumInitDateYearRandLower.Value = value; }
        }

        /// <summary>
        /// Year as manufacturing date. Only 4bit numbers allowed (only if month and day can be configured manually).
        /// </summary>
        public uint DateYrandUpper
        {
            get { return (uint)mNumInitDateYearRandUpper.Value; }
            set { mNumInitDateYearRandUpper.Value = value; }
        }

        #endregion
    }
}
