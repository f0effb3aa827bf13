namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Ribbon property CommitValue
    /// </summary>
    public interface IRibbonPropertyCommitValue
    {
        /// <summary>
        /// Commit mode for entered values, with its hint text.
        /// </summary>
        CommitValues CommitValue { get; set; }
        string CommitValueHint { get; }
    }

}
