/*
 * Declares a single hook through which an ItemPresenter is handed to a visualizer.
 */
using JaldaNex.Wlan.Types;

namespace JaldaNex.MapWindow.Types
{
    internal interface IMapVisualizer
    {
        void ProcessPresenter(ItemPresenter presenter);
    }
}
