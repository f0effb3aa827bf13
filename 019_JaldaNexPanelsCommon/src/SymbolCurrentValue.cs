/*
 * Holds the latest value of one symbol value set in whichever shape its data type needs: two
 * strings, a double, a long, int, double (one to three dimensions) and byte arrays, or a
 * PanelStruct. The owning SymbolValueDatas and Symbol are fixed in the constructor and cannot be
 * replaced afterwards. Strings start empty, while all arrays and the struct start null until
 * assigned, so readers should check them for null before use.
 */
using System;

namespace JaldaNex.Panels.Common
{
    public class SymbolCurrentValue
    {
        private string mStringValue;
        private string mAdditionalStringValue;
        private double mDoubleValue;
        private long mLongValue;
        private int[] mLongArray;
        private double[] mDoubleArray;
        private double[][] mDoubleArray2D;
        private double[][][] mDoubleArray3D;
        private byte[] mByteArray;

        private SymbolValueDatas mSymbolValueDatas;
        private Symbol mSymbol;
        private PanelStruct mStruct;

        /// <summary>
        /// SymbolValueDatas builds one instance per value set, passing itself and its symbol, so
        /// these links last for the object's lifetime.
        /// </summary>
        public SymbolCurrentValue(SymbolValueDatas symbolValueDatas, Symbol symbol)
        {
            mSymbol = symbol;
            mSymbolValueDatas = symbolValueDatas;
            mStringValue = "";
            mAdditionalStringValue = "";
        }

        public Symbol Symbol
        {
            get { return mSymbol; }
        }

        public SymbolValueDatas SymbolValueDatas
        {
            get { return mSymbolValueDatas; }
        }

        public string StringValue
        {
            get { return mStringValue; }
            set { mStringValue = value; }
        }

        /// <summary>
        /// Kept in its own field, separate from StringValue.
        /// </summary>
        public string AdditionalStringValue
        {
            get { return mAdditionalStringValue; }
            set { mAdditionalStringValue = value; }
        }

        public double DoubleValue
        {
            get { return mDoubleValue; }
            set { mDoubleValue = value; }
        }

        public long LongValue
        {
            get { return mLongValue; }
            set { mLongValue = value; }
        }

        /// <summary>
        /// Elements are 32-bit int values.
        /// </summary>
        public int[] LongArray
        {
            get { return mLongArray; }
            set { mLongArray = value; }
        }

        public Double[] DoubleArray
        {
            get { return mDoubleArray; }
            set { mDoubleArray = value; }
        }

        /// <summary>
        /// These are jagged arrays: rows may differ in length, and any inner array may itself be
        /// null.
        /// </summary>
        public double[][] DoubleArray2D
        {
            get { return mDoubleArray2D; }
            set { mDoubleArray2D = value; }
        }

        public double[][][] DoubleArray3D
        {
            get { return mDoubleArray3D; }
            set { mDoubleArray3D = value; }
        }

        public byte[] ByteArray
        {
            get { return mByteArray; }
            set { mByteArray = value; }
        }

        public PanelStruct Struct
        {
            get { return mStruct; }
            set { mStruct = value; }
        }
    }
}
