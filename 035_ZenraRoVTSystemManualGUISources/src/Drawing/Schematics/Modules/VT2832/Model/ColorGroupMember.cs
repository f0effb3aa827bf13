/*
 * Model item linked to a graph node, with an Id that Graph uses as a color-cache key.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules.VT2832.Model
{
    class ColorGroupMember
    {
        public Node GraphNode { get; set; }

        public string Id { get; set; }
    }
}
