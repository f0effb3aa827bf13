/*
 * Stores one signal's offset, value type and value, and serializes all three as a single string
 * entry. The value lives in an AfdxSignalValue created lazily for ValueType. The Value property
 * converts through it using the hex or decimal mode of AFDXIGBlock. Setting a display string that
 * differs from the current one raises the non-serialized Modified flag.
 */
using System;
using System.Runtime.Serialization;
using JaldaNex.Serialization;
using Vector.COMdbLib;

namespace JaldaNex.AFDX.IG.Persistors
{
    [Serializable]
    [Versionable(1, 0, 0)]
    public class AFDXSignalPersistor: ISerializable
    {
        private AfdxSignalValue mSigValue = null;
        [NonSerialized]
        public bool Modified = false;

		public AFDXSignalPersistor()
		{
			ValueType = eAfdxSigtype.AFDX_SIG_UNDEFINED;
			Offset = 0;

			Value = string.Empty;
			// Setting Value above built a value object for the undefined type; clearing it means
			// the next access rebuilds it for whatever ValueType holds then.
			mSigValue = null;
		}

		public AFDXSignalPersistor(SerializationInfo info, StreamingContext context)
            : this()
        {
            string data = (string)info.GetValue(PersistenceEntryNames.SigDataToken, typeof(string));
            // Data shorter than six characters is skipped, leaving offset 0, the undefined type
            // and no value object.
            if (data.Length >= 6)
            {
                // The layout follows SigFormatToken: four hex digits of offset, two hex digits of
                // type, then the value text; for example, 001A03xyz gives offset 26, type 3 and
                // value xyz.
                Offset = uint.Parse(data.Substring(0, 4), System.Globalization.NumberStyles.HexNumber);
                ValueType = (eAfdxSigtype)byte.Parse(data.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                string serializedValue = data.Substring(6);

                mSigValue = new AfdxSignalValue(ValueType);
                mSigValue.ApplyPersistenceValueString(serializedValue);
            }
        }

        public uint Offset
        {
            get;
            set;
        }

        public string Value
        {
            get
            {
                if (mSigValue == null)
                {
                    mSigValue = new AfdxSignalValue(ValueType);
                }

                return mSigValue.Deserialize(AFDXIGBlock.IsHex);
            }
            set
            {
                if (mSigValue == null)
                {
                    mSigValue = new AfdxSignalValue(ValueType);
                }

                if (mSigValue.Deserialize(AFDXIGBlock.IsHex) != value)
                {
                    Modified = true;
                }

                mSigValue.SetByDisplayString(value, AFDXIGBlock.IsHex);
            }
        }

        public eAfdxSigtype ValueType
        {
            get;
            set;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            string serializedValue = mSigValue.GetPersistenceValueString();
            string storageString = string.Format(PersistenceEntryNames.SigFormatToken, Convert.ToUInt32(Offset), Convert.ToByte(ValueType), serializedValue);

            info.AddValue(PersistenceEntryNames.SigDataToken, storageString);
        }
    }
}
