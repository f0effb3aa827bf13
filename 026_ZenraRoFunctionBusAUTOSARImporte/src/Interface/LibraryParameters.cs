
namespace ZenraRo.FunctionBus.AUTOSARImporter.Interface
{
    using ZenraRo.FunctionBus.Editing;
    /// <summary>
    /// The parameters which define the function bus library and part the import will be
    /// executed for.
    /// </summary>
    public class LibraryParameters
    {
        /// <summary>
        /// The function bus library to import into.
        /// </summary>
        public IFunctionBusLibrary FBLibrary { get; set; }

        /// <summary>
        /// The function bus library part to import into.
        /// </summary>
        public ILibraryPart LibraryPart { get; set; }
    }
}
