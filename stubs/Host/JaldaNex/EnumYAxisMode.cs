// Stand-in for the host's graphic settings shared with the native graphic (namespace JaldaNex): how the Y axes of the signals are laid out.
namespace JaldaNex
{
    public enum EnumYAxisMode
    {
        eAxisMode_All,
        eAxisMode_AlternatingAxis,
        eAxisMode_SeparateViews
    }
}
