/*
 * Stores a function-set address and its signal persistors, and serializes them as the address, the
 * signal count, and then each AFDXSignalPersistor under FSSignalEntry with its index appended.
 * Loading chains to the parameterless constructor for an empty Signals list and reads back the
 * same count-then-indexed layout. Each signal is rebuilt through its own serialization
 * constructor, in saved order.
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
	public class FSPersistor: ISerializable
    {
        public FSPersistor()
        {
            Signals = new List<AFDXSignalPersistor>();
            FSAddress = 0;
        }

        public FSPersistor(SerializationInfo info, StreamingContext context)
            : this()
        {
            FSAddress = (uint)info.GetValue(PersistenceEntryNames.FSAddress, typeof(uint));
            
            int count = (int)info.GetValue(PersistenceEntryNames.FSSignalCount, typeof(int));

            for (int i = 0; i < count; ++i)
            {
                AFDXSignalPersistor sig = (AFDXSignalPersistor)info.GetValue(PersistenceEntryNames.FSSignalEntry + i.ToString(), typeof(AFDXSignalPersistor));
                Signals.Add(sig);
            }
        }

        public UInt32 FSAddress 
        { 
            get;
            set;
        }

        public IList<AFDXSignalPersistor> Signals 
        { 
            get; 
            set;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(PersistenceEntryNames.FSAddress, FSAddress);
            // The count must come before the entries, because the reader relies on it to know how
            // many indexed keys exist.
            info.AddValue(PersistenceEntryNames.FSSignalCount, Signals.Count);
            for (int i = 0; i < Signals.Count; ++i)
            {
                info.AddValue(PersistenceEntryNames.FSSignalEntry+i.ToString(), Signals[i], typeof(AFDXSignalPersistor));
            }
        }
    }
}
