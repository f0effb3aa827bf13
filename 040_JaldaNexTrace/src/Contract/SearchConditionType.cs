namespace JaldaNex.Trace
{
    /// <summary>
    /// The kind of a search condition.
    /// </summary>
    public enum SearchConditionType
    {
        scDiscreteCond,
        scGroupCond,
        stContinuousCond
    }
}
