// Stand-in for the sibling product's LIN real-time application interface, in the namespace its callers name.
namespace CANalyzer.LIN
{
    /// <summary>
    /// The LIN application that offers the real-time transmitter.
    /// </summary>
    public interface ILINApplication : JaldaNex.LIN.ILINApplication
    {
    }
}
