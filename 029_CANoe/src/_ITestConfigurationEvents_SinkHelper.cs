/*
 * Serves as the COM sink object for one test-configuration subscription. The source calls its five
 * methods, and each forwards to its own delegate only when that delegate is set, passing the stop
 * reason and verdict through unchanged. The provider's add methods set one delegate per helper, so
 * on any given helper four of the five callbacks do nothing.
 */
namespace CANoe
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// ClassInterfaceType.None exposes only the implemented event interface to COM, and FHidden
    /// marks the type as hidden in type libraries.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _ITestConfigurationEvents_SinkHelper : _ITestConfigurationEvents
    {
        public _ITestConfigurationEvents_OnStartEventHandler m_OnStartDelegate;
        public _ITestConfigurationEvents_OnStopEventHandler m_OnStopDelegate;
        public _ITestConfigurationEvents_OnVerdictFailEventHandler m_OnVerdictFailDelegate;
        public _ITestConfigurationEvents_OnVerdictChangedEventHandler m_OnVerdictChangedDelegate;
        public _ITestConfigurationEvents_OnVariantsChangedEventHandler m_OnVariantsChangedDelegate;
        /// <summary>
        /// Cookie from Advise; it is zero until the provider stores the real value.
        /// </summary>
        public int m_dwCookie;

        public void OnStart()
        {
            if (this.m_OnStartDelegate != null)
            {
                this.m_OnStartDelegate();
            }
        }

        public void OnStop(eStopReason reason)
        {
            if (this.m_OnStopDelegate != null)
            {
                this.m_OnStopDelegate(reason);
            }
        }

        public void OnVerdictFail()
        {
            if (this.m_OnVerdictFailDelegate != null)
            {
                this.m_OnVerdictFailDelegate();
            }
        }

        public void OnVerdictChanged(eVerdictState Verdict)
        {
            if (this.m_OnVerdictChangedDelegate != null)
            {
                this.m_OnVerdictChangedDelegate(Verdict);
            }
        }

        public void OnVariantsChanged()
        {
            if (this.m_OnVariantsChangedDelegate != null)
            {
                this.m_OnVariantsChangedDelegate();
            }
        }

        internal _ITestConfigurationEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnStartDelegate = null;
            this.m_OnStopDelegate = null;
            this.m_OnVerdictFailDelegate = null;
            this.m_OnVerdictChangedDelegate = null;
            this.m_OnVariantsChangedDelegate = null;
        }
    }
}
