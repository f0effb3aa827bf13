// Stand-in for the host's curve interpolation of a user-defined generator (namespace JaldaNex.SignalGenerators).
namespace JaldaNex.SignalGenerators
{
    /// <summary>
    /// How a user-defined curve goes from one point to the next.
    /// </summary>
    public enum InterpolationType
    {
        SIG_INTERPOLATION_TYPE_CONSTANT = 0,
        SIG_INTERPOLATION_TYPE_LINEAR = 1,
    }
}
