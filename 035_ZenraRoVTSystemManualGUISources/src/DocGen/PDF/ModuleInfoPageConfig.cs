using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;

namespace ZenraRo.VTSystem.ManualGUI.Sources.DocGen.PDF
{
    /// <summary>
    /// The information table of a module and its channels.
    /// </summary>
    public class ModuleInfoPageConfig : PageConfig
    {
        public ModuleInfoPageConfig(string pageTitle, string bookmarkTitle, VTModuleInfo moduleInfo, bool hasHeader)
            : base(pageTitle, bookmarkTitle, hasHeader)
        {
            ModuleInfo = moduleInfo;
        }

        public VTModuleInfo ModuleInfo { get; private set; }
    }
}
