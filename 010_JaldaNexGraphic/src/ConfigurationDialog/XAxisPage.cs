/*
 * Edits the x-axis settings of a graphic: display mode, start and length of the shown range,
 * reference date, time-axis, data-restriction and scroll options. SetData loads an XAxisDataNet
 * into the controls and a validation model, runs four change handlers once to sync enabled states
 * and text, then validates; GetData writes the controls back into the caller's object. All
 * handlers share mXAxisStyleFormatter, chosen from the display mode, to render and parse the start
 * and length text, and AdjustMinMaxLength keeps mMin, mLength and mMax in step with that text.
 * Validation does nothing until SetData has run, and its format errors appear through
 * mErrorProvider_Format.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Vector.Common.Forms;
using JaldaNex.SharedUtilsNET;
using Vector.ValidationFramework;

namespace JaldaNex.Graphic.ConfigurationDialog
{
    public partial class XAxisPage : ConfigurationPageView
    {
        /// <summary>
        /// Smallest length value, as returned by ParseDialogDifferenceTimeString, that
        /// ValidateInput accepts; a parsed 999 gets Err_MinInterval, while 1000 passes.
        /// </summary>
        private const int cMinInterval = 1000;

        /// <summary>
        /// Ids that tie each error in mValidateData to its input; cValidationIdReferenceDateTime is
        /// only used for the absolute-time parse error on the start text.
        /// </summary>
        private const int cValidationIdStart = 0;
        private const int cValidationIdLength = 1;
        private const int cValidationIdReferenceDateTime = 2;
        private const int cValidationIdSetTimeAxisTo = 3;
        private const int cValidationIdRestrictDataTo = 4;
        private const int cValidationIdShiftPercentage = 5;
        private const int cValidationIdShiftWhen = 6;

        /// <summary>
        /// mReferenceDateTime is passed by ref to every formatter call, so those calls may change
        /// it.
        /// </summary>
        private XAxisPageController mController;
        private IXAxisTextFormatter mXAxisStyleFormatter;
        private VAbsoluteTime mReferenceDateTime;
        /// <summary>
        /// Range in formatter units; SetData takes all three from the data, and after
        /// AdjustMinMaxLength parses a length, mMax equals mMin + mLength.
        /// </summary>
        private long mMin;
        private long mMax;
        private long mLength;
        /// <summary>
        /// Stays false until the first SetData finishes, so handlers fired while controls are being
        /// filled return from ValidateInput at once.
        /// </summary>
        private bool mInitialized;

        private GUIValidator mGuiValidator = new GUIValidator();
        private ValidationData mValidateData = new ValidationData();

        /// <summary>
        /// Accepted ranges: SetTimeAxisTo and ShiftWhen 0 to 9223371776, RestrictDataTo from 1,
        /// ShiftPercentage 1 to 100.
        /// </summary>
        private VP_DoubleWithRangeCheck mRangeValueParser = new VP_DoubleWithRangeCheck(0.0, 9223371776.0, true, true, true, true);
        private VP_DoubleWithRangeCheck mRangeValueParser_RestrictDataTo = new VP_DoubleWithRangeCheck(1.0, 9223371776.0, true, true, true, true);
        private VP_DoubleWithRangeCheck mRangeValueParser_ShiftPercentage = new VP_DoubleWithRangeCheck(1.0, 100.0, true, true, true, true);

        #region Public constructors
        /// <summary>
        /// InitializeComponent must run before the registration below, because it creates
        /// mErrorProvider_Format.
        /// </summary>
        public XAxisPage(XAxisPageController controller)
        {
            mController = controller;
            InitializeComponent();

            mGuiValidator.General.RegisterErrorProviderForErrorClass(ValidationErrorClass.FormatError, mErrorProvider_Format);
        }
        #endregion

        #region Public methods
        /// <summary>
        /// XY display disables the time-axis and scroll groups; any other mode enables them again.
        /// The display-mode group is never touched here.
        /// </summary>
        internal void SetXAxisMode(EnumXAxisMode mode)
        {
            if (mode == EnumXAxisMode.eXYDisplay)
            {
                doubleTitledGroup1.Enabled = false;
                titledGroup4.Enabled = false;
            }
            else
            {
                doubleTitledGroup1.Enabled = true;
                titledGroup4.Enabled = true;
            }
        }
        /// <summary>
        /// Must be called before the page is used: it sets mInitialized and the formatter that
        /// ValidateInput and the handlers depend on.
        /// </summary>
        internal void SetData(XAxisDataNet data)
        {
            // Detached so that setting MinDate and Value below does not reparse the start text
            // while fields are half loaded; it is attached again near the end.
            this.mDtReferenceDateTime.ValueChanged -= new EventHandler(this.mDtReferenceDateTime_ValueChanged);

            mReferenceDateTime = data.ReferenceDate;
            // The picker cannot go earlier than the reference date.
            this.mDtReferenceDateTime.MinDate = data.ReferenceDate.GetDateTime();

            mMin = data.Min;
            mMax = data.Max;
            mLength = data.Length;

            // The picker shows the absolute date of mMin, counted from the reference date.
            VAbsoluteTime absTime = new VAbsoluteTime();
            mReferenceDateTime.CalculateAbsoluteDateTime(mMin, ref absTime);

            this.mDtReferenceDateTime.Value = absTime.GetDateTime();

            this.mCboDisplayMode.SelectedIndex = EnumXAxisMode2Index(data.DisplayMode);

            this.mChkSetTimeAxis.Checked = data.SetTimeAxis;
            this.mTxtSetTimeAxisTo.Text = data.SetTimeAxisTo.ToString("F4");
            this.mChkGetYScalings.Checked = data.GetStoredYScalings;
            this.mChkRestrictData.Checked = data.RestrictData;
            // A zero limit with restriction off becomes 1, the lower bound of
            // mRangeValueParser_RestrictDataTo, so re-enabling the box does not start in error;
            // this also changes the caller's data object.
            if (!data.RestrictData && data.RestrictDataTo == 0)
            {
                data.RestrictDataTo = 1;
            }
            this.mTxtRestrictDataTo.Text = data.RestrictDataTo.ToString("F4");
            this.mChkFitTimeAxis.Checked = data.FitAtStop;
            // Any other scroll mode leaves both radio buttons as they were.
            switch (data.ScrollMode)
            {
                case EnumXScrollMode.eScroll_Auto:
                    this.mRbAutoScrollMode.Checked = true;
                    break;
                case EnumXScrollMode.eScroll_Shift:
                    this.mRbShiftGraphic.Checked = true;
                    break;
                default:
                    break;
            }
            // Written without a format because GetData reads it back with Int64.TryParse.
            this.mTxtShiftPercentage.Text = data.ShiftPercentage.ToString();
            this.mTxtShiftWhenGreaterThan.Text = data.ShiftWhen.ToString("F4");

            // Seeds the validation model; ValidateInput overwrites these fields through its update
            // lambdas.
            mValidateData.Start = mTxtStart.Text;
            mValidateData.Length = mTxtLength.Text;
            mValidateData.SetTimeAxisTo = data.SetTimeAxisTo;
            mValidateData.RestrictDataTo = data.RestrictDataTo;
            mValidateData.ShiftPercentage = data.ShiftPercentage;
            mValidateData.ShiftWhen = data.ShiftWhen;

            // Called directly because assigning an unchanged SelectedIndex or Checked value raises
            // no event; this creates the formatter, fills start and length, and sets enabled
            // states.
            this.mCboDisplayMode_SelectedIndexChanged(null, null);
            this.mChkSetTimeAxis_CheckedChanged(null, null);
            this.mChkRestrictData_CheckedChanged(null, null);
            this.mRbShiftGraphic_CheckedChanged(null, null);

            mDtReferenceDateTime.ValueChanged += new EventHandler(mDtReferenceDateTime_ValueChanged);

            // Set before the final ValidateInput so that this first validation really runs.
            mInitialized = true;

            ValidateInput();
        }
        /// <summary>
        /// Any text that fails to parse leaves the earlier value in data. Min and Max come from the
        /// fields, not from the text, so a start or length edit only arrives here after
        /// AdjustMinMaxLength has run (on Validating or a mode change).
        /// </summary>
        internal void GetData(ref XAxisDataNet data)
        {
            long longValue = 0;
            double doubleValue = 0.0;

            data.DisplayMode = Index2EnumXAxisMode(mCboDisplayMode.SelectedIndex);
            data.Min = this.mMin;
            data.Max = this.mMax;

            data.SetTimeAxis = this.mChkSetTimeAxis.Checked;
            if (Double.TryParse(this.mTxtSetTimeAxisTo.Text, out doubleValue))
            {
                data.SetTimeAxisTo = doubleValue;
            }
            data.GetStoredYScalings = this.mChkGetYScalings.Checked;
            data.RestrictData = this.mChkRestrictData.Checked;
            if (Double.TryParse(this.mTxtRestrictDataTo.Text, out doubleValue))
            {
                data.RestrictDataTo = doubleValue;
            }
            data.FitAtStop = this.mChkFitTimeAxis.Checked;
            // Any state other than auto checked, including neither button checked, is stored as
            // shift mode.
            if (this.mRbAutoScrollMode.Checked)
            {
                data.ScrollMode = EnumXScrollMode.eScroll_Auto;
            }
            else
            {
                data.ScrollMode = EnumXScrollMode.eScroll_Shift;
            }
            if (Int64.TryParse(this.mTxtShiftPercentage.Text, out longValue))
            {
                data.ShiftPercentage = longValue;
            }
            if (Double.TryParse(this.mTxtShiftWhenGreaterThan.Text, out doubleValue))
            {
                data.ShiftWhen = doubleValue;
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Y scalings depend on setting the time axis, so unchecking it also clears and disables
        /// that box. ValidateInput checks the same box to decide whether mTxtSetTimeAxisTo is
        /// validated.
        /// </summary>
        private void mChkSetTimeAxis_CheckedChanged(object sender, EventArgs e)
        {
            if (!mChkSetTimeAxis.Checked && mChkGetYScalings.Checked)
            {
                mChkGetYScalings.Checked = false;
            }
            mTxtSetTimeAxisTo.Enabled = this.mChkSetTimeAxis.Checked;
            mChkGetYScalings.Enabled = this.mChkSetTimeAxis.Checked;
            ValidateInput();
        }
        /// <summary>
        /// Both shift fields are only enabled, and only validated, while shift mode is chosen.
        /// </summary>
        private void mRbShiftGraphic_CheckedChanged(object sender, EventArgs e)
        {
            this.mTxtShiftPercentage.Enabled = this.mRbShiftGraphic.Checked;
            this.mTxtShiftWhenGreaterThan.Enabled = this.mRbShiftGraphic.Checked;
            ValidateInput();
        }
        /// <summary>
        /// The limit field is only enabled, and only validated, while the box is checked.
        /// </summary>
        private void mChkRestrictData_CheckedChanged(object sender, EventArgs e)
        {
            this.mTxtRestrictDataTo.Enabled = this.mChkRestrictData.Checked;
            ValidateInput();
        }
        /// <summary>
        /// A new formatter is made for each mode, and start and length are rendered again from mMin
        /// and mLength in the new style, then parsed back by AdjustMinMaxLength.
        /// </summary>
        private void mCboDisplayMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            mXAxisStyleFormatter = VXAxisScalingStrategyFactory.CreateTextFormatter(Index2EnumXAxisMode(mCboDisplayMode.SelectedIndex));

            this.mTxtStart.Text 
                = mXAxisStyleFormatter.GetDialogTimeString(mMin, ref mReferenceDateTime).GetStrBuffer();

            this.mTxtLength.Text 
                = mXAxisStyleFormatter.GetDialogDifferenceTimeString(mLength).GetStrBuffer();

            // The reference date only matters in absolute-time display.
            this.mDtReferenceDateTime.Enabled = mCboDisplayMode.SelectedIndex == 2;   // 2 = eAbsoluteTime

            ValidateInput();
            AdjustMinMaxLength();
        }
        /// <summary>
        /// Reparses the start text with the newly picked year, month and day and, if the value is
        /// not negative, rewrites it in standard form. mMin is not changed here; that happens in
        /// AdjustMinMaxLength.
        /// </summary>
        private void mDtReferenceDateTime_ValueChanged(object sender, EventArgs e)
        {
            long value = 0;
            VString valveStr = new VString(this.mTxtStart.Text);
            VString lengthStr = new VString(this.mTxtLength.Text);
            DateTime date = this.mDtReferenceDateTime.Value;

            if (mXAxisStyleFormatter.ParseDialogTimeString
                    (ref value, ref valveStr, date.Year, date.Month, date.Day, ref mReferenceDateTime) 
                    && (value >= 0))
            {
                mTxtStart.Text
                    = mXAxisStyleFormatter.GetDialogTimeString(value, ref mReferenceDateTime).GetStrBuffer();
            }
            ValidateInput();
        }
        /// <summary>
        /// e.Cancel is never set, so focus may leave a field even when its input is invalid.
        /// </summary>
        private void control_Validating(object sender, CancelEventArgs e)
        {
            ValidateInput();
            AdjustMinMaxLength();
        }
        /// <summary>
        /// Start and length are parsed on their own. If only the length parses, mMax uses the old
        /// mMin: mMin 5000 with a parsed length of 20000 gives mMax 25000. Both texts are rewritten
        /// in the formatter's standard form.
        /// </summary>
        private void AdjustMinMaxLength()
        {
            long value = 0;
            VString valueStr = new VString(this.mTxtStart.Text);
            VString valueStr2 = new VString(this.mTxtLength.Text);
            DateTime valueDT = this.mDtReferenceDateTime.Value;

            // Unlike ValidateInput, a negative start is still stored in mMin here.
            if (mXAxisStyleFormatter.ParseDialogTimeString
                        (ref value, ref valueStr, valueDT.Year, valueDT.Month, valueDT.Day, ref mReferenceDateTime))
            {
                mMin = value;
                mTxtStart.Text
                    = mXAxisStyleFormatter.GetDialogTimeString(mMin, ref mReferenceDateTime).GetStrBuffer();
            }

            if (mXAxisStyleFormatter.ParseDialogDifferenceTimeString(ref value, ref valueStr2))
            {
                mLength = value;
                mMax = mMin + mLength;
                mTxtLength.Text
                    = mXAxisStyleFormatter.GetDialogDifferenceTimeString(mLength).GetStrBuffer();
            }
        }
        /// <summary>
        /// Index order must match the combo box items: 0 seconds, 1 long time, 2 absolute time; any
        /// other index, such as -1 with nothing chosen, falls back to seconds.
        /// </summary>
        private static XAxisMode Index2EnumXAxisMode(int index)
        {
            XAxisMode displayMode = XAxisMode.eSeconds;
            switch (index)
            {
                case 0:
                    displayMode = XAxisMode.eSeconds;
                    break;
                case 1:
                    displayMode = XAxisMode.eLongTime;
                    break;
                case 2:
                    displayMode = XAxisMode.eAbsoluteTime;
                    break;
            }
            return displayMode;
        }
        /// <summary>
        /// The reverse of Index2EnumXAxisMode; an unknown mode maps to index 0.
        /// </summary>
        private static int EnumXAxisMode2Index(XAxisMode xAxisMode)
        {
            int displayModeIndex = 0;
            switch (xAxisMode)
            {
                case XAxisMode.eSeconds:
                    displayModeIndex = 0;
                    break;
                case XAxisMode.eLongTime:
                    displayModeIndex = 1;
                    break;
                case XAxisMode.eAbsoluteTime:
                    displayModeIndex = 2;
                    break;
            }
            return displayModeIndex;
        }
        #endregion

        #region Validation methods
        /// <summary>
        /// Returns true without checking anything before SetData has run or while no formatter
        /// exists. Otherwise it clears every earlier error, runs format checks, then model checks,
        /// and shows the results. It returns false if any check failed, and errors from one run
        /// never carry over to the next.
        /// </summary>
        public bool ValidateInput()
        {
            bool valid = true;

            if (!mInitialized)
            {
                return true;
            }

            mGuiValidator.General.Reset(true, true);

            if (mXAxisStyleFormatter == null)
            {
                return true;
            }

            // Repaints the groups so that error markers from the previous run disappear.
            this.titledGroup1.Refresh();
            this.titledGroup4.Refresh();
            this.doubleTitledGroup1.Refresh();

            #region Format validation
            long timeValue = 0;
            VString startStr = new VString(this.mTxtStart.Text);
            VString lengthStr = new VString(mTxtLength.Text);
            DateTime startDT = this.mDtReferenceDateTime.Value;
            // Start and length use the plain string parser, so these two calls only copy the text
            // into the model; their real checks are the parses further down.
            valid &= mGuiValidator.Control.ValidateFormatAndUpdateModel(mTxtStart.Text, StandardValueParsers.String, value => mValidateData.Start = value, mValidateData, cValidationIdStart, mTxtStart);
            valid &= mGuiValidator.Control.ValidateFormatAndUpdateModel(mTxtLength.Text, StandardValueParsers.String, value => mValidateData.Length = value, mValidateData, cValidationIdLength, mTxtLength);
            // Fields of disabled features are skipped, so their text cannot cause an error.
            if (this.mChkSetTimeAxis.Checked)
            {
                valid &= mGuiValidator.Control.ValidateFormatAndUpdateModel(mTxtSetTimeAxisTo.Text, mRangeValueParser, value => mValidateData.SetTimeAxisTo = value, mValidateData, cValidationIdSetTimeAxisTo, mTxtSetTimeAxisTo);
            }
            if (this.mChkRestrictData.Checked)
            {
                valid &= mGuiValidator.Control.ValidateFormatAndUpdateModel(mTxtRestrictDataTo.Text, mRangeValueParser_RestrictDataTo, value => mValidateData.RestrictDataTo = value, mValidateData, cValidationIdRestrictDataTo, mTxtRestrictDataTo);
            }
            if (this.mRbShiftGraphic.Checked)
            {
                valid &= mGuiValidator.Control.ValidateFormatAndUpdateModel(mTxtShiftPercentage.Text, mRangeValueParser_ShiftPercentage, value => mValidateData.ShiftPercentage = value, mValidateData, cValidationIdShiftPercentage, mTxtShiftPercentage);
                valid &= mGuiValidator.Control.ValidateFormatAndUpdateModel(mTxtShiftWhenGreaterThan.Text, mRangeValueParser, value => mValidateData.ShiftWhen = value, mValidateData, cValidationIdShiftWhen, mTxtShiftWhenGreaterThan);
            }
            #endregion Format validation

            #region Local model validation
            // A start that does not parse gets a message matching the mode; in absolute time the
            // reference date is flagged as well, since the date takes part in the parse.
            if (!mXAxisStyleFormatter.ParseDialogTimeString(ref timeValue, ref startStr, startDT.Year, startDT.Month, startDT.Day, ref mReferenceDateTime))
            {
                switch (Index2EnumXAxisMode(mCboDisplayMode.SelectedIndex))
                {
                    case XAxisMode.eSeconds:
                        mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mValidateData, cValidationIdStart, StringResources.Err_SecondsParse);
                        break;
                    case XAxisMode.eLongTime:
                        mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mValidateData, cValidationIdStart, StringResources.Err_LongTimeParse);
                        break;
                    case XAxisMode.eAbsoluteTime:
                        mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mValidateData, cValidationIdStart, StringResources.Err_AbsTimeParse);
                        mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mValidateData, cValidationIdReferenceDateTime, StringResources.Err_AbsTimeParse);
                        break;
                }
                valid = false;
            }
            else if (timeValue < 0)
            {
                switch (Index2EnumXAxisMode(mCboDisplayMode.SelectedIndex))
                {
                    case XAxisMode.eSeconds:
                        mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mValidateData, cValidationIdStart, StringResources.Err_TimeRange);
                        break;
                    case XAxisMode.eLongTime:
                        mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mValidateData, cValidationIdStart, StringResources.Err_TimeRange);
                        break;
                    case XAxisMode.eAbsoluteTime:
                        mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mValidateData, cValidationIdStart, StringResources.Err_TimeRange);
                        break;
                }
                valid = false;
            }

            // timeValue is reused here for the parsed length. Long and absolute modes share one
            // message, since the length is a difference, not a date.
            if (!mXAxisStyleFormatter.ParseDialogDifferenceTimeString(ref timeValue, ref lengthStr))
            {
                switch (Index2EnumXAxisMode(mCboDisplayMode.SelectedIndex))
                {
                    case XAxisMode.eSeconds:
                        mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mValidateData, cValidationIdLength, StringResources.Err_SecondsParse);
                        break;
                    case XAxisMode.eLongTime:
                    case XAxisMode.eAbsoluteTime:
                        mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mValidateData, cValidationIdLength, StringResources.Err_LongTimeParse);
                        break;
                }
                valid = false;
            }
            else if (timeValue < cMinInterval)
            {
                mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, mValidateData, cValidationIdLength, StringResources.Err_MinInterval);
                valid = false;
            }
            #endregion Local model validation

            // Shows the errors collected above on their registered error providers.
            mGuiValidator.General.ActivateErrorProvidersForFormatAndModelErrors();

            return valid;
        }

        /// <summary>
        /// Reflects the last ValidateInput run; it does not validate again.
        /// </summary>
        public bool HasErrors()
        {
            return mGuiValidator.General.HasErrors(ValidationErrorClass.FormatError)
                || mGuiValidator.General.HasErrors(ValidationErrorClass.LocalModelError);
        }
        #endregion

        /// <summary>
        /// Clicking the page or any of its groups validates again, which refreshes the error
        /// markers.
        /// </summary>
        private void titledGroup_Click(object sender, EventArgs e)
        {
            ValidateInput();
        }


    }
}
