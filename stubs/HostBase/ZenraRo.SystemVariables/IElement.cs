// Stand-in for the host's system variable element (namespace ZenraRo.SystemVariables): a variable or a member of one.
namespace ZenraRo.SystemVariables
{
    /// <summary>
    /// A system variable or one of its members.
    /// </summary>
    public interface IElement
    {
        /// <summary>
        /// The index of the element's own icon among the custom icons, -1 for none.
        /// </summary>
        int CustomIconIndex { get; }

        /// <summary>
        /// The data type of the element.
        /// </summary>
        SVDataType DataType { get; }

        /// <summary>
        /// True for signed integer values.
        /// </summary>
        bool IsSigned { get; }
    }
}
