/*
 * Keeps two lists in step for each AFDX packet: a database-side adapter in
 * DbcPacketSet.AFDXPackets and a persisted configuration entry in BlockConfiguration.ADFXPackets.
 * The two are linked by a shared GUID key string. Packets are added, duplicated, removed and
 * reloaded in both lists at once. Joins on that key build packet grid rows, function-set tree rows
 * and signal rows. Signal values live in a nested FDS → FS → signal persistor tree and are written
 * through OnSignalValueChange, which marks the block modified and, while tracking is on, records
 * the packet key. The configuration is saved and loaded as a gzip-compressed BinaryFormatter
 * stream whose type binding is limited to the persistor types.
 */
using System.Linq;
using System.Collections.Generic;
using Vector.COMdbLib;
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using JaldaNex.AFDX.IG.COMdbAccess;
using JaldaNex.AFDX.IG.AFDXDBAdapter;
using JaldaNex.AFDX.IG.Bindings;
using JaldaNex.AFDX.IG.Persistors;

namespace JaldaNex.AFDX.IG
{
    public class AFDXIGSignalManager
    {
        /// <summary>
        /// Owning block. It is used to set the modified flag, to report errors to the write window
        /// and, in HasEmptySignals and ValidateMessage, to read packet entries and the AFDX channel
        /// count.
        /// </summary>
        private AFDXIGBlock mBlock;        
        /// <summary>
        /// Packet keys recorded by OnSignalValueChange while tracking is on, and by
        /// EnqueueChangedPacket at any time. As a set, it holds a packet changed many times only
        /// once.
        /// </summary>
        private HashSet<string> mChangedPackets = new HashSet<string>();

        /// <summary>
        /// Set by BeginTrackingPacketChanges and cleared by EndTrackingPacketChanges. It only
        /// controls whether OnSignalValueChange records keys in mChangedPackets.
        /// </summary>
        private bool mTrackingPacketChanges;

        /// <summary>
        /// Stores the collaborators. Every later method reads and mutates the database adapter set
        /// and the configuration persistor given here.
        /// </summary>
        public AFDXIGSignalManager(AFDXIGBlock block, AFDXPacketSetDBCAdapter databasePacketSet, BlockConfigPersistor cfg)
        {
            this.DbcPacketSet = databasePacketSet;
            this.BlockConfiguration = cfg;
            this.mBlock = block;         
        }

        internal BlockConfigPersistor BlockConfiguration { get; set; }
        private AFDXPacketSetDBCAdapter DbcPacketSet { get; set; }

        /// <summary>
        /// Accepts channels 1 through 16 inclusive. For example, 0 fails the first test and 17
        /// fails the second.
        /// </summary>
        public static bool IsValidADFXChannel(uint channelNummer)
        {
            return ((channelNummer > 0) && !(channelNummer > 16));
        }

        /// <summary>
        /// Builds a database adapter and a configuration entry under one new GUID and appends both.
        /// If a grid list is given, it also appends a row. Returns false without changing anything
        /// when the frame is null or the channel is 0. It throws when a non-transmittable frame
        /// hits one of the checked reasons.
        /// </summary>
        public bool AddDbPacket(IFrame databasePacket,
                                 uint channel,
                                 ref AFDXPacketGridRows packetGridRows,
                                 out String uID,
                                                bool transmit)
        {
            // The out key is assigned before any check, so it holds a fresh GUID even when the
            // method returns false. Callers use it only after a true result.
            uID = System.Guid.NewGuid().ToString();

            if ((databasePacket != null) && (channel != 0))
            {

                AFDXPacketDBCAdapter dbMsg = new AFDXPacketDBCAdapter(uID, databasePacket);

                AFDXPacketPersistor cfgMsg;

                // These checks run only when the adapter reports the frame as not transmittable.
                // The first matching reason wins, in this order: zero destination IP, zero
                // destination UDP port, SAP message, then channel outside 1..16. A
                // non-transmittable frame that matches none of these is still added.
                if (!dbMsg.Transmittable)
                    if (dbMsg.DestIP == 0)
                        throw new Exception(string.Format(Properties.Resources.RID_STR_FMT_ERROR_NOINSERT_ZEROATTR, databasePacket.Name, AFDXDBConst.AttrDestinationIP));
                    else
                        if (dbMsg.DestinationUDPPort == 0)
                        throw new Exception(string.Format(Properties.Resources.RID_STR_FMT_ERROR_NOINSERT_ZEROATTR, databasePacket.Name, AFDXDBConst.AttrDestUDPPort));
                    else
                        if (dbMsg.IsSAPMessage)
                        throw new Exception(string.Format(Properties.Resources.RID_STR_FMT_ERROR_NOINSERT_SAPMSG, databasePacket.Name));
                    else
                        if (!IsValidADFXChannel(channel))
                        throw new Exception(string.Format(Properties.Resources.RID_STR_FMT_INVALIDAFDXCHANNEL, databasePacket.Name));

                // The new entry starts with an empty line command, signal update on, the caller's
                // transmit flag and no stored signal values. Values are added later through
                // OnSignalValueChange or ParseApplyPacketPayload.
                cfgMsg = new AFDXPacketPersistor(uID, dbMsg.ID, channel, eLineCmd.Empty, true, transmit);

                if ((dbMsg != null) && (cfgMsg != null))
                {
                    // Both lists receive the same key, so later joins on KeyUID and UID find the
                    // pair.
                    this.DbcPacketSet.AFDXPackets.Add(dbMsg);
                    this.BlockConfiguration.ADFXPackets.Add(cfgMsg);

                    // The row index is the current count plus one, giving a 1-based position. For
                    // example, with three rows present, the new row gets index 4.
                    if (packetGridRows != null)
                        packetGridRows.Add(this.CreatePacketGridRow((uint)(packetGridRows.Count + 1), dbMsg, cfgMsg));
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Copies an existing packet under a new GUID. Both the adapter and the configuration entry
        /// must be found by keyUID, or nothing happens and false is returned. The copy keeps
        /// channel, line, signal update and description, and starts with transmit off. Its FDS → FS
        /// → signal tree is rebuilt from new persistor objects, so later edits to the copy's lists
        /// leave the original's lists untouched.
        /// </summary>
        public bool DuplicatePacket(string keyUID, ref AFDXPacketGridRows packetGridRows)
        {
            // Both halves are looked up separately. A key present in only one list counts as not
            // found.
            AFDXPacketDBCAdapter dbi = this.DbcPacketSet.AFDXPackets.FirstOrDefault(item => item.UID == keyUID);
            AFDXPacketPersistor cfgi = this.BlockConfiguration.ADFXPackets.FirstOrDefault(item => item.KeyUID == keyUID);

            if ((dbi != null) && (cfgi != null))
            {
                // Erstelle ein neues Key UID

                string newUID = System.Guid.NewGuid().ToString();

                // Erstelle die neuen Datenstrukturen

                AFDXPacketDBCAdapter dbMsg = new AFDXPacketDBCAdapter(newUID, dbi.Packet);

                AFDXPacketPersistor cfgMsg = new AFDXPacketPersistor(
                    newUID,
                    dbi.ID,
                    cfgi.Channel,
                    cfgi.Line,
                    cfgi.SignalUpdate,
                    false);

                // -----------------------------------------------------

                cfgMsg.FDSs = new List<FDSPersistor>();
                // Kopiere die Werte in die neuen Datenstrukturen

                foreach (FDSPersistor cfgFDSitem in cfgi.FDSs)
                {
                    // Only addresses, offsets, value types and values are carried into the new
                    // nodes. The copy's signal comments are not carried.
                    FDSPersistor cfgFDS = new FDSPersistor();
                    
                    cfgFDS.FDSAddress = cfgFDSitem.FDSAddress;
                    
                    foreach (FSPersistor cfgFSItem in cfgFDSitem.FSs)
                    {
                        FSPersistor cfgFS = new FSPersistor();
                        cfgFS.FSAddress = cfgFSItem.FSAddress;

                        foreach (AFDXSignalPersistor cfgSigitem in cfgFSItem.Signals)
                        {
                            AFDXSignalPersistor cfgSig = new AFDXSignalPersistor();

                            cfgSig.Offset = cfgSigitem.Offset; 
                            cfgSig.ValueType = cfgSigitem.ValueType;
                            // A null value stays null. Otherwise a separate string with the same
                            // characters is stored.
                            cfgSig.Value = ((cfgSigitem.Value != null) ? new string(cfgSigitem.Value.ToCharArray()) : null);
                            
                            //the SigComments is not required for a copy memory

                            cfgFS.Signals.Add(cfgSig);
                        }
                        
                        cfgFDS.FSs.Add(cfgFS);
                    }

                    cfgMsg.FDSs.Add(cfgFDS);
                }
                
                // -----------------------------------------------------

                cfgMsg.Description = cfgi.Description;

                // The copy goes to the end of both lists and, if a grid list is given, gets the
                // next 1-based row index.
                this.DbcPacketSet.AFDXPackets.Add(dbMsg);
                this.BlockConfiguration.ADFXPackets.Add(cfgMsg);

                if (packetGridRows != null)
                    packetGridRows.Add(this.CreatePacketGridRow((uint)(packetGridRows.Count + 1), dbMsg, cfgMsg));

                return true;
            }

            return false;
        }

        /// <summary>
        /// Pairs each database signal with its stored value persistor. Three nested inner joins are
        /// used: FDS on FDSetID = FDSAddress, FS on FSAddress, and signal on (start bit, signal
        /// type) = (Offset, ValueType). A database signal with no stored entry is left out of the
        /// map, and stored entries with no database signal are ignored.
        /// </summary>
        public Dictionary<IMappedSignal, AFDXSignalPersistor> LoadActualPacketSignalPersistors(AFDXPacketDBCAdapter databasePacket,
                                                                                               AFDXPacketPersistor sigPersistence)
        {
            // The signal join keys are anonymous types. They compare equal only when member names
            // and types match, which is why the stored Offset is renamed to Startbit. For example,
            // a database signal at bit 32 of type T pairs with a persistor having Offset 32 and
            // ValueType T.
            Dictionary<IMappedSignal, AFDXSignalPersistor> signalMap = new Dictionary<IMappedSignal, AFDXSignalPersistor>();

            // Find all non-exclusively-existing functionset-function-signal mappings and put'em into the result list
            var result = databasePacket.FDSs.Join(
                                                  sigPersistence.FDSs, 
                                                  dbFDSitem => dbFDSitem.FDSetID, 
                                                  cfgFDSitem => cfgFDSitem.FDSAddress, 
                                                  (dbFDSitem, cfgFDSitem) => new
                                                  {
                                                      dbFDSitem = dbFDSitem,
                                                      cfgFDSitem = cfgFDSitem,
                                                      FSPairs = dbFDSitem.FSs.Join(
                                                                                   cfgFDSitem.FSs,
                                                                                   dbFSitem => dbFSitem.FSAddress,
                                                                                   cfgFSItem => cfgFSItem.FSAddress,
                                                                                   (dbFSitem, cfgFSItem) => new
                                                                                   {
                                                                                       dbFSitem = dbFSitem,
                                                                                       cfgFSItem = cfgFSItem,
                                                                                       SignalPairs = dbFSitem.Signals.Join(
                                                                                                                           cfgFSItem.Signals,
                                                                                                                           dbSigitem => new { dbSigitem.Startbit, signalType = COMdbAccessor.GetAfdxSignalType(dbSigitem) },
                                                                                                                           cfgSigitem => new { Startbit = cfgSigitem.Offset, signalType = cfgSigitem.ValueType },
                                                                                                                           (dbSigitem, cfgSigitem) => new { dbSig = dbSigitem, cfgSig = cfgSigitem })
                                                                                   })
                                                  });

            // Iterate over the FDS (with matching items of the dbc and cfg)
            foreach (var fdsi in result.ToList())
            {
                // Iterate over the FS elements (with matching items of the dbc and cfg)
                foreach (var fsi in fdsi.FSPairs)
                {
                    // Iterate over the Signals (with matching items of the dbc and cfg)
                    foreach (var sigi in fsi.SignalPairs)
                    {
                        // Signal found, so save it on a map for future manipulation ---------------------------
                        signalMap[sigi.dbSig] = sigi.cfgSig;
                        // -------------------------------------------------------------------------------------
                    }
                }
            }

            // If two stored entries match the same database signal, the indexer assignment keeps
            // the last one instead of throwing.
            return signalMap;
        }

        /// <summary>
        /// Reads a function set's stored status. It walks the configuration tree by packet key, FDS
        /// address and FS address, then takes the first UnsignedInteger-typed signal in that FS as
        /// the status value. Returns ND when any level is missing or the value is null or empty.
        /// </summary>
        public AFDXDBConst.FSValues GetFSValue(string keyUID, uint fdsID, uint funcSetAddress)
        {
            AFDXPacketPersistor packet = this.BlockConfiguration.ADFXPackets.FirstOrDefault(fr => fr.KeyUID == keyUID);
            if (null != packet)
            {
                FDSPersistor fds = packet.FDSs.FirstOrDefault(fds2 => fds2.FDSAddress == fdsID);
                if (null != fds)
                {
                    FSPersistor fs = fds.FSs.FirstOrDefault(fs2 => fs2.FSAddress == funcSetAddress);
                    if (null != fs)
                    {
                        // ChangeFSState and ParseApplyPacketPayload store the status under this
                        // type. Taking the first UnsignedInteger signal relies on the FS holding
                        // that entry first.
                        AFDXSignalPersistor sigStatus = fs.Signals.FirstOrDefault(sig => sig.ValueType == eAfdxSigtype.UnsignedInteger);
                        
                        if ((null != sigStatus) && (null != sigStatus.Value) && (sigStatus.Value.Length > 0))
                        {
                            // The radix follows AFDXIGBlock.IsHex, and surrounding whitespace is
                            // allowed. For example, "1A" gives 26 in hex mode, but throws
                            // FormatException in decimal mode. The exception is not caught here.
                            int value = Int32.Parse(sigStatus.Value, AFDXIGBlock.IsHex ? ( System.Globalization.NumberStyles.HexNumber | System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite ) : (  System.Globalization.NumberStyles.Integer | System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite ));
                            // The cast accepts any integer, including ones that match no named
                            // FSValues member.
                            return (AFDXDBConst.FSValues)value;
                        }
                    }
                }
            }

            return AFDXDBConst.FSValues.ND;
        }

        /// <summary>
        /// Sets a function set's status. The packet, FDS and FS are located on the database side,
        /// then the enum value is written as an UnsignedInteger entry through OnSignalValueChange.
        /// Returns true once the FS is found, whatever OnSignalValueChange reports, and false when
        /// the packet key, FDS address or FS address is unknown.
        /// </summary>
        public bool ChangeFSState(string keyUID, uint fdsAddress, uint funcSetAddress, AFDXDBConst.FSValues funcSetValue)
        {
            AFDXPacketDBCAdapter packet = this.DbcPacketSet.AFDXPackets.FirstOrDefault(item => item.UID == keyUID);
            if (null != packet)
            {
                AFDXDBAdapter.FDSAdapter fds = packet.FDSs.FirstOrDefault(item => item.FDSetID == fdsAddress);
                if (null != fds)
                {
                    AFDXDBAdapter.FSAdapter fs = fds.FSs.FirstOrDefault(item => item.FSAddress == funcSetAddress);
                    if (null != fs)
                    {
                        // The type stays UnsignedInteger even when a status signal exists. This
                        // matches what GetFSValue looks for.
                        eAfdxSigtype sigType = eAfdxSigtype.UnsignedInteger;            // In Case the status FS signal isn't available.. return UnsignedInteger
                        uint sigOffset = fs.FSAddress;                                  // Uses the FSAddress as offset to safe data. NOT CORRECT, But works for the UI.. can't process the message, not correct data protocol.
                        // The value is later formatted as "X" or "d" following IsHex. For example,
                        // 10 becomes "A" in hex mode and "10" otherwise, so GetFSValue parses it
                        // back with the same radix.
                        int sigValue = (int)funcSetValue;
                        IMappedSignal sig = fs.StatusSignal;

                        if (null != sig)
                        {
                            // With a status signal, the entry is keyed by its start bit. Otherwise
                            // the FS address serves as the offset key, as the comment above says.
                            sigOffset = sig.Startbit;
                        }

                        // Use the signal enqueue function to handle the case where an empty item is erasead, 
                        // when its not more there.
                        OnSignalValueChange(keyUID, fdsAddress, funcSetAddress, sigType, sigOffset, sigValue.ToString(AFDXIGBlock.IsHex ? "X" : "d"), sig);
                        
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Both lists are emptied together, so no key is left with only one half.
        /// </summary>
        public void ClearConfiguration()
        {
            this.BlockConfiguration.ADFXPackets.Clear();
            this.DbcPacketSet.AFDXPackets.Clear();
        }

        /// <summary>
        /// Rebuilds the database-side list from the persisted entries and regenerates the packet
        /// grid rows. Entries whose declaration channel is outside 1..16, or whose frame the
        /// database provider cannot find, get no adapter.
        /// </summary>
        public void LoadConfiguration(AFDXDatabase databaseProvider,
                                      ref AFDXPacketGridRows packetGridRows)
        {
            this.DbcPacketSet.AFDXPackets.Clear();

            // Restore the databse packages
            foreach (AFDXPacketPersistor cfgEntry in this.BlockConfiguration.ADFXPackets)
            {
                if (IsValidADFXChannel(cfgEntry.DeclarationChannel))
                {
                    IFrame databasePacket = databaseProvider.GetMessageByID(cfgEntry.PacketID, cfgEntry.DeclarationChannel);

                    // Packet found in db, reinsert it
                    if (null != databasePacket)
                    {
                        // A stored null key is replaced by a new GUID for the adapter only. The
                        // configuration entry keeps its null key.
                        string uID = cfgEntry.KeyUID != null ? cfgEntry.KeyUID : System.Guid.NewGuid().ToString();

                        try
                        {
                            this.DbcPacketSet.AFDXPackets.Add(new AFDXPacketDBCAdapter(uID, databasePacket));
                        }
                        catch (Exception ex)
                        {
                            // A failing adapter construction is reported to the write window with
                            // the flag false, and that entry is skipped. The loop then goes on
                            // with the rest.
                            this.mBlock.ReportErrorToWriteWindow(ex.Message, false);

                            continue;
                        }
                    }
                }
            }

            // now generate the information
            packetGridRows.Clear();

            // Row indices count up from 1 in configuration-list order.
            uint idx = 0;

            // When at least one adapter exists, rows come from an inner join, so configuration
            // entries without a matching adapter get no row. When none exist, every entry gets a
            // row with a null database packet.
            if (this.DbcPacketSet.AFDXPackets.Count > 0)
            {
                var result = from cfgPacket in this.BlockConfiguration.ADFXPackets
                             join dbPacket in this.DbcPacketSet.AFDXPackets on cfgPacket.KeyUID equals dbPacket.UID
                             select new { cfgPacket = cfgPacket, dbPacket = dbPacket };

                foreach (var item in result)
                    packetGridRows.Add(this.CreatePacketGridRow(++idx, item.dbPacket, item.cfgPacket));
            }
            else
            {
                foreach (AFDXPacketPersistor cfgPacket in this.BlockConfiguration.ADFXPackets)
                    packetGridRows.Add(CreatePacketGridRow(++idx, null, cfgPacket));
            }
        }

        /// <summary>
        /// Rebuilds the function-set tree rows and the signal grid rows for the given packet rows.
        /// List change events are switched off during the bulk rebuild and switched back on at the
        /// end. For each packet, it adds a packet node, then one child node per FS, then one signal
        /// row per non-status signal, with the stored value where one exists.
        /// </summary>
        public void LoadSignals(IList<AFDXPacketGridRow> masterPacketSet,
                                ref AFDXSignalGridRows sigRows,
                                ref FSTreeRows funcSetTreeRows)
        {
            funcSetTreeRows.RaiseListChangedEvents = false;
            funcSetTreeRows.Clear();

            // Inner joins on the packet key. A master row missing from either list yields no tree
            // or signal rows.
            var result = from master in masterPacketSet
                         join dbi in this.DbcPacketSet.AFDXPackets on 
                                                                      master.KeyUID equals dbi.UID
                         join cfgi in this.BlockConfiguration.ADFXPackets on 
                                                                      master.KeyUID equals cfgi.KeyUID
                        
                         select new { 
                            // The master row's KeyIdx becomes the displayed number. For example,
                            // index 3 gives a node named "#3 - " followed by the packet name.
                            idx = master.KeyIdx, 
                            dbFr = dbi, 
                            cfFr = cfgi, 
                            persistenceLookup = LoadActualPacketSignalPersistors(dbi, cfgi), 
                            preserveFSTreeExpandedMasterEntries = master
                         };

            sigRows.RaiseListChangedEvents = false;
            sigRows.Clear();

            IFSTreeRow lastFSTreeRow;

            // ToList evaluates the query once, so the persistence lookup is built once per packet.
            foreach (var packet in result.ToList())
            {
                // Add FS Tree packed entry
                lastFSTreeRow = new FSViewRowPacket(this)
                {
                    Name = "#" + packet.idx + " - " + packet.dbFr.Name,
                    ParentID = null,
                    KeyUID = packet.dbFr.UID,
                    KeyIdx = packet.idx
                };

                // FS nodes added below take this packet node as their ParentID.
                funcSetTreeRows.Add(lastFSTreeRow);

                foreach (AFDXDBAdapter.FDSAdapter fds in packet.dbFr.FDSs)
                {
                    // Every FS of the database packet gets a tree node, whether or not any value
                    // is stored for it.
                    foreach( AFDXDBAdapter.FSAdapter fs in fds.FSs)
                    {
                        // Add FS Tree FS entry
                        funcSetTreeRows.Add(new FSViewRowFS(this)
                        {
                            Name = fs.FSName,
                            ParentID = lastFSTreeRow /* the parent is the last packet item record */,
                            KeyUID = packet.dbFr.UID,
                            FDSAdress = fds.FDSetID,
                            FSAddress = fs.FSAddress,
                            KeyIdx = packet.idx
                        });

                        // Add the signals
                        foreach (IMappedSignal sig in fs.Signals)
                        {
                            // This is the same type function used as a join key in
                            // LoadActualPacketSignalPersistors, so the lookup below matches on the
                            // same type.
                            eAfdxSigtype sigType = COMdbAccessor.GetAfdxSignalType(sig);

                            if (sigType == eAfdxSigtype.UnsignedInteger) // => FS not a signal, it is a value that indecates if a FS is enable or disable
                                continue;

                            string sigValue = null;
                            AFDXSignalPersistor persSig = null;

                            // The map is keyed by the signal objects of this same adapter. A
                            // signal with no stored entry keeps a null value.
                            if (packet.persistenceLookup.TryGetValue(sig, out persSig))
                            {
                                // The comment text is added after the lookup, so signals without a
                                // stored value still get one from the database signal.
                                sigValue = persSig.Value;                                
                            }

                            // fill the string with the comment;
                            sigValue = AfdxSignalValue.AddValueComment(sigValue, sig);

                            sigRows.Add(new AFDXSignalGridRow(packet.idx, // Packet Index
                                                              sigValue,
                                                              sigType,
                                                              packet.dbFr.Name,           // 0 the Packet Name                               
                                                              fds.Name,                 /* The FDS Name */
                                                              fs.FSName,        // 1 the FS Name
                                                              packet.cfFr.KeyUID,
                                                              fds.FDSetID,               /* The FDSET Address */
                                                              fs.FSAddress,              /* The FS Address */
                                                              sig.Startbit,  // 2 the Signal Offset
                                                              sig,
                                                              this));
                        }

                    }
                }
            }

            // Events come back on only after every row is in place, so bound views see one rebuild
            // instead of one event per row.
            sigRows.RaiseListChangedEvents = true;
            funcSetTreeRows.RaiseListChangedEvents = true;
            funcSetTreeRows.ResetBindings();
        }

        /// <summary>
        /// Hands the new database to the adapter set together with the configuration. With a null
        /// provider nothing is touched and false is returned.
        /// </summary>
        public Boolean OnDatabaseChange(AFDXDatabase databaseProvider)
        {
            if (null != databaseProvider)
            {
                this.DbcPacketSet.OnDatabaseChanged(this.BlockConfiguration, databaseProvider);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Copies a packet row's edited fields into its configuration entry and marks the block
        /// modified. A null row, or a row whose key has no configuration entry, is ignored without
        /// setting the modified flag.
        /// </summary>
        public void OnPacketChange(AFDXPacketGridRow packetRow,
                                   AFDXPacketGridRows allRows)
        {
            if (packetRow != null)
            {
                AFDXPacketPersistor cfgi = this.BlockConfiguration.ADFXPackets.FirstOrDefault(fr => fr.KeyUID == packetRow.KeyUID);
                if (cfgi != null)
                {
                    // The duplicate check runs only when the channel differs from the last
                    // recorded one. PrevAfdxChannel is then brought up to date, so the check runs
                    // once per change.
                    if (packetRow.PrevAfdxChannel != packetRow.AfdxChannel)
                    {
                        // A conflict is another row on the new channel with transmit on and the
                        // same packet ID or name. For example, moving a row to channel 2 where a
                        // transmitting row has the same ID turns this row's transmit off, and off
                        // is what gets saved.
                        IEnumerable<AFDXPacketGridRow> duplicateRowList = allRows.Where(row => row.AfdxChannel == packetRow.AfdxChannel &&   // We need to check only elements in the same channel
                                                                                               row != packetRow &&                              // One element could not compare with itself
                                                                                               row.Transmit == true &&                          // Only check those packets where transmit is activate
                                                                                               (                                                // Compare with the packet id, or name
                                                                                                    row.PacketID == packetRow.PacketID ||       // The packet ID shouldn't exists more than once per channel, if transmit is activated 
                                                                                                    row.PacketName == packetRow.PacketName      // The name shouldn't repeat if transmit is activate, if IG Block reports error
                                                                                               ));

                        if (duplicateRowList.ToList().Count > 0) // If another element is in transmit, deactivate transmit
                            packetRow.Transmit = false;

                        packetRow.PrevAfdxChannel = packetRow.AfdxChannel;
                    }
                   
                    // These fields are copied on every call, not only after a channel change.
                    cfgi.Channel = packetRow.AfdxChannel;
                    cfgi.SignalUpdate = packetRow.SignalUpdate;
                    cfgi.Line = packetRow.Line;
                    cfgi.Description = packetRow.PacketDescription;
                    cfgi.Transmit = packetRow.Transmit;
                    
                    this.mBlock.SetModifiedFlag();
                }
            }
        }

        /// <summary>
        /// Central write path for stored signal values. It finds the configuration entry by key,
        /// creates missing FDS and FS nodes, then adds, updates or removes the signal keyed by
        /// (type, offset). Returns false only when the packet key has no configuration entry.
        /// </summary>
        public bool OnSignalValueChange(string packetUID,
                           uint cfgFDSID,
                           uint cfgFSID, 
                           eAfdxSigtype sigType, 
                           uint sigOffset, 
                           string sigValue,
                           IMappedSignal databaseSig)
        {
            AFDXPacketPersistor cfgPacket = this.BlockConfiguration.ADFXPackets.FirstOrDefault(fr => fr.KeyUID == packetUID);
            if (cfgPacket != null)
            {
                // Missing FDS and FS nodes are created even when the value is null. Removing a
                // value that was never stored still leaves empty nodes behind.
                FDSPersistor cfgFDS = cfgPacket.FDSs.FirstOrDefault(fds => fds.FDSAddress == cfgFDSID);
                if (cfgFDS == null)
                {
                    cfgFDS = new FDSPersistor() { FDSAddress = cfgFDSID };
                    cfgPacket.FDSs.Add(cfgFDS);
                }

                FSPersistor cfgFS = cfgFDS.FSs.FirstOrDefault(fs => fs.FSAddress == cfgFSID);
                if (cfgFS == null)
                {
                    cfgFS = new FSPersistor() { FSAddress = cfgFSID };
                    cfgFDS.FSs.Add(cfgFS);
                }

                // Within one FS a signal is identified by type plus offset. Two signals of
                // different type at the same offset are kept apart.
                AFDXSignalPersistor cfgSig = cfgFS.Signals.FirstOrDefault(sig => sig.ValueType == sigType &&
                                                                                 sig.Offset == sigOffset);

                // A null value removes the entry. An empty string is not null, so it is stored,
                // and HasEmptySignals and ValidateMessage then count it as missing.
                if (null != sigValue)
                {
                    if (cfgSig == null)
                    {
                        cfgSig = new AFDXSignalPersistor() { ValueType = sigType, Offset = sigOffset };
                        cfgFS.Signals.Add(cfgSig);
                    }

                    // The value passes through AddValueComment with the database signal before
                    // storage, the same step LoadSignals uses for display.
                    cfgSig.Value = AfdxSignalValue.AddValueComment(sigValue, databaseSig);
                }
                else
                    if (null != cfgSig)
                        cfgFS.Signals.Remove(cfgSig);

                // Only keys written while tracking is on end up in the changed-packet list
                // returned by EndTrackingPacketChanges.
                if (this.mTrackingPacketChanges)
                    this.mChangedPackets.Add(packetUID);

                // The modified flag is set on every successful write, including removals.
                if (this.mBlock != null)
                    this.mBlock.SetModifiedFlag();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Decodes a received payload into stored values for every function set of the database
        /// packet. For each FS, it first stores the status, then each signal, all through
        /// OnSignalValueChange, so a null decode result removes that entry. A null packet or
        /// payload returns false without any change.
        /// </summary>
        public bool ParseApplyPacketPayload(string packetUID, JaldaNex.AFDX.IG.AFDXDBAdapter.AFDXPacketDBCAdapter databasePacket, byte[] payload, bool isMotorola)
        {
            if (databasePacket != null && payload != null)
            {
                foreach (var fdsi in databasePacket.FDSs)
                {
                    foreach (var fsi in fdsi.FSs)
                    {
                        string sigValue = null;
                        eAfdxSigtype sigType = eAfdxSigtype.UnsignedInteger;            // In Case the status FS signal isn't available.. return UnsignedInteger
                        uint sigOffset = fsi.FSAddress;                                 // Uses the FSAddress as offset to safe data. NOT CORRECT, But works for the UI.. can't process the message, not correct data protocol.
                        IMappedSignal sig = fsi.StatusSignal;                                        // Try to access the status signal

                        // With a status signal, its own type and start bit are used. Otherwise an
                        // UnsignedInteger is read at the FS address. Either way the status is
                        // decoded with a bit length of 8 and stored under the same type and offset
                        // that GetFSValue and ChangeFSState use.
                        if (null != sig)
                        {
                            sigType = COMdbAccessor.GetAfdxSignalType(sig);
                            sigOffset = sig.Startbit;
                        }
                        // generate the fs value
                        sigValue = AfdxSignalValue.DeserializeSignalPayload(8, sigOffset, payload, sigType, AFDXIGBlock.IsHex, isMotorola);

                        // add or delete the FS signal entry
                        OnSignalValueChange(packetUID, fdsi.FDSetID, fsi.FSAddress, sigType, sigOffset, sigValue, sig);

                        // Enqueue all signal definitions
                        foreach (var sigi in fsi.Signals)
                        {
                            // Stays 0 except for EmptyString signals, whose data starts after a
                            // 16-bit length field.
                            uint packagingoffset = 0;
                            eAfdxSigtype type = COMdbAccessor.GetAfdxSignalType(sigi);
                            uint bitlength = sigi.Signal.Bitcount;                            

                            if (type == eAfdxSigtype.EmptyString)
                            {
                                packagingoffset = 16;
                                // The length field is big-endian, with the high byte at Startbit/8
                                // and the low byte just after it. For example, Startbit 64 with
                                // bytes 8 and 9 equal to 0x00 and 0x05 gives length 5 and 40 bits.
                                // An index past the payload's end throws IndexOutOfRangeException,
                                // which is not caught here.
                                ushort strLen = (ushort)(payload[1 + (sigi.Startbit / 8)]);
                                strLen += (ushort)((payload[(sigi.Startbit / 8) + 0] << 8));

                                bitlength = (uint) (strLen *  8);

                                // The decoded length is capped at the signal's bit count minus the
                                // 16-bit length field. A claimed length longer than the signal
                                // area is cut to fit.
                                if (bitlength > (sigi.Signal.Bitcount - packagingoffset))
                                {
                                    bitlength = sigi.Signal.Bitcount - packagingoffset;
                                }
                            }

                            // Reading starts after the length field, but the value is stored under
                            // the plain start bit below. That is the offset
                            // LoadActualPacketSignalPersistors uses to pair it with the database
                            // signal.
                            sigValue = AfdxSignalValue.DeserializeSignalPayload(bitlength,
                                                                                sigi.Startbit + packagingoffset,
                                                                                payload,
                                                                                type,
                                                                                AFDXIGBlock.IsHex,
                                                                                isMotorola);

                            OnSignalValueChange(packetUID, fdsi.FDSetID, fsi.FSAddress, type, sigi.Startbit, sigValue, sigi);
                        }
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Removes a packet's adapter, configuration entry and grid row, each only if found. The
        /// other rows keep their indices, and the block is marked modified even when nothing
        /// matched.
        /// </summary>
        public void RemovePacket(string packetUID,
                                 ref AFDXPacketGridRows packetGridRows)
        {
            AFDXPacketDBCAdapter dbItem = this.DbcPacketSet.AFDXPackets.FirstOrDefault(packet => packet.UID == packetUID);
            if (dbItem != null)
                this.DbcPacketSet.AFDXPackets.Remove(dbItem);

            AFDXPacketPersistor cfgItem = this.BlockConfiguration.ADFXPackets.FirstOrDefault(cfgEntry => cfgEntry.KeyUID == packetUID);
            if (cfgItem != null)
                this.BlockConfiguration.ADFXPackets.Remove(cfgItem);

            if (packetGridRows != null)
            {
                AFDXPacketGridRow row = packetGridRows.FirstOrDefault(entry => entry.KeyUID == packetUID);
                if (row != null)
                    packetGridRows.Remove(row);
            }

            this.mBlock.SetModifiedFlag();
        }

        /// <summary>
        /// Drops every stored FDS, FS and signal value of the packet. Its database adapter and grid
        /// row stay. Afterwards GetFSValue returns ND for its function sets. Returns false, and
        /// leaves the modified flag alone, when the key is unknown.
        /// </summary>
        public bool ResetPacketSignals(string keyUID)
        {
            AFDXPacketPersistor cfgEntry = this.BlockConfiguration.ADFXPackets.FirstOrDefault(item => item.KeyUID == keyUID);
            
            if (cfgEntry != null)
            {
                cfgEntry.FDSs.Clear();

                this.mBlock.SetModifiedFlag();

                return true;
            }

            return false;
        }

        public void BeginTrackingPacketChanges()
        {
            this.mTrackingPacketChanges = true;

            // Clearing here means only changes made after this call are reported by
            // EndTrackingPacketChanges.
            this.ClearChangedPacketHistory();
        }

        public void ClearChangedPacketHistory()
        {
            this.mChangedPackets.Clear();
        }

        /// <summary>
        /// Adds the key regardless of whether tracking is on.
        /// </summary>
        public void EnqueueChangedPacket(string packetUID)
        {
            this.mChangedPackets.Add(packetUID);
        }
            
        public List<string> EndTrackingPacketChanges()
        {
            this.mTrackingPacketChanges = false;

            // The result is a new list either way, so the caller may keep it after the set is
            // cleared. Its order follows the set's enumeration and is not defined.
            List<string> resultChangedPacketUIDList = (this.mChangedPackets.Count > 0) ? this.mChangedPackets.ToList() : new List<string>();

            this.mChangedPackets.Clear();

            return resultChangedPacketUIDList;
        }


        #region "Load / Serialize"

        /// <summary>
        /// Writes the whole configuration object with BinaryFormatter through a gzip stream into a
        /// new file. Any failure is reported to the write window and gives false.
        /// </summary>
        public bool SerializeAXC(String fullAXCFilePath)
        {
            try
            {
                BinaryFormatter binFormatter = new BinaryFormatter();

                // FileMode.CreateNew throws IOException when the file already exists. That
                // exception lands in the catch below, so an existing file is never overwritten.
                using (FileStream fs = new FileStream(fullAXCFilePath, FileMode.CreateNew))
                using (GZipStream gs = new GZipStream(fs, CompressionMode.Compress))
                {
                    // The nested usings dispose the gzip stream before the file stream, so the
                    // compressed data is complete when the file closes.
                    binFormatter.Serialize(gs, this.BlockConfiguration);

                     gs.Flush();
                }
            }
            catch (Exception e)
            {
                if (this.mBlock != null)
                    this.mBlock.ReportErrorToWriteWindow(String.Format(Properties.Resources.RID_STR_FMT_EXCEPTIONLOADCFG, e.Message), true);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads a saved configuration, either appended to the present packets or replacing the
        /// whole configuration object. The result is then rebuilt by LoadConfiguration into
        /// adapters and grid rows. Any failure, including a type the binder refuses, is reported to
        /// the write window and gives false.
        /// </summary>
        public bool DeSerializeAXC(String fullAXCFilePath, bool append, AFDXDatabase databaseProvider, ref AFDXPacketGridRows packetGridRows)
        {
            try
            {
                using (FileStream fs = new FileStream(fullAXCFilePath, FileMode.Open))
                using (GZipStream gs = new GZipStream(fs, CompressionMode.Decompress))
                {
                    // Create the binary depending gzip stream
                    BinaryFormatter binFormatter = new BinaryFormatter();
                    // The binder is set before Deserialize, so every type name in the stream is
                    // resolved through AXCFileBinder.
                    binFormatter.Binder = new AXCFileBinder();

                    if (append)
                    {
                        BlockConfigPersistor appendData = (BlockConfigPersistor)binFormatter.Deserialize(gs);

                        foreach (var appendPacket in appendData.ADFXPackets)
                        {
                            // A loaded packet whose key already exists gets a new GUID, so keys
                            // stay unique within the configuration. Its stored values come along
                            // unchanged.
                            if (this.BlockConfiguration.ADFXPackets.FirstOrDefault(pkg => pkg.KeyUID.Equals(appendPacket.KeyUID)) != null)
                                appendPacket.KeyUID = System.Guid.NewGuid().ToString();

                            this.BlockConfiguration.ADFXPackets.Add(appendPacket);
                          
                        }

                    }
                    else 
                    {
                        // The file is read before the present packets are cleared, so a file that
                        // fails to load leaves them.
                        BlockConfigPersistor loadData = (BlockConfigPersistor)binFormatter.Deserialize(gs);

                        this.BlockConfiguration.ADFXPackets.Clear();

                        // In replace mode the loaded object becomes BlockConfiguration, replacing
                        // every field, not only the packet list.
                        this.BlockConfiguration = loadData;
                    }

                    // Runs after both modes, so adapters and rows always reflect the merged or
                    // replaced configuration.
                    this.LoadConfiguration(databaseProvider, ref packetGridRows);
                }
            }
            catch (Exception e)
            {
                if (this.mBlock != null)
                    this.mBlock.ReportErrorToWriteWindow(String.Format(Properties.Resources.RID_STR_FMT_EXCEPTIONLOADCFG, e.Message), true);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Binds the persistor types SerializeAXC writes. Any other type in the file throws, so the
        /// load fails without creating it.
        /// </summary>
        private sealed class AXCFileBinder : SerializationBinder
        {
            private static readonly Type[] mAXCFileTypes = { typeof(BlockConfigPersistor), typeof(AFDXPacketPersistor), typeof(FDSPersistor), typeof(FSPersistor), typeof(AFDXSignalPersistor) };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Types are matched by full name only, and the assembly name in the stream is
                // ignored.
                Type fileType = mAXCFileTypes.FirstOrDefault(type => type.FullName == typeName);

                if (fileType == null)
                    throw new SerializationException(typeName);

                return fileType;
            }
        }

        #endregion

        /// <summary>
        /// Checks one function set of one packet for missing values. It returns false and sets
        /// funcSetName to the first FS with address funcSetID where a non-status signal has no
        /// stored entry or has an empty string. Otherwise it returns true and leaves funcSetName
        /// unchanged. A key absent from either list also gives true.
        /// </summary>
        public Boolean HasEmptySignals(string keyUID, uint funcSetID, ref string funcSetName, bool allowEmptyStringSignals)
        {
            // The one-element key list joined with both lists amounts to looking the key up on
            // each side. It yields one pair per matching adapter and entry, and packet entries are
            // read from the block's configuration.
            List<String> keyUIDList = new List<string>();
            keyUIDList.Add(keyUID);

            // Find all non-exclusively-existing packet-entries and put'em into the result list
            var result = from pdbmi in (from uid in keyUIDList 
                                       join dbi in this.DbcPacketSet.AFDXPackets on uid equals dbi.UID
                                       select new { uid = uid, dbi = dbi })
                                       join cfgi in mBlock.BlockConfiguration.ADFXPackets on pdbmi.uid equals cfgi.KeyUID
                         select new { dbFr = pdbmi.dbi, cfFr = cfgi };

            // Find all non-exclusively-existing functionset-function-signal mappings and put'em into the result list
            foreach (var packet in result.ToList())
            {
                Dictionary<IMappedSignal, AFDXSignalPersistor> lookupMap = LoadActualPacketSignalPersistors(packet.dbFr, packet.cfFr);

                // Iterate over the FDS (with matching items of the dbc and cfg)
                foreach (AFDXDBAdapter.FDSAdapter fdsi in packet.dbFr.FDSs)
                {
                    // Iterate over the FS elements (with matching items of the dbc and cfg)
                    foreach (AFDXDBAdapter.FSAdapter fsi in fdsi.FSs)
                    {
                        // The FS address alone selects the function set. An FS with that address
                        // in any FDS of the packet is checked.
                        if (fsi.FSAddress != funcSetID)
                            continue;

                        AFDXDBConst.FSValues fsValue = this.GetFSValue(packet.dbFr.UID, fdsi.FDSetID, fsi.FSAddress);

                        // Iterate over the Signals (with matching items of the dbc and cfg)
                        foreach (var sigi in fsi.Signals)
                        {
                            // The status signal holds the enable value, not payload data, so it is
                            // skipped.
                            if (sigi == fsi.StatusSignal)
                                continue;

                            // With allowEmptyStringSignals set, EmptyString-typed signals need no
                            // stored value.
                            if (allowEmptyStringSignals)
                            {
                                eAfdxSigtype sigType = COMdbAccessor.GetAfdxSignalType(sigi);

                                if (sigType == eAfdxSigtype.EmptyString)
                                    continue;
                            }

                            AFDXSignalPersistor cfgFdsSig = null;

                            // check if the signal was found
                            if (!lookupMap.TryGetValue(sigi, out cfgFdsSig))
                            {
                                funcSetName = fsi.FSName;

                                return false;
                            }

                            // check if the signal depending the funcSetStatusSet has an non empty string
                            if (cfgFdsSig.Value == string.Empty)
                            {
                                funcSetName = fsi.FSName;

                                return false;
                            }
                        }
                    }
                }
            }

            return true;
        }

        public void UpdateMessageValidStatusWorker()
        {
            
        }

        /// <summary>
        /// Checks one packet row and returns whether it can be used. Messages go to msgErrors, and
        /// function sets with missing values go to malformedFSIDs keyed by FS address. A null
        /// malformedFSIDs returns false with no message, and a row without a database packet adds a
        /// message and returns false.
        /// </summary>
        public Boolean ValidateMessage(AFDXPacketGridRow msgRow, ref Dictionary<uint, String> malformedFSIDs, ref List<String> msgErrors, uint defaultSrcIP)
        {
            Boolean isValid = true;

            if (malformedFSIDs == null)
                return false;

            if (msgRow.DbcPacket == null)
            {
                msgErrors.Add(String.Format(JaldaNex.AFDX.IG.Properties.Resources.RID_STR_FMT_NODATABASEINFO, msgRow.PacketName));
                return false;
            }

            // Results from an earlier call are cleared, so the dictionary only reflects this row.
            malformedFSIDs.Clear();

            // Lade alle zutreffenden Packete aus der DB (es muss nur 1 Packet vorhanden sein)
            List<String> keyUIDList = new List<string>();
            // Exactly one adapter/entry pair is required for the checks below. Any other count
            // skips them and returns the initial true.
            keyUIDList.Add(msgRow.KeyUID);

            // Find all non-exclusively-existing packet-entries and put'em into the result list
            var pachetPairs = from pdbmi in (from uid in keyUIDList 
                                             join dbi in this.DbcPacketSet.AFDXPackets on uid equals dbi.UID
                                             select new { uid = uid, dbi = dbi })
                              join cfgi in mBlock.BlockConfiguration.ADFXPackets on pdbmi.uid equals cfgi.KeyUID
                              select new { dbFr = pdbmi.dbi, cfFr = cfgi };

            if (pachetPairs.ToList().Count == 1)
            {
                var packet = pachetPairs.First();
                if (packet.dbFr == null)
                {
                    msgErrors.Add(String.Format(Properties.Resources.RID_STR_FMT_NODATABASEINFO, msgRow.PacketName));
                    return false;
                }

                if (!packet.dbFr.Transmittable)
                {
                    // The destination port and IP messages are added, but on their own they leave
                    // the result true. Only a zero default source IP combined with a zero database
                    // source IP makes it false.
                    isValid = false;

                    // Useful alerts
                    if (packet.dbFr.DestinationUDPPort == 0)
                        msgErrors.Add(String.Format(Properties.Resources.RID_STR_FMT_NOTTRANSMITTABLEDBATTR, msgRow.PacketName, AFDXDBConst.AttrDestUDPPort));
                    
                    if (packet.dbFr.DestIP == 0)
                        msgErrors.Add(String.Format(Properties.Resources.RID_STR_FMT_NOTTRANSMITTABLEDBATTR, msgRow.PacketName, AFDXDBConst.AttrDestinationIP));

                    // if no default source ip set, check in the data base for a valid try
                    if (defaultSrcIP == 0) // in deprecated versions of import module
                    {
                        isValid = true; // We Have to check the parts that was evaluated every time 
                        
                        if (packet.dbFr.SourceIP == 0)
                        {
                            msgErrors.Add(String.Format(Properties.Resources.RID_STR_FMT_NOTTRANSMITTABLEDBATTR_DEFSRCIP, msgRow.PacketName, AFDXDBConst.AttrSourceIP));
                            isValid = false;
                        }
                    }
                    else
                    {
                        isValid = true;
                    }

                } else
                {
                    // We have to check also the parts here that was used by every entry
                    isValid = true;
                }

                // validate channel
                // reset errors on new call here
                uint packetChannel = packet.cfFr.Channel;
                // Despite its name, this turns true when the channel is found in 1..channelCount.
                // For example, with 2 AFDX channels configured, channel 3 never matches and is
                // reported unavailable.
                bool isError = false;

                // The channel count comes from the application's configuration for the AFDX bus,
                // not from the fixed 1..16 range of IsValidADFXChannel.
                ushort channelCount = (ushort)mBlock.CANwinApp.Configuration.GetChannels(BusType.BusType_AFDX);

                for (ushort i = 0; i < channelCount; i++)
                {
                    if (packetChannel == i + 1)
                        isError = true;
                }

                if (!isError)
                {
                    msgErrors.Add(String.Format(Properties.Resources.RID_STRFMT_CHANNELNOTAVAIL, packetChannel, msgRow.PacketName, channelCount));
                    isValid = false;
                }


                // Find all non-exclusively-existing functionset-function-signal mappings and put'em into the result list
                Dictionary<IMappedSignal, AFDXSignalPersistor> lookupMap = LoadActualPacketSignalPersistors(packet.dbFr, packet.cfFr);

                // Values are required only in function sets whose stored status is NO. Function
                // sets with any other status, or with no status stored (ND), are not checked.
                foreach (AFDXDBAdapter.FDSAdapter fdsi in packet.dbFr.FDSs)
                {
                    // Iterate over the FS elements (with matching items of the dbc and cfg)
                    foreach (AFDXDBAdapter.FSAdapter fsi in fdsi.FSs)
                    {
                        bool valid = true;

                        AFDXDBConst.FSValues fsValue = this.GetFSValue(packet.dbFr.UID, fdsi.FDSetID, fsi.FSAddress);
                        if (fsValue == AFDXDBConst.FSValues.NO)
                        {
                            // Iterate over the Signals (with matching items of the dbc and cfg)
                            foreach (var sigi in fsi.Signals)
                            {
                                // EmptyString signals are always allowed to lack a value here,
                                // unlike HasEmptySignals where that depends on a flag.
                                if (COMdbAccessor.GetAfdxSignalType(sigi) == eAfdxSigtype.EmptyString)
                                    continue;

                                AFDXSignalPersistor cfgFdsSig = null;

                                // check if the signal was found
                                if (!lookupMap.TryGetValue(sigi, out cfgFdsSig))
                                {
                                    // The first missing or empty value ends the check of this FS,
                                    // so each FS is reported at most once.
                                    valid = false;
                                    isValid = false;
                                    break;
                                }

                                // check if the signal depending the funcSetStatusSet has an non empty string
                                if (cfgFdsSig.Value == string.Empty)
                                {
                                    valid = false;
                                    isValid = false;
                                    break;
                                }
                            }
                        }

                        // FS addresses are the dictionary keys. Two failing FSs with the same
                        // address in different FDSs would make Add throw ArgumentException.
                        if (!valid && (null != malformedFSIDs))
                            malformedFSIDs.Add(fsi.FSAddress, String.Format(JaldaNex.AFDX.IG.Properties.Resources.RID_STR_FMT_FSCONTAINSEMPTYSIGNALS, msgRow.PacketName, fsi.FSName));
                    }
                }


                // Any malformed function set makes the result false, even when the other checks
                // passed.
                if (malformedFSIDs.Count == 0)
                    return isValid;
                else
                    return false;
                
            }
            else
            {
                return isValid;
            }
        }

        /// <summary>
        /// Builds one packet grid row from a configuration entry, which must not be null. The two
        /// branches pass the same configuration fields and differ only in whether a database packet
        /// is attached. A row built with null shows the stored entry without database details.
        /// </summary>
        private AFDXPacketGridRow CreatePacketGridRow(uint idx,
                                                      AFDXPacketDBCAdapter databasePacket,
                                                      AFDXPacketPersistor cfgPacket)
        {
            AFDXPacketGridRow grItem = null;

            if (databasePacket != null)
            {
                grItem = new AFDXPacketGridRow(cfgPacket.KeyUID,
                                               idx,
                                               cfgPacket.PacketID,
                                               cfgPacket.Line,
                                               cfgPacket.Channel,
                                               cfgPacket.SignalUpdate,
                                               cfgPacket.Description,
                                               cfgPacket.Transmit,
                                               databasePacket);
            }
            else
            {
                grItem = new AFDXPacketGridRow( cfgPacket.KeyUID,
                                                idx,
                                                cfgPacket.PacketID,
                                                cfgPacket.Line,
                                                cfgPacket.Channel,
                                                cfgPacket.SignalUpdate,
                                                cfgPacket.Description,
                                                cfgPacket.Transmit,
                                                null);
            }

            return grItem;
        }

    }
}
