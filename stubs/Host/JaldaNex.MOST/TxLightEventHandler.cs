// Stand-in for the host's MOST runtime (namespace JaldaNex.MOST): the handler of a change of the transmit light.
namespace JaldaNex.MOST
{
    /// <summary>
    /// Called when the transmit light mode of a MOST interface changes.
    /// </summary>
    public delegate void TxLightEventHandler(object sender, uint mode);
}
