/*
 * Declares three nested enumerations inside the partial LegendPanel class: kinds of symbols that
 * can be added, how samples are connected, and how sample points are drawn.
 */
using System.Windows.Forms;
using JaldaNex.SharedUtilsNET;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Menu;

using DevExpress.XtraEditors.Repository;
using DevExpress.Utils.Drawing;

using System.Drawing;
using DevExpress.Utils;

using JaldaNex.Graphic.GroupingHelper;

namespace JaldaNex.Graphic
{
    public partial class LegendPanel : UserControl, IGroupingPresenterListHost
    {
        #region Own types: AddSymbolType, SampleType, ConnectionType
        /// <summary>
        /// Values are numbered explicitly from 0 to 7, so each name keeps a fixed integer.
        /// </summary>
        internal enum AddSymbolType
        {
            Signal = 0,
            MOSTSignal = 1,
            Variable = 2,
            SysVar = 3,
            Diagnostic = 4,
            CANSignal = 5,
            J1939ParmGroup = 6,
            FunctionBusValue = 7,
        }

        /// <summary>
        /// Line to Horizontal are pinned to 0–3; Unknown has no explicit value and takes the next
        /// one, 4.
        /// </summary>
        enum ConnectionType
        {
            Line = 0,
            Steps = 1,
            Dot = 2,
            Horizontal = 3,
            Unknown
        };

        /// <summary>
        /// Unknown follows Cross and so takes the value 7.
        /// </summary>
        enum SampleType
        {
            Point = 0,
            Square = 1,
            Circle = 2,
            TriangleUp = 3,
            TriangleDown = 4,
            Plus = 5,
            Cross = 6,
            Unknown
        };
        #endregion
    }
   
}
