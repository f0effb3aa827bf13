namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Border styles of a text box.
    /// </summary>
    public enum TextBoxBorderStyle
    {
        /// <summary>
        /// Explicit values keep each style's number stable; None is the default at 0.
        /// </summary>
        None = 0,
        FixedSingle = 1,
        Fixed3D = 2,
        Flat = 3
    }
}
