using System;
using JaldaNex.BasicTypes;
using JaldaNex.A429;

namespace JaldaNex.A429
{
    /// <summary>
    /// Interface for configured A429 messages
    /// </summary>
    public interface IA429ConfiguredPacket : IConfiguredEvent
    {
        /// <summary>
        /// Application channel information
        /// </summary>
        ApplicationChannel AppChannel { get; set; }

        /// <summary>
        /// Business logic
        /// </summary>
		int DirFlag { get; set; }
		/// <summary>
		/// Business-logic values with no further meaning defined here.
		/// </summary>
		int LabelErrors { get; set; }
        UInt64 MsgID { get; set; }

        /// <summary>
        /// Resets condition
        /// </summary>
        void ResetCondition();
    }
}
