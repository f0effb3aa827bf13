/*
 * Pairs a module name with its ModuleType, both set by the constructor and still writable.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.Controls.PositioningDialog
{
    public class PositioningModule
    {
        public PositioningModule(ModuleType type, string name)
        {
            Type = type;
            Name = name;
        }

        public string Name { get; set; }
        public ModuleType Type { get; set; }
    }
}
