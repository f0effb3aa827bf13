/*
 * Handles double-array system variables. The definition parameter gets a zero-filled array whose
 * length is the multisample count or the signal dimension, with the min/max range added when it is
 * valid. Values are shown element by element, each rounded to the variable's decimal places and
 * padded with spaces. Text typed in by the user is not applied.
 */
using System;
using System.Linq;
using System.Text;
using ZenraRo.SystemVariables;

namespace ZenraRo.XCPConfigurator.SysVar.SVDataTypes
{
    /// <summary>
    /// Keeps no state; every method works only from the VSysVar and value it is given.
    /// </summary>
    class SVDataTypeDoubleArray : ISVDataType
    {
        #region Constructor
        public SVDataTypeDoubleArray()
        {

        }
        #endregion

        #region DataType
        public SVDataType DataType
        {
            get { return SVDataType.AnlyzLocalType_DoubleArray; }
        }

        #endregion

        #region Tools
        public SVDefinitionParameter CreateSVDefinitionParameter(VSysVar sysVar, double svMin, double svMax, bool svReadOnly, string structDefintionHandle = "")
        {
            // Initialise with min and max values. 
            // Assuming that the maximum value is used for all axis values. 
            // Unused axis values are never shown and therefore they will not be modified. 
            if (svMin < svMax)
            {
                // The array length comes from MultisampleCount when CSM multisampling is used,
                // otherwise from the signal's Dimension; e.g. a dimension of 8 gives eight zeros.
                // The local type passed is AnlyzLocalType_Double, the same as for the scalar type.
                if (sysVar.IsCSMMultisamplingUsed)
                {
                    return new SVDefinitionParameter(sysVar.SVHandle, AnlyzLocalType.AnlyzLocalType_Double, svReadOnly, VSysVarManager.Instance.ClientHandle,
                                                                                new Nullable<double>(svMin),
                                                                                new double[sysVar.MultisampleCount],
                                                                                new Nullable<double>(svMax));
                }
                else
                {
                   // Initialize only with a simple dimension
                    return new SVDefinitionParameter(sysVar.SVHandle, AnlyzLocalType.AnlyzLocalType_Double, svReadOnly, VSysVarManager.Instance.ClientHandle,
                                                                                new Nullable<double>(svMin),
                                                                                new double[sysVar.Signal.McSignal.Dimension],
                                                                                new Nullable<double>(svMax));
                }
            }
            else
            {
                // When svMin >= svMax the bounds are left out and only the sized zero array is
                // passed, using the same length rule as above.
                if (sysVar.IsCSMMultisamplingUsed)
                {
                    return new SVDefinitionParameter(sysVar.SVHandle, AnlyzLocalType.AnlyzLocalType_Double, svReadOnly, VSysVarManager.Instance.ClientHandle,
                                                                                new double[sysVar.MultisampleCount]);
                }
                else
                {
                    // Initialize only with a simple dimension
                    return new SVDefinitionParameter(sysVar.SVHandle, AnlyzLocalType.AnlyzLocalType_Double, svReadOnly, VSysVarManager.Instance.ClientHandle,
                                                                                new double[sysVar.Signal.McSignal.Dimension]);
                }
            }
        }

        public string GetSysVarValue(VSysVar sysVar, bool isHexadecimal, object value)
        {
            string result =  string.Empty;
            StringBuilder sigvaluesb = new StringBuilder();
            StringBuilder tempsb = new StringBuilder(String.Empty);
            // This five-space block is appended twice per element, so ten spaces follow each
            // value, the last one too.
            tempsb.Append(' ', 5); //separater between signal and values 

            // The value must be a double[]; any other type throws InvalidCastException, and an
            // empty array gives an empty string.
            double[] dblval = (double[])value;
            int length = dblval.Length;
            sigvaluesb.Clear();

            for (int i = 0; i < length; i++)
            {
                double sigval = dblval[i];
                // Example with 1 decimal place: {1.25, -0.5} rounds away from zero to 1.3 and
                // -0.5, giving "1.3" + 10 spaces + "-0.5" + 10 spaces.
                sigval = Math.Round(sigval, sysVar.DoubleDecimalPlaces, MidpointRounding.AwayFromZero);
                sigvaluesb.Append(sigval.ToString("F" + sysVar.DoubleDecimalPlaces) + tempsb.ToString() + tempsb.ToString());
            }

            result = sigvaluesb.ToString();

            return result;
        }

        /// <summary>
        /// Takes the text but changes nothing, so array values cannot be set through this type.
        /// </summary>
        public void SetSysVarValue(VSysVar sysVar, IValueElement sysvarvalueElement, string value, bool isHexadecimal)
        {
        }
        #endregion
    }
}
