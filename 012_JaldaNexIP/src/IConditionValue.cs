using System;

namespace JaldaNex.IP
{
    /// <summary>
    /// Interface for stored a condition value
    /// </summary>
    public interface IConditionValue : ICloneable
    {

        /// <summary>
        /// Is the condition value a wildcard?
        /// </summary>
        /// <returns>True if value is wildcard, otherwise false</returns>
        bool IsWildcard { get; }

        /// <summary>
        /// Condition data to be sent over ilink
        /// </summary>
        /// <returns>Byte array with condition</returns>
        byte[] ConditionData { get; }

        /// <summary>
        /// Condition data format
        /// </summary>
        TokenFormat ConditionDataFormat { get; }

        /// <summary>
        /// Runtime token value parser
        /// </summary>
        /// <param name="text">Text to parse</param>
        /// <param name="isHexMode">Is hex mode?</param>
        /// <returns>Token value</returns>
        IConditionValue ParseValue(string text, bool isHexMode);

        /// <summary>
        /// Get display text for UI
        /// </summary>
        /// <param name="isHexMode">Is hex mode?</param>
        /// <returns></returns>
        string GetDisplayText(bool isHexMode);
    }
}
