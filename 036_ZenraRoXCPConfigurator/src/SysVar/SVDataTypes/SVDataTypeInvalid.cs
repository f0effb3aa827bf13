/*
 * Fallback handler for data types that have no other handler. It reports the invalid type, gives
 * no definition parameter, shows every value as empty text and ignores any text typed in.
 */
using ZenraRo.SystemVariables;

namespace ZenraRo.XCPConfigurator.SysVar.SVDataTypes
{
    /// <summary>
    /// Implementation interface for invalid data types
    /// </summary>
    class SVDataTypeInvalid : ISVDataType
    {
        #region DataType
        public SVDataType DataType
        {
            get { return SVDataType.AnlyzLocalType_Invalid; }
        }
        #endregion

        #region Tools
        /// <summary>
        /// Always returns null, whatever arguments are passed.
        /// </summary>
        public SVDefinitionParameter CreateSVDefinitionParameter(VSysVar sysVar, double svMin, double svMax, bool svReadOnly, string structDefintionHandle = "")
        {
            return null;
        }

        public string GetSysVarValue(VSysVar sysVar, bool isHexadecimal, object value)
        {
            // The value is never read, so null or any object gives an empty string without a cast.
            return string.Empty;
        }

        public void SetSysVarValue(VSysVar sysVar, IValueElement sysvarvalueElement, string value, bool isHexadecimal)
        {
        }
        #endregion
    }
}
