namespace JaldaNex.AFDX.IG
{
    /// <summary>
    /// One signal or functional status of a packet's payload, as it is handed to the runtime.
    /// </summary>
    public struct AFDXPayloadItem
    {
        public string name;
        public uint offset;
        public uint size;
        public byte[] value;
        public eAfdxSigtype afdxSigtype;
        public uint FDSetID;
        public uint FSAddress;
        public bool Modified;
    }
}
