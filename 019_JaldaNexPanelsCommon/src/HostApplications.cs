namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// The host editions a panel control may be unsupported in.
    /// </summary>
    [System.Flags]
    public enum HostApplications
    {
        None = 0,
        CANalyzer = 1,
        CANalyzerPro = 2,
        CANalyzerExp = 4,
        CANalyzerFun = 8,
        CANoePro = 16,
        CANoePex = 32,
        CANoeRun = 64,
        CANape = 128
    }
}
