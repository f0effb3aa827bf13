/*
 * Exposes the host, port and IP type of a device's IP network settings, passing reads and writes
 * straight through to the model's IP settings object.
 */
namespace ZenraRo.XCPConfigurator.Public
{
	#region VNetworkSettingsIp

	internal class VNetworkSettingsIp : INetworkSettingsIp 
	{
		/// <summary>
		/// This object is the Ip sub-object handed over by VNetworkSettings.
		/// </summary>
		private Model.VNetworkSettingsIP mNetworkSettingsIp;

		#region Host
		
		public string Host
		{
			get { return this.mNetworkSettingsIp.Host; }
			set { this.mNetworkSettingsIp.Host = value; }
		}

		#endregion

		#region Port
		
		public ushort Port
		{
			get { return this.mNetworkSettingsIp.Port; }
			set { this.mNetworkSettingsIp.Port = value; }
		}

		#endregion

		#region IpType
		
		public IPType IpType
		{
            get { return this.mNetworkSettingsIp.IpType; }
            set { this.mNetworkSettingsIp.IpType = value; }
		}

		#endregion

		public VNetworkSettingsIp(Model.VNetworkSettingsIP settings)
		{
			this.mNetworkSettingsIp = settings;
		}
	}

	#endregion
}
