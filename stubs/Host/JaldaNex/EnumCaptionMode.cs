// Stand-in for the host's graphic settings shared with the native graphic (namespace JaldaNex): where the Y axis captions are drawn.
namespace JaldaNex
{
    public enum EnumCaptionMode
    {
        eCaption_None,
        eCaption_AtAxes,
        eCaption_AboveDiagram
    }
}
