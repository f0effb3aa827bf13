/*
 * Edits a frame trigger that is either manual, fired by a key, or periodic, with a cycle time in
 * milliseconds. The control owns an EditValue model. The radio buttons, key box, numeric box and
 * track bar all write into it, and its PropertyChanged is raised as EditValueChanged only for
 * changes that matter to the current trigger type. InitializeEditValue copies an outside trigger
 * in while mSuppressChangedEvents is set, so loading raises no events. The same flag stops the
 * numeric box and the track bar from feeding back into each other.
 */
using System;
using System.Windows.Forms;
using JaldaNex.LIN.InteractiveScheduler.Model.Network;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Helper;

namespace JaldaNex.LIN.InteractiveScheduler.View.Controls
{
  public partial class TriggerModeControl : UserControl
  {
    #region fields

    /// <summary>
    /// Set while loading a trigger and while one cycle-time control is updating the other.
    /// </summary>
    private bool mSuppressChangedEvents;

    #endregion

    #region events
    
    public event EventHandler EditValueChanged;
    
    #endregion

    #region properties
    /// <summary>
    /// Created in the constructor and disposed with the control; callers read it but cannot replace
    /// it.
    /// </summary>
    public IFrameTrigger EditValue { get; private set;}

    #endregion

    #region construction & destruction

    public TriggerModeControl()
    {
      InitializeComponent();

      EditValue = new FrameTriggerDataModel();
      EditValue.PropertyChanged += EditValue_PropertyChanged;
    }    

    protected override void Dispose(bool disposing)
    {
        if (disposing && EditValue != null)
        {
            EditValue.PropertyChanged -= EditValue_PropertyChanged;
            EditValue.Dispose();
            EditValue = null;
        }

        base.Dispose(disposing);
    }
    #endregion

    #region public methods

    public void InitializeEditValue(IFrameTrigger trigger)
    {
      if (trigger == null)
      {
        return;
      }

      mSuppressChangedEvents = true;

      EditValue.TriggerType = trigger.TriggerType;
      EditValue.Active = trigger.Active;
      // The key is carried over only for manual triggers. Otherwise it is 0, the same value
      // Backspace uses to clear the key.
      EditValue.KeyCode = trigger.TriggerType == FrameTriggerType.Manual ? trigger.KeyCode : 0u;
      // The period is carried over only for periodic triggers. Otherwise it is 10 ms, which
      // matches the designer default of both cycle controls.
      EditValue.PeriodMs = trigger.TriggerType == FrameTriggerType.Periodic ? trigger.PeriodMs : 10u;

      switch (EditValue.TriggerType)
      {
        case FrameTriggerType.Manual:
          mRadioButtonManual.Checked = true;
          break;
        case FrameTriggerType.Periodic:
          mRadioButtonPeriodic.Checked = true;
          break;
      }
      mTextBoxKey.Text = EditValue.KeyString;
      // Values are clamped to each control's range. A PeriodMs of 5000 shows 5000 in the numeric
      // box but 1000 on the track bar, and a PeriodMs of 0 shows 1 in both.
      mNumericUpDownCycleTime.Value = Math.Max(Math.Min((decimal)EditValue.PeriodMs, mNumericUpDownCycleTime.Maximum), mNumericUpDownCycleTime.Minimum);
      mTrackBarCycleTime.Value = Math.Max(Math.Min((int)EditValue.PeriodMs, mTrackBarCycleTime.Maximum), mTrackBarCycleTime.Minimum);

      mSuppressChangedEvents = false;
    }

    #endregion

    #region pritected methods
    protected virtual void OnEditValueChanged()
    {
      if (EditValueChanged != null)
      {
        EditValueChanged(this, EventArgs.Empty);
      }
    }
    #endregion

    #region private methods

    private void EditValue_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (mSuppressChangedEvents)
        {
            return;
        }

        // Any other property, such as Active, raises nothing. The radio handlers set Active before
        // TriggerType, so listeners get one event after both values are in place.
        switch (e.PropertyName)
        {
            case "TriggerType":
                 OnEditValueChanged();
                 break;
            case "KeyCode":
                 // A key changed while the trigger is periodic is stored but raises no event.
                 if (EditValue.TriggerType == FrameTriggerType.Manual)
                 {
                     OnEditValueChanged();
                 }

                 break;
            case "PeriodMs":
                 if (EditValue.TriggerType == FrameTriggerType.Periodic)
                 {
                     OnEditValueChanged();
                 }

                 break;
        }
    }
    private void mRadioButtonManual_CheckedChanged(object sender, EventArgs e)
    {
      if (mSuppressChangedEvents || !mRadioButtonManual.Checked)
      {
        return;
      }
      // Manual triggers are made active here; the periodic handler sets Active to false instead.
      EditValue.Active = true;
      EditValue.TriggerType = FrameTriggerType.Manual;
    }

    private void mTextBoxKey_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Back)
      {
        EditValue.KeyCode = uint.MinValue;
      }
      else
      {
        // A result of 0 means no usable key, and the stored key then stays unchanged.
        var keyCode = TriggerKeyHelper.ResolveNativeKeyCode(e.KeyCode, e.Modifiers);
        if (keyCode != uint.MinValue)
        {
          EditValue.KeyCode = keyCode;
        }
      }
      // The read-only box is refreshed from the model. The key press is swallowed so that only the
      // model text is shown.
      mTextBoxKey.Text = EditValue.KeyString;
      e.Handled = true;
      e.SuppressKeyPress = true;
    }

    private void mRadioButtonPeriodic_CheckedChanged(object sender, EventArgs e)
    {
      if (mSuppressChangedEvents || !mRadioButtonPeriodic.Checked)
      {
        return;
      }
      EditValue.Active = false;
      EditValue.TriggerType = FrameTriggerType.Periodic;
    }

    private void mNumericUpDownCycleTime_ValueChanged(object sender, EventArgs e)
    {
      if (mSuppressChangedEvents)
      {
        return;
      }
      mSuppressChangedEvents = true;
      // For example, typing 2500 moves the track bar to its maximum of 1000, while PeriodMs still
      // gets 2500 from the numeric box.
      mTrackBarCycleTime.Value = Math.Max(Math.Min((int)mNumericUpDownCycleTime.Value, mTrackBarCycleTime.Maximum), mTrackBarCycleTime.Minimum);
      mSuppressChangedEvents = false;

      EditValue.PeriodMs = (uint)mNumericUpDownCycleTime.Value;
    }

    private void mTrackBarCycleTime_ValueChanged(object sender, EventArgs e)
    {
      if (mSuppressChangedEvents)
      {
        return;
      }
      mSuppressChangedEvents = true;
      // The track bar range of 1 to 1000 lies inside the numeric range, so this clamp never alters
      // the value.
      mNumericUpDownCycleTime.Value = Math.Max(Math.Min(mTrackBarCycleTime.Value, mNumericUpDownCycleTime.Maximum), mNumericUpDownCycleTime.Minimum);
      mSuppressChangedEvents = false;

      EditValue.PeriodMs = (uint)mTrackBarCycleTime.Value;
    }
 
  #endregion
    
    
  }
}
