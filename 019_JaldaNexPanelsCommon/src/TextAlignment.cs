namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Horizontal alignment of a text.
    /// </summary>
    public enum TextAlignment
    {
        /// <summary>
        /// None is 0, so a default-initialized value means no alignment is set.
        /// </summary>
        None = 0,
        Left = 1,
        Center = 2,
        Right = 3
    }
}
