namespace JaldaNex.Panels.Common
{
    /// <summary> This is a representation of the event that should be handled by all RemoveControl event
    /// args listeners. The <see cref="OutputLineEventArgs" /> instance parameter contains the needed
    /// information for all subscribers.</summary>
    public delegate void RemoveControlEventHandler(object sender, OutputLineEventArgs e);
}
