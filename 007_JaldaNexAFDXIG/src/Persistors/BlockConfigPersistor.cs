/*
 * Holds the block-wide configuration and serializes it as indexed entries: a file format version,
 * the packet persistors, and a default source IP with an override flag. On load, a packet is
 * dropped if its declaration channel or its channel fails AFDXIGSignalManager's check, so the
 * loaded list can be shorter than the saved count. A missing source-IP pair resets both IP values
 * and sets the version to 2. Any other load failure is shown in a message box, and whatever was
 * read so far is kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using JaldaNex.Serialization;
using JaldaNex.AFDX.IG.Properties;
using System.Windows.Forms;

namespace JaldaNex.AFDX.IG.Persistors
{
    [Serializable]
    [Versionable(1, 0, 0)]
    public class BlockConfigPersistor: ISerializable
    {
        private UInt32 mDefaultSourceIP = 0;
        private bool mOverrideSourceIP = false;

        /// <summary>
        /// Defaults to 2, the same value the loader falls back to when the source-IP entries are
        /// absent.
        /// </summary>
        private int mACXFileVersion = 2;

        #region Serializable Interface

        public BlockConfigPersistor()
        {
            ADFXPackets = new List<AFDXPacketPersistor>();
        }

        public BlockConfigPersistor(SerializationInfo info, StreamingContext context)
            : this()
        {
            try
            {
                ACXFileVersion = (int) info.GetValue(PersistenceEntryNames.AXCFileFormatVersion, typeof(int));

                int count = (int)info.GetValue(PersistenceEntryNames.ConfigPacketsCount, typeof(int));
                for (int i = 0; i < count; ++i)
                {
                    AFDXPacketPersistor packet = (AFDXPacketPersistor)info.GetValue(PersistenceEntryNames.ConfigPacketEntry + i.ToString(), typeof(AFDXPacketPersistor));
                    if (AFDXIGSignalManager.IsValidADFXChannel(packet.DeclarationChannel) 
                        && AFDXIGSignalManager.IsValidADFXChannel(packet.Channel))
                    {
                        ADFXPackets.Add(packet);
                    }
                }

                // This inner catch handles only SerializationException from these two reads; it
                // runs after the packet loop, so packets already added stay in the list.
                try
                {
                    DefaultSourceIP = (System.UInt32)info.GetValue(PersistenceEntryNames.ConfigBlockDefaultScrIP, typeof(System.UInt32));
                    OverrideSourceIP = (bool) info.GetValue(PersistenceEntryNames.ConfigBlockOverrideSrcIP, typeof(bool));
                }
                catch (SerializationException)
                {
                    DefaultSourceIP = 0;
                    OverrideSourceIP = false;

                    ACXFileVersion = 2;
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so deserialization still returns this object to
                // its caller.
                MessageBox.Show(string.Format(Resources.RID_STR_FMT_EXCEPTIONLOADCFG, ex.Message), Resources.RID_STR_AFDXIG);
            }
        }

        public int ACXFileVersion
        {
            get { return mACXFileVersion; }
            set
            {
                mACXFileVersion = value;
            }
        }

        /// <summary>
        /// Public backing field for ADFXPackets; the property's private setter is used only by the
        /// parameterless constructor.
        /// </summary>
        public IList<AFDXPacketPersistor> mAFDXPackets;
		public IList<AFDXPacketPersistor> ADFXPackets
        {
            get
            {
                return mAFDXPackets;
            }
            private set
            {
                mAFDXPackets = value;
            }
        }

        public UInt32 DefaultSourceIP
        {
            get { return mDefaultSourceIP; }
            set { mDefaultSourceIP = value; }
        }

        public bool OverrideSourceIP
        {
            get { return mOverrideSourceIP; }
            set { mOverrideSourceIP = value; }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(PersistenceEntryNames.AXCFileFormatVersion, ACXFileVersion);

            info.AddValue(PersistenceEntryNames.ConfigPacketsCount, ADFXPackets.Count);
            for(int i = 0; i < ADFXPackets.Count; ++i)
            {
                info.AddValue(PersistenceEntryNames.ConfigPacketEntry +i.ToString(), ADFXPackets[i], typeof(AFDXPacketPersistor));
            }

            info.AddValue(PersistenceEntryNames.ConfigBlockDefaultScrIP, DefaultSourceIP);
            info.AddValue(PersistenceEntryNames.ConfigBlockOverrideSrcIP, OverrideSourceIP);
        }

        #endregion
    }
}
