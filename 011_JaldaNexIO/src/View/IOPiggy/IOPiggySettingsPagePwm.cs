/*
 * Settings page for PWM frequency, duty cycle and capture timeout of an IIOPiggyConfig. The
 * constructor applies the config's limits to the three spin boxes before loading their values.
 * RefreshUiFromModel reloads the values and ApplyChanges writes them back as doubles, with no unit
 * scaling.
 */
namespace JaldaNex.IO.View.IOPiggy
{
  using System.Windows.Forms;

  using Vector.Common.Forms;
  using JaldaNex.IO.IOPiggy;
  using JaldaNex.IO.Properties;

  internal partial class IOPiggySettingsPagePwm : UserControl, ISettingsPage
  {
    /// <summary>
    /// Set once in the constructor; read on load and refresh, written by ApplyChanges.
    /// </summary>
    private IIOPiggyConfig mCfg;

    public IOPiggySettingsPagePwm(IIOPiggyConfig config, IConfigObserver configObserver,
      IHelpPageShower helpPageShower)
    {
      this.InitializeComponent();

      this.mCfg = config;

      // Limits first, so the PWMSettings bounds, not the designer's, apply when values are loaded.
      this.SetMinMaxValues();
      this.SetInitialValues();
    }

    #region ISettingsPage Interface
    public Control PageControl
    {
      get
      {
        return this;
      }
    }

    public IOHelpPages HelpPage
    {
      get
      {
        return IOHelpPages.IOPiggyPwmSettings;
      }
    }

    public string TabTitle
    {
      get
      {
        return LocalStrings.TabTitle_Pwm;
      }
    }
    #endregion

    #region IRefreshable Members
    public void RefreshUiFromModel()
    {
      this.SetInitialValues();
    }

    private void SetInitialValues()
    {
      GuiUtils.SafelySetNumericUpDownValue(this.mPWMFrequency, this.mCfg.PWMSettings.Frequency);
      GuiUtils.SafelySetNumericUpDownValue(this.mPWMDutyCycle, this.mCfg.PWMSettings.DutyCycle);
      GuiUtils.SafelySetNumericUpDownValue(this.mPWMCaptureTimeout, this.mCfg.PWMSettings.CaptureTimeout);

      // Standard configs hide the capture group; its timeout is still loaded and written back.
      if (this.mCfg.ConfigType == ConfigType.Standard)
      {
        this.mGroupCapture.Visible = false;
      }
    }

    private void SetMinMaxValues()
    {
      this.mPWMFrequency.Minimum = (decimal)this.mCfg.PWMSettings.kMinFrequency;
      this.mPWMFrequency.Maximum = (decimal)this.mCfg.PWMSettings.kMaxFrequency;

      this.mPWMDutyCycle.Minimum = (decimal)this.mCfg.PWMSettings.kMinDutyCylce;
      this.mPWMDutyCycle.Maximum = (decimal)this.mCfg.PWMSettings.kMaxDutyCycle;

      this.mPWMCaptureTimeout.Minimum = (decimal)this.mCfg.PWMSettings.kMinCaptureTimeout;
      this.mPWMCaptureTimeout.Maximum = (decimal)this.mCfg.PWMSettings.kMaxCaptureTimeout;
    }
    #endregion

    public void ApplyChanges()
    {
      // Values pass through unscaled, unlike the hold times on the digital levels page.
      this.mCfg.PWMSettings.Frequency = (double)this.mPWMFrequency.Value;
      this.mCfg.PWMSettings.DutyCycle = (double)this.mPWMDutyCycle.Value;
      this.mCfg.PWMSettings.CaptureTimeout = (double)this.mPWMCaptureTimeout.Value;
    }
  }
}
