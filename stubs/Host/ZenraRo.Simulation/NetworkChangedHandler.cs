// Stand-in for the host's simulation setup network notification (namespace ZenraRo.Simulation).
using JaldaNex;

namespace ZenraRo.Simulation
{
    /// <summary>
    /// Called when a network of the simulation setup changed (channel, name, activation).
    /// </summary>
    public delegate void NetworkChangedHandler(ApplicationChannel channel, string networkName);
}
