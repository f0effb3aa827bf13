namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules.VT2832.Model.Switches
{
    /// <summary>
    /// A switch connecting a matrix line (row) to another matrix line (column).
    /// </summary>
    class Switch : SwitchBase
    {
        /// <summary>
        /// Column and row are the [column, row] indices in the matrix switch array.
        /// </summary>
        public Switch(SwitchMatrixModel parent, int col, int row) : base(parent)
        {
            Column = col;
            Row = row;
        }

        public int Column { get; private set; }

        public int Row { get; private set; }
    }
}
