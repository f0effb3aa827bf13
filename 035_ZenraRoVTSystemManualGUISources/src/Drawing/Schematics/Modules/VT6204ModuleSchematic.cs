/*
 * Reuses the VT6104 schematic unchanged, because the class only forwards its config to the base
 * constructor and so gets the same children and drawing.
 */
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules
{
    public class VT6204ModuleSchematic : VT6104ModuleSchematic
    {
        public VT6204ModuleSchematic(ModuleSchematicsConfig config) : base(config) {}
    }
}
