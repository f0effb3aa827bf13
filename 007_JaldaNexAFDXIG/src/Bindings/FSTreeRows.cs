namespace JaldaNex.AFDX.IG.Bindings
{
    using System.ComponentModel;

    /// <summary>
    /// A bindable list of tree rows, which may mix FS rows and packet rows through IFSTreeRow.
    /// </summary>
    public class FSTreeRows : BindingList<IFSTreeRow>
    {
    }
}
