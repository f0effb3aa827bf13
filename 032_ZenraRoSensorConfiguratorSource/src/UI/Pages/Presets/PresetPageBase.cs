/*
 * Base user control for preset pages. It exposes the chosen Preset, which starts as a new Preset
 * and only subclasses can replace.
 */
using System.Windows.Forms;
using ZenraRo.SensorConfigurator.Source.PresetManagement;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Presets
{
    internal class PresetPageBase : UserControl
    {
        public Preset SelectedPreset { get; protected set; }

        public PresetPageBase()
        {
            SelectedPreset = new Preset();
        }
    }
}
