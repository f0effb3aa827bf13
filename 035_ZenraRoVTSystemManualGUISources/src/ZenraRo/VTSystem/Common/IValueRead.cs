namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// A value of a channel that can be read (measured).
    /// </summary>
    public interface IValueRead
    {
        string Name { get; }

        bool Active { get; }
    }
}
