/*
 * Shows a modal dialog that lists each CAN channel in the state monitor's application
 * configuration with its network name, and returns the channel the user picks. ConfigureNetwork
 * creates the dialog, calls Init to fill the combo box and then shows it. When the dialog loads,
 * the first entry is preselected. Clicking OK runs ValidateInput, which either stores the chosen
 * channel in Channel or shows an error icon and keeps the dialog open. Init has to run before
 * ShowDialog so that the list is already filled when the load handler selects its first item.
 */
using System.Collections.Generic;
using JaldaNex;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Resources;

namespace JaldaNex.StateMonitor.Controls.CAN
{
    using System.Windows.Forms;

    /// <summary>
    /// Dialog for asking network configuration.
    /// </summary>
    public class NetworkConfigurationDlg : Form
    {
        private System.ComponentModel.IContainer components;
        private Label label2;
        private ComboBox mComboBoxNetworks;
        private Button mButtonOK;
        private Button mButtonCancel;
        private ErrorProvider mErrorProvider;
        private Label mLabelImgChannel;
        private ToolTip mToolTip;

        /// <summary>
        /// Default ctor.
        /// </summary>
        public NetworkConfigurationDlg()
        {
            InitializeComponent();

            // Channel stays 0 until a selection passes validation; ConfigureNetwork reads it only
            // when the result is OK.
            Channel = 0;

            // The error icon sits steadily at the combo box's left edge instead of flashing.
            mErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            mErrorProvider.SetIconAlignment(mComboBoxNetworks, ErrorIconAlignment.MiddleLeft);

            Load += (o, s) =>
            {
                // Preselecting the first network lets OK succeed without any user action; with no
                // configured channels the index is -1, so validation fails with an error.
                mComboBoxNetworks.SelectedIndex = mComboBoxNetworks.Items.Count > 0 ? 0 : -1;
            };

            mButtonOK.Click += (o, s) =>
            {
                // The designer gives mButtonOK the result OK, so the form would close; resetting
                // it to None keeps the dialog open after a failed check.
                if (!ValidateInput())
                {
                    DialogResult = DialogResult.None;
                }
            };
        }

        /// <summary>
        /// Initializes the networks with CAN configured networks.
        /// </summary>
        internal void Init(IStateMonitor sm)
        {
            List<ChannelNetworkPresenter> l_Networks = new List<ChannelNetworkPresenter>();
            // Channels are numbered from 1. If GetChannels returns 3, channels 1, 2 and 3 are
            // listed; if it returns 0, the list stays empty. The upper bound is evaluated again on
            // each pass.
            for (int l_sys_ch = 1; l_sys_ch <= sm.Application.Configuration.GetChannels(BusType.busCAN); l_sys_ch++)
            {
                //! get network name of channel.
                string l_name = sm.Application.Configuration.GetNetworkName(new ApplicationChannel((uint)l_sys_ch, BusType.busCAN));
                // Each presenter keeps its channel number so that ValidateInput can read it back
                // from the selected item.
                l_Networks.Add(new ChannelNetworkPresenter((uint)l_sys_ch, l_name));
            }
            // Items are appended to any already present, so calling Init twice lists every channel
            // twice.
            mComboBoxNetworks.Items.AddRange(l_Networks.ToArray());
        }

        /// <summary>
        /// The configured channel
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public uint Channel
        {
            get;
            // Only ValidateInput writes this value.
            private set;
        }

        /// <summary>
        /// Validate dialog input.
        /// </summary>
        private bool ValidateInput()
        {
            // Clearing first removes an old error icon once a valid selection is made.
            mErrorProvider.SetError(mComboBoxNetworks, string.Empty);

            // The "as" cast yields null when nothing is selected.
            ChannelNetworkPresenter l_channelNetwork = mComboBoxNetworks.SelectedItem as ChannelNetworkPresenter;
            if (l_channelNetwork == null)
            {
                mErrorProvider.SetError(mComboBoxNetworks, "Please select a configured CAN channel!");
                return false;
            }
            // For a selected entry built for channel 2, Channel becomes 2.
            Channel = l_channelNetwork.Channel;

            DialogResult = DialogResult.OK;
            
            return true;
        }


        /// <summary>
        /// Return the channel according to sm configuration
        /// </summary>
        /// <param name="sm">state monitor instance</param>
        /// <param name="channel">selected channel as output</param>
        /// <returns>true if ok, false otherwise</returns>
        internal static bool ConfigureNetwork(IStateMonitor sm, out uint channel)
        {
            // The out value is 1 whenever the method returns false.
            channel = 1;

            NetworkConfigurationDlg l_Dlg = new NetworkConfigurationDlg();
            l_Dlg.Init(sm);
            // OK comes back only after ValidateInput succeeded; Cancel, Escape or closing the
            // window return another result.
            if (l_Dlg.ShowDialog() == DialogResult.OK)
            {
                channel = l_Dlg.Channel;
                return true;
            }

            return false;
        }

        /// <summary>
        /// see base
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the ErrorProvider and the ToolTip created in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts, sizes and positions come from the form's resources, and the AcceptButton and
        /// CancelButton settings make Enter act as OK and Escape as Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NetworkConfigurationDlg));
            label2 = new Label();
            mComboBoxNetworks = new ComboBox();
            mButtonOK = new Button();
            mButtonCancel = new Button();
            mErrorProvider = new ErrorProvider(components);
            mLabelImgChannel = new Label();
            mToolTip = new ToolTip(components);
            ((System.ComponentModel.ISupportInitialize)mErrorProvider).BeginInit();
            SuspendLayout();
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // mComboBoxNetworks
            // 
            mComboBoxNetworks.DropDownStyle = ComboBoxStyle.DropDownList;
            mComboBoxNetworks.FormattingEnabled = true;
            resources.ApplyResources(mComboBoxNetworks, "mComboBoxNetworks");
            mComboBoxNetworks.Name = "mComboBoxNetworks";
            // 
            // mButtonOK
            // 
            resources.ApplyResources(mButtonOK, "mButtonOK");
            mButtonOK.DialogResult = DialogResult.OK;
            mButtonOK.Name = "mButtonOK";
            mButtonOK.UseVisualStyleBackColor = true;
            // 
            // mButtonCancel
            // 
            resources.ApplyResources(mButtonCancel, "mButtonCancel");
            mButtonCancel.DialogResult = DialogResult.Cancel;
            mButtonCancel.Name = "mButtonCancel";
            mButtonCancel.UseVisualStyleBackColor = true;
            // 
            // mErrorProvider
            // 
            mErrorProvider.ContainerControl = this;
            // 
            // mLabelImgChannel
            // 
            resources.ApplyResources(mLabelImgChannel, "mLabelImgChannel");
            mLabelImgChannel.Name = "mLabelImgChannel";
            mToolTip.SetToolTip(mLabelImgChannel, resources.GetString("mLabelImgChannel.ToolTip"));
            // 
            // NetworkConfigurationDlg
            // 
            AcceptButton = mButtonOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = mButtonCancel;
            Controls.Add(mLabelImgChannel);
            Controls.Add(mButtonOK);
            Controls.Add(mButtonCancel);
            Controls.Add(mComboBoxNetworks);
            Controls.Add(label2);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NetworkConfigurationDlg";
            ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)mErrorProvider).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
