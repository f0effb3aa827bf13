/*
 * Disposable configurator managing four kinds of predefined symbols: PDU signals, frame signals,
 * events and bus statistic signals. Each kind has an Add call with the same eight parameters, a
 * Remove call keyed by unsigned ID, and a Clear call for every symbol of that kind.
 */
using System;
using System.Runtime.InteropServices;

namespace Vector.SymbolAccess
{
	public interface IPredefinedSymbolConfigurator : System.IDisposable
	{

        /// <summary>
        /// The needsMessage argument is marshaled as a one-byte boolean, as in each Add call below.
        /// </summary>
        int AddPredefinedPDUSignal(uint id, string name, BusType busType, uint channel, [MarshalAs(UnmanagedType.U1)] bool needsMessage, string parent, string desc, string unit);

        int RemovePredefinedPDUSignal(uint id);

        int ClearPredefinedPDUSignals();

        int AddPredefinedFrameSignal(uint id, string name, BusType busType, uint channel, [MarshalAs(UnmanagedType.U1)] bool needsMessage, string parent, string desc, string unit);

        int RemovePredefinedFrameSignal(uint id);

        int ClearPredefinedFrameSignals();

        int AddPredefinedEvent(uint id, string name, BusType busType, uint channel, [MarshalAs(UnmanagedType.U1)] bool needsMessage, string parent, string desc, string unit);

        int RemovePredefinedEvent(uint id);

        int ClearPredefinedEvents();

        int AddBusStatisticSignal(uint id, string name, BusType busType, uint channel, [MarshalAs(UnmanagedType.U1)] bool needsMessage, string parent, string desc, string unit);

        int RemoveBusStatisticSignal(uint id);

        int ClearBusStatisticSignals();
	}
}
