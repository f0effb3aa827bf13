/*
 * Shows the network stack choice as radio buttons and writes the user's pick back into a
 * NetworkStackConfiguration. ReloadData must run first: it keeps the configuration, checks buttons
 * from StackSelection, and shows either the CANoe group or the three-button group depending on
 * StackType. Every CheckedChanged handler goes through DataChanged, which, outside a reload,
 * writes the selection back through StoreData and then calls NetworkStackDialog.UpdateView. The
 * ErrorProvider is used only to attach info texts to buttons, not to report errors.
 */
using System;
using System.Windows.Forms;

using Vector.Common.Forms;

namespace JaldaNex.IP.NetworkStack
{
	public partial class NetworkStackSelectPage : UserControl
	{
		/// <summary>
		/// True while ReloadData sets Checked values, so the CheckedChanged events this raises
		/// don't write a half-updated selection back.
		/// </summary>
		bool mInRelaodData = false;
		/// <summary>
		/// Set only by ReloadData; the handlers and StoreData dereference it, so they need
		/// ReloadData to have run.
		/// </summary>
		NetworkStackConfiguration mConfiguration;

		private string InfoCANoeStack
		{
			get
			{
                // The resource text is a format string whose placeholder takes the product name.
                if (NetworkStackDialog.IsCANalyzer)
                {
                    return string.Format(Properties.Resources.InfoCANoeStack, "CANalyzer");
                }
                return string.Format(Properties.Resources.InfoCANoeStack, "CANoe");
			}
		}

		/// <summary>
		/// constructor
		/// </summary>
		public NetworkStackSelectPage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Reload the data of the network stack configuration
		/// </summary>
		/// <param name="configuration">configuration to show</param>
		public void ReloadData(NetworkStackConfiguration configuration)
		{
			mInRelaodData = true;
			mConfiguration = configuration;

			mWindowStackButton.Checked = mConfiguration.StackSelection == StackSelection.WindowsNetworkStack;
			mCANoeStackButton.Checked = mConfiguration.StackSelection == StackSelection.CANwinNetworkStack;
			mNodeStackButton.Checked = mConfiguration.StackSelection == StackSelection.NodeNetworkStack;

			// The CANoe group has no node option, so a NodeNetworkStack selection leaves both of
			// its buttons unchecked.
			mCANoeStackSelectCANoe_btn.Checked = mConfiguration.StackSelection == StackSelection.CANwinNetworkStack;
			mCANoeStackSelectOS_btn.Checked = mConfiguration.StackSelection == StackSelection.WindowsNetworkStack;

			// For any other StackType, neither group's visibility is changed here.
			if (mConfiguration.StackType == StackType.CANwinNetworkStack)
			{
				// we are running on simulation setup with top level CANoe
				mStackGroupCANoe.Visible = true;
				mStackGroup.Visible = false;		

				// localization for CANalyzer
                if (NetworkStackDialog.IsCANalyzer)
				{
					mCANoeStackSelectCANoe_btn.Text = Properties.Resources.CANalyzerInternalStackDescription;
					
				}

				// initialize the info item
				mInfoProvider.SetError(this.mCANoeStackSelectCANoe_btn, InfoCANoeStack);
				mInfoProvider.SetError(this.mCANoeStackSelectOS_btn, Properties.Resources.InfoOsStack);
			}
			else if (mConfiguration.StackType == StackType.NodeNetworkStack)
			{
				mStackGroupCANoe.Visible = false;
				mStackGroup.Visible = true;		

				// initialize the info item
				mInfoProvider.SetError(this.mWindowStackButton, Properties.Resources.InfoOsStack);
				mInfoProvider.SetError(this.mCANoeStackButton, this.InfoCANoeStack);
				mInfoProvider.SetError(this.mNodeStackButton, Properties.Resources.InfoNodeStack);
			}
			mInRelaodData = false;

			// Disable CANoe and Windows stack if channels are configred by database
			bool anyConfiguredByDatabase = false;
			// Stops at the first channel configured by database; with no channels, both other
			// buttons stay enabled.
			foreach (NetworkStackChannelConfiguration channel in configuration.Channels)
			{
				if (channel.ConfiguredByDatabase)
				{
					anyConfiguredByDatabase = true;
					break;
				}
			}

			if (anyConfiguredByDatabase)
			{
				mNodeStackButton.Text = Properties.Resources.NodeStackInstanceConfigured;
				mWindowStackButton.Enabled = false;
				mCANoeStackButton.Enabled = false;
			}
			else
			{
				mNodeStackButton.Text = Properties.Resources.NodeStackInstance;
				mWindowStackButton.Enabled = true;
				mCANoeStackButton.Enabled = true;
			}
		}

		/// <summary>
		/// This will store the changes in the passed configuration
		/// </summary>
		/// <param name="configuration">configuration to store on</param>
		/// <returns>true, if page was complete</returns>
		public bool StoreData(NetworkStackConfiguration configuration)
		{
			// update the simple network stack settings
			if (mConfiguration.StackType == StackType.NodeNetworkStack)
			{
				// update stack type if radio button selection has changed
				if (this.mNodeStackButton.Checked)
				{
					mConfiguration.StackSelection = StackSelection.NodeNetworkStack;
				}
				else if (this.mCANoeStackButton.Checked)
				{
					mConfiguration.StackSelection = StackSelection.CANwinNetworkStack;
				}
				else
				{
					// Falls back to the Windows stack when neither the node nor the CANoe button
					// is checked.
					mConfiguration.StackSelection = StackSelection.WindowsNetworkStack;
				}
			}
			else if (mConfiguration.StackType == StackType.CANwinNetworkStack)
			{
				if (this.mCANoeStackSelectOS_btn.Checked)
				{
					mConfiguration.StackSelection = StackSelection.WindowsNetworkStack;
				}
				else if (this.mCANoeStackSelectCANoe_btn.Checked)
				{
					// If neither CANoe-group button is checked, the stored selection stays as it
					// was.
					mConfiguration.StackSelection = StackSelection.CANwinNetworkStack;
				}
			}
			// Always reports the page as complete, and writes to the field captured by ReloadData
			// rather than to the parameter.
			return true;
		}

		private void OnWindowsStackChecked(object sender, EventArgs e)
		{
			DataChanged();
		}

		private void OnCANwinStackChecked(object sender, EventArgs e)
		{
			DataChanged();
		}

		private void OnNodeStackChecked(object sender, EventArgs e)
		{
			DataChanged();
		}

		private void mCANoeStackSelectCANoe_btn_CheckedChanged(object sender, EventArgs e)
		{
			// Comparing with the stored selection skips events that change nothing, e.g. when
			// switching to the OS button, this button's uncheck event is ignored because the
			// selection is no longer CANwinNetworkStack.
			if (mConfiguration.StackSelection != StackSelection.CANwinNetworkStack)
			{
				DataChanged();
			}
		}

		private void mCANoeStackSelectOS_btn_CheckedChanged(object sender, EventArgs e)
		{
			if (mConfiguration.StackSelection != StackSelection.WindowsNetworkStack)
			{
				DataChanged();
			}
		}

		private void DataChanged()
		{
			// Skipped during ReloadData, so loading a configuration neither stores it back nor
			// triggers UpdateView.
			if (!mInRelaodData)
			{
				StoreData(mConfiguration);
				NetworkStackDialog.UpdateView();
			}
		}
	}
}
