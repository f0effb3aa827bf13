/*
 * Describes a block of adjacent matrix lines as an inclusive index range, read as rows or as
 * columns by AggregationType. AggregationGroupManager uses it to find switches that belong
 * together.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules.VT2832.Model
{
    class AggregationGroup
    {
        public AggregationGroup(int from, int to, AggregationTypes type)
        {
            FromIndex = from;
            ToIndex = to;
            AggregationType = type;
        }

        public AggregationTypes AggregationType { get; set; }

        public int FromIndex { get; set; }

        public int ToIndex { get; set; }

        public enum AggregationTypes
        {
            Columns, Rows
        }
    }
}
