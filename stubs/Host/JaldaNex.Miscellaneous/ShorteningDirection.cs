// Stand-in for the host's utility enum (namespace JaldaNex.Miscellaneous): which end of a name is shortened.
namespace JaldaNex.Miscellaneous
{
    public enum ShorteningDirection
    {
        LeftToRight,
        RightToLeft
    }
}
