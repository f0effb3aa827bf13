/*
 * Holds one LIN frame's data bytes together with parallel lists of signal names, raw values and
 * physical values, exposed through the ILINDatafieldContainer properties. The three constructors
 * fill it in different ways: one with undefined bytes, one from a byte collection fitted to the
 * frame length, and one that copies a frame's bytes and signals. The properties hand out the
 * internal lists themselves, so callers that change those lists change the container.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ZenraRo.Threading;

using Vector.Sax;
using Vector.UI;
using JaldaNex.LIN;
using ZenraRo.StatisticMessages;
using ZenraRo.Options.LIN.Setup;
using ZenraRo.CAPL;

namespace ZenraRo.LIN.StressIG
{
    /// <summary>
    ///  Container for a ILINDatafieldContainer
    /// </summary>
    internal class LINDatafieldContainer : ILINDatafieldContainer
    {
        #region Properties
        /// <summary>
        /// Gets the data field
        /// </summary>
        public List<byte> Datafiled
        {
            get { return mDatafiled; }
        }

        /// <summary>
        /// Gets signal names
        /// </summary>
        public List<string> SignalNames
        {
            get { return mSignalNames; }
        }

        /// <summary>
        /// Gets raw values
        /// </summary>
        public List<ulong> RawValues
        {
            get { return mRawValues; }
        }

        /// <summary>
        /// Gets Physical values
        /// </summary>
        public List<double> PhysValues
        {
            get { return mPhysValues; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Standard constructor
        /// </summary>
        public LINDatafieldContainer()
        {
            // Fills exactly NumberOfDataBytesInFrame positions with the undefined marker and
            // starts with no signals.
            mDatafiled = new List<byte>();
            for (int i = 0; i < LINBusConst.NumberOfDataBytesInFrame; i++)
            {
                mDatafiled.Add(LINBusConst.UndefinedDataValues);
            }
            mSignalNames = new List<string>();
            mRawValues = new List<ulong>();
            mPhysValues = new List<double>();
        }

        /// <summary>
        /// Constructor using a given array
        /// </summary>
        /// <param name="initialDataField">the initial contents</param>
        public LINDatafieldContainer(ReadOnlyCollection<byte> initialDataField)
        {
            mDatafiled = new List<byte>();
            for (int i = 0; i < LINBusConst.NumberOfDataBytesInFrame; i++)
            {
                // Copies byte by byte up to the frame length. A shorter collection is padded with
                // UndefinedDataValues, and bytes beyond the frame length are dropped.
                mDatafiled.Add(i < initialDataField.Count ? initialDataField[i] : LINBusConst.UndefinedDataValues);
            }
            mSignalNames = new List<string>();
            mRawValues = new List<ulong>();
            mPhysValues = new List<double>();
        }

        public LINDatafieldContainer(FrameData frame)
        {
            // If the frame or any of these parts is missing, the constructor returns before
            // assigning anything, so every field and property stays null.
            if ((frame == null) || (frame.Signals == null) || (frame.RawSettings == null) || (frame.RawSettings.DataBytes == null))
            {
                return;
            }
            
            // Unlike the other constructors, this copies all data bytes as given, with no padding
            // or truncation to the frame length.
            mDatafiled = new List<byte>(frame.RawSettings.DataBytes);
            mSignalNames = new List<string>();
            mRawValues = new List<ulong>();
            mPhysValues = new List<double>();  
            string name;
            foreach (var signal in frame.Signals)
            {
                if (signal == null)
                {
                    continue;
                }
                name = signal.Name;
                // Signals that are null or have a null name are skipped. The three lists are
                // appended together, so index i refers to the same signal in each.
                if (name != null) { 
                    mRawValues.Add(signal.RawValue);
                    mPhysValues.Add(signal.PhysicalValue);
                    mSignalNames.Add(name);
                }
            }
        }
        #endregion
        
        #region Fields
        List<byte> mDatafiled;

        List<string> mSignalNames;

        List<ulong> mRawValues;

        List<double> mPhysValues;
        #endregion
    }
}
