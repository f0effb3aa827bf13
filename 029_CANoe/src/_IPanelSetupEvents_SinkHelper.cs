/*
 * Receives OnChange callbacks for one subscription and forwards them to the stored handler. The
 * null check covers the gap after Advise and before the provider assigns the handler.
 */
namespace CANoe
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _IPanelSetupEvents_SinkHelper : _IPanelSetupEvents
    {
        public _IPanelSetupEvents_OnChangeEventHandler m_OnChangeDelegate;
        /// <summary>
        /// Cookie returned by Advise, which the provider passes to Unadvise to end this
        /// subscription.
        /// </summary>
        public int m_dwCookie;

        public void OnChange()
        {
            if (this.m_OnChangeDelegate != null)
            {
                this.m_OnChangeDelegate();
            }
        }

        internal _IPanelSetupEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnChangeDelegate = null;
        }
    }
}
