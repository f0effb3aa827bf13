/*
 * Finds AFDX frames in a database, either through a DBLibManager built over an IDatabase or in a
 * frame set list supplied by the caller. GetMessageByID searches the supplied list when one
 * exists. Otherwise it collects the frame sets of every network on the channel whose bus type
 * attribute reads AFDX. The public isPDUmode field is a side effect: the network lookups overwrite
 * it from the database they touch. Only the manager is disposed; a supplied list is left to its
 * owner.
 */
using System;
using System.Collections.Generic;
using Vector.COMdbLib;
using JaldaNex.DatabaseUtils;
using JaldaNex.Database;
using Vector.CommonUtilities;
using JaldaNex;


namespace JaldaNex.AFDX.IG.COMdbAccess
{
    public class AFDXDatabase: IDisposable
    {
        DBLibManager mDbLibManager;
        /// <summary>
        /// True only when the constructor got a non-null list; it makes lookups skip the manager
        /// and makes Dispose return early.
        /// </summary>
        bool mExternalMessageSetUsed;
        List<IFrameSet> mExternalMessageSet;
        public bool isPDUmode;
        
        public AFDXDatabase(IDatabase database)
        {
            mDbLibManager = new DBLibManager(database);
        }

        public AFDXDatabase(List<IFrameSet> externalMessageSet)
        {
            if (externalMessageSet != null)
            {
                mExternalMessageSet = externalMessageSet;
                mExternalMessageSetUsed = true;
            }
        }

        public void Dispose()
        {
            if (mExternalMessageSetUsed)
            {
                return;
            }

            mDbLibManager.Dispose();

            mDbLibManager = null;
        }

        public List<IFrameSet> GetChannelMessages(uint channel)
        {
            List<IFrameSet> msgSets = new List<IFrameSet>();
            ApplicationChannel appChannel = new ApplicationChannel(channel, BusType.BusType_AFDX);

            IDBNetworkSet networks = mDbLibManager.GetAllNetworksForAppChannel(appChannel);

            foreach (IDBNetwork nw in networks)
            {
                string BusType = "";
                //Database(afdx) contail sevaral network but each network contail only one protocol,so we have to make sure the current one is AFDX
                //Since some afdx frame doesn't have AfdxVLid,in COMdb we cannot only use afdx attibute to point it is AFDX network
                nw.Attributes.GetStringValue(AFDXDBConst.AttrBusType,ref BusType);
                if(BusType.Equals(AFDXDBConst.AttrValBusTypeAFDX))
                {
                    // Each matching network overwrites the flag, so with several AFDX networks it
                    // reflects the last one enumerated.
                    this.isPDUmode = nw.Database.SupportsPDUModel;
                    msgSets.Add(nw.Frames);                    
                }
            }
            
            
            // An empty result becomes null, which GetMessageByID checks before iterating.
            return (msgSets.Count > 0) ? msgSets : null;
        }

        public IFrame GetMessageByID(uint id, uint channel)
        {
            // With a supplied list the channel argument is ignored; otherwise the networks are
            // queried again on every call.
            List<IFrameSet> messages = mExternalMessageSetUsed ? mExternalMessageSet : GetChannelMessages(channel); // It is not efficient to get message set here many times

            if (messages != null)
            {
                foreach (IFrameSet set in messages)
                {
                    // The first set holding the ID wins, so a duplicate ID in a later set is never
                    // returned.
                    IFrame msg = set.GetFrameByID(id);
                    if (msg != null)
                    {
                        return msg;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Resolves the channel that the frame's network is mapped to, returning 0 when the frame,
        /// network or mapping is missing. It also returns 0 for a multi-channel mapping with no
        /// numbers.
        /// </summary>
        public uint GetMessageDefaultChannel(IFrame msg)
        {
            if (msg != null)
            {
                IDBNetwork network = msg.DBNetwork;

                if (network != null)
                {
                    AppChannelMapping appChannelInfo = mDbLibManager.GetAppChannelMapping(network);

                    if (appChannelInfo != null)
                    {
                        if (appChannelInfo.IsSingleChannel())
                        {
                            ApplicationChannel appChannel = appChannelInfo.ConvertToAppChannel();
                            return appChannel.ChannelNumber;
                        }
                        else
                        {
                            // For a multi-channel mapping the first number is taken: channels [2,
                            // 5] give 2.
                            IList<UInt16> appChannels =  appChannelInfo.GetAllAppChannelNumbers();
                            
                            uint ch = 0;

                            if (appChannels != null && appChannels.Count > 0)
                            {
                                ch = appChannels[0];
                            }
                            
                            return ch;
                        }

                    }
                }
            }
            
            return 0;
        }

        public IFrameOrPDUSet GetFrameOrPDUs(string networkName)
        {
            IDBNetwork dbNetwork = mDbLibManager.GetNetwork(networkName);
            return (dbNetwork != null)? dbNetwork.FrameOrPDUs : null;
        }

        public IFrameSet GetNetworkMessages(string networkName)
        {
            IDBNetwork dbNetwork = mDbLibManager.GetNetwork(networkName);
            if (dbNetwork != null)
            {
                // Like GetChannelMessages, this updates isPDUmode, here from the named network's
                // database.
                isPDUmode = dbNetwork.Database.SupportsPDUModel;
                return dbNetwork.Frames;
            }
            return null;
        }
    }
}
