/*
 * Builds a DBLibManager from a database and uses it to look up FlexRay clusters by network name.
 * The manager is created in the constructor, and Dispose disposes it and sets the field to null.
 * Lookups and the DBLibManager property therefore only work before Dispose.
 */
using System;
using JaldaNex;
using JaldaNex.Database;
using JaldaNex.DatabaseUtils;
using Vector.COMdbLib;

namespace ZenraRo.XCPConfigurator.Application
{
    /// <summary>
    /// Provides functions using COMdbLib but encapsulate uninitialized IDBApplication dependency.
    /// </summary>
    internal class VCOMdbLibProvider : IDisposable
    {
        private DBLibManager mDbLibManager = null;

        public VCOMdbLibProvider(IDatabase Database)
        {
            this.mDbLibManager = new DBLibManager(Database); 
        }

		/// <summary>
		/// Implementation of IDisposable
		/// </summary>
		public void Dispose()
		{
			Dispose( true );
		}

		/// <summary>
		/// virtual Dispose method
		/// </summary>
		protected virtual void Dispose( bool disposing )
		{
            this.mDbLibManager.Dispose();
            this.mDbLibManager = null;
        }

        public IFlexRayCluster GetFlexRayNetworkByName(string networkName)
        {
            IDBNetwork network = mDbLibManager.GetNetwork(networkName);
            if(null == network)
            {
                return null;
            }
            // A network that exists but is not a FlexRay cluster also gives null through the as
            // cast.
            return network as IFlexRayCluster;
        }

        public DBLibManager DBLibManager
        {
            get { return mDbLibManager; }
        }
    }
}
