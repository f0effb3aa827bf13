// Stand-in for the host's simulation setup clean-up notification (namespace ZenraRo.Simulation).
namespace ZenraRo.Simulation
{
    public delegate void SimulationSetupCleanupHandler();
}
