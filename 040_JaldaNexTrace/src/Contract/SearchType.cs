namespace JaldaNex.Trace
{
    /// <summary>
    /// The kinds of search of the search view.
    /// </summary>
    public enum SearchType
    {
        TextSearch,
        PatternSearch,
        ConditionSearch,
        ContextSearch
    }
}
