namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// A value of a channel that can be written (set).
    /// </summary>
    public interface IValueWrite
    {
        string Name { get; }
    }
}
