/*
 * Edits one I2C channel's settings: which hardware channel it uses, bit rate, low-level events and
 * the low and high voltage. The channel list holds the I2C channels of the hardware configuration
 * at cfg.Parent.Parent.Hardware, and the chosen entry is stored back as a channel id. When the
 * selected channel is a VT interface, the high-voltage field is locked and filled from the
 * VT-specific configuration, and a link opens the VT hardware dialog instead.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.I2C;
using ZenraRo.SensorConfigurator.Source.UI.Common;
using ZenraRo.SensorConfigurator.Source.UI.Common.DataBindings;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;
using ZenraRo.SensorConfigurator.Source.UI.UserControls;
using ZenraRo.SensorConfigurator.Resources.Strings;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.I2c
{
  internal class SettingsPageChannelI2C : SettingsPageBase
  {
    private readonly DataBindingManager mBindings;
    private readonly I2CChannelConfig mCfg;
    private readonly HardwareConfig mHwCfg;
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Preset entries for the bit-rate combo box; its text stays editable, so other values reach
    /// mCfg.BitRateKbps through OnMCbxBitrateTextChanged.
    /// </summary>
    private static readonly uint[] Bitrates = new uint[]
    {
      100, 400, 1000,
    };

    public SettingsPageChannelI2C(I2CChannelConfig cfg)
    {
      InitializeComponent();

      mBindings = new DataBindingManager();
      mHwCfg = cfg.Parent.Parent.Hardware;
      mCfg = cfg;

      foreach (var bitrate in Bitrates)
      {
        mCbxBitrate.Items.Add(bitrate);
      }

      this.HelpPage = HelpPages.I2CChannel;

      InitHwChannels();

      // Each binding pairs a control with a setter and a getter on mCfg;
      // mBindings.RefreshGuiSettings refreshes all of them together.
      mBindings.AddDataBinding(new DataBinding<bool>(mChkLowLevel,
        (value) => this.mCfg.GenerateLowLevelEvents = value,
        () => this.mCfg.GenerateLowLevelEvents));

      mBindings.AddDataBinding(new DataBinding<double>(mNumLowVoltage,
        (value) => this.mCfg.LowVoltage = value,
        () => this.mCfg.LowVoltage));

      mBindings.AddDataBinding(new DataBinding<double>(mNumHighVoltage,
        (value) => this.mCfg.HighVoltage = value,
        () => this.mCfg.HighVoltage));

      // Register tool tips
      ToolTipManager.CreateToolTip(this.mCbxBitrate, Tooltips.SettingsPageChannelI2C_mCbxBitrate,
        Tooltips.SettingsPageChannelI2C_mCbxBitrate_title);

      ToolTipManager.CreateToolTip(this.mChkLowLevel, Tooltips.SettingsPageChannelI2C_mChkLowLevel,
        Tooltips.SettingsPageChannelI2C_mChkLowLevel_title);

      ToolTipManager.CreateToolTip(this.mNumLowVoltage, Tooltips.SettingsPageChannelI2C_mNumLowVoltage,
        Tooltips.SettingsPageChannelI2C_mNumLowVoltage_title);

      ToolTipManager.CreateToolTip(this.mNumHighVoltage, Tooltips.SettingsPageChannelI2C_mNumHighVoltage,
        Tooltips.SettingsPageChannelI2C_mNumHighVoltage_title);

      // Runs after the controls and bindings are set up, because it rebuilds the channel list,
      // selects the configured channel and fills the bit-rate text.
      RefreshGuiSettings();
    }

    /// <summary>
    /// Maps the selected combo entry back to a channel by its display name; returns Unknown when no
    /// hardware channel has that name.
    /// </summary>
    private HardwareInterfaceTypes GetHardwareType()
    {
      var ifType = HardwareInterfaceTypes.Unknown;
      var hardwareChannel = mHwCfg.GetChannelByFullDisplayName(this.mCbxChannels.Items[this.mCbxChannels.SelectedIndex].ToString());
      if(hardwareChannel != null)
      {
        ifType = hardwareChannel.HardwareInterfaceType;
      }
      return ifType;
    }

    /// <summary>
    /// Clears before refilling so that repeated calls from RefreshGuiSettings do not duplicate
    /// entries; entries are display names, not ids.
    /// </summary>
    private void InitHwChannels()
    {
      this.mCbxChannels.Items.Clear();
      var hardwareChannels = mHwCfg.GetChannelsByType(SensorTypes.I2c);
      foreach (var channel in hardwareChannels)
      {
        mCbxChannels.Items.Add(channel.FullDisplayName);
      }
    }

    /// <summary>
    /// Writes the chosen channel's id into the config only when the name resolves. Then it
    /// refreshes the navigation tree and the VT-dependent high-voltage state; this is the only
    /// caller of UpdateDisabledStates.
    /// </summary>
    private void OnCbxChannelsSelectedIndexChanged(object sender, EventArgs e)
    {
      var hardwareChannel = mHwCfg.GetChannelByFullDisplayName(this.mCbxChannels.Items[this.mCbxChannels.SelectedIndex].ToString());
      if (hardwareChannel != null)
      {
        this.mCfg.HardwareChannelId = hardwareChannel.ChannelId;
      }

      if (SettingsPageService != null)
      {
        SettingsPageService.RefreshNavigationTree();
      }

      UpdateDisabledStates();
      UpdateHighVoltageInGui();
    }

    /// <summary>
    /// Stores the bit rate only when the whole text parses as an unsigned integer: "400" gives 400,
    /// while "abc", "" or "-1" leave BitRateKbps unchanged.
    /// </summary>
    private void OnMCbxBitrateTextChanged(object sender, EventArgs e)
    {
      uint val;

      if (uint.TryParse(mCbxBitrate.Text, out val))
      {
        this.mCfg.BitRateKbps = val;
      }
    }

    private void OnMLnkChangeHighVoltageLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // Show the VT settings
      SettingsPageService.ShowHardwareConfigDialog(HardwareInterfaceTypes.VT);
    }

    public sealed override void RefreshGuiSettings()
    {
      mBindings.RefreshGuiSettings();

      InitHwChannels();
      var hardwareChannel = mHwCfg.GetChannelById(mCfg.HardwareChannelId);
      if (hardwareChannel != null)
      {
        // Looks up the configured channel by display name in the freshly rebuilt list; when the id
        // no longer resolves, the first entry is selected instead.
        var index = mCbxChannels.Items.IndexOf(hardwareChannel.FullDisplayName);
        GuiUtils.SafelySetComboBoxIndex(this.mCbxChannels, index, true);
      }
      else
      {
        GuiUtils.SafelySetComboBoxIndex(this.mCbxChannels, 0, true);
      }

      // Setting the text can raise TextChanged, which parses it back into the same BitRateKbps.
      this.mCbxBitrate.Text = mCfg.BitRateKbps.ToString(System.Globalization.CultureInfo.InvariantCulture);

      UpdateHighVoltageInGui();
    }

    /// <summary>
    /// For a VT channel the high voltage comes from the VT configuration, so the field is disabled
    /// and the link shown. Any other type, including Unknown, re-enables the field and hides the
    /// link.
    /// </summary>
    private void UpdateDisabledStates()
    {
      // Enable/disable settings based on hardware
      var ifType = GetHardwareType();
      this.mNumHighVoltage.Enabled = !(ifType == HardwareInterfaceTypes.VT);
      this.mLnkChangeHighVoltage.Visible = ifType == HardwareInterfaceTypes.VT;
    }

    /// <summary>
    /// Acts only for VT channels, looking the voltage up by the channel's DisplayName; other types
    /// leave the field as its binding set it.
    /// </summary>
    private void UpdateHighVoltageInGui()
    {
      if (GetHardwareType() == HardwareInterfaceTypes.VT)
      {
        var hardwareChannel = mHwCfg.GetChannelByFullDisplayName(this.mCbxChannels.Items[this.mCbxChannels.SelectedIndex].ToString());
        // For VT, read the voltage from the VT specific configuration
        var voltage = VTUtils.GetInternalVoltageByChannelName(mHwCfg.VTSpecificConfig, hardwareChannel.DisplayName);
        GuiUtils.SafelySetNumericUpDown(mNumHighVoltage, (decimal)voltage);
      }
    }

    #region Controls

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// All inputs sit in one titled group, with texts and positions taken from the resource file.
    /// The channel combo is a drop-down list, so only names added by InitHwChannels can be
    /// selected, and ReadOnly blocks typing into mNumLowVoltage.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsPageChannelI2C));
      this.mTitledGroup = new Vector.Common.Forms.TitledGroup();
      this.mChkLowLevel = new System.Windows.Forms.CheckBox();
      this.mLnkChangeHighVoltage = new System.Windows.Forms.LinkLabel();
      this.mNumHighVoltage = new System.Windows.Forms.NumericUpDown();
      this.label2 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.mNumLowVoltage = new System.Windows.Forms.NumericUpDown();
      this.label5 = new System.Windows.Forms.Label();
      this.mCbxBitrate = new ZenraRo.SensorConfigurator.Source.UI.UserControls.BetterComboBox();
      this.label10 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.mCbxChannels = new ZenraRo.SensorConfigurator.Source.UI.UserControls.BetterComboBox();
      this.label13 = new System.Windows.Forms.Label();
      this.mTitledGroup.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mNumHighVoltage)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mNumLowVoltage)).BeginInit();
      this.SuspendLayout();
      // 
      // mTitledGroup
      // 
      resources.ApplyResources(this.mTitledGroup, "mTitledGroup");
      this.mTitledGroup.AutoSizeGroup = true;
      this.mTitledGroup.BackColor = System.Drawing.SystemColors.Window;
      this.mTitledGroup.Controls.Add(this.mChkLowLevel);
      this.mTitledGroup.Controls.Add(this.mLnkChangeHighVoltage);
      this.mTitledGroup.Controls.Add(this.mNumHighVoltage);
      this.mTitledGroup.Controls.Add(this.label2);
      this.mTitledGroup.Controls.Add(this.label4);
      this.mTitledGroup.Controls.Add(this.label3);
      this.mTitledGroup.Controls.Add(this.mNumLowVoltage);
      this.mTitledGroup.Controls.Add(this.label5);
      this.mTitledGroup.Controls.Add(this.mCbxBitrate);
      this.mTitledGroup.Controls.Add(this.label10);
      this.mTitledGroup.Controls.Add(this.label1);
      this.mTitledGroup.Controls.Add(this.mCbxChannels);
      this.mTitledGroup.Controls.Add(this.label13);
      this.mTitledGroup.Image = null;
      this.mTitledGroup.Name = "mTitledGroup";
      // 
      // mChkLowLevel
      // 
      resources.ApplyResources(this.mChkLowLevel, "mChkLowLevel");
      this.mChkLowLevel.Name = "mChkLowLevel";
      this.mChkLowLevel.UseVisualStyleBackColor = true;
      // 
      // mLnkChangeHighVoltage
      // 
      resources.ApplyResources(this.mLnkChangeHighVoltage, "mLnkChangeHighVoltage");
      this.mLnkChangeHighVoltage.ActiveLinkColor = System.Drawing.Color.Blue;
      this.mLnkChangeHighVoltage.Name = "mLnkChangeHighVoltage";
      this.mLnkChangeHighVoltage.TabStop = true;
      this.mLnkChangeHighVoltage.VisitedLinkColor = System.Drawing.Color.Blue;
      this.mLnkChangeHighVoltage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnMLnkChangeHighVoltageLinkClicked);
      // 
      // mNumHighVoltage
      // 
      resources.ApplyResources(this.mNumHighVoltage, "mNumHighVoltage");
      this.mNumHighVoltage.BackColor = System.Drawing.SystemColors.Window;
      this.mNumHighVoltage.DecimalPlaces = 1;
      this.mNumHighVoltage.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      this.mNumHighVoltage.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
      this.mNumHighVoltage.Name = "mNumHighVoltage";
      this.mNumHighVoltage.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // mNumLowVoltage
      // 
      resources.ApplyResources(this.mNumLowVoltage, "mNumLowVoltage");
      this.mNumLowVoltage.BackColor = System.Drawing.SystemColors.Window;
      this.mNumLowVoltage.DecimalPlaces = 1;
      this.mNumLowVoltage.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      this.mNumLowVoltage.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
      this.mNumLowVoltage.Name = "mNumLowVoltage";
      this.mNumLowVoltage.ReadOnly = true;
      // 
      // label5
      // 
      resources.ApplyResources(this.label5, "label5");
      this.label5.Name = "label5";
      // 
      // mCbxBitrate
      // 
      resources.ApplyResources(this.mCbxBitrate, "mCbxBitrate");
      this.mCbxBitrate.FormattingEnabled = true;
      this.mCbxBitrate.MaximumValue = ((long)(2000));
      this.mCbxBitrate.MinimumValue = ((long)(50));
      this.mCbxBitrate.Name = "mCbxBitrate";
      this.mCbxBitrate.TextChanged += new System.EventHandler(this.OnMCbxBitrateTextChanged);
      // 
      // label10
      // 
      resources.ApplyResources(this.label10, "label10");
      this.label10.Name = "label10";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // mCbxChannels
      // 
      resources.ApplyResources(this.mCbxChannels, "mCbxChannels");
      this.mCbxChannels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.mCbxChannels.FormattingEnabled = true;
      this.mCbxChannels.MaximumValue = ((long)(0));
      this.mCbxChannels.MinimumValue = ((long)(0));
      this.mCbxChannels.Name = "mCbxChannels";
      this.mCbxChannels.SelectedIndexChanged += new System.EventHandler(this.OnCbxChannelsSelectedIndexChanged);
      // 
      // label13
      // 
      resources.ApplyResources(this.label13, "label13");
      this.label13.Name = "label13";
      // 
      // SettingsPageChannelI2C
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.mTitledGroup);
      this.Name = "SettingsPageChannelI2C";
      this.mTitledGroup.ResumeLayout(false);
      this.mTitledGroup.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mNumHighVoltage)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mNumLowVoltage)).EndInit();
      this.ResumeLayout(false);

    }

    private Vector.Common.Forms.TitledGroup mTitledGroup;
    private ZenraRo.SensorConfigurator.Source.UI.UserControls.BetterComboBox mCbxChannels;
    private System.Windows.Forms.Label label13;
    private ZenraRo.SensorConfigurator.Source.UI.UserControls.BetterComboBox mCbxBitrate;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.LinkLabel mLnkChangeHighVoltage;
    private System.Windows.Forms.NumericUpDown mNumHighVoltage;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.NumericUpDown mNumLowVoltage;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.CheckBox mChkLowLevel;

    #endregion
  }
}
