// Stand-in for the host's system variable value access (namespace ZenraRo.SystemVariables): reads a variable's current
// value by its path ("Namespace::Name").
namespace ZenraRo.SystemVariables
{
    public interface ISystemVariablesValueManager
    {
        /// <summary>The variable's current value, or null when no variable has that path.</summary>
        object GetValue(string path);
    }
}
