namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules.VT2832.Model.Switches
{
    /// <summary>
    /// One of the switches connecting a labelled line directly to a matrix column.
    /// </summary>
    class SimpleSwitch : SwitchBase
    {
        /// <summary>
        /// Index is the position in the simple switch arrays; GraphBuilder derives the column from
        /// it.
        /// </summary>
        public SimpleSwitch(SwitchMatrixModel parent, int index) : base(parent)
        {
            Index = index;
        }

        public int Index { get; private set; }
    }
}
