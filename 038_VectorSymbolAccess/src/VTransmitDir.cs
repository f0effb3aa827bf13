namespace Vector.SymbolAccess
{
    /// <summary>
    /// The transmit direction of a frame or signal.
    /// </summary>
    public enum VTransmitDir
    {
        kNotSet,
        kTx,
        kRx,
        kTxRx,
    }
}
