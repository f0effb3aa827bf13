namespace JaldaNex.AFDX.IG
{
    /// <summary>
    /// What a send does to a packet's cyclic transmission.
    /// </summary>
    public enum eCycleCmd
    {
        eCycleCmd_None = 0,
        eCycleCmd_On,
        eCycleCmd_Off,
    }
}
