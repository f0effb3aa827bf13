/*
 * Declares a FitImageSize action method with a read-only hint and enabled flag.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyFitImageSize
    {
        void FitImageSize();
        string FitImageSizeHint { get; }
        bool FitImageSizeEnabled { get; }
    }
}
