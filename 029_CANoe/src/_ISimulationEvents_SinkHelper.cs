namespace CANoe
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// Exposes only the event interface to COM, with no generated class interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _ISimulationEvents_SinkHelper : _ISimulationEvents
    {
        /// <summary>
        /// The provider sets at most one of these two delegates per sink. The other stays null, and
        /// its callback is ignored.
        /// </summary>
        public _ISimulationEvents_OnIdleEventHandler m_OnIdleDelegate;
        public _ISimulationEvents_OnIdleUEventHandler m_OnIdleUDelegate;
        public int m_dwCookie;

        public void OnIdle(int A_1, int A_2)
        {
            if (this.m_OnIdleDelegate != null)
            {
                this.m_OnIdleDelegate(A_1, A_2);
            }
        }

        /// <summary>
        /// Unsigned counterpart of OnIdle. It forwards both arguments unchanged.
        /// </summary>
        public void OnIdleU(uint A_1, uint A_2)
        {
            if (this.m_OnIdleUDelegate != null)
            {
                this.m_OnIdleUDelegate(A_1, A_2);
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
