/*
 * Disposable configurator that adds physical networks by name, bus type and 16-bit channel, and
 * removes one or all of them.
 */
using System;

namespace Vector.SymbolAccess
{
	public interface IPhysicalNetworkConfigurator : System.IDisposable
	{
        int AddPhysicalNetwork(string name, BusType busType, short channelNumber);
        int RemovePhysicalNetwork(string name);
        int RemovePhysicalNetworks();
	}
}
