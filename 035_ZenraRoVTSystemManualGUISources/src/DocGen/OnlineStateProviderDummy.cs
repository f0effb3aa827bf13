/*
 * An IOnlineStateProvider whose Online is always false.
 */
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.DocGen
{
    internal class OnlineStateProviderDummy : IOnlineStateProvider
    {
        public bool Online => false;
    }
}
