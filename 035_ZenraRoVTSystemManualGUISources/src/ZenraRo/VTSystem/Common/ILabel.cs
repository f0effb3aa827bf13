namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// A connector label of a module.
    /// </summary>
    public interface ILabel
    {
        string Name { get; }

        string Description { get; set; }
    }
}
