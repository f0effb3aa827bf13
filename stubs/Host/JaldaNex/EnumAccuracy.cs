// Stand-in for the host's graphic settings shared with the native graphic (namespace JaldaNex): the accuracy of the graphic's data.
namespace JaldaNex
{
    public enum EnumAccuracy
    {
        eFull
    }
}
