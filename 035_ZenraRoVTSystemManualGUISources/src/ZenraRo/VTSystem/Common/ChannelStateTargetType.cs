namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// Which stored state ApplyChannelState applies.
    /// </summary>
    public enum ChannelStateTargetType
    {
        TargetStart,
        TargetDefault
    }
}
