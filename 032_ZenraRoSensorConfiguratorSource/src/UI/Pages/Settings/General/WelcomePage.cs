/*
 * Builds a start page with one link per sensor bus type plus a preset link, and turns a click on a
 * link into a request to the navigator service to add a channel. The constructor hides each bus
 * link whose license flag is off, so only licensed bus types can be clicked. The preset link is
 * not tied to any license flag. All links share one click handler, which tells them apart by
 * comparing the sender with each field.
 */
namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.General
{
    using System.Windows.Forms;
    using JaldaNex.Sensor.Interfaces;
    using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;
    using ZenraRo.SensorConfigurator.Source.UI.UserControls.Navigator.Support;
    using ZenraRo.SensorConfigurator.Source.Common;

    internal class WelcomePage : SettingsPageBase
    {
        #region Fields

        /// <summary>
        /// Receives every add-channel request made from this page. It is set once in the
        /// constructor.
        /// </summary>
        private readonly INavigatorService mService;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label mLblText;

        private System.Windows.Forms.LinkLabel mLnkPsi5;

        private System.Windows.Forms.LinkLabel mLnkSent;

        private System.Windows.Forms.LinkLabel mLnkI2c;

        private System.Windows.Forms.LinkLabel mLnkSpi;

        private System.Windows.Forms.LinkLabel mLnkUart;

        private System.Windows.Forms.LinkLabel mLnkLvds;

        private System.Windows.Forms.TableLayoutPanel mTableMain;

        private System.Windows.Forms.TableLayoutPanel mTableInner;

        private System.Windows.Forms.LinkLabel mLnkRs485;

        private System.Windows.Forms.LinkLabel mLnkPreset;

        private System.Windows.Forms.Label label1;

        #endregion Fields

        #region Constructors and Destructors

        public WelcomePage(INavigatorService service)
            : base()
        {
            // Must run first: it creates the link fields, and the visibility lines below would
            // dereference null without it.
            this.InitializeComponent();

            this.mService = service;
            // Visibility follows the license flags as read once at construction. It is not updated
            // later, since RefreshGuiSettings does nothing.
            this.mLnkSent.Visible = LicenseManager.Instance.IsSentAvailable;
            this.mLnkPsi5.Visible = LicenseManager.Instance.IsPsi5Available;
            this.mLnkI2c.Visible = LicenseManager.Instance.IsI2CAvailable;
            this.mLnkLvds.Visible = LicenseManager.Instance.IsLvdsAvailable;
            this.mLnkRs485.Visible = LicenseManager.Instance.IsRs485Available;
            this.mLnkSpi.Visible = LicenseManager.Instance.IsSpiAvailable;
            this.mLnkUart.Visible = LicenseManager.Instance.IsUartAvailable;
        }

        #endregion

        #region Methods

        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on a managed dispose call. The base class
            // then handles the rest of the control teardown.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelcomePage));
            this.mLblText = new System.Windows.Forms.Label();
            this.mLnkPsi5 = new System.Windows.Forms.LinkLabel();
            this.mLnkSent = new System.Windows.Forms.LinkLabel();
            this.mLnkI2c = new System.Windows.Forms.LinkLabel();
            this.mLnkSpi = new System.Windows.Forms.LinkLabel();
            this.mLnkUart = new System.Windows.Forms.LinkLabel();
            this.mLnkLvds = new System.Windows.Forms.LinkLabel();
            this.mTableMain = new System.Windows.Forms.TableLayoutPanel();
            this.mTableInner = new System.Windows.Forms.TableLayoutPanel();
            this.mLnkPreset = new System.Windows.Forms.LinkLabel();
            this.mLnkRs485 = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.mTableMain.SuspendLayout();
            this.mTableInner.SuspendLayout();
            this.SuspendLayout();
            // 
            // mLblText
            // 
            resources.ApplyResources(this.mLblText, "mLblText");
            this.mLblText.Name = "mLblText";
            // 
            // mLnkPsi5
            // 
            this.mLnkPsi5.ActiveLinkColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.mLnkPsi5, "mLnkPsi5");
            this.mLnkPsi5.Name = "mLnkPsi5";
            this.mLnkPsi5.TabStop = true;
            this.mLnkPsi5.VisitedLinkColor = System.Drawing.Color.Blue;
            this.mLnkPsi5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
            // 
            // mLnkSent
            // 
            this.mLnkSent.ActiveLinkColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.mLnkSent, "mLnkSent");
            this.mLnkSent.Name = "mLnkSent";
            this.mLnkSent.TabStop = true;
            this.mLnkSent.VisitedLinkColor = System.Drawing.Color.Blue;
            this.mLnkSent.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
            // 
            // mLnkI2c
            // 
            this.mLnkI2c.ActiveLinkColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.mLnkI2c, "mLnkI2c");
            this.mLnkI2c.Name = "mLnkI2c";
            this.mLnkI2c.TabStop = true;
            this.mLnkI2c.VisitedLinkColor = System.Drawing.Color.Blue;
            this.mLnkI2c.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
            // 
            // mLnkSpi
            // 
            this.mLnkSpi.ActiveLinkColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.mLnkSpi, "mLnkSpi");
            this.mLnkSpi.Name = "mLnkSpi";
            this.mLnkSpi.TabStop = true;
            this.mLnkSpi.VisitedLinkColor = System.Drawing.Color.Blue;
            this.mLnkSpi.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
            // 
            // mLnkUart
            // 
            this.mLnkUart.ActiveLinkColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.mLnkUart, "mLnkUart");
            this.mLnkUart.Name = "mLnkUart";
            this.mLnkUart.TabStop = true;
            this.mLnkUart.VisitedLinkColor = System.Drawing.Color.Blue;
            this.mLnkUart.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
            // 
            // mLnkLvds
            // 
            this.mLnkLvds.ActiveLinkColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.mLnkLvds, "mLnkLvds");
            this.mLnkLvds.Name = "mLnkLvds";
            this.mLnkLvds.TabStop = true;
            this.mLnkLvds.VisitedLinkColor = System.Drawing.Color.Blue;
            this.mLnkLvds.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
            // 
            // mTableMain
            // 
            resources.ApplyResources(this.mTableMain, "mTableMain");
            this.mTableMain.Controls.Add(this.mTableInner, 0, 2);
            this.mTableMain.Controls.Add(this.mLblText, 0, 1);
            this.mTableMain.Name = "mTableMain";
            // 
            // mTableInner
            // 
            resources.ApplyResources(this.mTableInner, "mTableInner");
            this.mTableInner.Controls.Add(this.mLnkPreset, 8, 0);
            this.mTableInner.Controls.Add(this.mLnkLvds, 6, 0);
            this.mTableInner.Controls.Add(this.mLnkUart, 5, 0);
            this.mTableInner.Controls.Add(this.mLnkSpi, 4, 0);
            this.mTableInner.Controls.Add(this.mLnkI2c, 3, 0);
            this.mTableInner.Controls.Add(this.mLnkSent, 2, 0);
            this.mTableInner.Controls.Add(this.mLnkPsi5, 1, 0);
            this.mTableInner.Controls.Add(this.mLnkRs485, 7, 0);
            this.mTableInner.Controls.Add(this.label1, 8, 0);
            this.mTableInner.Name = "mTableInner";
            // 
            // mLnkPreset
            // 
            this.mLnkPreset.ActiveLinkColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.mLnkPreset, "mLnkPreset");
            this.mLnkPreset.Name = "mLnkPreset";
            this.mLnkPreset.TabStop = true;
            this.mLnkPreset.VisitedLinkColor = System.Drawing.Color.Blue;
            this.mLnkPreset.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
            // 
            // mLnkRs485
            // 
            this.mLnkRs485.ActiveLinkColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.mLnkRs485, "mLnkRs485");
            this.mLnkRs485.Name = "mLnkRs485";
            this.mLnkRs485.TabStop = true;
            this.mLnkRs485.VisitedLinkColor = System.Drawing.Color.Blue;
            this.mLnkRs485.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // WelcomePage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.mTableMain);
            this.Name = "WelcomePage";
            this.mTableMain.ResumeLayout(false);
            this.mTableInner.ResumeLayout(false);
            this.mTableInner.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Each test compares the sender by reference with one link field. The fields are distinct
        /// objects, so at most one branch runs per click. Example: clicking the SENT link calls
        /// AddChannel with SensorTypes.Sent.
        /// </summary>
        private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (sender == this.mLnkPsi5)
            {
                this.mService.AddChannel(SensorTypes.PSI5);
            }

            if (sender == this.mLnkSent)
            {
                this.mService.AddChannel(SensorTypes.Sent);
            }

            if (sender == this.mLnkSpi)
            {
                this.mService.AddChannel(SensorTypes.Spi);
            }

            if (sender == this.mLnkI2c)
            {
                this.mService.AddChannel(SensorTypes.I2C);
            }

            if (sender == this.mLnkUart)
            {
                this.mService.AddChannel(SensorTypes.Uart);
            }

            if (sender == this.mLnkLvds)
            {
                this.mService.AddChannel(SensorTypes.Lvds);
            }

            if (sender == this.mLnkRs485)
            {
                this.mService.AddChannel(SensorTypes.Rs485);
            }

            // The preset link passes no sensor type and asks the service for a preset-based
            // channel instead.
            if (sender == this.mLnkPreset)
            {
                this.mService.AddChannelFromPresetRequested();
            }
        }

        /// <summary>
        /// No control on this page is bound to configuration data, so there is nothing to refresh.
        /// </summary>
        public override void RefreshGuiSettings()
        {
        }

        #endregion
    }
}
