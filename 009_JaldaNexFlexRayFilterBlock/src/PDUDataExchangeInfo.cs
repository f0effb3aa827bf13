using System;

namespace JaldaNex.FlexRay.FilterBlock
{
    /// <summary>
    /// Provide PDU data address and name of related network and database file where the pdu is defined.
    /// </summary>
    class PDUDataExchangeInfo
    {
        #region Member

        /// <summary>
        /// PDU address of the dropped item; for a dropped ECU it is the ID of one mapped PDU.
        /// </summary>
        private int mID;
        private string mNetworkName;
        private string mDatabaseName;

        #endregion

        #region Public properties

        public int ID { get { return this.mID; } }
        public string NetworkName { get { return this.mNetworkName; } }
        public string DatabaseName { get { return this.mDatabaseName; } }

        #endregion

        #region Construction

        /// <summary>
        /// Values are fixed here; the class has no setters.
        /// </summary>
        public PDUDataExchangeInfo(int pduID, String networkName, String databaseName)
        {
            this.mID = pduID;
            this.mNetworkName = networkName;
            this.mDatabaseName = databaseName;
        }

        #endregion
    }
}
