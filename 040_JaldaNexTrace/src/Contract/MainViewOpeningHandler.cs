namespace JaldaNex.Trace
{
    /// <summary>
    /// The main output view opens.
    /// </summary>
    public delegate void MainViewOpeningHandler(object sender, System.EventArgs e);
}
