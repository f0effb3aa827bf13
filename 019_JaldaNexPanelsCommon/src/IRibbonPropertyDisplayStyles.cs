/*
 * Exposes a settable DisplayStyles value, a read-only enabled flag and a hint.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyDisplayStyles
    {
        DisplayStyles DisplayStyle { get; set; }
        bool DisplayStyleEnabled { get; }
        string DisplayStyleHint { get; }
    }

}
