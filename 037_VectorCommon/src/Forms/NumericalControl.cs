/*
 * A container that fills itself with one NumericalTextBox and exposes the box's text, values, mode
 * and interval setting as its own properties. Init creates and parents the box and subscribes to
 * its internal text event. Each change then flows from the box to OnNumericalTextChanged, which
 * re-parses the text and raises both NumericalTextBoxChangedEvent and TextChanged on this control.
 * The Values list belongs to the box and is handed out directly, so both layers share it. Dispose
 * removes and disposes the box through Cleanup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Vector.Common.Forms
{
    public class NumericalControl : ContainerControl
    {
        NumericalTextBox mNumericalTextBox;

        bool mReadOnly;
        [System.ComponentModel.Browsable(true)]
        public bool ReadOnly
        {
            get {
                return mReadOnly;
            }
            set
            {
                // The flag is kept here and also pushed to the inner box, and Invalidate repaints
                // the control for the new state.
                mReadOnly = value;
                NumericTextBox.ReadOnly = value;
                Invalidate();
            }
        }

        [System.ComponentModel.Browsable(true)]
        public bool Empty { get { return NumericTextBox.Empty; } }


        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Localizable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return NumericTextBox.Text; }
            // The incoming string goes through ParseText together with the current mode, the
            // interval setting and the shared Values list, and the returned string becomes the
            // box's text.
            set { NumericTextBox.Text = NumericalInputUtils.ParseText(Mode, IsIntervalSupported, value, Values); }
        }

        [System.ComponentModel.Browsable(true)]
        public List<Double> Values
        {
            // Returns the box's own list rather than a copy, so callers that change it change the
            // box's values.
            get { return NumericTextBox.Values; }
        }

        [System.ComponentModel.Browsable(true)]
        public NumericalMode Mode
        {
            get { return NumericTextBox.Mode; }
            set { NumericTextBox.Mode = value; }
        }


        [System.ComponentModel.Browsable(true)]
        public bool IsIntervalSupported
        {
            get { return NumericTextBox.IsIntervalSupported; }
            set { NumericTextBox.IsIntervalSupported = value; }
        }


        [System.ComponentModel.Browsable(false)]
        public virtual NumericalTextBox NumericTextBox {
            get { return mNumericalTextBox; }
            private set { mNumericalTextBox = value; }
        }

        public event EventHandler<NumericalTextBoxChangedEventArgs> NumericalTextBoxChangedEvent;

        #region Construction and Cleanup

        public NumericalControl()
        {
            Init();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Cleanup();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region  Overwrite Base Properties

        public void Clear()
        {
            Values.Clear();
            NumericTextBox.Clear();
            NumericTextBox.Text = "";
        }

        public override string ToString()
        {
            return NumericTextBox.ToString();
        }

        #endregion

        #region Initialisation/Cleanup

        #region Override

        protected virtual void Cleanup()
        {
            // The box is detached from Controls before it is disposed; this runs only on explicit
            // disposal, not from a finalizer.
            Controls.Remove(NumericTextBox);
            NumericTextBox.Dispose();
        }

        #endregion

        private void Init()
        {
            NumericTextBox = new NumericalTextBox();

            NumericTextBox.CreateControl();
            NumericTextBox.Name = "NumericalTextBox";
            NumericTextBox.Parent = this;
            // Handler for the internal event; the control parses the text into Values and re-raises
            // it as its own public event and as TextChanged.
            NumericTextBox.TextChangedEvent += new EventHandler<NumericalTextBox.TextChangedEventArgs>(OnNumericalTextChanged);

            Controls.Add(NumericTextBox);
            Cursor = System.Windows.Forms.Cursors.IBeam;
        }

        private void OnNumericalTextChanged(object sender, NumericalTextBox.TextChangedEventArgs e)
        {
            // The string ParseText returns is discarded here, since the box already holds the
            // text.
            NumericalInputUtils.ParseText(Mode, IsIntervalSupported, e.Text, Values);
            if (NumericalTextBoxChangedEvent != null)
            {
                NumericalTextBoxChangedEvent(this, new NumericalTextBoxChangedEventArgs(e.Text));
            }
            // Raising TextChanged here lets ordinary TextChanged subscribers of this control see
            // every change of the inner box.
            this.OnTextChanged(EventArgs.Empty);
        }

        private void OnNumericalGotFocus(object sender, EventArgs e)
        {
            // mFocused keeps GotFocus from being raised again while the control is already marked
            // focused.
            if (!mFocused)
            {
                mFocused = true;
                this.OnGotFocus(EventArgs.Empty);

            }
        }

        private void OnNumericalLostFocus(object sender, EventArgs e)
        {
            if (Focused)
            {
                mFocused = false;
                base.OnLostFocus(EventArgs.Empty);
            }
        }

        private bool mFocused = false;

        #endregion
    }
}
