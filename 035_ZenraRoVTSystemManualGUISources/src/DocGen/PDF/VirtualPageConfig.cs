namespace ZenraRo.VTSystem.ManualGUI.Sources.DocGen.PDF
{
    /// <summary>
    /// A group of pages in the outline, with no page of its own.
    /// </summary>
    public class VirtualPageConfig : PageConfig
    {
        public VirtualPageConfig(string pageTitle, string bookmarkTitle)
            : base(pageTitle, bookmarkTitle, false)
        {
        }

        public override bool IsPage
        {
            get { return false; }
        }
    }
}
