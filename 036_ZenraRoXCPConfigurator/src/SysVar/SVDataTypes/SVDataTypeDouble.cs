/*
 * Handles scalar double system variables. It builds the definition parameter with a min/max range
 * only when the range is valid, and shows values rounded to the variable's decimal places. Text
 * typed in by the user is parsed and written only when it lies within the database signal's range.
 */
using ZenraRo.SystemVariables;
using System;
using System.Globalization;

namespace ZenraRo.XCPConfigurator.SysVar.SVDataTypes
{
    /// <summary>
    /// Implementation interface for SVDATATYPE_DOUBLE
    /// </summary>
    class SVDataTypeDouble : ISVDataType
    {
        #region Constructor
        public SVDataTypeDouble()
        {

        }
        #endregion

        #region DataType
        public SVDataType DataType
        {
            get { return SVDataType.AnlyzLocalType_Double; }
        }
        #endregion

        #region Tools
        public SVDefinitionParameter CreateSVDefinitionParameter(VSysVar sysVar, double svMin, double svMax, bool svReadOnly, string structDefintionHandle = "")
        {
            // The range is passed only when svMin < svMax, with an empty nullable between the two
            // bounds; equal or reversed bounds (for example 0 and 0) pass just one empty nullable.
            if (svMin < svMax)
            {
                return new SVDefinitionParameter(sysVar.SVHandle, AnlyzLocalType.AnlyzLocalType_Double, svReadOnly, VSysVarManager.Instance.ClientHandle,
                                                                                new Nullable<double>(svMin),
                                                                                new Nullable<double>(),
                                                                                new Nullable<double>(svMax));
            }
            else
            {
                return new SVDefinitionParameter(sysVar.SVHandle, AnlyzLocalType.AnlyzLocalType_Double, svReadOnly, VSysVarManager.Instance.ClientHandle,
                                                                                new Nullable<double>());
            }
        }

        public string GetSysVarValue(VSysVar sysVar, bool isHexadecimal, object value)
        {
            string result = string.Empty;
            double sigval = (double)value;

            // Rounding uses AwayFromZero: with 0 decimal places 2.5 becomes 3 and -2.5 becomes -3,
            // where banker's rounding would give 2.
            sigval = Math.Round(sigval, sysVar.DoubleDecimalPlaces, MidpointRounding.AwayFromZero);

            // "F" with the same place count pads with zeros, e.g. 1.5 with 3 places shows as
            // "1.500", using the current culture's decimal separator.
            result = sigval.ToString("F" + sysVar.DoubleDecimalPlaces);
            return result;
        }

        public void SetSysVarValue(VSysVar sysVar, IValueElement sysvarvalueElement, string value, bool isHexadecimal)
        {
            double newval;
            // Only a leading sign and one decimal point are allowed; exponents, group separators
            // and surrounding spaces make the parse fail.
            NumberStyles styles = NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint;
            CultureInfo currentCulture = CultureInfo.CurrentUICulture;
            string decimalSeparater = currentCulture.NumberFormat.NumberDecimalSeparator;
            // Both ',' and '.' are mapped to the UI culture's separator, so "1,5" and "1.5" both
            // read as 1.5, but "1.234,5" ends up with two separators and is rejected.
            value = value.Replace(",", decimalSeparater);
            value = value.Replace(".", decimalSeparater);

            // Special handling of system  variables with numerical values
            double signalMinimum = sysVar.Signal.McSignal.Min;
            double signalMaximum = sysVar.Signal.McSignal.Max;
            // The bounds are inclusive: with a signal range of 0..100, "100" is written and
            // "100.1" is dropped. Text that fails to parse or is out of range is ignored without
            // any message.
            if ((double.TryParse(value, styles, currentCulture, out newval)) // Test conversation
                 && (newval <= signalMaximum) // Validation maximum value
                 && (newval >= signalMinimum))// Validation minimum value
            {
                sysvarvalueElement.SetValue(newval);
            }
        }
        #endregion
    }
}
