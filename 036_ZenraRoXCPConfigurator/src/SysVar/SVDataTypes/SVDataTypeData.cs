/*
 * Turns a byte-array system variable value into display text for the stream data type. It supplies
 * no definition parameter and does not apply text typed in by the user.
 */
using ZenraRo.SystemVariables;
using System;
using System.Text;

namespace ZenraRo.XCPConfigurator.SysVar.SVDataTypes
{
    /// <summary>
    /// Implementation interface for SVDATATYPE_DATA
    /// </summary>
    class SVDataTypeData : ISVDataType
    {
        #region Constructor
        public SVDataTypeData()
        {
        }
        #endregion
        #region DataType
        public SVDataType DataType
        {
            get { return SVDataType.AnlyzLocalType_Stream; }
        }

        #endregion

        #region Tools
        /// <summary>
        /// Always returns null, so this type yields no definition parameter, whatever arguments are
        /// passed.
        /// </summary>
        public SVDefinitionParameter CreateSVDefinitionParameter(VSysVar sysVar, double svMin, double svMax, bool svReadOnly, string structDefintionHandle = "")
        {
            return null;
        }

        public string GetSysVarValue(VSysVar sysVar, bool isHexadecimal, object value)
        {
            string result = string.Empty;
            StringBuilder sigvaluesb = new StringBuilder();
            StringBuilder tempsb = new StringBuilder(String.Empty);
            // Five spaces follow every byte, the last one too, so non-empty output always ends
            // with this separator.
            tempsb.Append(' ', 5); //separater between bytes  

            // The value must be a byte[]; any other type throws InvalidCastException, and null
            // fails when Length is read.
            byte[] byteval = (byte[])value;
            int length = byteval.Length;

            sigvaluesb.Clear();
            for (int i = 0; i < length; i++)
            {
                // Example: bytes {10, 255} give "10     255     " in decimal and "0x0A     0xFF
                // " in hex; an empty array gives an empty string.
                if (!isHexadecimal)
                {
                    sigvaluesb.Append(byteval[i].ToString() + tempsb.ToString());
                }
                else
                {
                    sigvaluesb.Append("0x" + byteval[i].ToString("X2") + tempsb.ToString());
                }
            }
            result = sigvaluesb.ToString();

            return result;
        }

        /// <summary>
        /// Takes the text but changes nothing, so edits to values of this type are not applied.
        /// </summary>
        public void SetSysVarValue(VSysVar sysVar, IValueElement sysvarvalueElement, string value, bool isHexadecimal)
        {
        }
        #endregion
    }
}
