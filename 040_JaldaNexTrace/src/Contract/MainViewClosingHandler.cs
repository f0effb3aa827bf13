namespace JaldaNex.Trace
{
    /// <summary>
    /// The main output view closes.
    /// </summary>
    public delegate void MainViewClosingHandler(object sender, System.EventArgs e);
}
