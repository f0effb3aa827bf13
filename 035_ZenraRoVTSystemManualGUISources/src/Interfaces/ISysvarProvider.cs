using ZenraRo.VTSystem.ManualGUI.Sources.Database.SensorInfo;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Interfaces
{
    /// <summary>
    /// This interface provides the methods to handle the system variables of the VT.
    /// </summary>
    public interface ISysvarProvider
    {
        /// <summary>
        /// Reads the data type of a given sysvar.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <returns>Returns the sysvar type.</returns>
        int GetSVDataType(string sysvarName);

        /// <summary>
        /// Reads the maximum value of a sysvar.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <returns>Returns the sysvar maximum.</returns>
        double GetSVMaxValue(string sysvarName);

        /// <summary>
        /// Reads the minimum value of a sysvar.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <returns>Returns the sysvar minimum.</returns>
        double GetSVMinValue(string sysvarName);

        /// <summary>
        /// Reads a boolean sysvar.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <returns>Returns the boolean sysvar.</returns>
        bool GetSVValueBool(string sysvarName);

        /// <summary>
        /// Reads an array of boolean sysvars.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <returns>Returns the sysvar array.</returns>
        bool[] GetSVValueBoolArray(string sysvarName);

        /// <summary>
        /// Reads a double-typed sysvar.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <returns>Returns the sysvar value.</returns>
        double GetSVValueDouble(string sysvarName);

        /// <summary>
        /// Reads the array of a double-typed sysvars.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <returns>Returns the sysvar array.</returns>
        double[] GetSVValueDoubleArray(string sysvarName);

        /// <summary>
        /// Reads an integer-typed sysvar.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <returns>Returns the sysvar value.</returns>
        long GetSVValueInteger(string sysvarName);

        /// <summary>
        /// Reads an array of integer-typed sysvars.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <returns>Returns the sysvar array.</returns>
        long[] GetSVValueIntegerArray(string sysvarName);

        /// <summary>
        /// Sets a boolean sysvar.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <param name="value">Value to set</param>
        void SetSVValueBool(string sysvarName, bool value);

        /// <summary>
        /// Sets an array of boolean sysvars.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <param name="value">Value array to set</param>
        void SetSVValueBoolArray(string sysvarName, bool[] value);

        /// <summary>
        /// Sets a double-typed sysvar.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <param name="value">Value to set</param>
        void SetSVValueDouble(string sysvarName, double value);

        /// <summary>
        /// Sets an array of double-typed sysvars.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <param name="value">Value array to set</param>
        void SetSVValueDoubleArray(string sysvarName, double[] value);

        /// <summary>
        /// Sets an integer-typed sysvar.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <param name="value">Value to set</param>
        void SetSVValueInteger(string sysvarName, long value);

        /// <summary>
        /// Sets an array of integer-typed sysvars.
        /// </summary>
        /// <param name="sysvarName">Target name</param>
        /// <param name="value">Value array to set</param>
        void SetSVValueIntegerArray(string sysvarName, long[] value);
    }
}
