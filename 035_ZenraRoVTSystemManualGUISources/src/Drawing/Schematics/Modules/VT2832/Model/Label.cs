/*
 * A ColorGroupMember with nothing added, so it carries only a graph node and an Id.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules.VT2832.Model
{
    class Label : ColorGroupMember
    {
    }
}
