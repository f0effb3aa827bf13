// Stand-in for the maker's curve editor interpolation (namespace JaldaNex.GraphicalEditor.Model).
namespace JaldaNex.GraphicalEditor.Model
{
    /// <summary>
    /// How the curve goes from one point to the next.
    /// </summary>
    public enum InterpolationType
    {
        STEP_INTERPOLATION_TYPE = 0,
        LINEAR_INTERPOLATION_TYPE = 1,
    }
}
