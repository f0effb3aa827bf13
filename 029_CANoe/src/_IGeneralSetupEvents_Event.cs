namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Event interface of GeneralSetupClass, which declares no event members; none stands here.
    /// </summary>
    [ComVisible(false)]
    public interface _IGeneralSetupEvents_Event
    {
    }
}
