// Host stand-in: the host's Function Bus library manager (ZenraRo.FunctionBus.IFunctionBusLibraryManager,
// declared by part 027), holding the library the host loaded.
using ZenraRo.FunctionBus;

namespace HostStart
{
    /// <summary>
    /// Holds the library the host works on.
    /// </summary>
    public class HostLibraryManager : IFunctionBusLibraryManager
    {
        public HostLibraryManager(ZenraRo.FunctionBus.Editing.IFunctionBusLibrary library)
        {
            Library = library;
        }

        public ZenraRo.FunctionBus.Editing.IFunctionBusLibrary Library { get; private set; }
    }
}
