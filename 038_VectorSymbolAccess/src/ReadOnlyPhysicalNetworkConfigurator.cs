/*
 * Blocks changes to physical networks behind an IPhysicalNetworkConfigurator. Adding a network,
 * removing one by name and removing all of them are each refused with a Debug trace line and
 * kError_ReadOnlyConfigurator, and the wrapped configurator is not touched.
 */
using System;
using System.Diagnostics;

namespace Vector.SymbolAccess
{
	class ReadOnlyPhysicalNetworkConfigurator : IPhysicalNetworkConfigurator
	{
		#region constructor

		public ReadOnlyPhysicalNetworkConfigurator(IPhysicalNetworkConfigurator configurator)
		{
			mPhysicalNetworkConfigurator = configurator;
		}

		#endregion


		#region IDispose

		public void Dispose()
		{
			Dispose(true);
            GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		#endregion


		#region IPhysicalNetworkConfigurator

		/// <summary>
		/// busType and channelNumber are not checked, so any values, including a negative channel,
		/// give the same error.
		/// </summary>
		public virtual int  AddPhysicalNetwork (string name, BusType busType, short channelNumber)
		{
			Debug.WriteLine("ReadOnlyPhysicalNetworkConfigurator.AddPhysicalNetwork: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		public virtual int  RemovePhysicalNetwork (string name)
		{
			Debug.WriteLine("ReadOnlyPhysicalNetworkConfigurator.RemovePhysicalNetwork: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		/// <summary>
		/// Removing all networks is refused as well, so no call here can shrink the network list.
		/// </summary>
		public virtual int  RemovePhysicalNetworks ()
		{
			Debug.WriteLine("ReadOnlyPhysicalNetworkConfigurator.RemovePhysicalNetworks: NotSupported(\"NotSupported_ReadOnlyConfigurator\")");
			return kError_ReadOnlyConfigurator;
		}

		#endregion


		#region private members

		/// <summary>
		/// unchecked lets the literal, which is above int.MaxValue, be cast; it wraps to a negative
		/// int.
		/// </summary>
		private const int kError_ReadOnlyConfigurator = unchecked((int)0x80004005);

		private IPhysicalNetworkConfigurator mPhysicalNetworkConfigurator;

		#endregion

	}
}
