// Stand-in for the maker's MOST function catalogue database (namespace Vector.MOST): result codes; members are the ones the parts name.
namespace Vector.MOST
{
    /// <summary>
    /// Result of a catalogue call.
    /// </summary>
    public enum FCatResult
    {
        FCAT_RESULT_OK,
        FCAT_RESULT_NOT_FOUND,
    }
}
