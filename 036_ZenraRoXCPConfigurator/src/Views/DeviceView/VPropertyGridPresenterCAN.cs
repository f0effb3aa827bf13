/*
 * Exposes one CAN device's settings to a property grid, grouped into localized categories. Plain
 * settings read and write the device data or its CAN network settings directly, and after a write
 * they call VCallbackProvider.Instance.SetDirty so the project is marked as changed. Composite
 * settings are handed to sub-presenter objects that the constructor builds once, all sharing the
 * same device. Each ShouldSerializeX/ResetX pair follows the component-model naming pattern, so
 * the grid can show which values differ from their defaults and restore them. Events from the
 * network presenter and from the device data are forwarded as RefreshRequired, and Dispose removes
 * those subscriptions again.
 */
using System;
using System.Drawing.Design;

using ZenraRo.XCPConfigurator.Views.DeviceView.General;


namespace ZenraRo.XCPConfigurator.Views.DeviceView
{
	using ZenraRo.XCPConfigurator.Model;
	using ZenraRo.XCPConfigurator.Utilities;
	using ZenraRo.XCPConfigurator.Application;

	/// <summary>
	/// Database replacement is passed on to HandleDatabaseReplaced, which this class inherits from
	/// VPropertyGridPresenter.
	/// </summary>
	internal class VPropertyGridPresenterCAN : VPropertyGridPresenter, IDisposable
	{
		#region RefreshRequired-Event
		/// <summary>
		/// Raised when the network presenter asks for a refresh or when the device data raises
		/// UpdateSysVarChanged. Listeners should read the grid's values again.
		/// </summary>
		public delegate void RefreshRequiredHandler();
		public event RefreshRequiredHandler RefreshRequired;
		#endregion

		/// <summary>
		/// The device whose settings are shown. Every property reads through it, so no property may
		/// be read after Dispose sets this field to null.
		/// </summary>
		private VDevice mDevice;
		/// <summary>
		/// Sub-presenters for composite settings. Each is built once in the constructor and works
		/// on the same device, or on a part of it.
		/// </summary>
		private VNetworkPresenter mNetworkPresenter;
		private VDatabasePresenter mDatabasePresenter;
		private VSeedAndKeyDAQPresenter mSeedAndKeyPresenter;
		private VTimestampSettingsPresenter mTimestampSettingsPresenter;
		private VParameterListPresenter mParameterPresenter;
		private VConnectionAttemptsPresenter mConnectionAttemptsPresenter;
		private VDaqTimeoutPresenter mDaqTimeoutPresenter;
		private VRamPageSwitchingPresenter mRamPageSwitchingPresenter;
		private VPartialIdentifiersPresenter mPartialIdentifiersPresenter;
		private VOptionalCommandsPresenter mOptionalCommandsPresenter;
		private VAutoConnectPresenter mAutoConnectPresenter;
		private VCompatibilityDatatypesPresenter mCompatibilityDatatypesPresenter;
		private VDaqConfigurationPresenter mDaqConfigurationPresenter;


		/// <summary>
		/// mDevice must be assigned first because every later line reads from it. Some presenters
		/// take the whole device and others take only part of it, such as NetworkSettings,
		/// TimeStampSettings or PageSwitchingData, so device.Data must already exist. The three
		/// event subscriptions made here are removed again in Dispose.
		/// </summary>
		public VPropertyGridPresenterCAN(VDevice device)
		{
			this.mDevice = device;
			this.mNetworkPresenter = new VNetworkPresenter(this.mDevice.NetworkSettings);
			this.mNetworkPresenter.RefreshRequired += new VNetworkPresenter.RefreshRequiredHandler(mNetworkPresenter_RefreshRequired);
			this.mDatabasePresenter = new VDatabasePresenter(this.mDevice);
			this.mDatabasePresenter.DatabaseReplaced += new VDatabasePresenter.DatabaseReplacedHandler(mDatabasePresenter_DatabaseReplaced);
			this.mSeedAndKeyPresenter = new VSeedAndKeyDAQPresenter(this.mDevice);
			this.mTimestampSettingsPresenter = new VTimestampSettingsPresenter(this.mDevice.Data.TimeStampSettings);
			this.mParameterPresenter = new VParameterListPresenter(this.mDevice);
			this.mConnectionAttemptsPresenter = new VConnectionAttemptsPresenter(this.mDevice);
			this.mDaqTimeoutPresenter = new VDaqTimeoutPresenter(this.mDevice);
			this.mRamPageSwitchingPresenter = new VRamPageSwitchingPresenter(this.mDevice.Data.PageSwitchingData);
			this.mPartialIdentifiersPresenter = new VPartialIdentifiersPresenter(this.mDevice);
			this.mOptionalCommandsPresenter = new VOptionalCommandsPresenter(this.mDevice);
			this.mAutoConnectPresenter = new VAutoConnectPresenter(this.mDevice);
			this.mCompatibilityDatatypesPresenter = new VCompatibilityDatatypesPresenter(this.mDevice);
			this.mDaqConfigurationPresenter = new VDaqConfigurationPresenter(this.mDevice);
			// The device data keeps a reference to this handler. Dispose must remove it, or this
			// presenter stays reachable and keeps raising RefreshRequired.
			this.mDevice.Data.UpdateSysVarChanged += new VDeviceData.UpdateOnSysVarChangedHandler(Data_UpdateSysVarChanged);
		}

		/// <summary>
		/// Public entry point of the dispose pattern; the cleanup itself is in Dispose(bool).
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
		}

		/// <summary>
		/// The same cleanup runs whatever the disposing flag says. Each reference is set to null
		/// after it is released, so a second call finds nothing left to do.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// Both checks are needed because the device, or its data, may already be gone when
			// cleanup runs.
			if (this.mDevice != null)
			{
				if (this.mDevice.Data != null)
				{
					// Removing works with a new delegate instance, because delegates compare equal
					// when their target and method match.
					this.mDevice.Data.UpdateSysVarChanged -= new VDeviceData.UpdateOnSysVarChangedHandler(Data_UpdateSysVarChanged);
				}
			}

			// Set to null before the sub-presenters are disposed. Those presenters hold their own
			// references to the device.
			this.mDevice = null;

			if (this.mNetworkPresenter != null)
			{
				// The handler is removed from whichever object the Network property holds now,
				// which is also the object that gets disposed.
				this.mNetworkPresenter.RefreshRequired -= new VNetworkPresenter.RefreshRequiredHandler(mNetworkPresenter_RefreshRequired);
				this.mNetworkPresenter.Dispose();
				this.mNetworkPresenter = null;
			}
			if (this.mDatabasePresenter != null)
			{
				this.mDatabasePresenter.DatabaseReplaced -= new VDatabasePresenter.DatabaseReplacedHandler(mDatabasePresenter_DatabaseReplaced);
				this.mDatabasePresenter.Dispose();
				this.mDatabasePresenter = null;
			}
			if (this.mSeedAndKeyPresenter != null)
			{
				this.mSeedAndKeyPresenter.Dispose();
				this.mSeedAndKeyPresenter = null;
			}
			if (this.mTimestampSettingsPresenter != null)
			{
				this.mTimestampSettingsPresenter.Dispose();
				this.mTimestampSettingsPresenter = null;
			}
			if (this.mParameterPresenter != null)
			{
				this.mParameterPresenter.Dispose();
				this.mParameterPresenter = null;
			}
			if (this.mConnectionAttemptsPresenter != null)
			{
				this.mConnectionAttemptsPresenter.Dispose();
				this.mConnectionAttemptsPresenter = null;
			}
			if (this.mPartialIdentifiersPresenter != null)
			{
				this.mPartialIdentifiersPresenter.Dispose();
				this.mPartialIdentifiersPresenter = null;
			}
			if (this.mOptionalCommandsPresenter != null)
			{
				this.mOptionalCommandsPresenter.Dispose();
				this.mOptionalCommandsPresenter = null;
			}
			if (this.mAutoConnectPresenter != null)
			{
				this.mAutoConnectPresenter.Dispose();
				this.mAutoConnectPresenter = null;
			}
			if (this.mCompatibilityDatatypesPresenter != null)
			{
				this.mCompatibilityDatatypesPresenter.Dispose();
				this.mCompatibilityDatatypesPresenter = null;
			}
		}

		/// <summary>
		/// Passes on the device's Valid flag. It needs mDevice, so it can only be called before
		/// Dispose.
		/// </summary>
		public bool IsDeviceValid()
		{
			return this.mDevice.Valid;
		}

		/// <summary>
		/// Forwards the network presenter's request. The null check skips the call when nobody has
		/// subscribed.
		/// </summary>
		void mNetworkPresenter_RefreshRequired()
		{
			if (RefreshRequired != null)
			{
				RefreshRequired();
			}
		}

		/// <summary>
		/// The arguments are passed unchanged to the base class handler.
		/// </summary>
		void mDatabasePresenter_DatabaseReplaced(VDevice device, string newAbsoluteDatabaseFileName)
		{
			this.HandleDatabaseReplaced(device, newAbsoluteDatabaseFileName);
		}

		/// <summary>
		/// Turns a system-variable update on the device data into the same RefreshRequired
		/// notification that network changes use.
		/// </summary>
		private void Data_UpdateSysVarChanged()
		{
			if (RefreshRequired != null)
			{
				RefreshRequired();
			}
		}

		#region general category

		/// <summary>
		/// The setter marks the project dirty only when the name really changes, for example when
		/// "ECU1" becomes "ECU2". Writing the same text again leaves the dirty state alone.
		/// </summary>
		[LocalizedCategory("StrDevCatGeneral")]
		[LocalizedDisplayName("StrDevEcuName")]
		public string ECUQualifier 
		{ 
			get 
			{
				return mDevice.Name; 
			} 
			set 
			{
				if (this.mDevice.Name != value)
				{
					this.mDevice.Name = value;
					VCallbackProvider.Instance.SetDirty();
				}
			} 
		}

		/// <summary>
		/// Returning false makes the grid always show this value as unmodified. There is no Reset
		/// method, so no reset is offered.
		/// </summary>
		private bool ShouldSerializeECUQualifier()
		{
			return false;
		}

		/// <summary>
		/// Unlike the name, this setter marks the project dirty even when the value does not
		/// change.
		/// </summary>
		[LocalizedDisplayName("StrDevEcuActive")]
		[LocalizedCategory("StrDevCatGeneral")]
		public bool Active 
		{ 
			get 
			{
				return mDevice.Data.Active; 
			} 
			set 
			{
				mDevice.Data.Active = value;
				VCallbackProvider.Instance.SetDirty();
			} 
		}

		private bool ShouldSerializeActive()
		{
			return false;
		}

		[LocalizedDisplayName("StrDevObserver")]
		[LocalizedCategory("StrDevCatGeneral")]
		public bool Observer 
		{ 
			get 
			{
				return mDevice.Data.Observer; 
			} 
			set 
			{
				mDevice.Data.Observer = value;
				VCallbackProvider.Instance.SetDirty();
			} 
		}

		private bool ShouldSerializeObserver()
		{
			return false;
		}

		/// <summary>
		/// Assigning only swaps the reference. The constructor's RefreshRequired subscription is
		/// not made again for the new object.
		/// </summary>
		[LocalizedCategory("StrDevCatGeneral")]
		[LocalizedDisplayName("StrDevNetwork")]
		public VNetworkPresenter Network
		{
			get
			{
				return mNetworkPresenter;
			}
			set
			{
				mNetworkPresenter = value;
			}
		}

		private bool ShouldSerializeNetwork()
		{
			return false;
		}

		/// <summary>
		/// Reads true only when three things hold: a network is selected, its transport layer is a
		/// CAN FD channel, and UseCanFD is stored as true. If the selected channel is classic CAN,
		/// the getter returns false even when UseCanFD is true, and the setter ignores input, so
		/// the stored flag is kept but hidden.
		/// </summary>
		[LocalizedCategory("StrDevCatGeneral")]
		[LocalizedDisplayName("StrDevCANFD")]
		public bool CanFD
		{
			get 
			{
				VNetworkPresenterItem item = mNetworkPresenter.GetSelectedNetwork();

				return (item != null) && item.Bus.TransportLayer.IsCANFDChannel && mDevice.NetworkSettings.Can.UseCanFD;
			}
			set
			{
				VNetworkPresenterItem item = mNetworkPresenter.GetSelectedNetwork();

				if ((item != null) && item.Bus.TransportLayer.IsCANFDChannel)
				{
					this.mDevice.NetworkSettings.Can.UseCanFD = value;
					VCallbackProvider.Instance.SetDirty();
				}
			}
		}

		private bool ShouldSerializeCanFD()
		{
			return false;
		}

		/// <summary>
		/// Uses the same CAN FD channel gate as CanFD but keeps its own flag, so bit-rate switching
		/// can be stored apart from the FD setting.
		/// </summary>
		[LocalizedDisplayName("StrDevBitrateSwitch")]
		[LocalizedCategory("StrDevCatGeneral")]
		public bool BitrateSwitch
		{
			get 
			{
				VNetworkPresenterItem item = mNetworkPresenter.GetSelectedNetwork();

				return (item != null) && item.Bus.TransportLayer.IsCANFDChannel && mDevice.NetworkSettings.Can.UseBitrateSwitch;
			}
			set
			{
				VNetworkPresenterItem item = mNetworkPresenter.GetSelectedNetwork();

				if ((item != null) && item.Bus.TransportLayer.IsCANFDChannel)
				{
					this.mDevice.NetworkSettings.Can.UseBitrateSwitch = value;
					VCallbackProvider.Instance.SetDirty();
				}
			}
		}

		private bool ShouldSerializeBitrateSwitch()
		{
			return false;
		}

		/// <summary>
		/// There is no setter, so the grid shows this property as read-only.
		/// </summary>
		[LocalizedDisplayName("StrDevProtocol")]
		[LocalizedCategory("StrDevCatGeneral")]
		public string Protocol { get { return mDevice.Data.XcpTypeString; } }

		private bool ShouldSerializeProtocol()
		{
			return false;
		}

		/// <summary>
		/// Assigning only swaps the reference. The DatabaseReplaced subscription stays on the
		/// presenter the constructor built.
		/// </summary>
		[LocalizedDisplayName("StrDevDatabase")]
		[LocalizedCategory("StrDevCatGeneral")]
		public VDatabasePresenter Database
		{
			get
			{
				return mDatabasePresenter;
			}
			set
			{
				mDatabasePresenter = value;
			}
		}

		private bool ShouldSerializeDatabase()
		{
			return false;
		}

		/// <summary>
		/// Read-only text taken from the device.
		/// </summary>
		[LocalizedDisplayName("StrDevTransportLayerInstanceName")]
		[LocalizedCategory("StrDevCatGeneral")]
		public string TransportInstanceName { get { return mDevice.TransportLayerInstanceName; } }

		private bool ShouldSerializeTransportInstanceName()
		{
			return false;
		}

		#endregion

		#region protocol settings

		/// <summary>
		/// Text is parsed as an unsigned 64-bit number. "250" stores 250. "-5", "abc" or a value
		/// above ulong range fail to parse and are dropped without a message, and in that case the
		/// project is not marked dirty.
		/// </summary>
		[LocalizedCategory("StrDevCatProtSettings")]
		[LocalizedDisplayName("StrDevTimeout")]
		public string ResponseTimeout
		{
			get { return mDevice.Data.TimeoutT1.ToString(); }
			set
			{
				ulong timeoutT1 = 0;

				if (UInt64.TryParse(value, out timeoutT1))
				{
					mDevice.Data.TimeoutT1 = timeoutT1;
					VCallbackProvider.Instance.SetDirty();
				}
			}
		}

		/// <summary>
		/// True when the timeout differs from its default. The grid then shows the value in bold
		/// and enables Reset.
		/// </summary>
		private bool ShouldSerializeResponseTimeout()
		{
			return (mDevice.Data.TimeoutT1 != mDevice.Data.DefaultTimeoutT1);
		}

		/// <summary>
		/// Restores the default and marks the project dirty. The grid calls this through the naming
		/// pattern.
		/// </summary>
		private void ResetResponseTimeout()
		{
			mDevice.Data.TimeoutT1 = mDevice.Data.DefaultTimeoutT1;
			VCallbackProvider.Instance.SetDirty();
		}

		/// <summary>
		/// Shown and entered as text through XcpUtilities. A value is stored only when
		/// GetIdFromString reports success. Otherwise the old ID stays and nothing is marked dirty.
		/// </summary>
		[LocalizedCategory("StrDevCatProtSettings")]
		[LocalizedDisplayName("StrDevReqId")]
		public string RequestID
		{
			get { return XcpUtilities.GetIdHexString(mDevice.NetworkSettings.Can.RequestId); }
			set
			{
				uint idValue = 0;

				if (XcpUtilities.GetIdFromString(value, ref idValue))
				{
					mDevice.NetworkSettings.Can.RequestId = idValue;
					VCallbackProvider.Instance.SetDirty();
				}
			}
		}

		/// <summary>
		/// Compares against the CAN settings' own default request ID.
		/// </summary>
		private bool ShouldSerializeRequestID()
		{
			return (mDevice.NetworkSettings.Can.RequestId != mDevice.NetworkSettings.Can.DefaultRequestId);
		}

		private void ResetRequestID()
		{
			mDevice.NetworkSettings.Can.RequestId = mDevice.NetworkSettings.Can.DefaultRequestId;
			VCallbackProvider.Instance.SetDirty();
		}

		/// <summary>
		/// Converted the same way as RequestID, but stored in a separate field with its own
		/// default.
		/// </summary>
		[LocalizedCategory("StrDevCatProtSettings")]
		[LocalizedDisplayName("StrDevResId")]
		public string ResponseID
		{
			get { return XcpUtilities.GetIdHexString(mDevice.NetworkSettings.Can.ResponseId); }
			set
			{
				uint idValue = 0;

				if (XcpUtilities.GetIdFromString(value, ref idValue))
				{
					mDevice.NetworkSettings.Can.ResponseId = idValue;
					VCallbackProvider.Instance.SetDirty();
				}
			}
		}

		private bool ShouldSerializeResponseID()
		{
			return (mDevice.NetworkSettings.Can.ResponseId != mDevice.NetworkSettings.Can.DefaultResponseId);
		}

		private void ResetResponseID()
		{
			mDevice.NetworkSettings.Can.ResponseId = mDevice.NetworkSettings.Can.DefaultResponseId;
			VCallbackProvider.Instance.SetDirty();
		}

		/// <summary>
		/// Writes straight to the CAN network settings, not to the device data.
		/// </summary>
		[LocalizedCategory("StrDevCatProtSettings")]
		[LocalizedDisplayName("StrDevUseMaxDlc")]
		public bool UseMaxDLC
		{
			get { return mDevice.NetworkSettings.Can.UseMaxDlc; }
			set
			{
				mDevice.NetworkSettings.Can.UseMaxDlc = value;
				VCallbackProvider.Instance.SetDirty();
			}
		}

		private bool ShouldSerializeUseMaxDLC()
		{
			return (mDevice.NetworkSettings.Can.UseMaxDlc != mDevice.NetworkSettings.Can.DefaultUseMaxDlc);
		}

		private void ResetUseMaxDLC()
		{
			mDevice.NetworkSettings.Can.UseMaxDlc = mDevice.NetworkSettings.Can.DefaultUseMaxDlc;
			VCallbackProvider.Instance.SetDirty();
		}

		/// <summary>
		/// Whether the value counts as default, and how it is reset, is decided by the
		/// sub-presenter's IsDefault and Reset.
		/// </summary>
		[LocalizedCategory("StrDevCatProtSettings")]
		[LocalizedDisplayName("StrDevPageSwitching")]
		public VRamPageSwitchingPresenter RAMPageSwitching
		{
			get
			{
				return mRamPageSwitchingPresenter;
			}
			set
			{
				mRamPageSwitchingPresenter = value;
			}
		}

		private bool ShouldSerializeRAMPageSwitching()
		{
			return !mRamPageSwitchingPresenter.IsDefault();
		}

		private void ResetRAMPageSwitching()
		{
			mRamPageSwitchingPresenter.Reset();
		}

		/// <summary>
		/// Shown as uppercase hex with a "0x" prefix, so a value of 10 reads "0xA". Input is
		/// lowercased and one leading "0x" is removed, then parsed as hex with the invariant
		/// culture. "0xFF" and "ff" both store 255. Text that does not parse, such as "zz", leaves
		/// the value unchanged.
		/// </summary>
		[LocalizedCategory("StrDevCatProtSettings")]
		[LocalizedDisplayName("StrDevConnectMode")]
		public string ConnectMode
		{
			get { return "0x" + Convert.ToString((long)mDevice.Data.ConnectMode, 16).ToUpperInvariant(); }
			set
			{
				string vs = value.ToLower();
				if (vs.StartsWith("0x"))
				{
					vs = vs.Substring(2, vs.Length - 2);
				}
				uint new_val = 0;
				if (UInt32.TryParse(vs, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out new_val))
				{
					this.mDevice.Data.ConnectMode = new_val;
					VCallbackProvider.Instance.SetDirty();
				}
			}
		}

		/// <summary>
		/// Compares the stored connect mode with the device data's default.
		/// </summary>
		private bool ShouldSerializeConnectMode()
		{
			return (this.mDevice.Data.ConnectMode != this.mDevice.Data.DefaultConnectMode);
		}

		private void ResetConnectMode()
		{
			this.mDevice.Data.ConnectMode = this.mDevice.Data.DefaultConnectMode;
			VCallbackProvider.Instance.SetDirty();
		}

		/// <summary>
		/// A plain flag in the device data; it has its own default for ShouldSerialize and Reset.
		/// </summary>
		[LocalizedCategory("StrDevCatProtSettings")]
		[LocalizedDisplayName("StrDevEPKActive")]
		public bool UseEPK
		{
			get { return this.mDevice.Data.EPKActive; }
			set
			{
				this.mDevice.Data.EPKActive = value;
				VCallbackProvider.Instance.SetDirty();
			}
		}

		private bool ShouldSerializeUseEPK()
		{
			return (this.mDevice.Data.EPKActive != this.mDevice.Data.DefaultEPKActive);
		}

		private void ResetUseEPK()
		{
			this.mDevice.Data.EPKActive = this.mDevice.Data.DefaultEPKActive;
			VCallbackProvider.Instance.SetDirty();
		}

		/// <summary>
		/// The sub-presenter's own IsDefault and Reset decide the default state for this group.
		/// </summary>
		[LocalizedCategory("StrDevCatProtSettings")]
		[LocalizedDisplayName("StrDevOptionalCommands")]
		public VOptionalCommandsPresenter OptionalCommands
		{
			get
			{
				return mOptionalCommandsPresenter;
			}
			set
			{
				mOptionalCommandsPresenter = value;
			}
		}

		private bool ShouldSerializeOptionalCommands()
		{
			return !mOptionalCommandsPresenter.IsDefault();
		}

		private void ResetOptionalCommands()
		{
			mOptionalCommandsPresenter.Reset();
		}

		#endregion

		#region daq settings

		/// <summary>
		/// This presenter works only on the device data's TimeStampSettings object, not on the
		/// whole device.
		/// </summary>
		[LocalizedCategory("StrDevCatDaqSettings")]
		[LocalizedDisplayName("StrDevUseTimestamps")]
		public VTimestampSettingsPresenter UseDAQTimestampOfECU
		{
			get
			{
				return mTimestampSettingsPresenter;
			}
			set
			{
				mTimestampSettingsPresenter = value;
			}
		}

		private bool ShouldSerializeUseDAQTimestampOfECU()
		{
			return !mTimestampSettingsPresenter.IsDefault();
		}

		private void ResetUseDAQTimestampOfECU()
		{
			mTimestampSettingsPresenter.Reset();
		}

		/// <summary>
		/// Refresh runs on every read so that the grid always gets values that match the current
		/// device data.
		/// </summary>
		[LocalizedCategory("StrDevCatDaqSettings")]
		[LocalizedDisplayName("StrDevDaqTimeout")]
		public VDaqTimeoutPresenter DAQTimeout
		{
			get
			{
				mDaqTimeoutPresenter.Refresh();
				return mDaqTimeoutPresenter;
			}
			set
			{
				mDaqTimeoutPresenter = value;
			}
		}

		private bool ShouldSerializeDAQTimeout()
		{
			return !mDaqTimeoutPresenter.IsDefault();
		}

		private void ResetDAQTimeout()
		{
			mDaqTimeoutPresenter.Reset();
		}

		/// <summary>
		/// Refreshed on each read, like DAQTimeout, before it is handed to the grid.
		/// </summary>
		[LocalizedCategory("StrDevCatDaqSettings")]
		[LocalizedDisplayName("StrDevConsistency")]
		public VParameterListPresenter ParameterList
		{
			get
			{
				mParameterPresenter.Refresh();
				return mParameterPresenter;
			}
			set
			{
				mParameterPresenter = value;
			}
		}

		private bool ShouldSerializeParameterList()
		{
			return !mParameterPresenter.IsDefault();
		}

		private void ResetParameterList()
		{
			mParameterPresenter.Reset();
		}

		/// <summary>
		/// Unlike DAQTimeout and ParameterList, this getter returns the presenter without
		/// refreshing it first.
		/// </summary>
		[LocalizedCategory("StrDevCatDaqSettings")]
		[LocalizedDisplayName("StrDevDaqConfiguration")]
		public VDaqConfigurationPresenter DaqConfiguration
		{
			get
			{
				return mDaqConfigurationPresenter;
			}
			set
			{
				mDaqConfigurationPresenter = value;
			}
		}

		private bool ShouldSerializeDaqConfiguration()
		{
			return !mDaqConfigurationPresenter.IsDefault();
		}

		private void ResetDaqConfiguration()
		{
			mDaqConfigurationPresenter.Reset();
		}

		/// <summary>
		/// Writing marks the project dirty. The value counts as modified whenever it differs from
		/// DefaultCheckDaqConfiguration.
		/// </summary>
		[LocalizedCategory("StrDevCatDaqSettings")]
		[LocalizedDisplayName("StrDevCheckDaqConfiguration")]
		public bool CheckDaqConfiguration
		{
			get
			{
				return this.mDevice.Data.CheckDaqConfiguration;
			}
			set
			{
				this.mDevice.Data.CheckDaqConfiguration = value;
				VCallbackProvider.Instance.SetDirty();
			}
		}

		private bool ShouldSerializeCheckDaqConfiguration()
		{
			return (this.mDevice.Data.CheckDaqConfiguration != this.mDevice.Data.DefaultCheckDaqConfiguration);
		}

		private void ResetCheckDaqConfiguration()
		{
			this.mDevice.Data.CheckDaqConfiguration = this.mDevice.Data.DefaultCheckDaqConfiguration;
		}

		#endregion

		#region security settings

		/// <summary>
		/// The sub-presenter was built from the whole device. Its IsDefault and Reset decide the
		/// modified state.
		/// </summary>
		[LocalizedCategory("StrDevCatSecSettings")]
		[LocalizedDisplayName("StrDevSKPath")]
		public VSeedAndKeyDAQPresenter SeedAndKey
		{
			get
			{
				return mSeedAndKeyPresenter;
			}
			set
			{
				mSeedAndKeyPresenter = value;
			}
		}

		private bool ShouldSerializeSeedAndKey()
		{
			return !mSeedAndKeyPresenter.IsDefault();
		}

		private void ResetSeedAndKey()
		{
			mSeedAndKeyPresenter.Reset();
		}

		/// <summary>
		/// One switch sets both SeedAndKeyActive and SeedAndKeyCalibrationActive to the same value,
		/// so the two flags are changed together from here.
		/// </summary>
		[LocalizedCategory("StrDevCatSecSettings")]
		[LocalizedDisplayName("StrDevSKActive")]
		public bool UseSeedAndKey
		{
			get
			{
				return this.mDevice.Data.SeedAndKeyActive;
			}
			set
			{
				this.mDevice.Data.SeedAndKeyActive = value;
				this.mDevice.Data.SeedAndKeyCalibrationActive = value;
				VCallbackProvider.Instance.SetDirty();
			}
		}

		/// <summary>
		/// Only SeedAndKeyActive is compared with its default. The calibration flag is not checked.
		/// </summary>
		private bool ShouldSerializeUseSeedAndKey()
		{
			return (this.mDevice.Data.SeedAndKeyActive != this.mDevice.Data.DefaultSeedAndKeyActive);
		}

		/// <summary>
		/// Resets each of the two flags to its own default, so after a reset they may hold
		/// different values.
		/// </summary>
		private void ResetUseSeedAndKey()
		{
			this.mDevice.Data.SeedAndKeyActive = this.mDevice.Data.DefaultSeedAndKeyActive;
			this.mDevice.Data.SeedAndKeyCalibrationActive = this.mDevice.Data.DefaultSeedAndKeyCalibrationActive;
			VCallbackProvider.Instance.SetDirty();
		}

		/// <summary>
		/// Stored as SKOnDemand in the device data, with its own default.
		/// </summary>
		[LocalizedCategory("StrDevCatSecSettings")]
		[LocalizedDisplayName("StrDevSKOnDemand")]
		public bool SeedAndKeyOnDemand
		{
			get
			{
				return this.mDevice.Data.SKOnDemand;
			}
			set
			{
				this.mDevice.Data.SKOnDemand = value;
				VCallbackProvider.Instance.SetDirty();
			}
		}

		private bool ShouldSerializeSeedAndKeyOnDemand()
		{
			return (this.mDevice.Data.SKOnDemand != this.mDevice.Data.DefaultSKOnDemand);
		}

		private void ResetSeedAndKeyOnDemand()
		{
			this.mDevice.Data.SKOnDemand = this.mDevice.Data.DefaultSKOnDemand;
			VCallbackProvider.Instance.SetDirty();
		}

		#endregion

		#region connection settings

		/// <summary>
		/// The sub-presenter's IsDefault and Reset decide whether this group shows as modified.
		/// </summary>
		[LocalizedCategory("StrDevCatConnectionSettings")]
		[LocalizedDisplayName("StrDevAutoConnect")]
		public VAutoConnectPresenter AutoConnect
		{
			get
			{
				return mAutoConnectPresenter;
			}
			set
			{
				mAutoConnectPresenter = value;
			}
		}

		private bool ShouldSerializeAutoConnect()
		{
			return !mAutoConnectPresenter.IsDefault();
		}

		private void ResetAutoConnect()
		{
			mAutoConnectPresenter.Reset();
		}

		/// <summary>
		/// Writing always marks the project dirty, even when the value is unchanged.
		/// </summary>
		[LocalizedCategory("StrDevCatConnectionSettings")]
		[LocalizedDisplayName("StrDevAutoDisconnect")]
		public bool AutoDisconnect
		{
			get
			{
				return this.mDevice.Data.AutoDisconnect;
			}
			set
			{
				this.mDevice.Data.AutoDisconnect = value;
				VCallbackProvider.Instance.SetDirty();
			}
		}

		private bool ShouldSerializeAutoDisconnect()
		{
			return (this.mDevice.Data.AutoDisconnect != this.mDevice.Data.DefaultAutoDisconnect);
		}

		private void ResetAutoDisconnect()
		{
			this.mDevice.Data.AutoDisconnect = this.mDevice.Data.DefaultAutoDisconnect;
			VCallbackProvider.Instance.SetDirty();
		}

		/// <summary>
		/// Refreshed on each read, so the displayed attempt settings follow the current device
		/// state.
		/// </summary>
		[LocalizedCategory("StrDevCatConnectionSettings")]
		[LocalizedDisplayName("StrDevConAttempts")]
		public VConnectionAttemptsPresenter ConnectionAttempts
		{
			get
			{
				mConnectionAttemptsPresenter.Refresh();
				return mConnectionAttemptsPresenter;
			}
			set
			{
				mConnectionAttemptsPresenter = value;
			}
		}

		private bool ShouldSerializeConnectionAttempts()
		{
			return !mConnectionAttemptsPresenter.IsDefault();
		}

		private void ResetConnectionAttempts()
		{
			mConnectionAttemptsPresenter.Reset();
		}

		/// <summary>
		/// A plain flag with its own default in the device data.
		/// </summary>
		[LocalizedCategory("StrDevCatConnectionSettings")]
		[LocalizedDisplayName("StrDevAllowReconnect")]
		public bool AllowReconnect
		{
			get
			{
				return mDevice.Data.AllowReconnect;
			}
			set
			{
				mDevice.Data.AllowReconnect = value;
				VCallbackProvider.Instance.SetDirty();
			}
		}

		private bool ShouldSerializeAllowReconnect()
		{
			return (mDevice.Data.AllowReconnect != mDevice.Data.DefaultAllowReconnect);
		}

		private void ResetAllowReconnect()
		{
			mDevice.Data.AllowReconnect = mDevice.Data.DefaultAllowReconnect;
			VCallbackProvider.Instance.SetDirty();
		}

		#endregion

		#region system variable settings

		/// <summary>
		/// Displayed as AutoSysVarReset but stored in ResetSysVarsToZero. The default comparison
		/// and the reset both use that field.
		/// </summary>
		[LocalizedCategory("StrDevCatSysVarSettings")]
		[LocalizedDisplayName("StrDevAutoReset")]
		public bool AutoSysVarReset
		{
			get
			{
				return this.mDevice.Data.ResetSysVarsToZero;
			}
			set
			{
				this.mDevice.Data.ResetSysVarsToZero = value;
				VCallbackProvider.Instance.SetDirty();
			}
		}

		private bool ShouldSerializeAutoSysVarReset()
		{
			return (this.mDevice.Data.ResetSysVarsToZero != this.mDevice.Data.DefaultResetSysVarsToZero);
		}

		private void ResetAutoSysVarReset()
		{
			this.mDevice.Data.ResetSysVarsToZero = this.mDevice.Data.DefaultResetSysVarsToZero;
			VCallbackProvider.Instance.SetDirty();
		}

		/// <summary>
		/// Stores the device data's UpdateOnSysVarChanged flag. The UpdateSysVarChanged event that
		/// the constructor subscribes to is a different member of the device data.
		/// </summary>
		[LocalizedCategory("StrDevCatSysVarSettings")]
		[LocalizedDisplayName("StrDevUpdateOnSysVarChanged")]
		public bool UpdateOnSysVarChanged
		{
			get
			{
				return this.mDevice.Data.UpdateOnSysVarChanged;
			}
			set
			{
				this.mDevice.Data.UpdateOnSysVarChanged = value;
				VCallbackProvider.Instance.SetDirty();
			}
		}

		private bool ShouldSerializeUpdateOnSysVarChanged()
		{
			return (this.mDevice.Data.UpdateOnSysVarChanged != this.mDevice.Data.DefaultUpdateOnSysVarChanged);
		}

		private void ResetUpdateOnSysVarChanged()
		{
			this.mDevice.Data.UpdateOnSysVarChanged = this.mDevice.Data.DefaultUpdateOnSysVarChanged;
			VCallbackProvider.Instance.SetDirty();
		}

		/// <summary>
		/// Modified state and reset come from the sub-presenter's IsDefault and Reset.
		/// </summary>
		[LocalizedCategory("StrDevCatSysVarSettings")]
		[LocalizedDisplayName("StrDevUsePartialIdentifiers")]
		public VPartialIdentifiersPresenter UsePartialIdentifiers
		{
			get
			{
				return mPartialIdentifiersPresenter;
			}
			set
			{
				mPartialIdentifiersPresenter = value;
			}
		}

		private bool ShouldSerializeUsePartialIdentifiers()
		{
			return !mPartialIdentifiersPresenter.IsDefault();
		}

		private void ResetUsePartialIdentifiers()
		{
			mPartialIdentifiersPresenter.Reset();
		}

		/// <summary>
		/// Like the other composite settings, this group shows as modified exactly when the
		/// sub-presenter's IsDefault returns false.
		/// </summary>
		[LocalizedCategory("StrDevCatSysVarSettings")]
		[LocalizedDisplayName("StrDevCompatibilityDatatypes")]
		public VCompatibilityDatatypesPresenter CompatibilityDatatypes
		{
			get
			{
				return mCompatibilityDatatypesPresenter;
			}
			set
			{
				mCompatibilityDatatypesPresenter = value;
			}
		}

		private bool ShouldSerializeCompatibilityDatatypes()
		{
			return !mCompatibilityDatatypesPresenter.IsDefault();
		}

		private void ResetCompatibilityDatatypes()
		{
			mCompatibilityDatatypesPresenter.Reset();
		}

		#endregion
	}
}
