namespace ZenraRo.TestTrace
{
    /// <summary>
    /// Kind of search; the callers name the text search both Text and TextSearch.
    /// </summary>
    public enum SearchType
    {
        Text,
        TextSearch = Text
    }
}
