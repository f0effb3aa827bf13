namespace JaldaNex.Trace
{
    /// <summary>
    /// The additional output view closes.
    /// </summary>
    public delegate void AdditionalViewClosingHandler(object sender, System.EventArgs e);
}
