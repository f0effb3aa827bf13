// Stand-in for the host's native graphic window (namespace JaldaNex): the pages its font dialog edits.
namespace JaldaNex
{
    public static class GraphicControlProxyForm
    {
        /// <summary>
        /// The font a font dialog edits, passed as a number.
        /// </summary>
        public static class EditModel
        {
            public const int eDiagram = 0;
            public const int eLegend = 1;
        }
    }
}
