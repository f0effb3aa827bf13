/*
 * Turns generic-array system variable values into text, byte by byte, in decimal or hex. It
 * provides no definition parameter and does not apply text typed in by the user.
 */
using ZenraRo.SystemVariables;
using System;
using System.Text;

namespace ZenraRo.XCPConfigurator.SysVar.SVDataTypes
{
    /// <summary>
    /// Implementation interface for SVDATATYPE_GENERIC_ARRAY
    /// </summary>
    class SVDataTypeGenericArray : ISVDataType
    {
        public SVDataTypeGenericArray()
        {
        }

        public SVDataType DataType
        {
            get { return SVDataType.AnlyzLocalType_GenericArray; }
        }

        /// <summary>
        /// Always returns null, so no definition parameter comes from this type.
        /// </summary>
        public SVDefinitionParameter CreateSVDefinitionParameter(VSysVar sysVar , double svMin, double svMax, bool svReadOnly, string structDefintionHandle = "")
        {
            return null;
        }

        public string GetSysVarValue(VSysVar sysVar, bool isHexadecimal, object value)
        {
            string result = string.Empty;
            StringBuilder sigvaluesb = new StringBuilder();
            StringBuilder tempsb = new StringBuilder(String.Empty);
            // Five spaces follow every byte, including the last one.
            tempsb.Append(' ', 5); //separater between bytes  

            // The value must be a byte[] or the cast throws.
            byte[] byteval = (byte[])value;
            int length = byteval.Length;

            sigvaluesb.Clear();
            for (int i = 0; i < length; i++)
            {
                // Example: {0, 16} gives "0     16     ", or "0x00     0x10     " in hex; an empty
                // array gives an empty string.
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
        /// Takes the text but changes nothing.
        /// </summary>
        public void SetSysVarValue(VSysVar sysVar, IValueElement sysvarvalueElement, string value, bool isHexadecimal)
        {
        }
    }
}
