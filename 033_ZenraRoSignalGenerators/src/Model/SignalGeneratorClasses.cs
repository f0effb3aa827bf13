namespace ZenraRo.SignalGenerators.Model
{
	/// <summary>
	/// Bus type of a communication bus
	/// </summary>
    public enum BusType
    {
		/// <summary>
		/// Bus type CAN
		/// </summary>
        btCAN,
        /// <summary>
        /// Bus type FlexRay
        /// </summary>
        btFlexRay,
        /// <summary>
        /// Bus type LIN
        /// </summary>
        btLIN,
        /// <summary>
        /// Bus type undefined
        /// </summary>
        btUndefined
    }

    /// <summary>
    /// Represents already existing channels
    /// </summary>
    public enum ChannelType
    {
        /// <summary>
        /// CAN Channel
        /// </summary>
        ctCAN,
        /// <summary>
        /// LIN Channel
        /// </summary>
        ctLIN,
        /// <summary>
        /// FlexRay Channel
        /// </summary>
        ctFlexRay, 
        /// <summary>
        /// Undefined Channel
        /// </summary>
        ctUndefined, 
    }
}
