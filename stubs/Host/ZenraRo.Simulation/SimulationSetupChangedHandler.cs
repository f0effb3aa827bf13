// Stand-in for the host's simulation setup notification (namespace ZenraRo.Simulation).
namespace ZenraRo.Simulation
{
    /// <summary>
    /// Called when the simulation setup has changed.
    /// </summary>
    public delegate void SimulationSetupChangedHandler();
}
