/*
 * Holds the state of a switch matrix built from numModules identical modules, each with 8 columns
 * by 4 rows of matrix switches and 4 simple switches. Modules are joined either side by side
 * (ByRows: shared rows, columns add up) or stacked (ByColumns: shared columns, rows add up). The
 * constructor creates labels and switch objects, then builds a connection graph and an aggregation
 * group manager over them. On each switch change, HandleSwitchChanged updates the graph, reports
 * the change in module-local coordinates through the events and copies the state to aggregated
 * switches. GetItemColor reads the graph's colour indices for drawing.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules.VT2832.Model
{
    using System.Collections.Generic;

    using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules.VT2832.Model.Switches;

    internal class SwitchMatrixModel
    {
        public event MatrixSwitchStateChangedHandler MatrixSwitchStateChanged;

        public event SimpleSwitchStateChangedHandler SimpleSwitchStateChanged;

        public const int ColumnsPerModule = 8;

        public const int RowsPerModule = 4;

        public const int SimpleSwitchesPerModule = 4;

        public enum ModuleConnectionTypes
        {
            ByRows,

            ByColumns
        }

        public delegate void MatrixSwitchStateChangedHandler(int moduleIndex, int column, int row, bool state);

        public delegate void SimpleSwitchStateChangedHandler(int moduleIndex, int switchIndex, bool state);

        public SwitchMatrixModel(string idContext, int numModules, ModuleConnectionTypes connectionType, List<AggregationGroup> aggregationGroups = null)
        {
            NumModules = numModules;
            ConnectionType = connectionType;
            HighCurrentAggregationGroups = aggregationGroups;

            // Example with 3 modules: ByRows gives 24 columns by 4 rows, ByColumns gives 8 columns
            // by 12 rows. NumSwitches is 96 and NumSimpleSwitches is 12 either way.
            NumColumns = ConnectionType == ModuleConnectionTypes.ByRows
                             ? numModules * ColumnsPerModule
                             : ColumnsPerModule;
            NumRows = ConnectionType == ModuleConnectionTypes.ByRows
                          ? RowsPerModule
                          : numModules * RowsPerModule; //ByColumns

            NumSimpleSwitches = numModules * SimpleSwitchesPerModule;
            NumSwitches = numModules * ColumnsPerModule * RowsPerModule;

            // The switches must exist before the graph is built from this model and before the
            // aggregation manager is handed the Switches array.
            InitDisplayItems(idContext);

            //precompute graph
            mGraph = GraphBuilder.BuildFromSwitchMatrixModel(this);

            //aggregation groups
            mAggregationGroupManager = new AggregationGroupManager(aggregationGroups, Switches);
        }

        #region Public Properties

        public Label[] ColumnLabels { get; private set; }

        public ModuleConnectionTypes ConnectionType { get; private set; }

        public List<AggregationGroup> HighCurrentAggregationGroups { get; private set; }

        public int NumColumns { get; private set; }

        public int NumModules { get; private set; }

        public int NumRows { get; private set; }

        public int NumSimpleSwitches { get; private set; }

        public int NumSwitches { get; private set; }

        /// <summary>
        /// When set, GetItemColor only colours items that share this switch's colour index.
        /// </summary>
        public SwitchBase PreviewSwitch { get; set; }

        public Label[] RowLabels { get; private set; }

        public Switches.SimpleSwitch[] SimpleSwitches { get; private set; }

        public Label[] SimpleSwitchLabels { get; private set; }

        public Switches.Switch[,] Switches { get; private set; }

        #endregion

        #region Public methods

        public int GetItemColor(ColorGroupMember item)
        {
            // While previewing, an item keeps its colour index only if it equals the preview
            // switch's index; every other item gets 0.
            if (PreviewSwitch != null)
            {
                var previewSwitchColor = mGraph.GetNodeColorIndex(PreviewSwitch.GraphNode);
                var itemColor = mGraph.GetNodeColorIndex(item.GraphNode);
                if (itemColor == previewSwitchColor)
                {
                    return itemColor;
                }
                return 0;
            }

            return mGraph.GetNodeColorIndex(item.GraphNode);
        }

        public void HandleSwitchChanged(SwitchBase sw)
        {
            // The graph is updated before any event fires, so handlers that call GetItemColor
            // already see the new state.
            if (sw.IsActive)
            {
                mGraph.EnableNode(sw.GraphNode);
            }
            else
            {
                mGraph.DisableNode(sw.GraphNode);
            }

            if (sw is Switches.SimpleSwitch && SimpleSwitchStateChanged != null)
            {
                // Simple switch indices run across modules, e.g. index 6 is module 1, switch 2.
                var moduleInd = (sw as Switches.SimpleSwitch).Index / SimpleSwitchesPerModule;
                var switchInd = (sw as Switches.SimpleSwitch).Index % SimpleSwitchesPerModule;
                SimpleSwitchStateChanged(moduleInd, switchInd, sw.IsActive);
            }
            else if (sw is Switches.Switch && MatrixSwitchStateChanged != null)
            {
                // Global coordinates are folded back to module-local ones, and the module is taken
                // from columns for ByRows and from rows for ByColumns. For example, ByRows column
                // 19, row 2 gives module 2, column 3, row 2.
                var column = (sw as Switches.Switch).Column % ColumnsPerModule;
                var row = (sw as Switches.Switch).Row % RowsPerModule;
                var moduleInd = ConnectionType == ModuleConnectionTypes.ByRows
                                    ? (sw as Switches.Switch).Column / ColumnsPerModule
                                    : (sw as Switches.Switch).Row / RowsPerModule;

                MatrixSwitchStateChanged(moduleInd, column, row, sw.IsActive);
            }

            //handle aggregation groups
            if (sw is Switches.Switch && mAggregationGroupManager != null)
            {
                var associatedSwitches = mAggregationGroupManager.GetAssociatedSwitches(sw as Switches.Switch);
                foreach (var ass in associatedSwitches)
                {
                    ass.IsActive = sw.IsActive;
                }
            }
        }

        #endregion

        #region Private methods

        private void InitDisplayItems(string idContext)
        {
            // Switches is indexed [column, row], the same order as the Switch constructor
            // arguments.
            RowLabels = new Label[NumRows];
            ColumnLabels = new Label[NumColumns];
            Switches = new Switches.Switch[NumColumns, NumRows];
            SimpleSwitches = new Switches.SimpleSwitch[NumSimpleSwitches];
            SimpleSwitchLabels = new Label[NumSimpleSwitches];

            for (var row = 0; row < NumRows; row++)
            {
                RowLabels[row] = new Label();
            }

            for (var col = 0; col < NumColumns; col++)
            {
                ColumnLabels[col] = new Label();
            }

            for (var row = 0; row < NumRows; row++)
            {
                for (var col = 0; col < NumColumns; col++)
                {
                    // Ids combine the context with the position, e.g. context "m1" gives
                    // "m1::sw_3_1" for column 3, row 1.
                    Switches[col, row] = new Switches.Switch(this, col, row) { Id = idContext + "::sw_" + col + "_" + row };
                }
            }

            for (var i = 0; i < NumSimpleSwitches; i++)
            {
                // Simple switch ids use one running index across all modules, e.g. "m1::ssw_5".
                SimpleSwitches[i] = new Switches.SimpleSwitch(this, i) { Id = idContext + "::ssw_" + i };
            }

            for (var i = 0; i < NumSimpleSwitches; i++)
            {
                SimpleSwitchLabels[i] = new Label();
            }
        }
        #endregion

        private readonly AggregationGroupManager mAggregationGroupManager;

        /// <summary>
        /// Built once in the constructor; afterwards this class only enables and disables its
        /// nodes.
        /// </summary>
        private readonly Graph mGraph;
    }
}
