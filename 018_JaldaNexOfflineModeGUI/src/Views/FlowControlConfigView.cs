/*
 * Shows and edits the flow control settings of a view model: merge mode, time range mode, a time
 * range set either on a track bar or in start and end date-time fields, and a skip-time check box.
 * Assigning a non-null DataContext calls EstablishDataBindings, which ties each designer control
 * to one or more view model properties, mostly through converters. Enabled states, list sources,
 * display modes and label texts flow one way from the view model. Selected values, the track bar
 * range, the date-time offsets and the check box are two way. The constructor must run
 * InitializeComponent first, because the validator registration needs mErrorProvider to exist.
 */
#region

using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using JaldaNex.OfflineMode.GUI.Controls;
using JaldaNex.OfflineMode.GUI.Converters;
using JaldaNex.OfflineMode.GUI.Helpers.Mvvm;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.Validators;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;
using JaldaNex.OfflineMode.GUI.Views.Interfaces;
using Vector.Common.Forms;
using Vector.ValidationFramework;
using Vector.WinFormsMvvm;

#endregion

namespace JaldaNex.OfflineMode.GUI.Views
{
    /// <summary>
    ///     Represents a view which allows the user to configure flow control elements of
    ///     <see cref="IOfflineSourceConfigViewModel" /> view models.
    /// </summary>
    public partial class FlowControlConfigView : UserControl, ITitledObject
    {
        #region Fields

        /// <summary>
        /// Shared by both date-time validator bindings; the constructor's registration decides
        /// where its format errors are shown.
        /// </summary>
        private readonly GUIValidator mGuiValidator = new GUIValidator();

        /// <summary>
        /// Stays null until a view model is assigned.
        /// </summary>
        private IFlowControlConfigViewModel mDataContext;

        #endregion

        #region Constructor

        /// <summary>
        ///     Creates a new instance of <see cref="FlowControlConfigView" />.
        /// </summary>
        public FlowControlConfigView()
        {
            // Creates all designer controls, including mErrorProvider, which the registration
            // below uses.
            InitializeComponent();

            Title = Texts.FlowControlConfigViewTitle;

            // Only the format error class is registered, so only that class is shown through
            // mErrorProvider.
            mGuiValidator.General.RegisterErrorProviderForErrorClass(
                ValidationErrorClass.FormatError, mErrorProvider);
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets and sets the view model for this view.
        /// </summary>
        internal IFlowControlConfigViewModel DataContext
        {
            get => mDataContext;

            set
            {
                mDataContext = value;

                // With null the field is cleared and no bindings are set up.
                if (value != null)
                {
                    // Runs on every non-null assignment, not only the first.
                    EstablishDataBindings();
                }
            }
        }

        /// <inheritdoc />
        public string Title { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Each binding names its target and source properties as lambda expressions. The
        /// multi-path overloads pass an array of source properties and a multi converter that
        /// combines them into one control value.
        /// </summary>
        private void EstablishDataBindings()
        {
            DataBinding.BindToPropertyPathOneWay(
                () => Enabled, () => DataContext.IsEditable);

            // The set of merge modes offered depends on whether wall clock time handling is
            // allowed. The designer sets DisplayMember to Item1 and ValueMember to Item2 for the
            // items the converter supplies.
            DataBinding.BindToPropertyPathOneWay(
                () => mMergeModeComboBox.DataSource, () => DataContext.IsWallClockTimeHandlingAllowed,
                new MergeModeComboBoxConverter());

            // MergeModeConverter converts the selected Item2 value to and from
            // OfflineSourceMergeMode.
            DataBinding.BindToPropertyPathTwoWay(
                () => mMergeModeComboBox.SelectedValue,
                () => DataContext.OfflineSourceMergeMode,
                new MergeModeConverter(), () => DataContext);

            // The time range modes are rebuilt from two inputs, so changing the merge mode can
            // change which modes are offered.
            DataBinding.BindToPropertyPathsOneWay(
                () => mTimeRangeModeComboBox.DataSource,
                new Expression<Func<object>>[]
                {
                    () => DataContext.IsWallClockTimeHandlingAllowed,
                    () => DataContext.OfflineSourceMergeMode
                },
                new TimeRangeModeComboBoxConverter());

            // No converter is passed, so the selected Item2 value is written to TimeRangeMode
            // unchanged.
            DataBinding.BindToPropertyPathTwoWay(
                () => mTimeRangeModeComboBox.SelectedValue,
                () => DataContext.TimeRangeMode);

            DataBinding.BindToPropertyPathOneWay(
                () => mTimeRangeModeComboBox.Enabled, () => DataContext.IsTimeRangeSelectionAllowed);

            // The track bar's enabled state depends on five inputs, including the range start and
            // both measurement bounds.
            DataBinding.BindToPropertyPathsOneWay(
                () => mTimeRangeControl.Enabled,
                new Expression<Func<object>>[]
                {
                    () => DataContext.TimeRangeStart,
                    () => DataContext.MeasurementStart,
                    () => DataContext.MeasurementEnd,
                    () => DataContext.TimeRangeMode,
                    () => DataContext.IsTimeRangeSelectionAllowed
                },
                new IsTimeRangeControlEnabledMultiConverter());

            // The designer gives the track bar a Maximum of 1000000. The converter maps the two
            // normalized properties to and from its range value.
            DataBinding.BindToPropertyPathsTwoWay(
                () => mTimeRangeControl.Value,
                new Expression<Func<object>>[]
                {
                    () => DataContext.NormalizedTimeRangeStart,
                    () => DataContext.NormalizedTimeRangeEnd
                },
                new RelativeTimeRangeToTrackBarRangeMultiConverter());

            // The start and end fields use the same converter over the same three inputs, so they
            // switch display mode together.
            DataBinding.BindToPropertyPathsOneWay(
                () => mRangeStartDateTime.TimeDisplayMode,
                new Expression<Func<object>>[]
                {
                    () => DataContext.TimeRangeMode,
                    () => DataContext.IsWallClockTimeHandlingAllowed,
                    () => DataContext.IsTimeRangeSelectionAllowed
                },
                new TimeRangeStartOrEndDisplayModeMultiConverter());

            DataBinding.BindToPropertyPathsOneWay(
                () => mRangeEndDateTime.TimeDisplayMode,
                new Expression<Func<object>>[]
                {
                    () => DataContext.TimeRangeMode,
                    () => DataContext.IsWallClockTimeHandlingAllowed,
                    () => DataContext.IsTimeRangeSelectionAllowed
                },
                new TimeRangeStartOrEndDisplayModeMultiConverter());

            // Edits to the offset go back to TimeRangeStart. TimeRangeMode is a second input to
            // the converter.
            DataBinding.BindToPropertyPathsTwoWay(
                () => mRangeStartDateTime.Offset,
                new Expression<Func<object>>[]
                {
                    () => DataContext.TimeRangeStart,
                    () => DataContext.TimeRangeMode
                },
                new AdaptedFlowControlTimeRangeMultiConverter(), () => DataContext);

            // Mirrors the start binding, but for TimeRangeEnd.
            DataBinding.BindToPropertyPathsTwoWay(
                () => mRangeEndDateTime.Offset,
                new Expression<Func<object>>[]
                {
                    () => DataContext.TimeRangeEnd,
                    () => DataContext.TimeRangeMode
                },
                new AdaptedFlowControlTimeRangeMultiConverter(), () => DataContext);

            // The end and start fields get their enabled state from the same two inputs and
            // converter.
            DataBinding.BindToPropertyPathsOneWay(
                () => mRangeEndDateTime.Enabled,
                new Expression<Func<object>>[]
                {
                    () => DataContext.TimeRangeMode,
                    () => DataContext.IsTimeRangeSelectionAllowed
                },
                new TimeRangeControlsEnabledMultiConverter());

            DataBinding.BindToPropertyPathsOneWay(
                () => mRangeStartDateTime.Enabled,
                new Expression<Func<object>>[]
                {
                    () => DataContext.TimeRangeMode,
                    () => DataContext.IsTimeRangeSelectionAllowed
                },
                new TimeRangeControlsEnabledMultiConverter());

            // The message callback is empty, so nothing in this view reacts to the error text
            // directly. The control's tab index, as a string, is the last argument.
            mRangeStartDateTime.BindValidatorToControl(
                () => mRangeStartDateTime.ValidationErrorMessage, mGuiValidator, new DateTimeControlValidator(),
                errorMessage => { },
                mRangeStartDateTime, mRangeStartDateTime.TabIndex.ToString());

            mRangeEndDateTime.BindValidatorToControl(
                () => mRangeEndDateTime.ValidationErrorMessage, mGuiValidator, new DateTimeControlValidator(),
                errorMessage => { },
                mRangeEndDateTime, mRangeEndDateTime.TabIndex.ToString());

            // Two-way binding with no converter, so the check box state maps directly to
            // SkipTimeUpToFirstEvent.
            DataBinding.BindToPropertyPathTwoWay(
                () => mSkipTimeUpToFirstEventCheckBox.Checked, () => DataContext.SkipTimeUpToFirstEvent);

            // The start label text combines five inputs. The end label below adds MeasurementEnd,
            // for six.
            DataBinding.BindToPropertyPathsOneWay(
                () => mMeasurementStartLabel.Text,
                new Expression<Func<object>>[]
                {
                    () => DataContext.MeasurementStart,
                    () => DataContext.TimeRangeMode,
                    () => DataContext.IsWallClockTimeHandlingAllowed,
                    () => DataContext.IsTimeRangeSelectionAllowed,
                    () => DataContext.OfflineSourceMergeMode
                },
                new MeasurementStartTimeMultiConverter());

            DataBinding.BindToPropertyPathsOneWay(
                () => mMeasurementEndLabel.Text,
                new Expression<Func<object>>[]
                {
                    () => DataContext.MeasurementStart,
                    () => DataContext.MeasurementEnd,
                    () => DataContext.TimeRangeMode,
                    () => DataContext.IsWallClockTimeHandlingAllowed,
                    () => DataContext.IsTimeRangeSelectionAllowed,
                    () => DataContext.OfflineSourceMergeMode
                },
                new MeasurementEndTimeMultiConverter());
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            // components holds container-owned parts such as mErrorProvider, which the designer
            // creates with this.components.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // Called in every case, so the base control also releases its own resources when
            // components is null.
            base.Dispose(disposing);
        }

        #endregion
    }
}
