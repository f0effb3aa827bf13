// Stand-in for the maker's A2L (ASAP2) reader library: the reader module that opens and releases A2L databases (namespace Vector.McModule).
namespace Vector.McModule
{
    public interface IModule
    {
        Result CreateDatabase(ref IDatabase database, string absoluteFileName, ReaderSettings settings);

        void ReleaseDatabase(IDatabase database);
    }
}
