namespace JaldaNex.AFDX.IG
{
    /// <summary>
    /// The AFDX line a packet is sent on.
    /// </summary>
    public enum eLineCmd
    {
        Empty = 0,
        A,
        B,
        AB,
    }
}
