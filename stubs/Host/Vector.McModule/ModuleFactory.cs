// Stand-in for the maker's A2L (ASAP2) reader library: creates the reader module (namespace Vector.McModule).
namespace Vector.McModule
{
    public static class ModuleFactory
    {
        public static IModule CreateModule()
        {
            return new A2LModule();
        }
    }
}
