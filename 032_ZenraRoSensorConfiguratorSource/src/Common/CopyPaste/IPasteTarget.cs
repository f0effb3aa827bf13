namespace ZenraRo.SensorConfigurator.Source.Common.CopyPaste
{
    /// <summary>
    /// Implemented by items that accept pasted or dropped items. Check CanPaste or CanDrop before
    /// calling Paste.
    /// </summary>
    internal interface IPasteTarget
    {
        /// <summary>
        /// Checks if the source object can be pasted into this target.
        /// </summary>
        /// <param name="source">The source object to be pasted.</param>
        /// <returns>True if the paste operation is allowed and false otherwise.</returns>
        bool CanPaste(object source);

        /// <summary>
        /// Pastes the source object into this target.
        /// </summary>
        /// <param name="source">The source object to be pasted.</param>
        /// <param name="pasteLocation">The target: this here or a child object.</param>
        void Paste(object source, object pasteLocation);

        /// <summary>
        /// Checks if the source object can be dropped onto this target.
        /// </summary>
        /// <param name="source">The source object to be dropped.</param>
        /// <returns>True if the drop operation is allowed and false otherwise.</returns>
        bool CanDrop(object source);
    }
}
