// Stand-in for the database library's LIN slave node (namespace Vector.COMdbLib).
using System.Collections;

namespace Vector.COMdbLib
{
    /// <summary>
    /// A LIN slave node with its node attributes.
    /// </summary>
    public interface ILINSlaveNode
    {
        string Name { get; }

        uint ConfiguredNAD { get; }

        /// <summary>
        /// The node's protocol version text ("2.0", "2.1", ...).
        /// </summary>
        string ProtocolVersion { get; }

        /// <summary>
        /// The frames the node's configuration can assign (IConfigurableFrame).
        /// </summary>
        IEnumerable ConfigurableFrames { get; }

        void GetInitialNAD(ref uint initialNad);

        void GetSupplierID(ref uint supplierId);

        void GetFunctionID(ref uint functionId);

        void GetVariant(ref uint variant);
    }
}
