/*
 * Declares a named info object whose values are exposed read-only.
 */
using System.Collections.ObjectModel;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo
{
    public interface IVTInfo
    {
        string Name { get; }
        ReadOnlyCollection<VTValueInfo> Values { get; }
   }
}
