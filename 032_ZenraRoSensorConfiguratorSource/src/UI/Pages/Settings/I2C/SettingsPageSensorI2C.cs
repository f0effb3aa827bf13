/*
 * Edits an I2C slave configuration: an address box, a 7/10-bit mode list and a general-call
 * acknowledge checkbox are bound both ways to the config through a DataBindingManager. Whenever
 * the address or mode changes, or the page is refreshed, the address box's range and hex digit
 * count are recomputed from the config's current mode.
 */
using System.Windows.Forms;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.I2C;
using ZenraRo.SensorConfigurator.Source.UI.Common.DataBindings;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;
using ZenraRo.SensorConfigurator.Resources.Strings;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.I2c
{
	internal partial class SettingsPageSensorI2C : SettingsPageBase
	{
		private readonly DataBindingManager mBindings;
		private readonly I2CSlaveConfig mCfg;

		public SettingsPageSensorI2C(I2CSlaveConfig cfg)
		{
			InitializeComponent();

			mBindings = new DataBindingManager();
			mCfg = cfg;

			mCbxAddressMode.Items.Add(LocalizedStrings.I2CAddressMode7);
			mCbxAddressMode.Items.Add(LocalizedStrings.I2CAddressMode10);

			// HelpPage handling
			HelpPage = HelpPages.I2CSensor;

			//
			// databindings
			//
			mBindings.AddDataBinding(new DataBinding<uint>(mNumAddress, value => mCfg.Address = value, () => mCfg.Address));
			mBindings.AddDataBinding(new DataBinding<I2CAddressModes>(mCbxAddressMode, value => mCfg.AddressMode = value, () => mCfg.AddressMode));
			mBindings.AddDataBinding(new DataBinding<bool>(mChkAckGeneralCall, value => mCfg.AckGeneralCall = value, () => mCfg.AckGeneralCall));

			//
			// Tooltips
			//
			ToolTipManager.CreateToolTip(mCbxAddressMode, Resources.Strings.Tooltips.SettingsPageSlaveI2C_mCbxAddressMode, Resources.Strings.Tooltips.SettingsPageSlaveI2C_mCbxAddressMode_title, null);
			ToolTipManager.CreateToolTip(mNumAddress, Resources.Strings.Tooltips.SettingsPageSlaveI2C_mNumAddress, Resources.Strings.Tooltips.SettingsPageSlaveI2C_mNumAddress_title, null);
			ToolTipManager.CreateToolTip(mChkAckGeneralCall, Resources.Strings.Tooltips.SettingsPageSlaveI2C_mChkAckGeneralCall, Resources.Strings.Tooltips.SettingsPageSlaveI2C_mChkAckGeneralCall_title, null);

			// EventHandlers
			mBindings.SettingChanged += OnMBindingsSettingChanged;

			// Init dialog settings...
			RefreshGuiSettings();
		}

		/// <summary>
		/// Reads the mode from the config, not from the combo box. 10-bit allows 0x000 to 0x3FF (0
		/// to 1023) in three hex digits; any other mode allows 0x08 to 0x77 (8 to 119) in two.
		/// </summary>
		private void HandleAddressChanged()
		{
			if (mCfg.AddressMode == I2CAddressModes.Bits10)
			{
				mNumAddress.Minimum = 0;
				mNumAddress.Maximum = 0x3FF;
				mNumAddress.HexDigitCount = 3;
			}
			else
			{
				mNumAddress.Minimum = 0x08;
				mNumAddress.Maximum = 0x77;
				mNumAddress.HexDigitCount = 2;
			}
		}

		/// <summary>
		/// The binding manager calls this after a bound control has written its value. Only address
		/// or mode edits can change the limits, so checkbox toggles are ignored.
		/// </summary>
		private void OnMBindingsSettingChanged(Control control)
		{
			if (control == mNumAddress || control == mCbxAddressMode)
			{
				HandleAddressChanged();
			}
		}

		/// <summary>
		/// Loads the config values into the controls first, then reapplies the address limits so
		/// they match the mode just loaded.
		/// </summary>
		public sealed override void RefreshGuiSettings()
		{
			mBindings.RefreshGuiSettings();

			HandleAddressChanged();
		}
	}
}
