namespace Vector.TFS.MixedModeUtils
{
    /// <summary>
    /// The managed side of a native list element id.
    /// </summary>
    interface IListElementId
    {
    }
}
