// Stand-in for the maker's A2L (ASAP2) reader library: the module that reads A2L files (namespace Vector.McModule).
using System;

namespace Vector.McModule
{
    internal class A2LModule : IModule
    {
        public Result CreateDatabase(ref IDatabase database, string absoluteFileName, ReaderSettings settings)
        {
            try
            {
                database = new A2LDatabase(absoluteFileName, settings);
                return Result.Ok;
            }
            catch (Exception)
            {
                database = null;
                return Result.Error;
            }
        }

        public void ReleaseDatabase(IDatabase database)
        {
        }
    }
}
