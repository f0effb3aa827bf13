namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// A setting of a channel that a constraint can refer to.
    /// </summary>
    public interface IConstrainable
    {
        string Name { get; }
    }
}
