/*
 * A user control that holds one time value as a tick count and lets the user view and edit it as
 * text and, in absolute mode, with a date picker. Offset and AbsoluteDateTime read and write the
 * same mTicks field. Setting either one re-renders the text through the current converter, clears
 * the validation message and raises change notifications. TimeDisplayMode chooses the converter
 * and which child controls are enabled, then re-renders the text and shows or collapses the
 * picker. When the text box or the picker loses focus, the text is parsed together with the
 * picker's date; on success the result goes back through Offset, and on failure
 * ValidationErrorMessage is set and the stored value stays unchanged.
 */
using System;
using Vector.Common.Properties;

namespace Vector.Common.Forms
{
    public partial class DateTimeControl : System.Windows.Forms.UserControl, System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The single stored value, in ticks, shared by Offset and AbsoluteDateTime.
        /// </summary>
        private TimeSpan mTicks = new TimeSpan(0);

        private TimeDisplayMode mTimeDisplayMode;
        private DateTimeFieldVisibilityMode mDateTimeFieldVisibilityMode;
        private TimeConverter mTimeFormatConverter;
        private string mValidationErrorMessage;
        /// <summary>
        /// Holds the picker's CustomFormat while the mode is None, so it can be restored when
        /// another mode is chosen.
        /// </summary>
        private string mDateTimePickerFormat;
        /// <summary>
        /// The picker's region captured at construction, restored whenever the picker is shown
        /// again.
        /// </summary>
        private System.Drawing.Region mDateTimePickerRegion;
        private System.Windows.Forms.Padding mDateTimePickerMargin;
        /// <summary>
        /// The width to restore the picker to; it starts equal to the designer width and only
        /// grows, taking the largest width seen before each collapse.
        /// </summary>
        private int mDateTimePickerMinWidth = 101;

        public event EventHandler AbsoluteDateTimeChanged;

        public event EventHandler OffsetChanged;

        public event EventHandler ValidationErrorMessageChanged;

        public event EventHandler TimeDisplayModeChanged;

        public DateTimeControl()
        {
            InitializeComponent();
            mDateTimePicker.Value = new DateTime(1847, 1, 1);
     
            mDateTimePickerRegion = mDateTimePicker.Region;

            mDateTimePickerMargin = mDateTimePicker.Margin;
            // Both calls run here so the converter, enabled states and picker visibility match the
            // initial field values before any property is set.
            SetDisplayMode();
            SetDateTimePickerVisibility();
        }

        #region Public Methods & Operators

        public TimeSpan Offset
        {
            get
            {
                return mTicks;
            }
            set
            {
                // Equal values do nothing, so no text refresh and no notifications happen.
                if (value != mTicks)
                {
                    mTicks = value;
                    UpdateOutputAndResetValidation();
                    NotifyDateTimeChanged();
                }
            }
        }

        public DateTime AbsoluteDateTime
        {
            get
            {
                // Reads the stored ticks as a date counted from DateTime's zero point; for
                // example, an offset of one day gives 0001-01-02. A negative offset makes this
                // getter throw, because DateTime rejects negative ticks.
                return new DateTime(mTicks.Ticks);
            }
            set
            {
                if(value.Ticks != mTicks.Ticks)
                {
                    mTicks = new TimeSpan(value.Ticks);
                    UpdateOutputAndResetValidation();
                    NotifyDateTimeChanged();
                }
            }
        }
        public TimeDisplayMode TimeDisplayMode
        {
            get
            {
                return mTimeDisplayMode;
            }
            set
            {
                if (mTimeDisplayMode != value)
                {
                    mTimeDisplayMode = value;
                    // The converter must be switched before UpdateOutputAndResetValidation formats
                    // the text, otherwise the old format would be written.
                    SetDisplayMode();
                    UpdateOutputAndResetValidation();
                    SetDateTimePickerVisibility();
                    NotifyPropertyChanged("TimeDisplayMode");
                    if (this.TimeDisplayModeChanged != null)
                    {
                        this.TimeDisplayModeChanged(this, new EventArgs());
                    }
                }
            }
        }


        public DateTimeFieldVisibilityMode DateTimeFieldVisibilityMode
        {
            get
            {
                return mDateTimeFieldVisibilityMode;
            }
            set
            {
                // There is no equality check, so the picker's size, region and margin are
                // reapplied on every assignment.
                mDateTimeFieldVisibilityMode = value;
                SetDateTimePickerVisibility();
            }
        }

        /// <summary>
        /// Used only when the text is next rendered; changing it does not refresh the text by
        /// itself.
        /// </summary>
        public RoundUpMode RoundUp { get; set; }

        public string ValidationErrorMessage
        {
            get
            {
                return mValidationErrorMessage;
            }
            private set
            {
                // The message and its events are raised only on a real change, so clearing an
                // already empty message is silent.
                if (mValidationErrorMessage != value)
                {
                    mValidationErrorMessage = value;
                    this.NotifyPropertyChanged("ValidationErrorMessage");
                    if (ValidationErrorMessageChanged != null)
                    {
                        ValidationErrorMessageChanged(this, new EventArgs());
                    }
                }
            }
        }

        #endregion Public Methods & Operators

        #region Private Methods

        /// <summary>
        /// Both property names are raised together because the two properties share one backing
        /// field.
        /// </summary>
        private void NotifyDateTimeChanged()
        {
            NotifyPropertyChanged("Offset");
            if (this.OffsetChanged != null)
            {
                this.OffsetChanged(this, new EventArgs());
            }
            NotifyPropertyChanged("AbsoluteDateTime");
            if (this.AbsoluteDateTimeChanged != null)
            {
                this.AbsoluteDateTimeChanged(this, new EventArgs());
            }
        }

        private void SetDateTimePickerVisibility()
        {    
            // The picker is shown in absolute mode, or in any mode when the visibility setting
            // forces it.
            if(mTimeDisplayMode == TimeDisplayMode.AbsoluteDateTime || mDateTimeFieldVisibilityMode == DateTimeFieldVisibilityMode.AlwaysVisible)
            {
                mDateTimePicker.Width = mDateTimePickerMinWidth;
                mDateTimePicker.Region = mDateTimePickerRegion;
                mDateTimePicker.Margin = mDateTimePickerMargin;
            }
            else
            {
                // Remembers the current width if it is larger, so a picker widened by layout
                // returns at that width, for example 120 rather than 101.
                mDateTimePickerMinWidth = mDateTimePicker.Width > mDateTimePickerMinWidth ? mDateTimePicker.Width : mDateTimePickerMinWidth;
                
                mDateTimePicker.Width = 0;
                // Collapses the picker in place by giving it zero width, an empty clip region and
                // no margin rather than hiding it.
                mDateTimePicker.Region = new System.Drawing.Region(new System.Drawing.Rectangle(mDateTimePicker.Location, new System.Drawing.Size(0, 0)));
                mDateTimePicker.Margin = new System.Windows.Forms.Padding(0);
            }
        }

        private void UpdateOutputAndResetValidation()
        {
            UpdateTimeInputControl(mTicks.Ticks, RoundUp, true);
            // The error is cleared after the text is rewritten, since the new text comes from a
            // stored value that is known to be valid.
            ValidationErrorMessage = string.Empty;
        }

        private void SetDisplayMode()
        {
            switch (mTimeDisplayMode)
            {
                case TimeDisplayMode.None:
                    mTextBox.Enabled = false;
                    mDateTimePicker.Enabled = false;
                    TimeFormatConverter = new NoneTimeConverter();
                    break;
                case TimeDisplayMode.RelativeSeconds:
                    mTextBox.Enabled = true;
                    mDateTimePicker.Enabled = false;
                    TimeFormatConverter = new RelativeSecondsTimeConverter();
                    break;
                case TimeDisplayMode.RelativeFullTime:
                    mTextBox.Enabled = true;
                    mDateTimePicker.Enabled = false;
                    TimeFormatConverter = new RelativeFullTimeConverter();
                    break;
                case TimeDisplayMode.AbsoluteDateTime:
                    mTextBox.Enabled = true;
                    mDateTimePicker.Enabled = true;
                    TimeFormatConverter = new AbsoluteTimeConverter();
                    break;
            }

            // In None mode the current custom format is saved and replaced with a single space;
            // any other mode puts the saved format back.
            if (mTimeDisplayMode == TimeDisplayMode.None)
            {
                mDateTimePickerFormat = mDateTimePicker.CustomFormat;
                mDateTimePicker.CustomFormat = " ";
            }
            else
            {
                mDateTimePicker.CustomFormat = mDateTimePickerFormat;
            }
        }

        private TimeConverter TimeFormatConverter
        {
            get
            {
                // Falls back lazily to the relative full-time converter if no converter has been
                // assigned yet.
                return mTimeFormatConverter ?? (mTimeFormatConverter = new RelativeFullTimeConverter());
            }
            set
            {
                mTimeFormatConverter = value;
            }
        }

        /// <summary>
        /// Attached to the Leave event of both the text box and the picker, so a value is committed
        /// when focus leaves either control.
        /// </summary>
        private void UserTime_Validating(object sender, EventArgs e)
        {
            long resultValue;
            if (ValidateTimeSettings(out resultValue))
            {
                Offset = new TimeSpan(resultValue);
            }
        }

        private bool ValidateTimeSettings(out long resultValue)
        {
            var result = true;

            // Starts from the current value, which the converter receives by reference and can
            // overwrite.
            resultValue = mTicks.Ticks;
            ValidationErrorMessage = string.Empty;
            // The generic hint is built ahead of time and is used only when the converter fails
            // without giving its own message.
            var errorMessagePlaceholderDialogHintFormat =
                string.Format(
                    Resources.DTC_Error_DateAndTimeFormat,
                    Resources.DTC_Error_DateAndTimeString,
                    Resources.DTC_Error_FullTimeString,
                    Resources.DTC_Error_SecondsString
                    );

            string inputValue = mTextBox.Text;
            string errorMessage = string.Empty;
            // The picker's year, month and day are passed so the converter can combine the typed
            // time with the chosen date.
            result &= TimeFormatConverter.ParseTimeString(ref resultValue, ref inputValue, ref errorMessage, mDateTimePicker.Value.Year, mDateTimePicker.Value.Month, mDateTimePicker.Value.Day);

            if(!result)
            {
                ValidationErrorMessage = string.IsNullOrEmpty(errorMessage)
                                             ? errorMessagePlaceholderDialogHintFormat
                                             : errorMessage;
            }
            
            return result;
        }

        private void UpdateTimeInputControl(long value, RoundUpMode roundUpdMode, bool timeIsInTicks)
        {
            long roundedValue;

            // Any mode other than ToMs keeps full tick precision; in ToMs mode, 10000 ticks make
            // one millisecond, and a negative value such as -15000 truncates to -10000.
            switch(roundUpdMode)
            {
                case RoundUpMode.ToMs:
                    // Integer division truncates toward zero to a multiple of 10000 ticks, e.g.
                    // 1234567 becomes 1230000.
                    roundedValue = value / 10000 * 10000;
                    break;
                case RoundUpMode.None:
                default:
                    roundedValue = value;
                    break;
            }

            // The only call here passes true, so ticks equals roundedValue.
            long ticks = timeIsInTicks ? roundedValue : roundedValue / 100;

            if(mTimeDisplayMode == TimeDisplayMode.AbsoluteDateTime)
            {
                var dateTime = new DateTime(ticks);
                mTextBox.Text = TimeFormatConverter.ConvertTimeToString(dateTime.Ticks, timeIsInTicks);
                // A value earlier than the picker's MinDate cannot be shown there, so the picker
                // is set to a fixed date instead, while the text still shows the real value.
                if(dateTime < mDateTimePicker.MinDate)
                {
                    mDateTimePicker.Value = new DateTime(1847, 1, 1);
                }
                else
                {
                    // Only the date part goes to the picker; the time of day appears in the text
                    // box alone.
                    mDateTimePicker.Value = dateTime.Date;
                }
            }
            else
            {
                mTextBox.Text = TimeFormatConverter.ConvertTimeToString(roundedValue, timeIsInTicks);
            }
        }

        private void NotifyPropertyChanged(String propertyName)
        {
            // A null check is used because no handlers may be subscribed.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
