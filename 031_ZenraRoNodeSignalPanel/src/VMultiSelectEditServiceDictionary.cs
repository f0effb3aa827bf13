using System.Collections.Generic;
using Vector.Common.DevExpress;
using DevExpress.XtraGrid.Views.Grid;

namespace ZenraRo.NodeSignalPanel
{
    /// <summary>
    /// Saves GridViews and relating XtraGridMultiSelectEditService
    /// </summary>
    internal class VMultiSelectEditServiceDictionary : Dictionary<GridView, XtraGridMultiSelectEditService>
    {
    }
}
