using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ZenraRo.LIN.StressIG
{
    using System.Xml.Serialization;

    using JaldaNex;
    using JaldaNex.Serialization;

    ///<summary>
    ///Represents Response settings of LIN Stress IG.
    ///</summary>
    [Serializable]
    [Versionable(1, 0, 1)]
    internal class ResponseData : System.Runtime.Serialization.ISerializable, IStressEntryBaseData
    {
        #region public attributes
        ///<summary>
        ///Contains reference to a master IG.
        ///</summary>
        StressIGData mHostIG;
        ///<summary>
        ///Contains reference to a host entry.
        ///</summary>
        StressEntryData mHostEntry;
        public StressEntryData HostEntry
        {
            get { return mHostEntry; }
        }
        public StressIGData HostIG
        {
            get { return mHostIG; }
        }
        /// <summary>
        /// Unlike the other data classes, the timing list needs no host, so only the baud rate gets
        /// one.
        /// </summary>
        public void SetHostReferences(StressIGData hostIG, StressEntryData hostEntry)
        {
            mHostEntry = hostEntry;
            mHostIG = hostIG;
            mBaudrate.SetHostReferences(hostIG, hostEntry);
        }
        
        ///<summary>
        ///Contains settings of baudrate and its acceptable error margins.
        ///</summary>
        BaudrateData mBaudrate;
        public BaudrateData Baudrate
        {
            get { return mBaudrate; }
        }
        /// <summary>
        /// Contains values of all timing settings for response.
        /// </summary>
        List<int> mTimingValues;
        public System.Collections.ObjectModel.ReadOnlyCollection<int> TimingValues
        {
            // Gives a read-only view over the live list, not a copy.
            get { return new System.Collections.ObjectModel.ReadOnlyCollection<int>(mTimingValues); }
        }
        #endregion public attributes

        //--------------------------------------------------------------------------
        
        #region constructors
        ///<summary>
        ///Initializes new instance of ResponseData. 
        ///</summary>
        public ResponseData()
        {
            // The list is built before SetDefaults, which clears every slot.
            InitializeTimingValues();
            mBaudrate = new BaudrateData();
            SetDefaults(false);
        }

        ///<summary>
        ///Initializes new instance by cloning the specified one.
        ///</summary>
        ///<param name="orgData">Instance to clone.</param>
        public ResponseData(ResponseData orgData)
        {
            this.mHostIG = orgData.HostIG;
            this.mHostEntry = orgData.HostEntry;
            this.mTimingValues = new List<int>();
            foreach (int timingValue in orgData.TimingValues)
                mTimingValues.Add(timingValue);
            mBaudrate = new BaudrateData(orgData.Baudrate);
        }

        ///<summary>
        ///Initializes a new instance of ResponseData class with serialized data.
        ///</summary>
        ///<param name="info">The serialization info.</param>
        ///<param name="context">The streaming context.</param>
        public ResponseData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The list is built first, so timing values missing from the stream stay 0.
            InitializeTimingValues();
            try
            {
                SerializationVersion ver = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));
                int TimingValuesNum = 0;
                if (ver.IsGreaterOrEqualTo(1, 0, 1))    // entries serialized
                    TimingValuesNum = info.GetInt32("TimingValuesNum");
                else
                    TimingValuesNum = 9;
                if (ver.IsGreaterOrEqualTo(1, 0, 0))    // entries serialized
                {
                    mBaudrate = (BaudrateData)info.GetValue("Baudrate", typeof(BaudrateData));
                    // A stored count above the list size would throw here, and the outer catch
                    // would end the load.
                    for (int i = 0; i < TimingValuesNum; ++i)
                    {
                        try
                        {
                            // Each value is read on its own, so a missing one becomes 0 and the
                            // rest still load.
                            mTimingValues[i] = info.GetInt32("TimingValue" + i.ToString());
                        }
                        catch (System.Runtime.Serialization.SerializationException)
                        {
                            mTimingValues[i] = 0;
                        }
                    }
                    try
                    {
                        // The checksum gap is read again from the last slot by itself, since it is
                        // stored there whatever the count.
                        mTimingValues[mTimingValues.Count - 1] = info.GetInt32("TimingValue" + (mTimingValues.Count - 1).ToString());
                    }
                    catch (System.Runtime.Serialization.SerializationException)
                    {
                    }
                }
                // When the baud rate is missing, the timing values are also reset to zero.
                if (mBaudrate == null)
                {
                    mBaudrate = new BaudrateData();
                    SetDefaults(false);                 
                }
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
        ///Writes ResponseData parameters to serialization info instance.
        ///</summary>
        ///<param name="info">SerializationInfo instance.</param>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("Baudrate", mBaudrate);

            // The count includes one slot for the checksum gap. For example, LengthTrans 4 gives
            // 5.
            info.AddValue("TimingValuesNum", mHostEntry.Frame.LengthTrans + 1);
            int lastTimingValue = 0;
            for (int i = 0; i < mHostEntry.Frame.LengthTrans; ++i)
            {
                info.AddValue("TimingValue" + i.ToString(), mTimingValues[i]);
                lastTimingValue = i;
            }
            // With no data bytes, slot 0 is written, and it is the slot GetResponseLengthInBits
            // then uses.
            if (mHostEntry.Frame.LengthTrans == 0)
                info.AddValue("TimingValue0", mTimingValues[0]);
            ++lastTimingValue;
            // Slot LengthTrans is written as 0 so it always has a value when loaded. For
            // LengthTrans 0 it is written twice.
            if (lastTimingValue < mTimingValues.Count - 1)
                info.AddValue("TimingValue" + (lastTimingValue).ToString(), 0); // unused timing values

            // The checksum gap always goes to the last index, so loading can find it there
            // whatever the count.
            info.AddValue("TimingValue" + (mTimingValues.Count - 1).ToString(), mTimingValues[mTimingValues.Count - 1]);
        }

        ///<summary>
        /// Adds kMaxFrameLengthTrans + 1 zeroed fields into mTimingValues list. 
        ///</summary>
        private void InitializeTimingValues()
        {
            mTimingValues = new List<int>();
            // Holds one slot per possible data byte plus a final slot for the checksum gap.
            for (int i = 0; i < FrameData.kMaxFrameLengthTrans + 1; ++i)
                mTimingValues.Add(0);
        }

        ///<summary>
        /// Adjusts settings according to protocol specification rules.
        ///</summary>
        public void ResolveAutomaticSettings()
        {
            mBaudrate.ResolveAutomaticSettings();
        }

        ///<summary>
        /// Resets values of timing settings to zero.
        ///</summary>
        ///<param name="isSetDirtyFlag">True if changing state of data should be indicated.</param>
        public void SetDefaults(bool isSetDirtyFlag)
        {
            for (int i = 0; i < mTimingValues.Count; ++i)
                mTimingValues[i] = 0;
            // The baud rate is reset every time, but the dirty flag is raised only when asked and
            // a host is present.
            if (true == isSetDirtyFlag
                && null != mHostIG
                && null != mHostIG.AppData)
            {
                mHostIG.SetDirtyFlag();
            }
            mBaudrate.SetDefaults();
        }

        ///<summary>
        ///Sets new value of the timing setting at specified index.
        ///</summary>
        ///<param name="valueIndex">Index of timing setting which is to be changed.</param>
        ///<param name="value">Value of timing [number of bit times] to set.</param>
        ///<returns>True if the value has been changed.</returns>
        public bool SetTimingValue(int valueIndex, byte value)
        {
            // Indices start at 1, so slot N is stored at N-1.
            if (valueIndex >= 1 && valueIndex <= mTimingValues.Count
                && mTimingValues[valueIndex - 1] != value)
            {
                mTimingValues[valueIndex - 1] = value;
                if (mHostIG != null && mHostIG.AppData != null)
                    mHostIG.SetDirtyFlag();
                return true;
            }
            return false;
        }

        ///<summary>
        ///Returns value of the timing component at specified index.
        ///</summary>
        ///<param name="valueIndex">Index of timing component. </param>
        ///<returns>Value of the timing component [number of bit times]. </returns>
        public int GetComponentValue(int valueIndex)
        {
            // An index out of range reads as 0 instead of throwing.
            if (valueIndex < 1 || valueIndex > mTimingValues.Count)
                return 0;
            return mTimingValues[valueIndex - 1];
        }

        ///<summary>
        /// Indicates whether the component of specified index is valid for modification.
        ///</summary>
        ///<param name="valueIndex">Index of timing component. </param>
        ///<returns>True if specified component is valid for modification.</returns>
        public bool IsComponentValidForModification(int valueIndex)
        {
            if (valueIndex < 1 || valueIndex > mTimingValues.Count)
                return false;
            return true;
        }

        ///<summary>
        ///Returns value of the timing component at specified index.
        ///</summary>
        ///<param name="valueIndex">Index of timing component.</param>
        ///<returns>Value of timing [in bit times].</returns> 
        private int GetComponentValueInBits(int valueIndex)
        {
            return GetComponentValue(valueIndex);
        }

        ///<summary>
        ///Returns value of the timing component in milliseconds.
        ///</summary>
        ///<param name="valueIndex">Index of timing component. </param>
        ///<returns>Value of the timing component in milliseconds. </returns>
        private double GetComponentValueInMilliseconds(int valueIndex)
        {
            return mBaudrate.GetOneBitTimeInMilliseconds() * GetComponentValue(valueIndex);
        }

        ///<summary>
        ///Converts text value to timing component value (format independent), at the same time 
        ///checks range of allowed values. If input text is not valid returns current value.
        ///</summary>
        ///<param name="valueIndex">Index of modified component.</param>
        ///<param name="textValue">Text to parse.</param>
        ///<returns></returns>
        public int GetComponentValueFromText(int valueIndex, string textValue)
        {
            if (valueIndex < 1 || valueIndex > mTimingValues.Count)
                return 0;

            // Trim returns a new string, so this line does not change textValue. int.Parse still
            // accepts whitespace at either end.
            textValue.Trim();
            try
            {
                // A parsed value is clamped to 0..255 for any index. The index only chooses what
                // to return when parsing fails.
                int value = int.Parse(textValue);
                return GetNextAllowedValue(value);
            }
            catch (FormatException)
            {
                return GetComponentValue(valueIndex);
            }
            catch (OverflowException)
            {
                return GetComponentValue(valueIndex);
            }
        }

        ///<summary>
        ///Returns value of component in time units.
        ///</summary>
        ///<param name="valueIndex">Index of timing component.</param>
        ///<param name="unit">Units of the timing return value. </param>
        ///<returns>string representation of the component value.</returns>
        public string GetComponentValueAsText(int valueIndex, TimingUnits unit)
        {
            switch (unit)
            {
                case TimingUnits.Bits: return GetComponentValueInBits(valueIndex).ToString();
                case TimingUnits.Milliseconds: return GetComponentValueInMilliseconds(valueIndex).ToString(
                                                                                "F3",
                                                                                StressIG.kNumFormatEn_Us
                                                                                );
                case TimingUnits.None:
                default:
                    return "";
            }
        }
        
        ///<summary>
        /// Returns total response length settings as formatted string.
        ///</summary>
        ///<param name="unit">Unit of total response length, could be 'Bit times' or 'Milliseconds'.</param>
        ///<returns>Value of total response length in set time unit.</returns>
        public string GetResponseLengthAsText(TimingUnits unit)
        {
            switch (unit)
            {
                case TimingUnits.Bits: return ((int)GetResponseLengthInBits()).ToString();
                case TimingUnits.Milliseconds: return GetResponseLengthInMilliseconds().ToString(
                                                                                            "F3",
                                                                                            StressIG.kNumFormatEn_Us
                                                                                            );
                case TimingUnits.None:
                default:
                    return "";
            }
        }
        
        ///<summary>
        ///Returns the total response length defined by current settings in bit times.
        ///</summary>
        ///<returns>Width of Response frame [in bit times]. </returns>
        public double GetResponseLengthInBits()
        {
            if (HostEntry == null)
                return 0;

            // Returns 0 when the timing list is shorter than the frame needs, instead of indexing
            // past its end.
            if (mTimingValues.Count < HostEntry.Frame.LengthTrans + 1)
                return 0;

            double length = 0;

            // With no data bytes, only one 10-bit slot is counted, using timing slot 0.
            if (HostEntry.Frame.LengthTrans == 0)
                return 10 + mTimingValues[0];

            // Each byte takes 10 bit times (start, 8 data, stop) plus its gap. For example, 2
            // bytes with gaps 1 and 2, and a checksum gap of 0, give 11+12+10=33.
            for (int i = 0; i < HostEntry.Frame.LengthTrans && i < mTimingValues.Count; ++i)
                length += 10 + mTimingValues[i];
            length += 10 + mTimingValues[FrameData.kMaxFrameLengthTrans];
            return length;
        }

        ///<summary>
        ///Returns the total Response length in milliseconds defined by current settings and current baudrate.
        ///</summary>
        ///<returns>Value in milliseconds.</returns>
        public double GetResponseLengthInMilliseconds()
        {
            return mBaudrate.GetOneBitTimeInMilliseconds() * GetResponseLengthInBits();
        }

        ///<summary>
        ///Returns minimal stress length necessary to send all databytes and checksum byte with 0 interbyte times value.
        ///</summary>
        ///<returns>Value of minimal stress length in bits.</returns>
        public int GetResponseLengthMinInBits()
        {
            // Counts 10 bits per data byte plus the checksum. For example, 4 bytes give 50.
            return 10 * (mHostEntry.Frame.LengthTrans + 1);
        }

        ///<summary>
        ///Returns maximal stress length at which a slave task can send properly to the master 
        ///for current frame length and current settings.
        ///</summary>
        ///<returns>Value of maximal stress length in bits.</returns>
        public int GetResponseLengthMaxInBits()
        {
            // Allows 40% over the minimum, rounded down. For example, 4 bytes give 1.4*50=70.
            return (int)(Math.Floor(1.4 * ((mHostEntry.Frame.LengthTrans + 1) * 10)));
        }

        ///<summary>
        ///Indicates whether the length of the entire slave response is greater than value for such processed segment
        ///required by LIN 2.2 specification.
        ///</summary>
        ///<returns>True if the segment is exceeding LIN 2.2 specification rules.</returns>
        public bool IsResponseLengthStressed()
        {
            return GetResponseLengthInBits() > GetResponseLengthMaxInBits();
        }

        ///<summary>
        ///Returns the range of allowed physically values for the interbyte length defined in fixed numerical values.
        ///</summary>
        ///<param name="minValue">Minimal allowed physically value.</param>
        ///<param name="maxValue">Maximal allowed physically value.</param>
        ///<returns>Allowed range is physically bounded by 1-byte presented boundaries.</returns>
        static public void GetAllowedInterbyteValueRangeInBits(out int minValue, out int maxValue)
        {
            minValue = 0;
            // Timing values are entered as single bytes, so the range is 0..255.
            maxValue = (1 << 8) - 1;
        }

        ///<summary>
        ///Returns the range of allowed and valid values for the interbyte length defined in fixed numerical values.
        ///LIN 2.0 specification explicitly defines the valid values range that inculdes the allowed and physically values range.
        ///</summary>
        ///<param name="minValue">Minimal allowed and valid for further sending value.</param>
        ///<param name="maxValue">Maximal allowed and valid for further sending value.</param>
        ///<returns>Out-values in bit times number representation.</returns>
        public void GetValidInterbyteValueRangeInBits(out int minValue, out int maxValue)
        {
            minValue = 0;
            // This is the total slack, not a per-gap limit. For example, 4 bytes give 70-50=20.
            maxValue = GetResponseLengthMaxInBits() - GetResponseLengthMinInBits();
        }

        ///<summary>
        ///This method reduces value to one which is still in allowed range and the closest one to the input one.
        ///</summary>
        ///<param name="value">Value to adjust.</param>
        ///<returns>Value which satisfies requirements and is the closest to input one.</returns>
        static public int GetNextAllowedValue(int value)
        {
            int allowedLBound, allowedUBound;
                GetAllowedInterbyteValueRangeInBits(out allowedLBound, out allowedUBound);
            if (value < allowedLBound)
                return allowedLBound;
            if (value > allowedUBound)
                return allowedUBound;
            return value;  
        }

        ///<summary>
        ///Indicates whether the value of beeing checked component is greater than value for such processed segment
        ///required by LIN 2.2 specification.
        ///</summary>
        ///<param name="componentValueIndex">Index of the beeing checked component.</param>
        ///<returns>True if the component is exceeding LIN 2.2 specification rules.</returns>
        public bool IsStressed(int componentValueIndex)
        {
            int componentValue = GetComponentValueInBits(componentValueIndex);
            {
                int validResponseInterbytesLBound, validResponseInterbytesUBound;
                    GetValidInterbyteValueRangeInBits(out validResponseInterbytesLBound, out validResponseInterbytesUBound);
                // Each gap is checked alone against the total slack, so several gaps that each
                // pass can still add up to stress the whole response.
                return (componentValue < validResponseInterbytesLBound) || (componentValue > validResponseInterbytesUBound);
            }
        }

        ///<summary>
        ///Indicates whether the length of the entire slave response is greater than value for such processed segment
        ///required by LIN 2.2 specification.
        ///</summary>
        ///<returns>True if the segment is exceeding LIN 2.2 specification rules.</returns>
        public bool IsStressed()
        {
            int responseLength = (int)GetResponseLengthInBits();
            return responseLength > GetResponseLengthMaxInBits();
        }
        #endregion methods
    }
}
