namespace JaldaNex.J1587.FilterBlock
{
    /// <summary>
    /// Operation mode of the filter: pass or block.
    /// </summary>
    internal enum OperationMode
    {
        /// <summary>
        /// Pass is the zero value and therefore the default of the enum.
        /// </summary>
        PassFilter = 0,
        BlockFilter
    }
}
