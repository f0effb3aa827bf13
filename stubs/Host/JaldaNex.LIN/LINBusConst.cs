// Stand-in for the host's LIN bus constants (namespace JaldaNex.LIN).
namespace JaldaNex.LIN
{
    /// <summary>
    /// Constants of the LIN bus.
    /// </summary>
    public static class LINBusConst
    {
        /// <summary>
        /// Data bytes a LIN frame carries at most.
        /// </summary>
        public const int NumberOfDataBytesInFrame = 8;

        /// <summary>
        /// The value of a data byte nobody has set (recessive bits).
        /// </summary>
        public const byte UndefinedDataValues = 0xFF;
    }
}
