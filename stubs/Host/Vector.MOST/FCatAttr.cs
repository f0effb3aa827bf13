// Stand-in for the maker's MOST function catalogue database (namespace Vector.MOST): attribute names; members are the ones the parts name.
namespace Vector.MOST
{
    /// <summary>
    /// Attributes of a catalogue node.
    /// </summary>
    public enum FCatAttr
    {
        FCAT_ATTR_NAME,
    }
}
