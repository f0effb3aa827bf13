/*
 * Holds a list of packet adapters that starts empty; OnDatabaseChanged empties it, so no entry
 * survives a database change.
 */
using System.Collections.Generic;
using JaldaNex.AFDX.IG.Persistors;
using JaldaNex.AFDX.IG.COMdbAccess;


namespace JaldaNex.AFDX.IG.AFDXDBAdapter
{
    public class AFDXPacketSetDBCAdapter
	{		
		public AFDXPacketSetDBCAdapter()
		{
			AFDXPackets = new List<AFDXPacketDBCAdapter>();            
		}

        /// <summary>
        /// The setter is private, so callers can change the list's contents but cannot replace the
        /// list itself.
        /// </summary>
        public IList<AFDXPacketDBCAdapter> AFDXPackets
        {
            get;
            private set;
        }

        public void OnDatabaseChanged(BlockConfigPersistor blkConfig, AFDXDatabase provider)
        {
            AFDXPackets.Clear();
        }
	}
}
