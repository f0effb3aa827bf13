/*
 * Forwards the two idle callbacks of one subscription to whichever delegate the provider set. The
 * other delegate stays null, so this helper ignores that callback. Both arguments are passed
 * through unchanged.
 */
namespace CANoe
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _ISimulationEvents_SinkHelper : _ISimulationEvents
    {
        public _ISimulationEvents_OnIdleEventHandler m_OnIdleDelegate;
        public _ISimulationEvents_OnIdleUEventHandler m_OnIdleUDelegate;
        /// <summary>
        /// Cookie from Advise, used by the provider's Unadvise when this helper is removed or
        /// cleaned up.
        /// </summary>
        public int m_dwCookie;

        public void OnIdle(int CurrentTimeHigh, int CurrentTime)
        {
            if (this.m_OnIdleDelegate != null)
            {
                this.m_OnIdleDelegate(CurrentTimeHigh, CurrentTime);
            }
        }

        public void OnIdleU(uint CurrentTimeHigh, uint CurrentTime)
        {
            if (this.m_OnIdleUDelegate != null)
            {
                this.m_OnIdleUDelegate(CurrentTimeHigh, CurrentTime);
            }
        }

        internal _ISimulationEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnIdleDelegate = null;
            this.m_OnIdleUDelegate = null;
        }
    }
}
