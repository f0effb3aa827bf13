/*
 * Routes system variable reads and writes either to a real provider or to a channel state manager,
 * depending on an online/offline flag that starts offline. Online, values go through the provider
 * passed to SetControl. Offline, they go through the channel service given to the constructor.
 * Every write is also copied first to the code generation receiver, if one is set, in either mode.
 * Data type, minimum and maximum queries ignore the mode and use only the provider, with fixed
 * fallbacks when none is set.
 */
namespace ZenraRo.VTSystem
{
    using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

    public class SysvarProxy : ISysvarProvider
    {

        /// <summary>
        /// Supplies values only while offline; the constructor stores it without a null check, so
        /// offline calls need a non-null service.
        /// </summary>
        private readonly IChannelStateManager mChannelService;

        /// <summary>
        /// When set, receives a copy of every write before it is routed, whether the proxy is
        /// online or offline.
        /// </summary>
        protected ICommandReceiver CodeGen;

        public ICommandReceiver CodeGenEngine
        {
            set { CodeGen = value; }
        }

        protected ISysvarProvider SVProvider;

        public void SetControl(ISysvarProvider realSysvarProvider)
        {
            SVProvider = realSysvarProvider;
        }

        public void SetOfflineMode()
        {
            IsOffline = true;
        }

        public void SetOnlineMode()
        {
            IsOffline = false;
        }


        /// <summary>
        /// Starts true, so reads and writes go to the channel service until SetOnlineMode is
        /// called.
        /// </summary>
        protected bool IsOffline = true;


        public SysvarProxy(IChannelStateManager channelService)
        {
            mChannelService = channelService;
        }

        #region ISysvarProvider Members

        /// <summary>
        /// Online with a provider, the provider answers. Offline, the channel service answers.
        /// Online without a provider, the false IsOffline short-circuits the expression and the
        /// result is false.
        /// </summary>
        public bool GetSVValueBool(string sysvarName)
        {
            if (SVProvider != null && !IsOffline)
                return SVProvider.GetSVValueBool(sysvarName);

            return (IsOffline) && mChannelService.GetSVValueBool(sysvarName);
        }

        /// <summary>
        /// Online without a provider this returns 0 rather than touching either backend.
        /// </summary>
        public double GetSVValueDouble(string sysvarName)
        {
            if (SVProvider != null && !IsOffline)
                return SVProvider.GetSVValueDouble(sysvarName);

            if (IsOffline)
                return mChannelService.GetSVValueDouble(sysvarName);

            return 0;
        }

        public long GetSVValueInteger(string sysvarName)
        {
            if (SVProvider != null && !IsOffline)
                return SVProvider.GetSVValueInteger(sysvarName);

            if (IsOffline)
                return mChannelService.GetSVValueInteger(sysvarName);

            return 0;
        }

        /// <summary>
        /// Online without a provider this returns a one-element array holding false, not null; the
        /// double and integer array getters do the same with 0.
        /// </summary>
        public bool[] GetSVValueBoolArray(string sysvarName)
        {
            if (SVProvider != null && !IsOffline)
                return SVProvider.GetSVValueBoolArray(sysvarName);

            if (IsOffline)
                return mChannelService.GetSVValueBoolArray(sysvarName);

            bool[] dummyResult = new bool[1];
            return dummyResult;
        }

        public double[] GetSVValueDoubleArray(string sysvarName)
        {
            if (SVProvider != null && !IsOffline)
                return SVProvider.GetSVValueDoubleArray(sysvarName);

            if (IsOffline)
                return mChannelService.GetSVValueDoubleArray(sysvarName);

            double[] dummyResult = new double[1];
            return dummyResult;
        }

        public long[] GetSVValueIntegerArray(string sysvarName)
        {
            if (SVProvider != null && !IsOffline)
                return SVProvider.GetSVValueIntegerArray(sysvarName);

            if (IsOffline)
                return mChannelService.GetSVValueIntegerArray(sysvarName);

            long[] dummyResult = new long[1];
            return dummyResult;
        }

        /// <summary>
        /// Writes follow the same order in every setter: the code generation receiver first, then
        /// exactly one backend chosen by the mode. Online without a provider, the value reaches
        /// only the code generation receiver.
        /// </summary>
        public void SetSVValueBool(string sysvarName, bool value)
        {
            if (CodeGen != null)
                CodeGen.SetSVValueBool(sysvarName, value);

            if (SVProvider != null && !IsOffline)
                SVProvider.SetSVValueBool(sysvarName, value);

            if (IsOffline)
                mChannelService.SetSVValueBool(sysvarName, value);
        }

        public void SetSVValueDouble(string sysvarName, double value)
        {
            if (CodeGen != null)
                CodeGen.SetSVValueDouble(sysvarName, value);

            if (SVProvider != null && !IsOffline)
                SVProvider.SetSVValueDouble(sysvarName, value);

            if (IsOffline)
                mChannelService.SetSVValueDouble(sysvarName, value);
        }

        public void SetSVValueInteger(string sysvarName, long value)
        {
            if (CodeGen != null)
                CodeGen.SetSVValueInteger(sysvarName, value);

            if (SVProvider != null && !IsOffline)
                SVProvider.SetSVValueInteger(sysvarName, value);

            if (IsOffline)
                mChannelService.SetSVValueInteger(sysvarName, value);
        }

        public void SetSVValueBoolArray(string sysvarName, bool[] value)
        {
            if (CodeGen != null)
                CodeGen.SetSVValueBoolArray(sysvarName, value);

            if (SVProvider != null && !IsOffline)
                SVProvider.SetSVValueBoolArray(sysvarName, value);

            if (IsOffline)
                mChannelService.SetSVValueBoolArray(sysvarName, value);
        }

        public void SetSVValueDoubleArray(string sysvarName, double[] value)
        {
            if (CodeGen != null)
                CodeGen.SetSVValueDoubleArray(sysvarName, value);

            if (SVProvider != null && !IsOffline)
                SVProvider.SetSVValueDoubleArray(sysvarName, value);

            if (IsOffline)
                mChannelService.SetSVValueDoubleArray(sysvarName, value);
        }

        public void SetSVValueIntegerArray(string sysvarName, long[] value)
        {
            if (CodeGen != null)
                CodeGen.SetSVValueIntegerArray(sysvarName, value);

            if (SVProvider != null && !IsOffline)
                SVProvider.SetSVValueIntegerArray(sysvarName, value);

            if (IsOffline)
                mChannelService.SetSVValueIntegerArray(sysvarName, value);
        }

        /// <summary>
        /// Not gated by the offline flag, so a set provider answers even offline; without one the
        /// result is -1.
        /// </summary>
        public int GetSVDataType(string sysvarName)
        {
            if (SVProvider != null)
            {
                return SVProvider.GetSVDataType(sysvarName);
            }

            return -1;
        }

        /// <summary>
        /// With no provider, the minimum and maximum report the full double range.
        /// </summary>
        public double GetSVMinValue(string sysvarName)
        {
            if (SVProvider != null)
            {
                return SVProvider.GetSVMinValue(sysvarName);
            }

            return double.MinValue;
        }

        public double GetSVMaxValue(string sysvarName)
        {
            if (SVProvider != null)
            {
                return SVProvider.GetSVMaxValue(sysvarName);
            }

            return double.MaxValue;
        }

        #endregion
    }
}
