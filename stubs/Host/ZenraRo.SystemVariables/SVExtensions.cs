// Stand-in for the host's system variables (namespace ZenraRo.SystemVariables): helpers on definition names.
namespace ZenraRo.SystemVariables
{
    public static class SVExtensions
    {
        /// <summary>
        /// The path of a struct definition from its handle (the handle is the path here).
        /// </summary>
        public static string ToStructDefinitionPath(string structDefinitionHandle)
        {
            return structDefinitionHandle;
        }
    }
}
