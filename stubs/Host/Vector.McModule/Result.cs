// Stand-in for the maker's A2L (ASAP2) reader library: result of a reader call (namespace Vector.McModule).
namespace Vector.McModule
{
    public enum Result
    {
        Ok,
        Error,
        McS_SUCCESS = Ok,
    }
}
