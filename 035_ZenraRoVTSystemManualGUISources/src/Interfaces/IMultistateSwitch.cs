/*
 * Exposes option labels and an int State; Clicked receives the sysvar and VTS interfaces, a
 * drawable name and a state.
 */
using System.Collections.ObjectModel;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Interfaces
{
    // Interface to handle multistate switches
    public interface IMultistateSwitch
    {
        ReadOnlyCollection<string> Options { get; }
        void Clicked(ISysvarProvider svProvider, IVTSFunctionInterface vtsInterface, string mainDrawableName, int state);
        int State { get; }
    }
}
