/*
 * Edits an SPI slave configuration object on a settings page: combo boxes and numeric fields are
 * tied to its properties through a binding manager, and a bit-level mask editor mirrors the
 * decoder length and mask. Binding changes arrive in one handler that resyncs the mask editor,
 * limits the mask value to the chosen bit length and recomputes which decoder controls are
 * enabled. Edits made in the mask editor go straight to the config and then to the numeric fields,
 * while a flag stops the editor's own events from echoing back when the page pushes values into
 * it.
 */
namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Spi
{
  using System.Windows.Forms;
  using Common;
  using Configuration.Spi;
  using Resources.Images;
  using Resources.Strings;
  using Source.UI.Common.DataBindings;
  using UI.Common;
  using Source.Common;

  internal partial class SettingsPageSlaveSpi : SettingsPageBase
  {
    private readonly DataBindingManager mBindings;
    private readonly SpiSlaveConfig mCfg;
    /// <summary>
    /// True only while UpdateDecoderMaskEdit writes into the editor, so the value-changed events
    /// those writes raise are ignored instead of being written back to the config.
    /// </summary>
    private bool mUpdateLock;

    public SettingsPageSlaveSpi(SpiSlaveConfig cfg)
    {
      InitializeComponent();

      mBindings = new DataBindingManager();
      mCfg = cfg;
      HelpPage = HelpPages.SpiSensor;

      // The combo boxes are filled before the bindings are created and before RefreshGuiSettings
      // selects the current config values in them.
      mCbxMode.Items.Add(LocalizedStrings.SpiSlaveMode1);
      mCbxMode.Items.Add(LocalizedStrings.SpiSlaveMode2);
      mCbxPhase.Items.Add(LocalizedStrings.SpiClockPhase1);
      mCbxPhase.Items.Add(LocalizedStrings.SpiClockPhase2);
      mCbxPolarity.Items.Add(LocalizedStrings.SpiClockPolarityLow);
      mCbxPolarity.Items.Add(LocalizedStrings.SpiClockPolarityHigh);
      mCbxDecoderBehavior.Items.Add(LocalizedStrings.SpiDecoderBehaviorLast);
      mCbxDecoderBehavior.Items.Add(LocalizedStrings.SpiDecoderBehaviorFixedPattern);
      mCbxChipSelect.Items.Add(LocalizedStrings.SpiCsLowActive);
      mCbxChipSelect.Items.Add(LocalizedStrings.SpiCsHighActive);

      mBindings.AddDataBinding(new DataBinding<SpiOperationModes>(mCbxMode, value => mCfg.OperationMode = value, () => mCfg.OperationMode));
      mBindings.AddDataBinding(new DataBinding<SpiPolarities>(mCbxPolarity, value => mCfg.ClockPolarity = value, () => mCfg.ClockPolarity));
      mBindings.AddDataBinding(new DataBinding<SpiPhases>(mCbxPhase, value => mCfg.ClockPhase = value, () => mCfg.ClockPhase));

      mBindings.AddDataBinding(new DataBinding<uint>(mNumMaskLength, value => mCfg.DecoderLength = value, () => mCfg.DecoderLength));
      mBindings.AddDataBinding(new DataBinding<uint>(mNumMaskValue, value => mCfg.DecoderMask = value, () => mCfg.DecoderMask));
      mBindings.AddDataBinding(new DataBinding<uint>(mNumDecoderPhaseMisoData, value => mCfg.DecoderPhaseMisoData = value, () => mCfg.DecoderPhaseMisoData));

      mBindings.AddDataBinding(new DataBinding<SpiDecoderPhaseBehavior>(mCbxDecoderBehavior, value => mCfg.DecoderPhaseBehavior = value, () => mCfg.DecoderPhaseBehavior));
      mBindings.AddDataBinding(new DataBinding<SpiChipSelectModes>(mCbxChipSelect, value => mCfg.ChipSelectMode = value, () => mCfg.ChipSelectMode));

      mBindings.SettingChanged += OnBindingsSettingChanged;

      ToolTipManager.CreateToolTip(mCbxMode, Tooltips.SettingsPageSlaveSpi_mCbxMode, Tooltips.SettingsPageSlaveSpi_mCbxMode_title);
      ToolTipManager.CreateToolTip(mCbxPolarity, Tooltips.SettingsPageSlaveSpi_mCbxPolarity, Tooltips.SettingsPageSlaveSpi_mCbxPolarity_title);
      ToolTipManager.CreateToolTip(mCbxPhase, Tooltips.SettingsPageSlaveSpi_mCbxPhase, Tooltips.SettingsPageSlaveSpi_mCbxPhase_title);
      ToolTipManager.CreateToolTip(mNumMaskLength, Tooltips.SettingsPageSlaveSpi_mNumMaskLength, Tooltips.SettingsPageSlaveSpi_mNumMaskLength_title);
      ToolTipManager.CreateToolTip(mNumMaskValue, Tooltips.SettingsPageSlaveSpi_mNumMaskValue, Tooltips.SettingsPageSlaveSpi_mNumMaskValue_title);
      ToolTipManager.CreateToolTip(mCbxDecoderBehavior, Tooltips.SettingsPageSlaveSpi_mCbxDecoderBehavior, Tooltips.SettingsPageSlaveSpi_mCbxDecoderBehavior_title);
      ToolTipManager.CreateToolTip(mNumDecoderPhaseMisoData, Tooltips.SettingsPageSlaveSpi_mNumDecoderPhaseMisoData, Tooltips.SettingsPageSlaveSpi_mNumDecoderPhaseMisoData_title);
      ToolTipManager.CreateToolTip(mCbxChipSelect, Tooltips.SettingsPageSlaveSpi_mCbxChipSelect, Tooltips.SettingsPageSlaveSpi_mCbxChipSelect_title);


      // The GUI is loaded from the config first, because UpdateEnabledStates and SetMaxMaskValue
      // then read the config and the mask length that this refresh has just set.
      RefreshGuiSettings();
      UpdateEnabledStates();
      SetMaxMaskValue();

      // The mode selector, its label and both titled groups are hidden whatever the config holds,
      // though their bindings and tooltips are still set up above.
      label3.Hide();
      mCbxMode.Hide();

      mTitledGroupComSettings.Hide();
      mTitledGroupSimulationSettings.Hide();
    }

    private void OnBindingsSettingChanged(Control control)
    {
      // A change in either numeric mask field pushes the config's length and mask into the bit
      // editor; a length change also lowers or raises the allowed mask value.
      if (control == mNumMaskLength || control == mNumMaskValue)
      {
        UpdateDecoderMaskEdit();
      }
      if (control == mNumMaskLength)
      {
        SetMaxMaskValue();
      }
      if (control == mCbxMode)
      {
        UpdateEnabledStates();
        // With no settings page service set, the navigation tree refresh and expansion are
        // skipped.
        if (SettingsPageService != null)
        {
          SettingsPageService.RefreshNavigationTree();
          if (mCfg.OperationMode == SpiOperationModes.Decoder)
          {
            SettingsPageService.SetItemExpansionState(mCfg, true);
          }
        }
      }
      if (control == mCbxDecoderBehavior)
      {
        UpdateEnabledStates();
      }
    }

    private void OnDecoderMaskEditOnValidated(bool isValid)
    {
      mPnlErrorTooManyBits.Visible = !isValid;
    }

    private void OnDecoderMaskEditOnValueChanged(int newValue, int numBits)
    {
      if (mUpdateLock)
      {
        return;
      }

      // SetMaxMaskValue runs between the two field updates so the maximum already fits the new
      // length; going from 4 to 8 bits with mask 0xA5, assigning the value first would exceed the
      // old maximum of 0xF.
      mCfg.DecoderLength = (uint)numBits;
      mCfg.DecoderMask = (uint)newValue;

      mNumMaskLength.Value = numBits;
      SetMaxMaskValue();
      mNumMaskValue.Value = newValue;
    }

    public sealed override void RefreshGuiSettings()
    {
      // The mask editor is not one of the bindings, so it is resynced from the config separately
      // after they refresh.
      mBindings.RefreshGuiSettings();
      UpdateDecoderMaskEdit();
    }

    private void SetMaxMaskValue()
    {
      int numMaskBits = (int)mNumMaskLength.Value;
      // Bit length 4 gives max 15; a current value of 0x3A is cut to its low bits, 0x3A & 0xF =
      // 0xA, before the maximum is lowered. Length 16 gives 65535.
      int max = (1 << numMaskBits) - 1;

      if (mNumMaskValue.Value > max)
      {
        uint trimMask = ~(uint.MaxValue << numMaskBits);
        mNumMaskValue.Value = ((uint)mNumMaskValue.Value & trimMask);
      }

      mNumMaskValue.Maximum = max;
    }

    private void UpdateDecoderMaskEdit()
    {
      mUpdateLock = true;
      mDecoderMaskEdit.BitCount = (int)mCfg.DecoderLength;
      mDecoderMaskEdit.Value = (int)mCfg.DecoderMask;
      mUpdateLock = false;
    }

    private void UpdateEnabledStates()
    {
      // Decoder controls are enabled only in Decoder mode; the MISO data field also needs the
      // FixedPattern behavior, so the later assignment overrides the earlier one.
      bool masterModeActive = (mCfg.OperationMode == SpiOperationModes.Decoder);
      mNumMaskLength.Enabled = masterModeActive;
      mNumMaskValue.Enabled = masterModeActive;
      mDecoderMaskEdit.Enabled = masterModeActive;
      mNumDecoderPhaseMisoData.Enabled = masterModeActive;
      mCbxDecoderBehavior.Enabled = masterModeActive;

      mNumDecoderPhaseMisoData.Enabled = (mCfg.DecoderPhaseBehavior == SpiDecoderPhaseBehavior.FixedPattern)
        ? masterModeActive
        : false;
    }
  }
}
