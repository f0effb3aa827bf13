namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Kinds of property changes applied to a control.
    /// </summary>
    public enum PropertyMode
    {
        /// <summary>
        /// Explicit values fix each mode's number; Undefined at 6 stays last.
        /// </summary>
        BackColor = 0,
        ForeColor = 1,
        DefaultColors = 2,
        AddText = 3,
        DeleteText = 4,
        GenericProperty = 5,
        Undefined = 6
    }
}
