// Stand-in for the host's point of a user-defined curve (namespace JaldaNex.SignalGenerators).
namespace JaldaNex.SignalGenerators
{
    /// <summary>
    /// A point of a user-defined curve: time and value.
    /// </summary>
    public struct EditPoint
    {
        public double X;
        public double Y;
    }
}
