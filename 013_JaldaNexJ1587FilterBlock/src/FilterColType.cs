using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace JaldaNex.J1587.FilterBlock
{
    /// <summary>
    /// Enumeration of grid column IDs which are unique for the whole Filter block.
    /// </summary>
    internal enum FilterColType
    {
        //Filter configuration: Parameter filter events
        ParameterEnabled    = 100,
        /// <summary>
        /// Each group starts at a multiple of 100 so the IDs stay unique across both filter panels;
        /// the values are matched against column Tags.
        /// </summary>
        ParameterChannel    = 101,
        ParameterDatabase   = 102,
        ParameterName       = 103,
        ParameterId         = 104,
        ParameterSrcDisp    = 105,
        ParameterSrcAddr    = 106,
        ParameterPage       = 107,

        //Filter configuration: Node filter events
        NodeEnabled         = 200,
        /// <summary>
        /// The node column IDs use the 200 range and must not overlap with the parameter IDs.
        /// </summary>
        NodeChannel         = 201,
        NodeDatabase        = 202,
        NodeName            = 203,
        NodeDisp            = 204,
        NodeAddr            = 205,
    }
}
