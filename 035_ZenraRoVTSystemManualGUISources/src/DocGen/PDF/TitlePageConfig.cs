namespace ZenraRo.VTSystem.ManualGUI.Sources.DocGen.PDF
{
    /// <summary>
    /// The title page: configuration name, creation date and number of pages.
    /// </summary>
    public class TitlePageConfig : PageConfig
    {
        public TitlePageConfig(string bookmarkTitle, string configName, string creationDate, string pageCount)
            : base(bookmarkTitle, bookmarkTitle, false)
        {
            CANoeConfigName = configName;
            CreationDate = creationDate;
            PageCount = pageCount;
        }

        public string CANoeConfigName { get; private set; }

        public string CreationDate { get; private set; }

        public string PageCount { get; set; }
    }
}
