using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.DocGen.PDF
{
    /// <summary>
    /// A page with a drawing (a physical or schematic view).
    /// </summary>
    public class IllustrationPageConfig : PageConfig
    {
        public IllustrationPageConfig(string pageTitle, string bookmarkTitle, IDrawable illustration, bool hasHeader)
            : base(pageTitle, bookmarkTitle, hasHeader)
        {
            Illustration = illustration;
        }

        public IDrawable Illustration { get; private set; }
    }
}
