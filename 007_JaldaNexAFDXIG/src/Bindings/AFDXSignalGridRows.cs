namespace JaldaNex.AFDX.IG.Bindings
{
    using System.ComponentModel;

    /// <summary>
    /// A bindable list of signal rows that raises change notifications for bound grids.
    /// </summary>
    public class AFDXSignalGridRows : BindingList<AFDXSignalGridRow>
    {
    }
}
