/*
 * Runs a modal dialog that edits a working copy of a PSI5 init-data configuration. The constructor
 * copies the given config into TempConfig and fills the revision and manufacturer combo boxes. It
 * binds each control to a TempConfig property through a DataBindingManager, then selects the
 * manufacturer item and decides which controls are enabled. The parent node's init mode picks the
 * revision list, the nibble-count limit, the fixed nibble count subtracted for the specific data,
 * and which fields can be edited. Changing the nibble count re-runs the enabled-state logic and
 * then trims or zero-pads the hex specific-data text to the nibbles that remain.
 */
namespace ZenraRo.SensorConfigurator.Source.UI.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    using JaldaNex.Sensor.Interfaces;
    using ZenraRo.SensorConfigurator.Source.Backend.Interfaces;
    using ZenraRo.SensorConfigurator.Source.Common;
    using ZenraRo.SensorConfigurator.Source.Configuration.Psi5;
    using ZenraRo.SensorConfigurator.Source.UI.Common;
    using ZenraRo.SensorConfigurator.Source.UI.Common.DataBindings;
    using ZenraRo.SensorConfigurator.Source.UI.UserControls;
    using ZenraRo.SensorConfigurator.Source.UI.UserControls.Tooltips;

    using Strings = ZenraRo.SensorConfigurator.Resources.Strings;

    /// <summary>
    ///     Dialog form for editing additional settings of PSI5 nodes.
    /// </summary>
    internal class InitDataEditor : SizePersistingForm
    {
        /// <summary>
        ///     <see cref="Tuple{T1,T2}" />-List which represents all valid Revision values for PSI5 nodes.
        /// </summary>
        private static readonly List<Tuple<uint, string>> RevisionsDataRange = new List<Tuple<uint, string>>
            {
                new Tuple<uint, string>(4, "PSI5 1.x"),
                new Tuple<uint, string>(6, "PSI5 2.x")
            };

        /// <summary>
        /// Revision code/display-name pairs offered when the parent's init mode is
        /// ServerWithSerial; every other mode uses RevisionsDataRange. List order is combo box item
        /// order, so the revision binding converts between a selected index and the stored code by
        /// position, e.g. index 1 maps to code 257.
        /// </summary>
        private static readonly List<Tuple<uint, string>> RevisionsSerial = new List<Tuple<uint, string>>
            {
                new Tuple<uint, string>(256, "PSI5 2.0"),
                new Tuple<uint, string>(257, "PSI5 2.1")
            };

        /// <summary>
        ///     <see cref="Tuple{T1,T2}" />-List which represents all valid Manufacturer ID/Manufacturer name pairs.
        /// </summary>
        private static readonly List<Tuple<ushort, string>> Manufacturers = new List<Tuple<ushort, string>>
            {
                new Tuple<ushort, string>(192, Strings.FixedStrings.Manufacturers_ABElektronik), 
                new Tuple<ushort, string>(97, Strings.FixedStrings.Manufacturers_Analog_Devices), 
                new Tuple<ushort, string>(65, Strings.FixedStrings.Manufacturers_Autoliv), 
                new Tuple<ushort, string>(64, Strings.FixedStrings.Manufacturers_Autoliv13), 
                new Tuple<ushort, string>(66, Strings.FixedStrings.Manufacturers_Bosch), 
                new Tuple<ushort, string>(16, Strings.FixedStrings.Manufacturers_Bosch13), 
                new Tuple<ushort, string>(67, Strings.FixedStrings.Manufacturers_Continental), 
                new Tuple<ushort, string>(128, Strings.FixedStrings.Manufacturers_Continental13), 
                new Tuple<ushort, string>(69, Strings.FixedStrings.Manufacturers_ELMOS), 
                new Tuple<ushort, string>(70, Strings.FixedStrings.Manufacturers_Freescale), 
                new Tuple<ushort, string>(72, Strings.FixedStrings.Manufacturers_Hella), 
                new Tuple<ushort, string>(105, Strings.FixedStrings.Manufacturers_IHR), 
                new Tuple<ushort, string>(73, Strings.FixedStrings.Manufacturers_Infineon), 
                new Tuple<ushort, string>(79, Strings.FixedStrings.Manufacturers_OnSemi), 
                new Tuple<ushort, string>(114, Strings.FixedStrings.Manufacturers_Seskion), 
                new Tuple<ushort, string>(32, Strings.FixedStrings.Manufacturers_Siemens), 
                new Tuple<ushort, string>(83, Strings.FixedStrings.Manufacturers_ST_Microelectronics), 
                new Tuple<ushort, string>(84, Strings.FixedStrings.Manufacturers_TRW), 

                // sorted manually
                new Tuple<ushort, string>(0, Strings.LocalizedStrings.Manufacturers_Custom), 
            };

        /// <summary>
        ///     DataBindings for InitDataEditor-Form.
        /// </summary>
        private readonly DataBindingManager mBindings;

        /// <summary>
        ///     Help service.
        /// </summary>
        private readonly IHelpPresenter mHelpPresenter;

        /// <summary>
        ///     Indicator, is set during initialization.
        /// </summary>
        private readonly bool mIsInitLock;

        /// <summary>
        ///     Pool of ToolTips.
        /// </summary>
        private readonly ToolTipManager mToolTipManager;

        /// <summary>
        ///     Gets TempConfig.
        /// </summary>
        public Psi5InitDataConfig TempConfig { get; private set; }

        /// <summary>
        ///     Initializes a new instance of the <see cref="InitDataEditor" /> class.
        /// </summary>
        /// <param name="config">PSI5 InitData config node.</param>
        /// <param name="helpPresenter">Help service.</param>
        public InitDataEditor(Psi5InitDataConfig config, IHelpPresenter helpPresenter)
        {
            // Set before InitializeComponent and cleared only at the end of the constructor, so
            // the SelectedIndexChanged raised by the preselection in SelectProperComboboxItems
            // returns early instead of overwriting mNumManufacturer. A readonly field may be
            // assigned more than once inside a constructor, which is what allows the reset at the
            // end.
            this.mIsInitLock = true;
            this.InitializeComponent();

            var sourceConfig = config;
            this.mHelpPresenter = helpPresenter;

            // Edits go to a new config with the same Parent, into which the source's properties
            // are copied; nothing here writes back to the passed config, so the edited values are
            // reachable through TempConfig.
            this.TempConfig = new Psi5InitDataConfig(sourceConfig.Parent);
            Utils.CopyProperties(this.TempConfig.GetType(), sourceConfig, this.TempConfig);

            //// DataBinding setup.
            this.mBindings = new DataBindingManager();
            // The handler reacts only to the nibble-count control; changes on the other bound
            // controls reach TempConfig without further work in this form.
            this.mBindings.SettingChanged += this.OnBindingSettingChanged;

            // The combo boxes must hold their items before the bindings are refreshed, because the
            // revision binding exchanges an item index rather than the revision code.
            this.FillComboBoxes();
            this.SetupDataBindings();
            // Runs before the nibble-count Maximum is narrowed; NumericUpDown pulls its Value down
            // to a lower Maximum, so in ServerWithDataRange mode a stored count above 16 is first
            // shown and then reduced to 16 in the control.
            this.mBindings.RefreshGuiSettings();

            //// The maximum nibble count depends on the init mode.
            this.mNumInitNibbleCount.Maximum = this.TempConfig.Parent.InitMode == Psi5InitModes.ServerWithDataRange ? 16 : 256;

            this.mToolTipManager = new ToolTipManager(this, 400);
            this.SetupToolTips();

            // Must come before UpdateEnabledStates, which enables mNumManufacturer only when the
            // last (custom) manufacturer item is selected.
            this.SelectProperComboboxItems();
            this.UpdateEnabledStates();

            // From here on, user selections in the manufacturer combo box update mNumManufacturer.
            this.mIsInitLock = false;
        }

        /// <summary>
        ///     Fills all ComboBoxes with its values.
        /// </summary>
        private void FillComboBoxes()
        {
            // Only display names go into the combo box; the matching codes stay in the static list
            // at the same position, and the revision binding relies on that.
            if (this.TempConfig.Parent.InitMode == Psi5InitModes.ServerWithSerial)
            {
                foreach (var element in RevisionsSerial)
                {
                    this.mCbxRevision.Items.Add(element.Item2);
                }
            }
            else
            {
                foreach (var element in RevisionsDataRange)
                {
                    this.mCbxRevision.Items.Add(element.Item2);
                }
            }

            // Names are added in list order with the custom entry last; SelectedIndex is later
            // used directly as an index into Manufacturers, so both orders must stay equal.
            foreach (var element in Manufacturers)
            {
                this.mCbxManufacturer.Items.Add(element.Item2);
            }
        }

        /// <summary>
        ///     This event triggers if a setting in <see cref="mBindings" /> has changed.
        /// </summary>
        /// <param name="control">The GUI element for which the setting has changed.</param>
        private void OnBindingSettingChanged(Control control)
        {
            // Only nibble-count changes have side effects here, because the count decides which
            // fields are enabled and how many hex digits the specific data may hold.
            if (control == this.mNumInitNibbleCount)
            {
                // Runs first because both text handlers skip the text box while it is disabled,
                // and its enabled state depends on the new count.
                this.UpdateEnabledStates();
                // Both handlers ignore their arguments, so null is passed. Trimming runs before
                // padding, so an enabled box ends up with exactly the allowed length: in Instant
                // mode, lowering the count from 22 to 20 turns "ABCD" into "AB", and raising it to
                // 23 turns "AB" into "AB000".
                this.OnTxtInitSpecificDataTextChanged(this, null);
                this.OnTxtInitSpecificDataFocusLost(this, null);
            }
        }

        /// <summary>
        /// Performs clean up.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="FormClosingEventArgs"/> instance containing the event data.</param>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // The tooltip manager is released when the dialog closes; Dispose does not touch it.
            this.mToolTipManager.CleanUp();
        }

        /// <summary>
        /// Handles the KeyDown event of the form.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so F1 pressed in any child control reaches this
            // handler.
            if (e.KeyCode == Keys.F1)
            {
                this.mHelpPresenter.ShowHelpPage(HelpPages.Psi5InitDataEditor);
            }
        }

        /// <summary>
        /// Handles the Click event of the mBtnhelp control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnMBtnhelpClick(object sender, EventArgs e)
        {
            // The help button reuses the F1 path by passing a synthesized F1 key event.
            this.OnKeyDown(this, new KeyEventArgs(Keys.F1));
        }

        /// <summary>
        ///     Method is subscribed to <see cref="mCbxManufacturer" />-Event <see cref="ComboBox.SelectedIndexChanged" />. Will update
        ///     <see cref="mNumManufacturer" />-Control.
        /// </summary>
        /// <param name="sender">The sender the event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnMCbxManufacturerSelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores the selection made during construction (see mIsInitLock).
            if (this.mIsInitLock)
            {
                return;
            }

            // Only the last item, the custom entry, makes the numeric field editable; for any
            // other item the field just shows that manufacturer's fixed code. The numeric field,
            // not the combo box, is the control bound to ContentManufacturerCode.
            this.mNumManufacturer.Enabled = GuiUtils.IsLastComboBoxItemSelected(this.mCbxManufacturer);
            // Copies the code of the chosen entry, e.g. the first item gives 192; choosing the
            // custom entry resets the field to its listed code 0.
            GuiUtils.SafelySetNumericUpDown(this.mNumManufacturer, Manufacturers[this.mCbxManufacturer.SelectedIndex].Item1);
        }

        /// <summary>
        ///     Method is subscribed to <see cref="mNumInitNibbleCount" />-Event <see cref="Control.Enter" />. Will remove default
        ///     behaviour from hitting enter.
        /// </summary>
        /// <param name="sender">The sender the event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnNumInitNibbleCountEnter(object sender, EventArgs e)
        {
            // Clearing AcceptButton while the nibble count has focus keeps Enter from pressing OK
            // and closing the dialog.
            this.AcceptButton = null;
        }

        /// <summary>
        ///     Method is subscribed to <see cref="mNumInitNibbleCount" />-Event <see cref="Control.Leave" />. Will restore default
        ///     behaviour of enter.
        /// </summary>
        /// <param name="sender">The sender the event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnNumInitNibbleCountLeave(object sender, EventArgs e)
        {
            // Enter presses OK again once focus leaves the nibble count.
            this.AcceptButton = this.mBtnOk;
        }

        /// <summary>
        /// Handles the Leave event of the mTxtInitSpecificData control.
        /// Fixes content by filling unset values with zeroes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnTxtInitSpecificDataFocusLost(object sender, EventArgs e)
        {
            // The fixed part of the frame is 9 nibbles in ServerWithDataRange mode and 18 in every
            // other mode; the TextChanged handler uses the same rule and the two must stay in
            // step.
            var minNibbleCount = this.TempConfig.Parent.InitMode == Psi5InitModes.ServerWithDataRange ? 9 : 18;
            // Missing digits = count minus fixed part minus current length; e.g. Instant mode,
            // count 22 and text "A" gives 22 - 18 - 1 = 3, so the text becomes "A000".
            var fill = (int)this.TempConfig.NibbleCount - minNibbleCount - this.mTxtInitSpecificData.Text.Length;

            // A disabled box is left alone, and nothing happens when the text already fills or
            // exceeds the allowed length.
            if (this.mTxtInitSpecificData.Enabled && fill > 0)
            {
                for (var i = 0; i < fill; i++)
                {
                    // Each append raises TextChanged, but the length never passes the maximum
                    // here, so no trimming is triggered.
                    this.mTxtInitSpecificData.Text += "0";
                }
            }
        }

        /// <summary>
        /// Handles the TextChanged event of the mTxtInitSpecificData control.
        /// Cuts off too long inputs.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnTxtInitSpecificDataTextChanged(object sender, EventArgs e)
        {
            var minNibbleCount = this.TempConfig.Parent.InitMode == Psi5InitModes.ServerWithDataRange ? 9 : 18;
            var maxLength = (int)this.TempConfig.NibbleCount - minNibbleCount;

            // Trims only an enabled box with room for at least one digit, e.g. count 20 in Instant
            // mode allows 2 digits, so "ABCD" becomes "AB".
            if (maxLength > 0 && this.mTxtInitSpecificData.Enabled && this.mTxtInitSpecificData.Text.Length > maxLength)
            {
                this.mTxtInitSpecificData.Text = this.mTxtInitSpecificData.Text.Substring(0, maxLength);
                // Puts the caret after the last kept digit once the text has been reassigned.
                this.mTxtInitSpecificData.SelectionStart = this.mTxtInitSpecificData.Text.Length;
            }
            else if (maxLength <= 0)
            {
                // When no nibbles remain, the text is cleared whether or not the box is enabled,
                // e.g. count 18 in Instant mode or count 9 in ServerWithDataRange mode.
                this.mTxtInitSpecificData.Text = string.Empty;
            }
        }

        /// <summary>
        ///     Selects the proper ComboBox item depending on the TempConfig-data.
        /// </summary>
        private void SelectProperComboboxItems()
        {
            // Manufacturers
            var manCode = this.TempConfig.ContentManufacturerCode;
            // FirstOrDefault yields null when the stored code is not in the list.
            var foundElement = Manufacturers.FirstOrDefault(m => m.Item1 == manCode);

            // A listed code selects its own entry; code 0 matches the custom entry directly.
            if (foundElement != null)
            {
                this.mCbxManufacturer.SelectedIndex = Manufacturers.IndexOf(foundElement);
            }
            else
            {
                // An unlisted code selects the custom entry, so the numeric field keeps showing
                // the stored code and stays editable.
                GuiUtils.SelectLastComboBoxItem(this.mCbxManufacturer);
            }
        }

        /// <summary>
        ///     Setting up the DataBindings.
        /// </summary>
        private void SetupDataBindings()
        {
            // Each binding pairs a control with a setter and a getter on TempConfig, so user edits
            // reach only the working copy.
            this.mBindings.AddDataBinding(
                new DataBinding<uint>(
                    this.mNumInitRepeats, 
                    value => this.TempConfig.NumberOfRepeats = value, 
                    () => this.TempConfig.NumberOfRepeats));

            this.mBindings.AddDataBinding(
                new DataBinding<uint>(
                    this.mNumInitSensorParam,
                    value => this.TempConfig.ContentSensorParameter = value,
                    () => this.TempConfig.ContentSensorParameter));

            this.mBindings.AddDataBinding(
                new DataBinding<uint>(
                    this.mNumInitCodeSensor, 
                    value => this.TempConfig.ContentSensorCodeSensor = value, 
                    () => this.TempConfig.ContentSensorCodeSensor));

            this.mBindings.AddDataBinding(
                new DataBinding<uint>(
                    this.mNumInitCodeVehicle, 
                    value => this.TempConfig.ContentSensorCodeVehicle = value, 
                    () => this.TempConfig.ContentSensorCodeVehicle));

            this.mBindings.AddDataBinding(
                new DataBinding<uint>(
                    this.mNumInitDateYear, 
                    value => this.TempConfig.ContentDateYear = value, 
                    () => this.TempConfig.ContentDateYear));

            this.mBindings.AddDataBinding(
                new DataBinding<uint>(
                    this.mNumInitDateMonth, 
                    value => this.TempConfig.ContentDateMonth = value, 
                    () => this.TempConfig.ContentDateMonth));

            this.mBindings.AddDataBinding(
                new DataBinding<uint>(
                    this.mNumInitDateDay, 
                    value => this.TempConfig.ContentDateDay = value, 
                    () => this.TempConfig.ContentDateDay));

            // This is the control that OnBindingSettingChanged checks to re-run the enable, trim
            // and pad logic.
            this.mBindings.AddDataBinding(
                new DataBinding<uint>(
                    this.mNumInitNibbleCount, 
                    value => this.TempConfig.NibbleCount = value, 
                    () => this.TempConfig.NibbleCount));

            this.mBindings.AddDataBinding(
                new DataBinding<uint>(
                    this.mNumSensorType, 
                    value => this.TempConfig.ContentSensorType = value, 
                    () => this.TempConfig.ContentSensorType));

            // The specific data is kept as the hex text typed into the box, with its length held
            // by the TextChanged and Leave handlers.
            this.mBindings.AddDataBinding(
                new DataBinding<string>(
                    this.mTxtInitSpecificData, 
                    value => this.TempConfig.ContentSpecificData = value, 
                    () => this.TempConfig.ContentSpecificData));

            // ComboBox Binding version
            this.mBindings.AddDataBinding(
                new DataBinding<uint>(
                    this.mNumManufacturer, 
                    value => this.TempConfig.ContentManufacturerCode = value,
                    () => this.TempConfig.ContentManufacturerCode));

            // Translates between the selected item index and the revision code, using the same
            // mode test as FillComboBoxes so the lists agree. In ServerWithSerial mode a stored
            // 257 is found at index 1, and choosing index 0 in any other mode stores 4.
            this.mBindings.AddDataBinding(
                new DataBinding<ushort>(
                    this.mCbxRevision, 
                    value =>
                    this.TempConfig.ContentRevision = this.TempConfig.Parent.InitMode == Psi5InitModes.ServerWithSerial
                                                          ? RevisionsSerial[value].Item1
                                                          : RevisionsDataRange[value].Item1, 
                    () =>
                    this.TempConfig.Parent.InitMode == Psi5InitModes.ServerWithSerial
                        ? (ushort)
                          RevisionsSerial.FindIndex(element => element.Item1 == this.TempConfig.ContentRevision)
                        : (ushort)
                          RevisionsDataRange.FindIndex(element => element.Item1 == this.TempConfig.ContentRevision)));
        }

        /// <summary>
        ///     Setups the tooltips.
        /// </summary>
        private void SetupToolTips()
        {
            // Registers a titled tooltip for each editable control.
            this.mToolTipManager.CreateToolTip(
                this.mNumInitRepeats,
                Strings.Tooltips.InitDataDialog_mNumInitRepeats,
                Strings.Tooltips.InitDataDialog_mNumInitRepeats_title,
                null);

            this.mToolTipManager.CreateToolTip(
                this.mNumInitSensorParam, 
                Strings.Tooltips.InitDataDialog_mNumInitSensorParam, 
                Strings.Tooltips.InitDataDialog_mNumInitSensorParam_title,
                null);

            this.mToolTipManager.CreateToolTip(
                this.mNumInitCodeSensor, 
                Strings.Tooltips.InitDataDialog_mNumInitCodeSensor, 
                Strings.Tooltips.InitDataDialog_mNumInitCodeSensor_title,
                null);

            this.mToolTipManager.CreateToolTip(
                this.mNumInitCodeVehicle, 
                Strings.Tooltips.InitDataDialog_mNumInitCodeVehicle, 
                Strings.Tooltips.InitDataDialog_mNumInitCodeVehicle_title,
                null);

            this.mToolTipManager.CreateToolTip(
                this.mNumInitDateYear, 
                Strings.Tooltips.InitDataDialog_mNumInitDateYear, 
                Strings.Tooltips.InitDataDialog_mNumInitDateYear_title,
                null);

            this.mToolTipManager.CreateToolTip(
                this.mNumInitDateMonth, 
                Strings.Tooltips.InitDataDialog_mNumInitDateMonth, 
                Strings.Tooltips.InitDataDialog_mNumInitDateMonth_title,
                null);

            this.mToolTipManager.CreateToolTip(
                this.mNumInitDateDay, 
                Strings.Tooltips.InitDataDialog_mNumInitDateDay, 
                Strings.Tooltips.InitDataDialog_mNumInitDateDay_title,
                null);

            this.mToolTipManager.CreateToolTip(
                this.mNumInitNibbleCount, 
                Strings.Tooltips.InitDataDialog_mNumInitNibbleCount,
                Strings.Tooltips.InitDataDialog_mNumInitNibbleCount_title,
                null);

            this.mToolTipManager.CreateToolTip(
                this.mTxtInitSpecificData, 
                Strings.Tooltips.InitDataDialog_mTxtInitSpecificData, 
                Strings.Tooltips.InitDataDialog_mTxtInitSpecificData_title,
                null);

            this.mToolTipManager.CreateToolTip(
                this.mCbxRevision, 
                Strings.Tooltips.InitDataDialog_mCbxRevision, 
                Strings.Tooltips.InitDataDialog_mCbxRevision_title,
                null);

            this.mToolTipManager.CreateToolTip(
                this.mCbxManufacturer,
                Strings.Tooltips.InitDataDialog_mCbxManufacturer,
                Strings.Tooltips.InitDataDialog_mCbxManufacturer_title,
                null);

            // The numeric manufacturer field shows the same tooltip texts as the manufacturer
            // combo box.
            this.mToolTipManager.CreateToolTip(
                this.mNumManufacturer,
                Strings.Tooltips.InitDataDialog_mCbxManufacturer,
                Strings.Tooltips.InitDataDialog_mCbxManufacturer_title,
                null);

            // The sensor-type field uses the tooltip texts keyed for a sensor-type combo box.
            this.mToolTipManager.CreateToolTip(
                this.mNumSensorType, 
                Strings.Tooltips.InitDataDialog_mCbxSensorType,
                Strings.Tooltips.InitDataDialog_mCbxSensorType_title,
                null);
        }

        /// <summary>
        /// Updates the enabled states according to chosen mode.
        /// </summary>
        private void UpdateEnabledStates()
        {
            // Repeats and nibble count can be edited only in these three modes; None and
            // ServerWithSerial lock both.
            var enableAll = this.TempConfig.Parent.InitMode == Psi5InitModes.Instant
                            || this.TempConfig.Parent.InitMode == Psi5InitModes.ServerWithDataRange
                            || this.TempConfig.Parent.InitMode == Psi5InitModes.InstantRepeat;

            this.mNumInitRepeats.Enabled = enableAll;
            this.mNumInitNibbleCount.Enabled = enableAll;

            // Each branch sets the same eleven controls; a mode not named in any branch leaves
            // their previous states unchanged.
            if (this.TempConfig.Parent.InitMode == Psi5InitModes.None)
            {
                this.mCbxRevision.Enabled = false;
                this.mCbxManufacturer.Enabled = false;
                this.mNumManufacturer.Enabled = false;
                this.mNumSensorType.Enabled = false;
                this.mNumInitSensorParam.Enabled = false;
                this.mNumInitCodeSensor.Enabled = false;
                this.mNumInitCodeVehicle.Enabled = false;
                this.mNumInitDateYear.Enabled = false;
                this.mNumInitDateMonth.Enabled = false;
                this.mNumInitDateDay.Enabled = false;
                this.mTxtInitSpecificData.Enabled = false;
            }
            else if (this.TempConfig.Parent.InitMode == Psi5InitModes.ServerWithSerial)
            {
                // With a serial server only revision and manufacturer remain editable; all content
                // fields are locked.
                this.mCbxRevision.Enabled = true;
                this.mCbxManufacturer.Enabled = true;
                // The numeric field follows the combo box, editable only while the custom entry is
                // selected.
                this.mNumManufacturer.Enabled = GuiUtils.IsLastComboBoxItemSelected(this.mCbxManufacturer);
                this.mNumSensorType.Enabled = false;
                this.mNumInitSensorParam.Enabled = false;
                this.mNumInitCodeSensor.Enabled = false;
                this.mNumInitCodeVehicle.Enabled = false;
                this.mNumInitDateYear.Enabled = false;
                this.mNumInitDateMonth.Enabled = false;
                this.mNumInitDateDay.Enabled = false;
                this.mTxtInitSpecificData.Enabled = false;
            }
            else if (this.TempConfig.Parent.InitMode == Psi5InitModes.Instant
                     || this.TempConfig.Parent.InitMode == Psi5InitModes.InstantRepeat)
            {
                this.mCbxRevision.Enabled = true;
                this.mNumSensorType.Enabled = true;
                this.mNumInitSensorParam.Enabled = true;
                this.mCbxManufacturer.Enabled = true;
                this.mNumManufacturer.Enabled = GuiUtils.IsLastComboBoxItemSelected(this.mCbxManufacturer);

                // Fields unlock in steps as the nibble count grows; e.g. a count of 16 enables the
                // sensor and vehicle codes but not the date or specific data.
                this.mNumInitCodeSensor.Enabled = this.TempConfig.NibbleCount >= 11;
                this.mNumInitCodeVehicle.Enabled = this.TempConfig.NibbleCount >= 14;
                this.mNumInitDateYear.Enabled = this.TempConfig.NibbleCount >= 18;
                this.mNumInitDateMonth.Enabled = this.TempConfig.NibbleCount >= 18;
                this.mNumInitDateDay.Enabled = this.TempConfig.NibbleCount >= 18;
                // 19 is the first count that leaves a digit for specific data (19 - 18 = 1),
                // matching the length rule in the text handlers.
                this.mTxtInitSpecificData.Enabled = this.TempConfig.NibbleCount >= 19;
            }
            else if (this.TempConfig.Parent.InitMode == Psi5InitModes.ServerWithDataRange)
            {
                this.mCbxRevision.Enabled = true;
                this.mNumSensorType.Enabled = true;
                this.mNumInitSensorParam.Enabled = true;
                this.mCbxManufacturer.Enabled = true;
                this.mNumManufacturer.Enabled = GuiUtils.IsLastComboBoxItemSelected(this.mCbxManufacturer);
                this.mNumInitCodeSensor.Enabled = false;
                this.mNumInitCodeVehicle.Enabled = false;
                this.mNumInitDateYear.Enabled = false;
                this.mNumInitDateMonth.Enabled = false;
                this.mNumInitDateDay.Enabled = false;
                // Above 9 nibbles at least one digit is left after the 9-nibble fixed part,
                // matching the text handlers' rule for this mode.
                this.mTxtInitSpecificData.Enabled = this.TempConfig.NibbleCount > 9;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container when one exists, then lets the base form
            // release its own resources.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(InitDataEditor));
            this.mMainPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mWhitePanel = new System.Windows.Forms.Panel();
            this.titledGroup1 = new Vector.Common.Forms.TitledGroup();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.mTxtInitSpecificData = new ZenraRo.SensorConfigurator.Source.UI.UserControls.HexTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.mTblProductionDate = new System.Windows.Forms.TableLayoutPanel();
            this.pnlDpiFix3 = new System.Windows.Forms.Panel();
            this.mNumInitDateDay = new System.Windows.Forms.NumericUpDown();
            this.pnlDpiFix1 = new System.Windows.Forms.Panel();
            this.mNumInitDateYear = new System.Windows.Forms.NumericUpDown();
            this.pnlDpiFix2 = new System.Windows.Forms.Panel();
            this.mNumInitDateMonth = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mNumManufacturer = new ZenraRo.SensorConfigurator.Source.UI.UserControls.HexNumericUpDown();
            this.mNumSensorType = new ZenraRo.SensorConfigurator.Source.UI.UserControls.HexNumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.mNumInitCodeSensor = new ZenraRo.SensorConfigurator.Source.UI.UserControls.HexNumericUpDown();
            this.mCbxManufacturer = new ZenraRo.SensorConfigurator.Source.UI.UserControls.BetterComboBox();
            this.mCbxRevision = new ZenraRo.SensorConfigurator.Source.UI.UserControls.BetterComboBox();
            this.mNumInitCodeVehicle = new ZenraRo.SensorConfigurator.Source.UI.UserControls.HexNumericUpDown();
            this.mNumInitSensorParam = new ZenraRo.SensorConfigurator.Source.UI.UserControls.HexNumericUpDown();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.mTitledGroup = new Vector.Common.Forms.TitledGroup();
            this.label2 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.mNumInitRepeats = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.mNumInitNibbleCount = new System.Windows.Forms.NumericUpDown();
            this.mLinePanel = new System.Windows.Forms.Panel();
            this.mBtnCancel = new System.Windows.Forms.Button();
            this.mBtnOk = new System.Windows.Forms.Button();
            this.mBtnhelp = new System.Windows.Forms.Button();
            this.mMainPanel.SuspendLayout();
            this.mWhitePanel.SuspendLayout();
            this.titledGroup1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.mTblProductionDate.SuspendLayout();
            this.pnlDpiFix3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumInitDateDay)).BeginInit();
            this.pnlDpiFix1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumInitDateYear)).BeginInit();
            this.pnlDpiFix2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumInitDateMonth)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumManufacturer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumSensorType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumInitCodeSensor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumInitCodeVehicle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumInitSensorParam)).BeginInit();
            this.mTitledGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumInitRepeats)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumInitNibbleCount)).BeginInit();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            resources.ApplyResources(this.mMainPanel, "mMainPanel");
            this.mMainPanel.Controls.Add(this.mWhitePanel, 0, 0);
            this.mMainPanel.Controls.Add(this.mLinePanel, 0, 1);
            this.mMainPanel.Name = "mMainPanel";
            // 
            // mWhitePanel
            // 
            this.mWhitePanel.BackColor = System.Drawing.SystemColors.Window;
            this.mWhitePanel.Controls.Add(this.titledGroup1);
            this.mWhitePanel.Controls.Add(this.mTitledGroup);
            resources.ApplyResources(this.mWhitePanel, "mWhitePanel");
            this.mWhitePanel.Name = "mWhitePanel";
            // 
            // titledGroup1
            // 
            this.titledGroup1.AutoSizeGroup = true;
            this.titledGroup1.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.titledGroup1, "titledGroup1");
            this.titledGroup1.Image = global::ZenraRo.SensorConfigurator.Resources.Images.Images.modeOffline;
            this.titledGroup1.Name = "titledGroup1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.mTxtInitSpecificData);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.mTblProductionDate);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // mTxtInitSpecificData
            // 
            resources.ApplyResources(this.mTxtInitSpecificData, "mTxtInitSpecificData");
            this.mTxtInitSpecificData.Name = "mTxtInitSpecificData";
            this.mTxtInitSpecificData.TextChanged += new System.EventHandler(this.OnTxtInitSpecificDataTextChanged);
            this.mTxtInitSpecificData.Leave += new System.EventHandler(this.OnTxtInitSpecificDataFocusLost);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // mTblProductionDate
            // 
            resources.ApplyResources(this.mTblProductionDate, "mTblProductionDate");
            this.mTblProductionDate.Controls.Add(this.pnlDpiFix3, 2, 0);
            this.mTblProductionDate.Controls.Add(this.pnlDpiFix1, 0, 0);
            this.mTblProductionDate.Controls.Add(this.pnlDpiFix2, 1, 0);
            this.mTblProductionDate.Name = "mTblProductionDate";
            // 
            // pnlDpiFix3
            // 
            this.pnlDpiFix3.Controls.Add(this.mNumInitDateDay);
            resources.ApplyResources(this.pnlDpiFix3, "pnlDpiFix3");
            this.pnlDpiFix3.Name = "pnlDpiFix3";
            // 
            // mNumInitDateDay
            // 
            resources.ApplyResources(this.mNumInitDateDay, "mNumInitDateDay");
            this.mNumInitDateDay.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.mNumInitDateDay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mNumInitDateDay.Name = "mNumInitDateDay";
            this.mNumInitDateDay.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // pnlDpiFix1
            // 
            this.pnlDpiFix1.Controls.Add(this.mNumInitDateYear);
            resources.ApplyResources(this.pnlDpiFix1, "pnlDpiFix1");
            this.pnlDpiFix1.Name = "pnlDpiFix1";
            // 
            // mNumInitDateYear
            // 
            resources.ApplyResources(this.mNumInitDateYear, "mNumInitDateYear");
            this.mNumInitDateYear.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.mNumInitDateYear.Name = "mNumInitDateYear";
            this.mNumInitDateYear.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // pnlDpiFix2
            // 
            this.pnlDpiFix2.Controls.Add(this.mNumInitDateMonth);
            resources.ApplyResources(this.pnlDpiFix2, "pnlDpiFix2");
            this.pnlDpiFix2.Name = "pnlDpiFix2";
            // 
            // mNumInitDateMonth
            // 
            resources.ApplyResources(this.mNumInitDateMonth, "mNumInitDateMonth");
            this.mNumInitDateMonth.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.mNumInitDateMonth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mNumInitDateMonth.Name = "mNumInitDateMonth";
            this.mNumInitDateMonth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.mNumManufacturer);
            this.groupBox1.Controls.Add(this.mNumSensorType);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.mNumInitCodeSensor);
            this.groupBox1.Controls.Add(this.mCbxManufacturer);
            this.groupBox1.Controls.Add(this.mCbxRevision);
            this.groupBox1.Controls.Add(this.mNumInitCodeVehicle);
            this.groupBox1.Controls.Add(this.mNumInitSensorParam);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.Controls.Add(this.label20);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // mNumManufacturer
            // 
            resources.ApplyResources(this.mNumManufacturer, "mNumManufacturer");
            this.mNumManufacturer.Hexadecimal = true;
            this.mNumManufacturer.HexDigitCount = 2;
            this.mNumManufacturer.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.mNumManufacturer.Name = "mNumManufacturer";
            // 
            // mNumSensorType
            // 
            resources.ApplyResources(this.mNumSensorType, "mNumSensorType");
            this.mNumSensorType.Hexadecimal = true;
            this.mNumSensorType.HexDigitCount = 2;
            this.mNumSensorType.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.mNumSensorType.Name = "mNumSensorType";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // mNumInitCodeSensor
            // 
            resources.ApplyResources(this.mNumInitCodeSensor, "mNumInitCodeSensor");
            this.mNumInitCodeSensor.Hexadecimal = true;
            this.mNumInitCodeSensor.HexDigitCount = 2;
            this.mNumInitCodeSensor.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.mNumInitCodeSensor.Name = "mNumInitCodeSensor";
            // 
            // mCbxManufacturer
            // 
            resources.ApplyResources(this.mCbxManufacturer, "mCbxManufacturer");
            this.mCbxManufacturer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbxManufacturer.FormattingEnabled = true;
            this.mCbxManufacturer.MaximumValue = ((long)(0));
            this.mCbxManufacturer.MinimumValue = ((long)(0));
            this.mCbxManufacturer.Name = "mCbxManufacturer";
            this.mCbxManufacturer.SelectedIndexChanged += new System.EventHandler(this.OnMCbxManufacturerSelectedIndexChanged);
            // 
            // mCbxRevision
            // 
            resources.ApplyResources(this.mCbxRevision, "mCbxRevision");
            this.mCbxRevision.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbxRevision.FormattingEnabled = true;
            this.mCbxRevision.MaximumValue = ((long)(0));
            this.mCbxRevision.MinimumValue = ((long)(0));
            this.mCbxRevision.Name = "mCbxRevision";
            // 
            // mNumInitCodeVehicle
            // 
            resources.ApplyResources(this.mNumInitCodeVehicle, "mNumInitCodeVehicle");
            this.mNumInitCodeVehicle.Hexadecimal = true;
            this.mNumInitCodeVehicle.HexDigitCount = 3;
            this.mNumInitCodeVehicle.Maximum = new decimal(new int[] {
            4095,
            0,
            0,
            0});
            this.mNumInitCodeVehicle.Name = "mNumInitCodeVehicle";
            // 
            // mNumInitSensorParam
            // 
            resources.ApplyResources(this.mNumInitSensorParam, "mNumInitSensorParam");
            this.mNumInitSensorParam.Hexadecimal = true;
            this.mNumInitSensorParam.HexDigitCount = 2;
            this.mNumInitSensorParam.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.mNumInitSensorParam.Name = "mNumInitSensorParam";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // mTitledGroup
            // 
            this.mTitledGroup.AutoSizeGroup = true;
            this.mTitledGroup.BackColor = System.Drawing.SystemColors.Window;
            this.mTitledGroup.Controls.Add(this.label2);
            this.mTitledGroup.Controls.Add(this.label23);
            this.mTitledGroup.Controls.Add(this.mNumInitRepeats);
            this.mTitledGroup.Controls.Add(this.label14);
            this.mTitledGroup.Controls.Add(this.label18);
            this.mTitledGroup.Controls.Add(this.mNumInitNibbleCount);
            resources.ApplyResources(this.mTitledGroup, "mTitledGroup");
            this.mTitledGroup.Image = global::ZenraRo.SensorConfigurator.Resources.Images.Images.modeOffline;
            this.mTitledGroup.Name = "mTitledGroup";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // mNumInitRepeats
            // 
            resources.ApplyResources(this.mNumInitRepeats, "mNumInitRepeats");
            this.mNumInitRepeats.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mNumInitRepeats.Name = "mNumInitRepeats";
            this.mNumInitRepeats.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // mNumInitNibbleCount
            // 
            resources.ApplyResources(this.mNumInitNibbleCount, "mNumInitNibbleCount");
            this.mNumInitNibbleCount.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.mNumInitNibbleCount.Minimum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.mNumInitNibbleCount.Name = "mNumInitNibbleCount";
            this.mNumInitNibbleCount.Value = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.mNumInitNibbleCount.Enter += new System.EventHandler(this.OnNumInitNibbleCountEnter);
            this.mNumInitNibbleCount.Leave += new System.EventHandler(this.OnNumInitNibbleCountLeave);
            // 
            // mLinePanel
            // 
            this.mLinePanel.BackColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.mLinePanel, "mLinePanel");
            this.mLinePanel.Name = "mLinePanel";
            // 
            // mBtnCancel
            // 
            resources.ApplyResources(this.mBtnCancel, "mBtnCancel");
            this.mBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mBtnCancel.Name = "mBtnCancel";
            this.mBtnCancel.UseVisualStyleBackColor = true;
            // 
            // mBtnOk
            // 
            resources.ApplyResources(this.mBtnOk, "mBtnOk");
            this.mBtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mBtnOk.Name = "mBtnOk";
            this.mBtnOk.UseVisualStyleBackColor = true;
            // 
            // mBtnhelp
            // 
            resources.ApplyResources(this.mBtnhelp, "mBtnhelp");
            this.mBtnhelp.Name = "mBtnhelp";
            this.mBtnhelp.UseVisualStyleBackColor = true;
            this.mBtnhelp.Click += new System.EventHandler(this.OnMBtnhelpClick);
            // 
            // InitDataEditor
            // 
            this.AcceptButton = this.mBtnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mBtnCancel;
            this.Controls.Add(this.mBtnhelp);
            this.Controls.Add(this.mBtnOk);
            this.Controls.Add(this.mBtnCancel);
            this.Controls.Add(this.mMainPanel);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InitDataEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.mMainPanel.ResumeLayout(false);
            this.mWhitePanel.ResumeLayout(false);
            this.titledGroup1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.mTblProductionDate.ResumeLayout(false);
            this.pnlDpiFix3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mNumInitDateDay)).EndInit();
            this.pnlDpiFix1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mNumInitDateYear)).EndInit();
            this.pnlDpiFix2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mNumInitDateMonth)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumManufacturer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumSensorType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumInitCodeSensor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumInitCodeVehicle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumInitSensorParam)).EndInit();
            this.mTitledGroup.ResumeLayout(false);
            this.mTitledGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumInitRepeats)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumInitNibbleCount)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel mMainPanel;
        private System.Windows.Forms.Panel mWhitePanel;
        private Vector.Common.Forms.TitledGroup mTitledGroup;
        private System.Windows.Forms.Panel mLinePanel;
        private System.Windows.Forms.Button mBtnCancel;
        private System.Windows.Forms.Button mBtnOk;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label10;
        private ZenraRo.SensorConfigurator.Source.UI.UserControls.HexNumericUpDown mNumInitSensorParam;
        private System.Windows.Forms.Label label20;
        /// <summary>
        /// Items depend on the init mode; the binding exchanges the selected index, not the
        /// revision code.
        /// </summary>
        private ZenraRo.SensorConfigurator.Source.UI.UserControls.BetterComboBox mCbxRevision;
        /// <summary>
        /// Item order must match the Manufacturers list, because SelectedIndex indexes it directly.
        /// </summary>
        private ZenraRo.SensorConfigurator.Source.UI.UserControls.BetterComboBox mCbxManufacturer;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel mTblProductionDate;
        private System.Windows.Forms.NumericUpDown mNumInitDateYear;
        private System.Windows.Forms.NumericUpDown mNumInitDateMonth;
        private System.Windows.Forms.NumericUpDown mNumInitDateDay;
        private System.Windows.Forms.Label label13;
        private ZenraRo.SensorConfigurator.Source.UI.UserControls.HexNumericUpDown mNumInitCodeSensor;
        private System.Windows.Forms.Label label12;
        /// <summary>
        /// Hex text whose length the TextChanged and Leave handlers keep at the nibble count minus
        /// the fixed part.
        /// </summary>
        private ZenraRo.SensorConfigurator.Source.UI.UserControls.HexTextBox mTxtInitSpecificData;
        private ZenraRo.SensorConfigurator.Source.UI.UserControls.HexNumericUpDown mNumInitCodeVehicle;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label14;
        /// <summary>
        /// The designer sets a range of 9 to 256; the constructor lowers the maximum to 16 in
        /// ServerWithDataRange mode.
        /// </summary>
        private System.Windows.Forms.NumericUpDown mNumInitNibbleCount;
        private System.Windows.Forms.Label label18;
        private Vector.Common.Forms.TitledGroup titledGroup1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.NumericUpDown mNumInitRepeats;
        private System.Windows.Forms.Panel pnlDpiFix3;
        private System.Windows.Forms.Panel pnlDpiFix1;
        private System.Windows.Forms.Panel pnlDpiFix2;
        private System.Windows.Forms.Button mBtnhelp;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private ZenraRo.SensorConfigurator.Source.UI.UserControls.HexNumericUpDown mNumSensorType;
        /// <summary>
        /// The control actually bound to ContentManufacturerCode; it is enabled only when the
        /// custom manufacturer entry is selected.
        /// </summary>
        private ZenraRo.SensorConfigurator.Source.UI.UserControls.HexNumericUpDown mNumManufacturer;
    }
}
