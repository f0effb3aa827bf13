/*
 * Stores an FDS address and its function-set persistors and serializes them through ISerializable:
 * the address, then the count, then each FSPersistor under FDSFSEntry with its index appended. The
 * serialization constructor chains to the parameterless one so that FSs is an empty list. It then
 * reads the count and fetches that many entries in order, which keeps the indices aligned with
 * GetObjectData.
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
    public class FDSPersistor: ISerializable
    {
        public FDSPersistor()
        {
            FSs = new List<FSPersistor>();
            FDSAddress = 0;
        }

        public FDSPersistor(SerializationInfo info, StreamingContext context)
            : this()
        {
            FDSAddress = (uint)info.GetValue(PersistenceEntryNames.FDSAddress, typeof(uint));

            int fsCount = (int)info.GetValue(PersistenceEntryNames.FDSFSCount, typeof(int));
            for (int i = 0; i < fsCount; ++i)
            {
                // Entry keys are FDSFSEntry plus the index, so two children are read from #FDE10
                // and #FDE11.
                FSPersistor fs =(FSPersistor)info.GetValue(PersistenceEntryNames.FDSFSEntry + i.ToString(), typeof(FSPersistor));
                FSs.Add(fs);
            }
        }
        public uint FDSAddress
        {
            get;
            set;
        }

        public IList<FSPersistor> FSs
        {
            get;
            set;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(PersistenceEntryNames.FDSAddress, FDSAddress);
            info.AddValue(PersistenceEntryNames.FDSFSCount, FSs.Count);
            
            for (int i = 0; i < FSs.Count; ++i)
            {
                info.AddValue(PersistenceEntryNames.FDSFSEntry + i.ToString(), FSs[i], typeof(FSPersistor));
            }
        }

    }
}
