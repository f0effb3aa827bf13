// Stand-in for the host's MOST runtime (namespace JaldaNex.MOST): the bypass mode of a MOST interface; members are the ones the parts name.
namespace JaldaNex.MOST
{
    /// <summary>
    /// Bypass mode of a MOST device.
    /// </summary>
    public enum BypassMode
    {
        eBypassOFF,
        Active,
        Passive,
        AllBypassSettingsByDb,
    }
}
