namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// One sink per handler that _ITestUnitReportEvents_EventProvider adds. It forwards the
    /// OnGenerated arguments unchanged to that handler. The code gives no signature for this
    /// event; it takes the arguments of the other report events' OnGenerated and
    /// OnReportGenerated.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _ITestUnitReportEvents_SinkHelper : _ITestUnitReportEvents
    {
        public _ITestUnitReportEvents_OnGeneratedEventHandler m_OnGeneratedDelegate;
        public int m_dwCookie;

        public void OnGenerated(bool success, string sourceFullName, string generatedFullName)
        {
            // Null until the provider stores the handler after Advise.
            if (this.m_OnGeneratedDelegate != null)
            {
                this.m_OnGeneratedDelegate(success, sourceFullName, generatedFullName);
            }
        }

        internal _ITestUnitReportEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnGeneratedDelegate = null;
        }
    }
}
