// Stand-in for the maker's MOST function catalogue database (namespace Vector.MOST): one node of the catalogue.
namespace Vector.MOST
{
    /// <summary>
    /// A node of the function catalogue (e.g. an FBlock).
    /// </summary>
    public interface IFCatNode
    {
        /// <summary>
        /// Reads a text attribute of the node into value.
        /// </summary>
        FCatResult GetAttrString(FCatAttr attr, ref string value);
    }
}
