/*
 * Declares a documentation exporter that describes its file type and writes a selected IVTInfo
 * object to a file, returning a bool.
 */
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;

namespace ZenraRo.VTSystem.ManualGUI.Sources.DocGen
{
    public interface IDocGenerator
    {
        string Description { get; }
        string FileExtension { get; }
        string FileFilter { get; }
        string Name { get; }
        bool GenerateDocumentation(string filename, IVTInfo selectedObject);
        void SetSelectedObject(IVTInfo selectedObject, ViewType viewType);
    }
}
