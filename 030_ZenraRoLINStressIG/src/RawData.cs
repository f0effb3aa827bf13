using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ZenraRo.LIN.StressIG
{
    using System.Xml.Serialization;

    using JaldaNex;
    using JaldaNex.Serialization;

    ///<summary>
    ///Represents Response within LIN data entry of Stress IG.
    ///</summary>
    [Serializable]
    [Versionable(1, 0, 1)]
    internal class RawData : System.Runtime.Serialization.ISerializable, IStressEntryBaseData
    {
        #region public attributes
        /// <summary>
        /// Contains reference to a master IG.
        /// </summary>
        StressIGData mHostIG;
        /// <summary>
        /// Contains reference to a host entry.
        /// </summary>
        StressEntryData mHostEntry;
        public StressEntryData HostEntry
        {
            get { return mHostEntry; }
        }
        public StressIGData HostIG
        {
            get { return mHostIG; }
        }
        public void SetHostReferences(StressIGData hostIG, StressEntryData hostEntry)
        {
            mHostEntry = hostEntry;
            mHostIG = hostIG;
            // Checksum data is given the entry as its host, so it can reach the frame it is
            // computed for.
            mCSData.SetHostReferences(hostIG, hostEntry);
        }
        /// <summary>
        /// Holds response databytes list.
        /// </summary>
        List<byte> mDataBytes;
        public System.Collections.ObjectModel.ReadOnlyCollection<byte> DataBytes
        {
            // Gives a read-only view over the live list, not a copy.
            get { return new System.Collections.ObjectModel.ReadOnlyCollection<byte>(mDataBytes); }
        }
        /// <summary>
        /// Contains values of checksum settings.
        /// </summary>
        ChecksumData mCSData;
        public ChecksumData CSData
        {
            get { return mCSData; }
        }
        #endregion public attributes

        //--------------------------------------------------------------------------

        #region constructors
        ///<summary>
        ///Initializes new instance of RawData. 
        ///</summary>
        public RawData(int frameLength)
        {
            // frameLength is ignored. The list always has room for the maximum length, filled with
            // 0xFF.
            InitDatabytesList();
            mCSData = new ChecksumData();
        }

        ///<summary>
        ///Initializes new instance by cloning the specified one.
        ///</summary>
        ///<param name="orgData">Instance to clone.</param>
        public RawData(RawData orgData)
        {
            mHostIG = orgData.HostIG;
            // Unlike the StressEntryData clone, this keeps the original's host entry until
            // SetHostReferences is called again.
            mHostEntry = orgData.HostEntry;
            mDataBytes = new List<byte>();
            foreach (byte byteValue in orgData.DataBytes)
                mDataBytes.Add(byteValue);
            mCSData = new ChecksumData(orgData.CSData);
        }

        ///<summary>
        ///Initializes a new instance of RawData class with serialized data. 
        ///</summary>
        ///<param name="info">The serialization info.</param>
        ///<param name="context">The streaming context.</param>
        public RawData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The list is filled first, so bytes missing from the stream keep 0xFF.
            InitDatabytesList();
            try
            {
                int DataBytesCount = 0;
                SerializationVersion ver = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));
                // Version 1.0.0 did not store a count and always wrote 8 bytes.
                if (ver.IsGreaterOrEqualTo(1, 0, 1))    // entries serialized
                    DataBytesCount = info.GetInt32("DataBytesCount");
                else
                    DataBytesCount = 8;
                if (ver.IsGreaterOrEqualTo(1, 0, 0))    // entries serialized
                {
                    // Capped at the list size, so a count that is too large cannot go past the
                    // list.
                    for (int i = 0; i < DataBytesCount && i < mDataBytes.Count; ++i)
                        mDataBytes[i] = info.GetByte("DataByte_" + i.ToString());
                    // Host references are not restored here. The owner has to call
                    // SetHostReferences later.
                    mCSData = (ChecksumData)info.GetValue("mCSData", typeof(ChecksumData));
                }
                // Also covers versions older than 1.0.0, which carry no checksum data.
                if (mCSData == null)
                    mCSData = new ChecksumData();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Exception: " + ex.ToString());
            }
        }
        #endregion Initializing of instance

        //--------------------------------------------------------------------------

        #region methods
        ///<summary>
        ///Writes RawData parameters to serialization info instance.
        ///</summary>
        ///<param name="info">Serialization info instance. </param>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Only the transmitted length is saved. Bytes beyond it are reloaded as 0xFF.
            info.AddValue("DataBytesCount", mHostEntry.Frame.LengthTrans);
            for (int i = 0; (i < mHostEntry.Frame.LengthTrans) && (i < mDataBytes.Count); ++i)
                info.AddValue("DataByte_" + i.ToString(), mDataBytes[i]);
            info.AddValue("mCSData", mCSData);
        }

        ///<summary>
        /// Initializes list of values for databytes.
        ///</summary>
        private void InitDatabytesList()
        {
            mDataBytes = new List<byte>();
            for (int i = 0; i < FrameData.kMaxFrameLengthTrans; ++i)
                mDataBytes.Add(0xFF);
        }

        ///<summary>
        ///Changes Databyte value at specified index.
        ///</summary>
        ///<param name="index">Zero-based index. </param>
        ///<param name="value">Byte value to set.</param>
        ///<returns>True if successful. </returns>
        public bool ModifyDatabyteValue(int index, byte value)
        {
            // A negative index is not rejected here and would throw.
            if (index < mDataBytes.Count)
            {
                // Without a host, the call does nothing but still reports success.
                if (mHostIG != null && mHostIG.AppData != null)
                {
                    if (mDataBytes[index] != value)
                    {
                        mDataBytes[index] = value;
                        mCSData.RecalculateCsValue();
                        mHostIG.SetDirtyFlag();

                        // Changing one of these bytes can change the diagnostic name, so it is
                        // resolved again.
                        if (IsByteConainingDiagnosticCommandType(index))
                        {
                            this.mHostEntry.Frame.ResolveDiagnoticName();
                        }
                    }
                }
                return true;
            }
            return false;
        }

        ///<summary>
        /// Detects whether the data byte being evaluated indexed contains diagnostic command type.
        ///</summary>
        ///<param name="index">Index of the evaluated data byte.</param>
        ///<returns>True if the data byte contains diagnostic command type; False otherwise.</returns>
        public bool IsByteConainingDiagnosticCommandType(int index)
        {
            // Only bytes 1 to 3 of a diagnostic frame are treated as carrying the command type.
            return this.mHostEntry.Frame.IsDiagnostic()
                && (index >= 1)
                && (index <= 3);
        }

        ///<summary>
        /// Adjusts checksum settings to fulfill LIN specification rules if checksum model is set to Automatic.
        ///</summary>
        public void ResolveAutomaticSettings()
        {
            mCSData.ResolveCsModel();
            mCSData.RecalculateCsValue();
        }

        ///<summary>
        ///Sets databytes values based on specified list.
        ///</summary>
        ///<param name="dataField">List of data to set. </param>
        public void SetDatabytes(List<byte> dataField)
        {
            // Extra input bytes are dropped, and missing ones are filled with 0xFF.
            for (int i = 0; i < mDataBytes.Count && i < dataField.Count; ++i)
                mDataBytes[i] = dataField[i];
            for (int i = dataField.Count; i < mDataBytes.Count; ++i)
                mDataBytes[i] = 0xFF;

            // Unlike ModifyDatabyteValue, this does not mark the IG dirty.
            mCSData.ResolveCsModel();
            mCSData.RecalculateCsValue();
        }

        ///<summary>
        ///Converts the number in string representation to a numeric value and stores it in the referenced databyte.
        ///The referenced databyte has not changed if the string could not been parsed.
        ///</summary>
        ///<param name="index"> Zero-based index of the databyte.</param>
        ///<param name="text">String value which is to be converted.</param>
        ///<returns>The converted databyte value</returns>
        public int GetByteValueFromText(int index, string text)
        {
            // An index equal to Count passes this check. It causes trouble only if the parse
            // fails.
            if (index < 0 || index > mDataBytes.Count)
                throw new ArgumentOutOfRangeException("Wrong byte index on referencing raw data");

            int value = mHostIG.AppData.GetHexDecNumberFromText(text);
            // Values above 255 become 0xFF. A negative result means a parse error and keeps the
            // current byte.
            if (value >= 0 && value <= 255)
                return value;
            if (value >= 0)
                return 0xFF; // value too big
            else
                return mDataBytes[index]; // incorrect format	
        }

        ///<summary>
        /// Indicates whether currently prepared response data differs from that one calculated by LIN application.
        ///</summary>
        ///<returns>True if prepared data differs from that one calculated by LIN application.</returns>
        public bool IsStressed()
        {
            // Only the checksum counts as stress. The data bytes never do.
            return mCSData.IsStressed();
        }
        #endregion methods
    }
}
