using System;
using System.Windows.Forms;
using JaldaNex.IP.NetworkStack;

namespace JaldaNex.IP.source.NetworkStack
{
  public partial class V6AddressDialog : System.Windows.Forms.Form
  {
    private JaldaNex.IP.NetworkStack.NetworkStackAddress mAddress;
    public JaldaNex.IP.NetworkStack.NetworkStackAddress Address
    {
      get { return this.mAddress; }
      set { this.mAddress = value; }
    }

    System.ComponentModel.IContainer components;

    public V6AddressDialog(NetworkStackConfiguration stackConfig, NetworkStackChannelConfiguration channelConfig)
    {
      this.mAddress = new JaldaNex.IP.NetworkStack.NetworkStackAddress(stackConfig, channelConfig);
      this.InitializeComponent();
    }

    #region Event handling methodes
    private void mIPv6Address_text_Validated(object sender, System.EventArgs e)
    {
      mErrorProvider.SetError(this.mIPv6Address_text, string.Empty);
    }

    /// <summary>
    /// Validates the IPv6 address and checks 
    /// if a subnet address collision occures
    /// </summary>
    private void mIPv6Address_text_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      Address collidingAddr = null;
      string collidingName = null;

      try
      {
        this.mAddress.Address6Text = this.mIPv6Address_text.Text;
      }
      catch (Exception)
      {
        mInfoProvider.SetError(this.mIPv6Address_text, "");
        mErrorProvider.SetError(this.mIPv6Address_text, JaldaNex.IP.Properties.Resources.AddressExpectIPv6);
        e.Cancel = true;

        return;
      }

      // if no mask is given, set a default mask
      if (this.mAddress.Address.MaskBitCount == 0)
      {
        this.mAddress.Address.MaskBitCount = 64;
        this.mPrefix_text.Text = this.mAddress.Prefix;
      }

      NetworkStackDialog.CheckAndShowAddressUsage(this.mAddress.Address, this.mInfoProvider, sender as Control);

      // check for subnetaddress colisions
      if (this.mAddress.StackConfiguration.SubnetAlreadyInUse(this.mAddress.Address,
                                                              this.mAddress.ChannelConfiguration, ref collidingAddr, ref collidingName))
      {
        this.mInfoProvider.SetIconAlignment(this.mIPv6Address_text, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
        this.mInfoProvider.SetError(this.mIPv6Address_text, string.Format(JaldaNex.IP.Properties.Resources.SubnetAlreadyInUse,
          collidingAddr.ToString(), collidingName));
      }
    }
    private void mPrefix_text_Validated(object sender, System.EventArgs e)
    {
      mErrorProvider.SetError(this.mPrefix_text, string.Empty);
    }
    private void mPrefix_text_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      try
      {
        this.mAddress.Prefix = this.mPrefix_text.Text;
      }
      catch (Exception)
      {
        mErrorProvider.SetError(this.mPrefix_text, JaldaNex.IP.Properties.Resources.AddressExpectPrefix);
        e.Cancel = true;

        return;
      }
      this.mIPv6Address_text_Validating(sender, e);
    }

    private void V6AddressDialog_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      if (this.DialogResult == System.Windows.Forms.DialogResult.OK &&
          !this.ValidateChildren())
      {
        System.Windows.Forms.MessageBox.Show(JaldaNex.IP.Properties.Resources.InvalidDialogInput);
        e.Cancel = true;
      }
    }

    private void mHelp_btn_Click(object sender, EventArgs e)
    {
      NetworkStackDialog.ShowHelp(260);
    }
    #endregion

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

    #region Auto-generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(V6AddressDialog));
      this.mOK_btn = new System.Windows.Forms.Button();
      this.mCancel_btn = new System.Windows.Forms.Button();
      this.mHelp_btn = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.mIPv6Address_text = new System.Windows.Forms.TextBox();
      this.mPrefix_text = new System.Windows.Forms.TextBox();
      this.mErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
      this.mInfoProvider = new System.Windows.Forms.ErrorProvider(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mInfoProvider)).BeginInit();
      this.SuspendLayout();
      // 
      // mOK_btn
      // 
      resources.ApplyResources(this.mOK_btn, "mOK_btn");
      this.mOK_btn.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.mOK_btn.Name = "mOK_btn";
      this.mOK_btn.UseVisualStyleBackColor = true;
      // 
      // mCancel_btn
      // 
      resources.ApplyResources(this.mCancel_btn, "mCancel_btn");
      this.mCancel_btn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.mCancel_btn.Name = "mCancel_btn";
      this.mCancel_btn.UseVisualStyleBackColor = true;
      // 
      // mHelp_btn
      // 
      resources.ApplyResources(this.mHelp_btn, "mHelp_btn");
      this.mHelp_btn.Name = "mHelp_btn";
      this.mHelp_btn.UseVisualStyleBackColor = true;
      this.mHelp_btn.Click += new System.EventHandler(this.mHelp_btn_Click);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // mIPv6Address_text
      // 
      this.mInfoProvider.SetIconAlignment(this.mIPv6Address_text, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mIPv6Address_text.IconAlignment"))));
      this.mErrorProvider.SetIconAlignment(this.mIPv6Address_text, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mIPv6Address_text.IconAlignment1"))));
      resources.ApplyResources(this.mIPv6Address_text, "mIPv6Address_text");
      this.mIPv6Address_text.Name = "mIPv6Address_text";
      this.mIPv6Address_text.Validating += new System.ComponentModel.CancelEventHandler(this.mIPv6Address_text_Validating);
      this.mIPv6Address_text.Validated += new System.EventHandler(this.mIPv6Address_text_Validated);
      // 
      // mPrefix_text
      // 
      this.mInfoProvider.SetIconAlignment(this.mPrefix_text, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mPrefix_text.IconAlignment"))));
      this.mErrorProvider.SetIconAlignment(this.mPrefix_text, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mPrefix_text.IconAlignment1"))));
      resources.ApplyResources(this.mPrefix_text, "mPrefix_text");
      this.mPrefix_text.Name = "mPrefix_text";
      this.mPrefix_text.Validating += new System.ComponentModel.CancelEventHandler(this.mPrefix_text_Validating);
      this.mPrefix_text.Validated += new System.EventHandler(this.mPrefix_text_Validated);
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
      // V6AddressDialog
      // 
      this.AcceptButton = this.mOK_btn;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
      this.CancelButton = this.mCancel_btn;
      this.Controls.Add(this.mPrefix_text);
      this.Controls.Add(this.mIPv6Address_text);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.mHelp_btn);
      this.Controls.Add(this.mCancel_btn);
      this.Controls.Add(this.mOK_btn);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "V6AddressDialog";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.V6AddressDialog_FormClosing);
      ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mInfoProvider)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    private System.Windows.Forms.Button mOK_btn;
    private System.Windows.Forms.Button mCancel_btn;
    private System.Windows.Forms.Button mHelp_btn;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox mIPv6Address_text;
    private System.Windows.Forms.TextBox mPrefix_text;
    private System.Windows.Forms.ErrorProvider mErrorProvider;
    private System.Windows.Forms.ErrorProvider mInfoProvider;
  }
}
