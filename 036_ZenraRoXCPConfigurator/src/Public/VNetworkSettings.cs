/*
 * Groups the per-bus network settings wrappers for one device. The CAN, FlexRay and LIN wrappers
 * share the whole model settings object, while the IP wrapper receives only its Ip sub-object. All
 * four are created once and returned unchanged.
 */
using ZenraRo.XCPConfigurator.Application;
namespace ZenraRo.XCPConfigurator.Public
{
	#region VNetworkSettings

	internal class VNetworkSettings : INetworkSettings
	{
		private Model.VNetworkSettings mNetworkSettings;

		private VNetworkSettingsCan mNetworkSettingsCanWrapper;
		private VNetworkSettingsFlexRay mNetworkSettingsFlexRayWrapper;
		private VNetworkSettingsIp mNetworkSettingsIpWrapper;
		private VNetworkSettingsLin mNetworkSettingsLinWrapper;

		public VNetworkSettings(Model.VNetworkSettings settings)
		{
			this.mNetworkSettings = settings;
            this.mNetworkSettingsCanWrapper = new VNetworkSettingsCan(settings);
            this.mNetworkSettingsFlexRayWrapper = new VNetworkSettingsFlexRay(settings);
            // Only the IP wrapper is bound to a sub-object. If the model later replaces
            // settings.Ip, this wrapper keeps pointing at the old object.
            this.mNetworkSettingsIpWrapper = new VNetworkSettingsIp(settings.Ip);
            this.mNetworkSettingsLinWrapper = new VNetworkSettingsLin(settings);
		}
	
		#region Can

		public INetworkSettingsCan Can
		{
			get { return this.mNetworkSettingsCanWrapper; }
		}

		#endregion

        #region Ip

		public INetworkSettingsIp Ip
		{
			get { return this.mNetworkSettingsIpWrapper;  }
		}

		#endregion

		#region FlexRay

		public INetworkSettingsFlexRay FlexRay
		{
            get { return this.mNetworkSettingsFlexRayWrapper; }
		}

		#endregion

		#region Lin

		public INetworkSettingsLIN Lin
		{
            get { return this.mNetworkSettingsLinWrapper; }
		}

		#endregion

        #region Active
        
        /// <summary>
        /// This property is read-only; the active bus follows from whichever Bus the channel
        /// setters assign.
        /// </summary>
        public BusType Active 
        {
            get { return mNetworkSettings.Active; }
        }       

        #endregion
	}

	#endregion
}
