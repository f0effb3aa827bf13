/*
 * Modal dialog that builds one new VlanConfiguration for a channel chosen from the channels not
 * configured by database. The constructor filters the channels, preselects the first channel and
 * the lowest free VLAN ID on it, and only then marks the form initialized. Validating handlers
 * parse the ID and priority into mVlan and flag failures on the error provider, and Validated
 * handlers clear them. Closing with OK revalidates every child and refuses to close on failure,
 * after which callers read the result from Vlan.
 */
using System;
using System.Windows.Forms;
using JaldaNex.IP.Properties;
using Vector.CommonUtilities;
using System.Collections.Generic;
using DevExpress.XtraEditors;

namespace JaldaNex.IP.NetworkStack
{
	public class AddVlanDialog : System.Windows.Forms.Form
	{
		private readonly ushort kMinAllowedVlanId = 1;
		/// <summary>
		/// 2^12 - 2 = 4094, so accepted IDs run from 1 to 4094.
		/// </summary>
		private readonly ushort kMaxAllowedVlanId = Convert.ToUInt16(Math.Pow(2, 12) -2);

		/// <summary>
		/// Same list that backs the channel combo box, so a combo index maps directly onto it.
		/// </summary>
		private List<NetworkStackChannelConfiguration> mChannels;
		private VlanConfiguration mVlan;
		#region NonPublic Fields

		/// <summary>
		/// Stays false while the constructor sets up the controls, so channel changes made there do
		/// not trigger revalidation.
		/// </summary>
		private bool mIsInitialized = false;
		#endregion

		#region NonPublic Methods

		private void mVlanId_txt_Validated(object sender, EventArgs e)
		{
			AddVlan_errorProvider.SetError(mVlanId_txt, string.Empty);
		}

		private void mVlanId_txt_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				int newId;
				// Accepts "0x1F" (base 16 parse allows the prefix), "1Fh" (every trailing h is
				// trimmed first) or decimal; both hex forms give 31, and the box is rewritten to
				// "31" once the range check passes.
				if (mVlanId_txt.Text.StartsWith("0x"))
					newId = Convert.ToInt32(mVlanId_txt.Text, 16);
				else if (mVlanId_txt.Text.EndsWith("h"))
				{
					mVlanId_txt.Text = mVlanId_txt.Text.TrimEnd('h');
					newId = Convert.ToInt32(mVlanId_txt.Text, 16);
				}
					
				else
					newId = Convert.ToInt32(mVlanId_txt.Text, 10);

				if ((newId < kMinAllowedVlanId) || (newId > kMaxAllowedVlanId)) 
				{ 
					// Caught just below, so the user sees the resource message, not this text.
					throw new System.ArgumentOutOfRangeException("Vlan Identifier", newId, "VLAN ID is expected to be between " + kMinAllowedVlanId + " and " + kMaxAllowedVlanId); 
				}

				mVlanId_txt.Text = newId.ToString();
				mVlan.Identifier = newId;
			}
			catch (Exception)
			{
				AddVlan_errorProvider.SetError(mVlanId_txt, Resources.VlanIdError);
				// The form uses EnableAllowFocusChange, so cancelling keeps the error icon but
				// still lets focus leave; the failure comes back through ValidateChildren when
				// closing.
				e.Cancel = true;
				return;
			}
			
			// Reached only after a successful parse; checks against the VLANs of the currently
			// selected channel only.
			if (IsVlanAlreadyAsigned(mVlan.Identifier))
			{
				AddVlan_errorProvider.SetError(mVlanId_txt, Resources.VlanAlreadyAssigned);
				e.Cancel = true;
			}
		}

		private void mVlanPrio_txt_Validated(object sender, EventArgs e)
		{
			AddVlan_errorProvider.SetError(mVlanPrio_txt, string.Empty);
		}

		private void mVlanPrio_txt_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// Parsed as decimal from the selected entry of the drop-down list.
				mVlan.Priority = Convert.ToInt32(mVlanPrio_txt.Text);
			}
			catch (Exception)
			{
				AddVlan_errorProvider.SetError(mVlanPrio_txt, Resources.VlanPrioError);
				e.Cancel = true;
			}
		}
		

		/// <summary>
		/// Cancel dialog window if any input validation failed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AddVlanDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only the OK path is checked; Cancel closes without validation.
			if (DialogResult == DialogResult.OK)
			{
				if (!this.ValidateChildren())
				{
					MessageBox.Show(Resources.InvalidDialogInput);
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// When selecting a new channel, update binding source.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mChannel_txt_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Setting the data source or index in the constructor fires this handler, which is why
			// mVlan must exist before then.
			mVlan.ParentChannel = mChannels[mChannel_txt.SelectedIndex];
			if (mIsInitialized)
			{
				/* The user has changed the Channel, the input may now conflict with said channel.
				 * Only perform revalidation when window is completely loaded, not during initialization.
				 **/ 
				this.ValidateChildren();
			}
		}

		/// <summary>
		/// Scans only the channel equal to the current parent; returns false when the parent is not
		/// in mChannels.
		/// </summary>
		private bool IsVlanAlreadyAsigned(int id)
		{
			foreach (NetworkStackChannelConfiguration configuredChannel in mChannels)
			{
				if (configuredChannel == mVlan.ParentChannel)
				{
					foreach (VlanConfiguration vlan in configuredChannel.Vlans)
					{
						if (vlan.Identifier == id)
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		private void mHelp_Btn_Click(object sender, EventArgs e)
		{
			NetworkStackDialog.ShowHelp(261u);
		}

		#endregion 

		#region Properties

		/// <summary>
		/// The same instance the handlers edited; meaningful once the dialog has closed with OK.
		/// </summary>
		public VlanConfiguration Vlan
		{
			get { return mVlan; }
		}
		#endregion 

		#region Constructor & Destructor

		/// <summary>
		/// Initializes a new instance of the AddVlanDialog class.
		/// </summary>
		public AddVlanDialog(List<NetworkStackChannelConfiguration> channels)
		{
			InitializeComponent();
			//Copy all IP channels, that are not database based.
			mChannels = new List<NetworkStackChannelConfiguration>();
			foreach (NetworkStackChannelConfiguration channel in channels)
			{
				if (!channel.ConfiguredByDatabase)
				{
					mChannels.Add(channel);
				}
			}
			// Built before DataSource is assigned because the selection handler writes to it; the
			// selection handler then sets the actual parent.
			mVlan = new VlanConfiguration(channels[0].ApplicationChannel);
			mChannel_txt.DataSource = mChannels;			
			mChannel_txt.DisplayMember = this.Name;
			mChannel_txt.SelectedIndex = 0;
			mVlanPrio_txt.SelectedIndex = 0;

			// If the selected channel already has VLANs 1, 2 and 4, this settles on 3.
			int currentVlanIdValue = 1;
			while (IsVlanAlreadyAsigned(currentVlanIdValue))
			{
				currentVlanIdValue++;
			}

			mVlanId_txt.Text = currentVlanIdValue.ToString();

			mIsInitialized = true;
			this.Validate();
		}
		#endregion 
 
		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		private System.ComponentModel.IContainer components;


		/// <summary>
		///  Required method for Designer support - do not modify
		///  the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddVlanDialog));
			this.mOK_Btn = new System.Windows.Forms.Button();
			this.mCancel_Btn = new System.Windows.Forms.Button();
			this.mHelp_Btn = new System.Windows.Forms.Button();
			this.mChannel_txt = new System.Windows.Forms.ComboBox();
			this.Channel_lbl = new System.Windows.Forms.Label();
			this.VlanId_lbl = new System.Windows.Forms.Label();
			this.VlanPrio_lbl = new System.Windows.Forms.Label();
			this.mVlanPrio_txt = new System.Windows.Forms.ComboBox();
			this.AddVlan_errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.mVlanId_txt = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.AddVlan_errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// mOK_Btn
			// 
			resources.ApplyResources(this.mOK_Btn, "mOK_Btn");
			this.mOK_Btn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mOK_Btn.Name = "mOK_Btn";
			this.mOK_Btn.UseVisualStyleBackColor = true;
			// 
			// mCancel_Btn
			// 
			resources.ApplyResources(this.mCancel_Btn, "mCancel_Btn");
			this.mCancel_Btn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mCancel_Btn.Name = "mCancel_Btn";
			this.mCancel_Btn.UseVisualStyleBackColor = true;
			// 
			// mHelp_Btn
			// 
			resources.ApplyResources(this.mHelp_Btn, "mHelp_Btn");
			this.mHelp_Btn.Name = "mHelp_Btn";
			this.mHelp_Btn.UseVisualStyleBackColor = true;
			this.mHelp_Btn.Click += new System.EventHandler(this.mHelp_Btn_Click);
			// 
			// mChannel_txt
			// 
			this.mChannel_txt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mChannel_txt.FormattingEnabled = true;
			this.AddVlan_errorProvider.SetIconAlignment(this.mChannel_txt, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mChannel_txt.IconAlignment"))));
			resources.ApplyResources(this.mChannel_txt, "mChannel_txt");
			this.mChannel_txt.Name = "mChannel_txt";
			this.mChannel_txt.SelectedIndexChanged += new System.EventHandler(this.mChannel_txt_SelectedIndexChanged);
			// 
			// Channel_lbl
			// 
			resources.ApplyResources(this.Channel_lbl, "Channel_lbl");
			this.Channel_lbl.Name = "Channel_lbl";
			// 
			// VlanId_lbl
			// 
			resources.ApplyResources(this.VlanId_lbl, "VlanId_lbl");
			this.VlanId_lbl.Name = "VlanId_lbl";
			// 
			// VlanPrio_lbl
			// 
			resources.ApplyResources(this.VlanPrio_lbl, "VlanPrio_lbl");
			this.VlanPrio_lbl.Name = "VlanPrio_lbl";
			// 
			// mVlanPrio_txt
			// 
			this.mVlanPrio_txt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mVlanPrio_txt.FormattingEnabled = true;
			this.AddVlan_errorProvider.SetIconAlignment(this.mVlanPrio_txt, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mVlanPrio_txt.IconAlignment"))));
			this.mVlanPrio_txt.Items.AddRange(new object[] {
            resources.GetString("mVlanPrio_txt.Items"),
            resources.GetString("mVlanPrio_txt.Items1"),
            resources.GetString("mVlanPrio_txt.Items2"),
            resources.GetString("mVlanPrio_txt.Items3"),
            resources.GetString("mVlanPrio_txt.Items4"),
            resources.GetString("mVlanPrio_txt.Items5"),
            resources.GetString("mVlanPrio_txt.Items6"),
            resources.GetString("mVlanPrio_txt.Items7")});
			resources.ApplyResources(this.mVlanPrio_txt, "mVlanPrio_txt");
			this.mVlanPrio_txt.Name = "mVlanPrio_txt";
			this.mVlanPrio_txt.Sorted = true;
			this.mVlanPrio_txt.Validating += new System.ComponentModel.CancelEventHandler(this.mVlanPrio_txt_Validating);
			this.mVlanPrio_txt.Validated += new System.EventHandler(this.mVlanPrio_txt_Validated);
			// 
			// AddVlan_errorProvider
			// 
			this.AddVlan_errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.AddVlan_errorProvider.ContainerControl = this;
			resources.ApplyResources(this.AddVlan_errorProvider, "AddVlan_errorProvider");
			// 
			// mVlanId_txt
			// 
			this.mVlanId_txt.ForeColor = System.Drawing.SystemColors.WindowText;
			this.AddVlan_errorProvider.SetIconAlignment(this.mVlanId_txt, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mVlanId_txt.IconAlignment"))));
			resources.ApplyResources(this.mVlanId_txt, "mVlanId_txt");
			this.mVlanId_txt.Name = "mVlanId_txt";
			this.mVlanId_txt.Validating += new System.ComponentModel.CancelEventHandler(this.mVlanId_txt_Validating);
			this.mVlanId_txt.Validated += new System.EventHandler(this.mVlanId_txt_Validated);
			// 
			// AddVlanDialog
			// 
			this.AcceptButton = this.mOK_Btn;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.CancelButton = this.mCancel_Btn;
			this.Controls.Add(this.mVlanId_txt);
			this.Controls.Add(this.mVlanPrio_txt);
			this.Controls.Add(this.VlanPrio_lbl);
			this.Controls.Add(this.VlanId_lbl);
			this.Controls.Add(this.Channel_lbl);
			this.Controls.Add(this.mChannel_txt);
			this.Controls.Add(this.mHelp_Btn);
			this.Controls.Add(this.mCancel_Btn);
			this.Controls.Add(this.mOK_Btn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "AddVlanDialog";
			this.ShowIcon = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddVlanDialog_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.AddVlan_errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private System.Windows.Forms.Button mOK_Btn;
		private System.Windows.Forms.Button mCancel_Btn;
		private System.Windows.Forms.Button mHelp_Btn;
		private System.Windows.Forms.ComboBox mChannel_txt;
		private System.Windows.Forms.Label Channel_lbl;
		private System.Windows.Forms.Label VlanId_lbl;
		private System.Windows.Forms.Label VlanPrio_lbl;
		private System.Windows.Forms.ComboBox mVlanPrio_txt;
		private System.Windows.Forms.ErrorProvider AddVlan_errorProvider;
		private System.Windows.Forms.TextBox mVlanId_txt;
		#endregion 
	}
}
