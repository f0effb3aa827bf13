// Stand-in for the maker's MOST function catalogue database (namespace Vector.MOST): the catalogue as a whole.
namespace Vector.MOST
{
    /// <summary>
    /// A MOST function catalogue: serves the node of an FBlock.
    /// </summary>
    public interface IFCatManager
    {
        /// <summary>
        /// Returns the catalogue node of the FBlock with the given ID, or null where the catalogue has none.
        /// </summary>
        IFCatNode GetFBlockNode(uint fBlockId);
    }
}
