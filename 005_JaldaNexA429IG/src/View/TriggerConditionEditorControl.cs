/*
 * Edits a word's trigger condition in a popup and reports a new trigger object rather than
 * changing the old one. OnQueryPopUp must run first. It remembers the calling editor, loads the
 * cyclic or manual state, the captured key and the active flag into fields, and shows the word
 * duration taken from the callback. Key presses in the key box capture a key and switch the mode
 * to manual. OK builds a PeriodicTrigger or ManualTrigger from the fields, raises ValueChanged,
 * then closes the remembered editor's popup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JaldaNex.A429.IG.Model.SendItemList;
using JaldaNex.A429.IG.Util;

namespace JaldaNex.A429.IG.View
{
    /// <summary>
    /// The popup editor of a word's trigger condition: cyclic with a period, or manual with an optional key.
    /// </summary>
    internal class TriggerConditionEditorControl : UserControl
    {
        #region Nested types

        /// <summary>
        /// The duration of the selected A429 word in ms, without and with its gap.
        /// </summary>
        internal class A429WordDuration
        {
            internal double Duration { get; set; }

            internal double DurationWithActualGap { get; set; }
        }

        internal delegate A429WordDuration SelectedA429WordDurationDelegate();

        #endregion

        #region Construction

        public TriggerConditionEditorControl()
        {
            mPeriodicRadioButton = new RadioButton() { Text = "Cyclic", Location = new Point(8, 8), AutoSize = true, Checked = true };
            // Minimum 1 and Maximum UInt32.MaxValue bound every value the user can enter, so the
            // uint cast in OkButton_Click cannot overflow.
            mPeriodNumericUpDown = new NumericUpDown() { Location = new Point(100, 6), Width = 80, Minimum = 1, Maximum = UInt32.MaxValue, Value = 10 };
            mPeriodUnitLabel = new Label() { Text = "ms", Location = new Point(185, 10), AutoSize = true };
            mManualRadioButton = new RadioButton() { Text = "Manual", Location = new Point(8, 36), AutoSize = true };
            // Read-only, because the key is captured in KeyTextBox_KeyDown rather than typed.
            mKeyTextBox = new TextBox() { Location = new Point(100, 34), Width = 80, ReadOnly = true };
            mDurationLabel = new Label() { Location = new Point(8, 64), AutoSize = true };
            mOkButton = new Button() { Text = "OK", Location = new Point(150, 86), Width = 60 };

            mKeyTextBox.KeyDown += new KeyEventHandler(KeyTextBox_KeyDown);
            mOkButton.Click += new EventHandler(OkButton_Click);

            Controls.AddRange(new Control[] { mPeriodicRadioButton, mPeriodNumericUpDown, mPeriodUnitLabel, mManualRadioButton, mKeyTextBox, mDurationLabel, mOkButton });
            Size = new Size(220, 116);
        }

        #endregion

        #region Events

        internal event EventHandler<TriggerConditionChangedEventArgs> ValueChanged;

        #endregion

        #region Internal methods

        /// <summary>
        /// The callback is called again each time the popup opens, so the duration shown follows
        /// the currently selected word.
        /// </summary>
        internal void SetA429WordDurationCallback(SelectedA429WordDurationDelegate callback)
        {
            mDurationCallback = callback;
        }

        /// <summary>
        /// Fills the editor from the trigger condition of the editor whose popup opens.
        /// </summary>
        internal void OnQueryPopUp(object sender, CancelEventArgs e)
        {
            // The editor is kept so OkButton_Click can close its popup. If the sender is not a
            // BaseEdit, trigger stays null and the editor opens in cyclic mode.
            mEditor = sender as DevExpress.XtraEditors.BaseEdit;
            TriggerConditionBase trigger = mEditor != null ? mEditor.EditValue as TriggerConditionBase : null;
            PeriodicTrigger periodic = trigger as PeriodicTrigger;
            ManualTrigger manual = trigger as ManualTrigger;
            // Anything that is not a ManualTrigger, including null, selects Cyclic.
            mPeriodicRadioButton.Checked = manual == null;
            mManualRadioButton.Checked = manual != null;
            // The editor has no control for IsActive, so the flag is carried over here and written
            // back unchanged on OK.
            mIsActive = trigger != null && trigger.IsActive;
            if (periodic != null)
            {
                // A stored period of 0 is shown as 1, because a value below Minimum would make
                // NumericUpDown throw. For a non-periodic trigger, the last period shown is left
                // in place.
                mPeriodNumericUpDown.Value = Math.Max(1, periodic.PeriodInMilliseconds);
            }
            // These fields are cleared for non-manual triggers, so a key captured during an
            // earlier popup is not reused.
            mKeyText = manual != null ? manual.TriggerKey : null;
            mKeyCode = manual != null ? manual.KeyCode : Keys.None;
            mKeyTextBox.Text = mKeyText ?? "";

            A429WordDuration duration = mDurationCallback != null ? mDurationCallback() : null;
            // "0.###" prints up to three decimals with trailing zeros dropped: 0.36 and 0.4 give
            // "Word: 0.36 ms (with gap 0.4 ms)". With no callback or no result, the label is
            // empty.
            mDurationLabel.Text = duration != null ? string.Format("Word: {0:0.###} ms (with gap {1:0.###} ms)", duration.Duration, duration.DurationWithActualGap) : "";
        }

        #endregion

        #region Private methods

        private void KeyTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key is suppressed, so none reaches the text box as a character. Only keys the
            // helper allows are recorded.
            e.SuppressKeyPress = true;
            if (mKeyHelper.IsKeyAllowed(e.KeyCode, e.Modifiers))
            {
                mKeyHelper.LastKeyPressed = e.KeyCode;
                mKeyText = mKeyHelper.GetString(e.KeyCode, e.Modifiers);
                mKeyCode = e.KeyCode;
                mKeyTextBox.Text = mKeyText;
                // Capturing a key switches the mode to Manual.
                mManualRadioButton.Checked = true;
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            TriggerConditionBase newValue;
            if (mManualRadioButton.Checked)
            {
                ManualTrigger manual = new ManualTrigger();
                // An empty key text is stored as null.
                manual.TriggerKey = string.IsNullOrEmpty(mKeyText) ? null : mKeyText;
                manual.KeyCode = mKeyCode;
                newValue = manual;
            }
            else
            {
                PeriodicTrigger periodic = new PeriodicTrigger();
                periodic.PeriodInMilliseconds = (uint)mPeriodNumericUpDown.Value;
                newValue = periodic;
            }
            newValue.IsActive = mIsActive;
            // With no subscriber, the new value is dropped, but the popup still closes.
            if (ValueChanged != null)
            {
                ValueChanged(this, new TriggerConditionChangedEventArgs(newValue));
            }
            // Only popup editors are closed. Any other BaseEdit is left as it is.
            DevExpress.XtraEditors.PopupBaseEdit popup = mEditor as DevExpress.XtraEditors.PopupBaseEdit;
            if (popup != null)
            {
                popup.ClosePopup();
            }
        }

        #endregion

        #region Private fields

        private SelectedA429WordDurationDelegate mDurationCallback;
        private DevExpress.XtraEditors.BaseEdit mEditor;
        private TriggerKeyHelper mKeyHelper = new TriggerKeyHelper();
        private string mKeyText;
        private Keys mKeyCode;
        private bool mIsActive;
        private RadioButton mPeriodicRadioButton;
        private NumericUpDown mPeriodNumericUpDown;
        private Label mPeriodUnitLabel;
        private RadioButton mManualRadioButton;
        private TextBox mKeyTextBox;
        private Label mDurationLabel;
        private Button mOkButton;

        #endregion
    }
}
