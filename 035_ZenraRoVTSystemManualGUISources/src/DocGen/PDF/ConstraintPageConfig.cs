using System.Collections.Generic;
using System.Collections.ObjectModel;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;

namespace ZenraRo.VTSystem.ManualGUI.Sources.DocGen.PDF
{
    /// <summary>
    /// The constraints of a module and its channels, by module or channel name.
    /// </summary>
    public class ConstraintPageConfig : PageConfig
    {
        public ConstraintPageConfig(string pageTitle, string bookmarkTitle, Dictionary<string, ReadOnlyCollection<VTConstraintInfo>> constraints, bool hasHeader)
            : base(pageTitle, bookmarkTitle, hasHeader)
        {
            Constraints = constraints;
        }

        public Dictionary<string, ReadOnlyCollection<VTConstraintInfo>> Constraints { get; private set; }
    }
}
