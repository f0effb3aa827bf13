// Stand-in for the host's system variable element (a variable or namespace) (namespace ZenraRo.SystemVariables).
namespace ZenraRo.SystemVariables
{
    /// <summary>
    /// system variable element (a variable or namespace)
    /// </summary>
    public interface IElement
    {
        /// <summary>
        /// Index into StaticGlobalParameters.GetCustomIcons(), -1 for none.
        /// </summary>
        int CustomIconIndex { get; }
    }
}
