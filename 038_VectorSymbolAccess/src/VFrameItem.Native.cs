namespace Vector.SymbolAccess
{
    /// <summary>
    /// The native-backed half of VFrameItem: the values come from the in-memory item the configurator loaded.
    /// </summary>
    internal partial class VFrameItem
    {
        internal VFrameItem(VNativeItem data)
            : base(data)
        {
        }

        private void ManagedDispose()
        {
        }
    }
}
