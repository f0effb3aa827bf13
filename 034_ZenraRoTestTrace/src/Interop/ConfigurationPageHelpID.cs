namespace ZenraRo.TestTrace
{
    /// <summary>
    /// Page and help IDs of the configuration dialog's own pages; 0 marks a native page.
    /// </summary>
    public enum ConfigurationPageHelpID : uint
    {
        GeneralPage = 1,
        ColumnsPage = 2,
        BufferPage = 3,
        ViewPage = 4
    }
}
