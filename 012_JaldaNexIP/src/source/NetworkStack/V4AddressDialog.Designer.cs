using System;
using System.Windows.Forms;
using JaldaNex.IP.NetworkStack;

namespace JaldaNex.IP.source.NetworkStack
{
  public partial class V4AddressDialog : System.Windows.Forms.Form
  {
    private JaldaNex.IP.NetworkStack.NetworkStackAddress mIPv4Address;
    public JaldaNex.IP.NetworkStack.NetworkStackAddress IPv4Address
    {
      get { return this.mIPv4Address; }
      set { this.mIPv4Address = value; }
    }

    System.ComponentModel.IContainer components;

    public V4AddressDialog(NetworkStackConfiguration stackConfig, NetworkStackChannelConfiguration channelConfig)
    {
      this.mIPv4Address = new JaldaNex.IP.NetworkStack.NetworkStackAddress(stackConfig, channelConfig);
      this.InitializeComponent();
    }

    #region Event handling methodes
    private void Help_btn_Click(object sender, System.EventArgs e)
    {
      NetworkStackDialog.ShowHelp(260);
    }

    /// <summary>
    /// Validates the IP address and the subnet mask and checks 
    /// if a subnet address collision occures
    /// </summary>
    private void mIPv4Address_txt_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      Address collidingAddr = null;
      string collidingName = null;

      try
      {
        this.mIPv4Address.AddressText = this.mIPv4Address_txt.Text;
      }
      catch (Exception)
      {
        mInfoProvider.SetError(this.mIPv4Address_txt, "");
        mErrorProvider.SetError(this.mIPv4Address_txt, JaldaNex.IP.Properties.Resources.AddressExpectIPv4);
        e.Cancel = true;
        
        return;
      }
      if (this.mIPv4Address.Address.MaskBitCount == 0)
      {
        if (this.mIPv4Address.Address.Data[0] < 128)
        {
          this.mIPv4Address.Address.MaskBitCount = 8;
        }
        else if (this.mIPv4Address.Address.Data[0] > 127 &&
          this.mIPv4Address.Address.Data[0] < 192)
        {
          this.mIPv4Address.Address.MaskBitCount = 16;
        }
        else if (this.mIPv4Address.Address.Data[0] > 191 &&
          this.mIPv4Address.Address.Data[0] < 224)
        {
          this.mIPv4Address.Address.MaskBitCount = 24;
        }
        this.mIPv4Netmask_txt.Text = this.mIPv4Address.AddressMask;
      }
      NetworkStackDialog.CheckAndShowAddressUsage(this.mIPv4Address.Address, this.mInfoProvider, mIPv4Address_txt);

      /* check for subnetaddress colisions */
      if (this.mIPv4Address.StackConfiguration.SubnetAlreadyInUse(this.mIPv4Address.Address,
                                                                    this.mIPv4Address.ChannelConfiguration, ref collidingAddr, ref collidingName))
      {
        this.mInfoProvider.SetIconAlignment(this.mIPv4Address_txt, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
        this.mInfoProvider.SetError(this.mIPv4Address_txt, String.Format(Properties.Resources.SubnetAlreadyInUse,
          collidingAddr.ToString(), collidingName));
      }

    }
    private void mIPv4Address_txt_Validated(object sender, System.EventArgs e)
    {
      mErrorProvider.SetError(this.mIPv4Address_txt, string.Empty);
    }

    private void mIPv4Netmask_txt_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      try
      {
        this.mIPv4Address.AddressMask = this.mIPv4Netmask_txt.Text;
      }
      catch (Exception)
      {
        mErrorProvider.SetError(this.mIPv4Netmask_txt, JaldaNex.IP.Properties.Resources.AddressExpectNetmask);
        e.Cancel = true;

        return;
      }
      this.mIPv4Address_txt_Validating(this.mIPv4Address_txt, e);
    }
    private void mIPv4Netmask_txt_Validated(object sender, System.EventArgs e)
    {
      mErrorProvider.SetError(this.mIPv4Netmask_txt, string.Empty);
    }

    private void V4AddressDialog_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      if (this.DialogResult == System.Windows.Forms.DialogResult.OK &&
          !this.ValidateChildren())
      {
        System.Windows.Forms.MessageBox.Show(JaldaNex.IP.Properties.Resources.InvalidDialogInput);
        e.Cancel = true;
      }
    }

    #endregion

    #region Auto-generated code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(V4AddressDialog));
      this.mOkButton = new System.Windows.Forms.Button();
      this.mCancelButton = new System.Windows.Forms.Button();
      this.mHelpButton = new System.Windows.Forms.Button();
      this.mIPv4Address_txt = new System.Windows.Forms.TextBox();
      this.mIPv4Netmask_txt = new System.Windows.Forms.TextBox();
      this.mIPv4Address_lbl = new System.Windows.Forms.Label();
      this.mIPv4Netmask_lbl = new System.Windows.Forms.Label();
      this.mErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
      this.mInfoProvider = new System.Windows.Forms.ErrorProvider(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mInfoProvider)).BeginInit();
      this.SuspendLayout();
      // 
      // mOkButton
      // 
      resources.ApplyResources(this.mOkButton, "mOkButton");
      this.mOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.mOkButton.Name = "mOkButton";
      this.mOkButton.UseVisualStyleBackColor = true;
      // 
      // mCancelButton
      // 
      resources.ApplyResources(this.mCancelButton, "mCancelButton");
      this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.mCancelButton.Name = "mCancelButton";
      this.mCancelButton.UseVisualStyleBackColor = true;
      // 
      // mHelpButton
      // 
      resources.ApplyResources(this.mHelpButton, "mHelpButton");
      this.mHelpButton.Name = "mHelpButton";
      this.mHelpButton.UseVisualStyleBackColor = true;
      this.mHelpButton.Click += new System.EventHandler(this.Help_btn_Click);
      // 
      // mIPv4Address_txt
      // 
      this.mInfoProvider.SetIconAlignment(this.mIPv4Address_txt, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mIPv4Address_txt.IconAlignment"))));
      this.mErrorProvider.SetIconAlignment(this.mIPv4Address_txt, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mIPv4Address_txt.IconAlignment1"))));
      resources.ApplyResources(this.mIPv4Address_txt, "mIPv4Address_txt");
      this.mIPv4Address_txt.Name = "mIPv4Address_txt";
      this.mIPv4Address_txt.Validating += new System.ComponentModel.CancelEventHandler(this.mIPv4Address_txt_Validating);
      this.mIPv4Address_txt.Validated += new System.EventHandler(this.mIPv4Address_txt_Validated);
      // 
      // mIPv4Netmask_txt
      // 
      this.mInfoProvider.SetIconAlignment(this.mIPv4Netmask_txt, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mIPv4Netmask_txt.IconAlignment"))));
      this.mErrorProvider.SetIconAlignment(this.mIPv4Netmask_txt, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mIPv4Netmask_txt.IconAlignment1"))));
      resources.ApplyResources(this.mIPv4Netmask_txt, "mIPv4Netmask_txt");
      this.mIPv4Netmask_txt.Name = "mIPv4Netmask_txt";
      this.mIPv4Netmask_txt.Validating += new System.ComponentModel.CancelEventHandler(this.mIPv4Netmask_txt_Validating);
      this.mIPv4Netmask_txt.Validated += new System.EventHandler(this.mIPv4Netmask_txt_Validated);
      // 
      // mIPv4Address_lbl
      // 
      resources.ApplyResources(this.mIPv4Address_lbl, "mIPv4Address_lbl");
      this.mIPv4Address_lbl.Name = "mIPv4Address_lbl";
      // 
      // mIPv4Netmask_lbl
      // 
      resources.ApplyResources(this.mIPv4Netmask_lbl, "mIPv4Netmask_lbl");
      this.mIPv4Netmask_lbl.Name = "mIPv4Netmask_lbl";
      // 
      // mErrorProvider
      // 
      this.mErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
      this.mErrorProvider.ContainerControl = this;
      resources.ApplyResources(this.mErrorProvider, "mErrorProvider");
      // 
      // mInfoProvider
      // 
      this.mInfoProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
      this.mInfoProvider.ContainerControl = this;
      resources.ApplyResources(this.mInfoProvider, "mInfoProvider");
      // 
      // V4AddressDialog
      // 
      this.AcceptButton = this.mOkButton;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
      this.CancelButton = this.mCancelButton;
      this.Controls.Add(this.mIPv4Netmask_lbl);
      this.Controls.Add(this.mIPv4Address_lbl);
      this.Controls.Add(this.mIPv4Netmask_txt);
      this.Controls.Add(this.mIPv4Address_txt);
      this.Controls.Add(this.mHelpButton);
      this.Controls.Add(this.mCancelButton);
      this.Controls.Add(this.mOkButton);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "V4AddressDialog";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.V4AddressDialog_FormClosing);
      ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mInfoProvider)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    private System.Windows.Forms.Button mOkButton;
    private System.Windows.Forms.Button mCancelButton;
    private System.Windows.Forms.Button mHelpButton;
    private System.Windows.Forms.TextBox mIPv4Address_txt;
    private System.Windows.Forms.TextBox mIPv4Netmask_txt;
    private System.Windows.Forms.Label mIPv4Address_lbl;
    private System.Windows.Forms.Label mIPv4Netmask_lbl;
    private System.Windows.Forms.ErrorProvider mErrorProvider;
    private System.Windows.Forms.ErrorProvider mInfoProvider;
  }
}
