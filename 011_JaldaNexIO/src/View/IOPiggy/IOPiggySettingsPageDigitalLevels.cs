/*
 * Settings page for the digital input threshold, the output high level and the two output hold
 * times of an IIOPiggyConfig. The constructor sets control ranges from the config's limits and
 * then loads values. RefreshUiFromModel reloads the values and ApplyChanges writes them back. Hold
 * times are shown multiplied by one million and divided back when applied.
 */
namespace JaldaNex.IO.View.IOPiggy
{
  using System;
  using System.Windows.Forms;

  using Vector.Common.Forms;
  using JaldaNex.IO.IOPiggy;
  using JaldaNex.IO.Properties;

  internal partial class IOPiggySettingsPageDigitalLevels : UserControl, ISettingsPage
  {
    /// <summary>
    /// Set once in the constructor; read by SetMinMaxValues and SetInitialValues, written by
    /// ApplyChanges.
    /// </summary>
    private IIOPiggyConfig mCfg;

    public IOPiggySettingsPageDigitalLevels(IIOPiggyConfig config, IConfigObserver configObserver,
      IHelpPageShower helpPageShower)
    {
      this.InitializeComponent();

      this.mCfg = config;
      // Item order matters: index 0 means High5V and index 1 means High12V in both
      // SetInitialValues and ApplyChanges.
      this.mCmbDigiOutputLevel.Items.Add("5V");
      this.mCmbDigiOutputLevel.Items.Add("12V");

      // Ranges come first so the config's limits, not the designer's (32 for threshold, 655000 for
      // hold times), bound the values loaded next.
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
        return IOHelpPages.IOPiggyDigitalSettings;
      }
    }

    public string TabTitle
    {
      get
      {
        return LocalStrings.TabTitle_DigitalLevels;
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
      // Any level other than High12V selects index 0, the 5V entry.
      this.mCmbDigiOutputLevel.SelectedIndex = (this.mCfg.DigiSettings.OutputHighLevel == HighLevel.High12V) ? 1 : 0;

      GuiUtils.SafelySetNumericUpDownValue(this.mDigiThreshold,
        this.mCfg.DigiSettings.InputThreshold);

      // Model hold times are multiplied by one million for display, e.g. 0.0005 shows as 500.
      GuiUtils.SafelySetNumericUpDownValue(this.mHighHoldTime,
        this.mCfg.DigiSettings.HighHoldTime * 1000 * 1000);
      GuiUtils.SafelySetNumericUpDownValue(this.mLowHoldTime,
        this.mCfg.DigiSettings.LowHoldTime * 1000 * 1000);

      // Standard configs hide the hold time group, but ApplyChanges still writes its values back.
      if (this.mCfg.ConfigType == ConfigType.Standard)
      {
        this.mGroupHoldingTime.Visible = false;
      }

    }

    private void SetMinMaxValues()
    {
      this.mDigiThreshold.Minimum = (decimal)this.mCfg.DigiSettings.kMinDigiInputThreshold;
      this.mDigiThreshold.Maximum = (decimal)this.mCfg.DigiSettings.kMaxDigiInputThreshold;

      // Limits use the same million factor as the values so both are in one unit.
      this.mHighHoldTime.Minimum = (decimal)(this.mCfg.DigiSettings.kMinDigiOutputHoldTime * 1000 * 1000);
      this.mHighHoldTime.Maximum = (decimal)(this.mCfg.DigiSettings.kMaxDigiOutputHoldTime * 1000 * 1000);

      this.mLowHoldTime.Minimum = (decimal)(this.mCfg.DigiSettings.kMinDigiOutputHoldTime * 1000 * 1000);
      this.mLowHoldTime.Maximum = (decimal)(this.mCfg.DigiSettings.kMaxDigiOutputHoldTime * 1000 * 1000);
    }
    #endregion

    #region ISettingsPage Interface
    public void ApplyChanges()
    {
      this.mCfg.DigiSettings.InputThreshold = (double)this.mDigiThreshold.Value;
      // Only index 1 maps to High12V; index 0 or no selection (-1) gives High5V.
      this.mCfg.DigiSettings.OutputHighLevel = (this.mCmbDigiOutputLevel.SelectedIndex == 1) ? HighLevel.High12V : HighLevel.High5V;
      this.mCfg.DigiSettings.HighHoldTime = (double)this.mHighHoldTime.Value / 1000 / 1000;
      this.mCfg.DigiSettings.LowHoldTime = (double)this.mLowHoldTime.Value / 1000 / 1000;
    }
    #endregion

    #region Private Logic
    /// <summary>
    /// Shows the threshold plus one, rounded to one decimal with midpoints away from zero, e.g. 2.5
    /// gives "3.5". Wired in the designer, so it also runs when SetInitialValues changes the
    /// threshold.
    /// </summary>
    private void OnMDigiThresholdValueChanged(object sender, EventArgs e)
    {
      decimal result = decimal.Round(this.mDigiThreshold.Value + 1, 1, MidpointRounding.AwayFromZero);
      this.lblThreshold2.Text = result.ToString("0.0");
    }
    #endregion
  }
}
