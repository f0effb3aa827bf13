namespace JaldaNex.AFDX.IG.Bindings
{
    using System.ComponentModel;

    /// <summary>
    /// A bindable list of packet rows that raises change notifications for bound grids.
    /// </summary>
    public class AFDXPacketGridRows : BindingList<AFDXPacketGridRow>
    {
    }
}
