/*
 * Stores one packet's configuration and its FDS children and moves them through ISerializable. The
 * configuration covers channels, line command, transmit and signal-update flags, description, key
 * UID and packet ID. GetObjectData writes each scalar under a fixed entry name, then the FDS
 * count, then each FDS under the entry name with its index appended. The serialization constructor
 * reads them back by the same scheme, so the names and the count-then-entries layout must match on
 * both sides. Each nested FDS serializes its own children the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using JaldaNex.Serialization;

namespace JaldaNex.AFDX.IG.Persistors
{
    [Serializable]
    [Versionable(1, 0, 0)]
    public class AFDXPacketPersistor : ISerializable
    {
        #region Serializable Interface

        /// <summary>
        /// Chains to the parameterless constructor so FDSs exists; DeclarationChannel starts equal
        /// to Channel, and Description stays null.
        /// </summary>
        public AFDXPacketPersistor(string uID, uint id, uint channel, eLineCmd line, bool signalUpdate, bool transmit) : this()
        {
            KeyUID = uID;
            PacketID = id;
            Channel = channel;
            DeclarationChannel = channel;
            Line = line;
            SignalUpdate = signalUpdate;
            Transmit = transmit;
        }

        public AFDXPacketPersistor()
        {
            KeyUID = string.Empty;
            PacketID = 0;
            FDSs = new List<FDSPersistor>();
        }

        /// <summary>
        /// Also chains to the parameterless constructor, so FDSs is an empty list before entries
        /// are appended; a missing entry makes GetValue throw SerializationException, which is not
        /// caught here.
        /// </summary>
        public AFDXPacketPersistor(SerializationInfo info, StreamingContext context)
            : this()
        {
            Transmit = (bool)info.GetValue(PersistenceEntryNames.PacketTransmit, typeof(bool));
            Channel = (uint)info.GetValue(PersistenceEntryNames.PacketChannel, typeof(uint));
            DeclarationChannel = (uint)info.GetValue(PersistenceEntryNames.PacketDeclarationChannel, typeof(uint));
            SignalUpdate = (bool)info.GetValue(PersistenceEntryNames.PacketSignalUpdate, typeof(bool));
            // Line is stored as int and cast back to eLineCmd, matching the int cast in
            // GetObjectData.
            Line = (eLineCmd)info.GetValue(PersistenceEntryNames.PacketLine, typeof(int));
            Description = (string)info.GetValue(PersistenceEntryNames.PacketDescription, typeof(string));
            KeyUID = (string)info.GetValue(PersistenceEntryNames.PacketKeyUID, typeof(string));
            PacketID = (uint)info.GetValue(PersistenceEntryNames.PacketID, typeof(uint));

            int fdsCount = (int)info.GetValue(PersistenceEntryNames.PacketFDSCount, typeof(int));
            for (int i = 0; i < fdsCount; ++i)
            {
                // With fdsCount 2 the keys are #PFE10 and #PFE11, because the index is appended
                // directly to the entry name.
                FDSPersistor fds = (FDSPersistor)info.GetValue(PersistenceEntryNames.PacketFDSEntry + i.ToString(), typeof(FDSPersistor));

                FDSs.Add(fds);
            }
        }
        
        public uint DeclarationChannel
        {
            get;
            set;
        }
        
        public uint Channel
        {
            get;
            set;
        }
        
        public eLineCmd Line
        {
            get;
            set;
        }

        public bool Transmit
        {
            get;
            set;
        }

        public bool SignalUpdate
        {
            get;
            set;
        }

        public String Description
        {
            get;
            set;
        }

        public IList<FDSPersistor> FDSs
        {
            get;
            set;
        }

        public string KeyUID
        {
            get;
            set;
        }

        public uint PacketID
        {
            get;
            set;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(PersistenceEntryNames.PacketTransmit, Transmit);
            info.AddValue(PersistenceEntryNames.PacketChannel, Channel);
            info.AddValue(PersistenceEntryNames.PacketDeclarationChannel, DeclarationChannel);
            info.AddValue(PersistenceEntryNames.PacketSignalUpdate, SignalUpdate);
            info.AddValue(PersistenceEntryNames.PacketLine, (int)Line);
            info.AddValue(PersistenceEntryNames.PacketDescription, Description);
            info.AddValue(PersistenceEntryNames.PacketKeyUID, KeyUID);
            info.AddValue(PersistenceEntryNames.PacketID, PacketID);

            // The count is written before the entries because the reader uses it to know how many
            // indexed keys to fetch.
            info.AddValue(PersistenceEntryNames.PacketFDSCount, FDSs.Count);

            for (int i = 0; i < FDSs.Count; ++i)
            {
                info.AddValue(PersistenceEntryNames.PacketFDSEntry + i.ToString(), FDSs[i], typeof(FDSPersistor));
            }
        }

        #endregion
    }
}
