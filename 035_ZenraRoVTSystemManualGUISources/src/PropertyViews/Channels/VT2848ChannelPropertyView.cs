/*
 * Builds and drives a sidebar property view for one channel, creating list-view items in six
 * groups based on which properties the channel reports and on its channel index. User edits reach
 * HandleSpecificActions, which checks value ranges and then forwards each change either to
 * VTSInterface or to a system variable through SVProvider. UpdateSpecificChannelState runs the
 * other way: it refreshes the controls from live system variables and from the channel state
 * object. Loading a waveform bitstream is split across two calls. The file-dialog handler stores a
 * pending FileLoadRequest in mCurLoadRequest, and ProcessAsyncRequestResponse later resolves and
 * clears it.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews.Channels
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Windows.Forms;
  using ZenraRo.VTSystem.Common;
  using Controls.Sidebar;
  using Resources.Strings;

  /// <summary>
  /// Many item fields below are assigned only when their condition in the constructor holds, so on
  /// other channels they stay null.
  /// </summary>
  class VT2848ChannelPropertyView : UserValuePropertyView
  {
    #region Attributes

    /// <summary>
    /// Twenty read-only bit labels grouped under one expandable item; created only when the channel
    /// has a "Bits" property.
    /// </summary>
    private readonly MGUIListViewItemArray mArBits;
    private readonly MGUIListViewItemComboBox mCbxCurveType;
    private readonly MGUIListViewItemComboBox mCbxOutputMode;
    private readonly MGUIListViewItemCheckBox mChxDigiOut;
    private readonly MGUIListViewItemCheckBox mChxStimActive;
    private readonly MGUIListViewItemLabel mLblCurBit;
    private readonly MGUIListViewItemLabel mLblDutyCycle;
    private readonly MGUIListViewItemLabel mLblFrequency;
    private readonly MGUIListViewItemLinkLabel mLlStartStim;
    private readonly MGUIListViewItemLinkLabel mLlStopStim;
    private readonly MGUIListViewItemLinkLabel mLlWfBitstream;
    private readonly MGUIListViewItemTextBox mTbxDutyCycle;
    private readonly MGUIListViewItemTextBox mTbxFrequency;
    private readonly MGUIListViewItemTextBox mTbxMeasDur;
    private readonly MGUIListViewItemTextBox mTbxPWMStartDelay;
    private readonly MGUIListViewItemTextBox mTbxPause;
    private readonly MGUIListViewItemTextBox mTbxRepeats;
    private readonly MGUIListViewItemTextBox mTbxTimeInc;
    private readonly MGUIListViewItemTextBox mTbxWfRepeats;
    private readonly MGUIListViewItemTextBox mTbxWfStartDelay;
    private readonly MGUIListViewItemTextBox mTbxWfStartPoint;
    /// <summary>
    /// Holds the bitstream load started in HandleSpecificActions until ProcessAsyncRequestResponse
    /// reports its outcome; it is null whenever no load is pending.
    /// </summary>
    private FileLoadRequest mCurLoadRequest;

    #endregion

    #region Init-Methods

    /// <summary>
    /// Creates all six groups first, then adds items to them. The index ranges used here split
    /// channels into 0–15, which get PWM measurement items, and 32–47, which get stimulation, PWM
    /// output and waveform items.
    /// </summary>
    public VT2848ChannelPropertyView(PropertyViewConfig config)
      : base(config, 0, false)
    {
      // Add Groups
      var voltageGroup = config.ListviewController.AddGroup(SidebarStrings.VT2516GroupVoltage);
      var pwmGroup = config.ListviewController.AddGroup(SidebarStrings.VT2516GroupPWM);
      var outSettingsGroup = config.ListviewController.AddGroup(SidebarStrings.VT2516GroupOutSettings);
      var constOutGroup = config.ListviewController.AddGroup(SidebarStrings.VT2516GroupConstOut);
      var pwmOutGroup = config.ListviewController.AddGroup(SidebarStrings.VT2516GroupPWMOut);
      var bitstreamGroup = config.ListviewController.AddGroup(SidebarStrings.VT2516GroupBitstream);

      if (HasProperty("CurBit"))
      {
        mLblCurBit = new MGUIListViewItemLabel(SidebarStrings.CurBit, "", 0);
        config.ListviewController.AddItem(mLblCurBit, voltageGroup);
      }

      if (HasProperty("Bits"))
      {
        var bitList = new List<MGUIListViewItem>();
        // The bit count is fixed at 20. For example, i = 3 produces the label "  " + Bits + "
        // [3]".
        for (int i = 0; i < 20; i++)
        {
          bitList.Add(new MGUIListViewItemLabel("  " + SidebarStrings.Bits + " [" + i + "]", "", 0));
        }
        mArBits = new MGUIListViewItemArray(SidebarStrings.Bits, bitList);
        config.ListviewController.AddItem(mArBits, voltageGroup);
      }
      // Only channels 0 to 15 get the measurement duration box and the measured frequency and
      // duty-cycle labels.
      if (config.ChannelIndex < 16)
      {
        mTbxMeasDur = new MGUIListViewItemTextBox(SidebarStrings.MeasDur, "s", false);
        config.ListviewController.AddItem(mTbxMeasDur, pwmGroup);

        if (HasProperty("PWMFreq"))
        {
          mLblFrequency = new MGUIListViewItemLabel(SidebarStrings.PWMFreq, "Hz", 2);
          config.ListviewController.AddItem(mLblFrequency, pwmGroup);
        }
        if (HasProperty("PWMDC"))
        {
          mLblDutyCycle = new MGUIListViewItemLabel(SidebarStrings.PWMDC, "%", 2);
          config.ListviewController.AddItem(mLblDutyCycle, pwmGroup);
        }
      }

      string[] outputModeArray =
              {
                                  SidebarStrings.OutputMode_a,
                                  SidebarStrings.OutputMode_b,
                                  SidebarStrings.OutputMode_c,
                                  SidebarStrings.OutputMode_d
                              };
      mCbxOutputMode = new MGUIListViewItemComboBox(SidebarStrings.OutputMode, outputModeArray);
      config.ListviewController.AddItem(mCbxOutputMode, outSettingsGroup);

      // Each curve type pairs a display string with an int value. Channel 40 is offered values 0,
      // 1, 3 and 4, while channel 10 is offered only 0 and 4. Value 2 is never offered.
      var outputList = new List<Tuple<string, int>>
                         {
              // a
                         new Tuple<string, int>(SidebarStrings.CurveType_a, 0)
            };
      // Covers channel indexes 32 to 47 inclusive; the same range check is repeated for each of
      // the blocks below.
      if (config.ChannelIndex >= 32 && config.ChannelIndex < 48)
      {
        // b, d
        outputList.Add(new Tuple<string, int>(SidebarStrings.CurveType_b, 1));
        outputList.Add(new Tuple<string, int>(SidebarStrings.CurveType_d, 3));
      }
      // FPGA
      outputList.Add(new Tuple<string, int>(SidebarStrings.CurveType_FPGA, 4));
      mCbxCurveType = new MGUIListViewItemComboBox(SidebarStrings.CurveType, outputList);
      config.ListviewController.AddItem(mCbxCurveType, outSettingsGroup);

      if (config.ChannelIndex >= 32 && config.ChannelIndex < 48)
      {
        mLlStartStim = new MGUIListViewItemLinkLabel(SidebarStrings.StartStim, SidebarStrings.Start, false);
        config.ListviewController.AddItem(mLlStartStim, outSettingsGroup);
        mLlStopStim = new MGUIListViewItemLinkLabel(SidebarStrings.StopStim, SidebarStrings.Stop, false);
        config.ListviewController.AddItem(mLlStopStim, outSettingsGroup);
      }
      if (HasProperty("StimulationRunning"))
      {
        mChxStimActive = new MGUIListViewItemCheckBox(SidebarStrings.StimActive);
        config.ListviewController.AddItem(mChxStimActive, outSettingsGroup);
        // Read-only because the box only mirrors the StimulationRunning system variable, which is
        // read back on each update.
        mChxStimActive.ReadOnly = true;
      }

      mChxDigiOut = new MGUIListViewItemCheckBox(SidebarStrings.DigiOut);
      config.ListviewController.AddItem(mChxDigiOut, constOutGroup);

      if (config.ChannelIndex >= 32 && config.ChannelIndex < 48)
      {
        mTbxFrequency = new MGUIListViewItemTextBox(SidebarStrings.VT2004Frequency, "Hz", false);
        config.ListviewController.AddItem(mTbxFrequency, pwmOutGroup);

        mTbxDutyCycle = new MGUIListViewItemTextBox(SidebarStrings.VT2004DutyCycle, "%", false);
        config.ListviewController.AddItem(mTbxDutyCycle, pwmOutGroup);

        mTbxRepeats = new MGUIListViewItemTextBox(SidebarStrings.VT2004Repeats, "", true);
        config.ListviewController.AddItem(mTbxRepeats, pwmOutGroup);

        mTbxPWMStartDelay = new MGUIListViewItemTextBox(SidebarStrings.PWMStartDelay, "s", false);
        config.ListviewController.AddItem(mTbxPWMStartDelay, pwmOutGroup);
      }

      if (config.ChannelIndex >= 32 && config.ChannelIndex < 48)
      {
        mLlWfBitstream = new MGUIListViewItemLinkLabel(SidebarStrings.VT2516WFBitstream, SidebarStrings.None, true);
        config.ListviewController.AddItem(mLlWfBitstream, bitstreamGroup);

        // The leading two spaces indent these waveform parameters under their parent array item,
        // matching the bit labels above.
        mTbxTimeInc = new MGUIListViewItemTextBox("  " + SidebarStrings.VT2004TimeInc, "s", false);
        mTbxPause = new MGUIListViewItemTextBox("  " + SidebarStrings.VT2004Pause, "s", false);
        mTbxWfRepeats = new MGUIListViewItemTextBox("  " + SidebarStrings.VT200Repeats, "", true);
        mTbxWfStartDelay = new MGUIListViewItemTextBox("  " + SidebarStrings.WFStartDelay, "s", false);
        mTbxWfStartPoint = new MGUIListViewItemTextBox("  " + SidebarStrings.WFStartPoint, "", true);
        var parentList = new List<MGUIListViewItem> { mTbxTimeInc, mTbxPause, mTbxWfRepeats, mTbxWfStartDelay, mTbxWfStartPoint };
        var parentItem = new MGUIListViewItemArray(SidebarStrings.VT2004WFParams, parentList);
        config.ListviewController.AddItem(parentItem, bitstreamGroup);
      }
    }

    #endregion

    #region Button-Handling

    /// <summary>
    /// Each branch compares lvi by reference against one field. A field left null on this channel
    /// never matches a non-null lvi, so its branch is skipped. Several branches run their
    /// VTSInterface call only if CheckIfValueIsInRange accepts the value, and they mark the control
    /// with an error when the call returns anything other than NoError.
    /// </summary>
    protected override void HandleSpecificActions(MGUIListViewItem lvi)
    {

      // Measurement duration is limited to 0.01 to 67 seconds. For example, a value of 0.005 fails
      // the range check, so no interface call is made.
      if (lvi == mTbxMeasDur && CheckIfValueIsInRange(lvi, 0.01, 67.0))
      {
        if (VTSInterface.SetPWMMeasurementDuration("VTS::" + Name, ((MGUITextBox)mTbxMeasDur.Control).Value) != ErrorCode.NoError)
        {
          LvController.SetError(lvi.Control, ErrorMessages.MeasurementDuration);
        }
      }
      if (lvi == mCbxCurveType)
      {
        VTSInterface.SetCurveType("VTS::" + Name, ((MGUIComboBox)mCbxCurveType.Control).Value);
      }
      if (lvi == mCbxOutputMode)
      {
        VTSInterface.SetOutputMode("VTS::" + Name, ((MGUIComboBox)mCbxOutputMode.Control).Value);
      }
      if (lvi == mLlStartStim)
      {
        if (mLlStartStim != null)
        {
          VTSInterface.StartStimulation("VTS::" + Name);
        }
      }
      if (lvi == mLlStopStim)
      {
        if (mLlStopStim != null)
        {
          VTSInterface.StopStimulation("VTS::" + Name);
        }
      }
      if (lvi == mChxDigiOut)
      {
        // Digital output is written straight to the system variable "VTS::<Name>::DigitalOutput",
        // which is the same variable UpdateSpecificChannelState reads back into this checkbox.
        SVProvider.SetSVValueBool("VTS::" + Name + "::DigitalOutput", ((MGUICheckBox)mChxDigiOut.Control).Checked);
      }
      if (lvi == mTbxFrequency)
      {
        // The output frequency goes to the PWMOutputFreq system variable, limited to 0.1 Hz
        // through 200000 Hz.
        TryToSetSysvarValue(lvi, "PWMOutputFreq", 0.1, 200000.0);
      }
      if (lvi == mTbxDutyCycle)
      {
        TryToSetSysvarValue(lvi, "PWMOutputDC", 0.0, 100.0);
      }
      // Repeats are limited to 0–65535 and cast to int before the call, so a fractional entry such
      // as 3.7 is sent as 3.
      if (lvi == mTbxRepeats && CheckIfValueIsInRange(lvi, 0, 65535))
      {
        if (VTSInterface.SetPWMRepeats("VTS::" + Name, (int)((MGUITextBox)mTbxRepeats.Control).Value) != ErrorCode.NoError)
        {
          LvController.SetError(lvi.Control, ErrorMessages.SetPWMRepeats);
        }
      }
      if (lvi == mLlWfBitstream)
      {
        // Context action 0 loads a bitstream file. Any other action clears the loaded bitstream
        // instead.
        if (mLlWfBitstream.SelectedContextAction == 0)
        {
          using (var fdOpen = new OpenFileDialog())
          {
            fdOpen.Filter = SidebarStrings.FilterAllFiles;
            if (fdOpen.ShowDialog() == DialogResult.OK)
            {
              // The request is created before LoadWFBitStream so that a later asynchronous
              // response can find it. If the call fails at once, the request is failed and cleared
              // here, so nothing stays pending.
              mCurLoadRequest = new FileLoadRequest(LvController, lvi.Control, ErrorMessages.Waveform, fdOpen.FileName);
              if (VTSInterface.LoadWFBitStream("VTS::" + Name, fdOpen.FileName) != ErrorCode.NoError)
              {
                mCurLoadRequest.Fail();
                mCurLoadRequest = null;
              }
            }
          }
        }
        else
        {
          // Clearing empties LoadedWFBitstream and flags the channel state as modified. If the
          // state is not the expected type, only the link label is reset.
          var vt2848State = ChannelService.GetChannelState(Name) as Common.IVT2848ChannelState;
          if (vt2848State != null)
          {
            vt2848State.LoadedWFBitstream = "";
            ChannelService.SetChannelStateModified(vt2848State.Name, true);
          }
          mLlWfBitstream.Control.Text = SidebarStrings.None;
        }
      }
      if (lvi == mTbxWfRepeats && CheckIfValueIsInRange(lvi, 0, 65535))
      {
        if (VTSInterface.SetPWMRepeats("VTS::" + Name, (int)(mTbxWfRepeats.Control as MGUITextBox).Value) != ErrorCode.NoError)
        {
          LvController.SetError(lvi.Control, ErrorMessages.SetPWMRepeats);
        }
      }
      // The waveform pause accepts 0 to 4294 seconds.
      if (lvi == mTbxPause && CheckIfValueIsInRange(lvi, 0, 4294))
      {
        if (VTSInterface.SetWFPause("VTS::" + Name, (mTbxPause.Control as MGUITextBox).Value) != ErrorCode.NoError)
        {
          LvController.SetError(lvi.Control, ErrorMessages.SetWFPause);
        }
      }
      // Unlike the other limits, the time increment may be negative: it accepts -0.065 to 0.065
      // seconds.
      if (lvi == mTbxTimeInc && CheckIfValueIsInRange(lvi, -0.065, 0.065))
      {
        if (VTSInterface.SetWFTimeIncrement("VTS::" + Name, (mTbxTimeInc.Control as MGUITextBox).Value) != ErrorCode.NoError)
        {
          LvController.SetError(lvi.Control, ErrorMessages.SetWFTimeIncrement);
        }
      }
      if (lvi == mTbxWfStartDelay && CheckIfValueIsInRange(lvi, 0, 4))
      {
        if (VTSInterface.SetWFStartDelay("VTS::" + Name, (mTbxWfStartDelay.Control as MGUITextBox).Value) != ErrorCode.NoError)
        {
          LvController.SetError(lvi.Control, ErrorMessages.SetWFStartDelay);
        }
      }
      if (lvi == mTbxPWMStartDelay && CheckIfValueIsInRange(lvi, 0, 4))
      {
        if (VTSInterface.SetWFStartDelay("VTS::" + Name, (mTbxPWMStartDelay.Control as MGUITextBox).Value) != ErrorCode.NoError)
        {
          LvController.SetError(lvi.Control, ErrorMessages.SetWFStartDelay);
        }
      }
      // The start point accepts 0 to 4096 and is cast to int before the call.
      if (lvi == mTbxWfStartPoint && CheckIfValueIsInRange(lvi, 0, 4096))
      {
        if (VTSInterface.SetWFStartPoint("VTS::" + Name, (int)(mTbxWfStartPoint.Control as MGUITextBox).Value) != ErrorCode.NoError)
        {
          LvController.SetError(lvi.Control, ErrorMessages.SetWFStartPoint);
        }
      }
    }

    /// <summary>
    /// Requires a load request to be pending from the bitstream handler. A response of 0 marks it
    /// succeeded and any other value marks it failed. In both cases the field is cleared
    /// afterwards.
    /// </summary>
    public override void ProcessAsyncRequestResponse(int response)
    {
      if (response == 0)
      {
        mCurLoadRequest.Succeede();
      }
      else
      {
        mCurLoadRequest.Fail();
      }
      mCurLoadRequest = null;
    }

    #endregion

    #region Update-Methods

    /// <summary>
    /// Leaves every control untouched.
    /// </summary>
    public override void Reset() { }

    /// <summary>
    /// Live readings such as the current bit, measured frequency, duty cycle and stimulation flag
    /// come from system variables. Configured settings come from the channel state object. Both
    /// repeats boxes show vt2848State.Repeats, and both start-delay boxes show
    /// vt2848State.WFStartDelay.
    /// </summary>
    protected override void UpdateSpecificChannelState(Common.IChannelState channelState)
    {
      if (!(channelState is Common.IVT2848ChannelState))
      {
        return;
      }
      var vt2848State = channelState as Common.IVT2848ChannelState;

      SetControlValue(mLblCurBit, SVProvider.GetSVValueInteger("VTS::" + Name + "::CurBit"));
      SetControlValue(mLblFrequency, SVProvider.GetSVValueDouble("VTS::" + Name + "::PWMFreq"));
      SetControlValue(mLblDutyCycle, SVProvider.GetSVValueDouble("VTS::" + Name + "::PWMDC"));
      SetControlValue(mCbxCurveType, vt2848State.CurveType);
      SetControlValue(mCbxOutputMode, vt2848State.OutputMode);
      SetControlValue(mChxStimActive, SVProvider.GetSVValueBool("VTS::" + Name + "::StimulationRunning"));
      SetControlValue(mChxDigiOut, SVProvider.GetSVValueBool("VTS::" + Name + "::DigitalOutput"));
      SetControlValue(mTbxMeasDur, vt2848State.PWMMeasurementDuration);
      SetControlValue(mTbxFrequency, SVProvider.GetSVValueDouble("VTS::" + Name + "::PWMOutputFreq"));
      SetControlValue(mTbxRepeats, vt2848State.Repeats);
      SetControlValue(mTbxDutyCycle, SVProvider.GetSVValueDouble("VTS::" + Name + "::PWMOutputDC"));
      SetControlValue(mTbxTimeInc, vt2848State.WFTimeIncrement);
      SetControlValue(mTbxPause, vt2848State.WFPause);
      SetControlValue(mTbxWfRepeats, vt2848State.Repeats);
      SetControlValue(mTbxWfStartPoint, vt2848State.WFStartPoint);
      SetControlValue(mTbxWfStartDelay, vt2848State.WFStartDelay);
      SetControlValue(mTbxPWMStartDelay, vt2848State.WFStartDelay);

      // The bool array is read only while the bits item is expanded, so a collapsed item is not
      // refreshed.
      if (mArBits != null && mArBits.IsExpanded)
      {
        mArBits.SetValues(SVProvider.GetSVValueBoolArray("VTS::" + Name + "::Bits"));
      }
      // Shows only the file name, so a stored path of C:\data\wave.bin appears as wave.bin. An
      // empty path leaves the label unchanged, which is why the clear action in
      // HandleSpecificActions resets it to None itself.
      if (!(string.IsNullOrEmpty(vt2848State.LoadedWFBitstream)) && mLlWfBitstream != null && mLlWfBitstream.Control is MGUILinkLabel)
      {
        (mLlWfBitstream.Control as MGUILinkLabel).Text = Path.GetFileName(vt2848State.LoadedWFBitstream);
      }
    }

    #endregion
  }
}
