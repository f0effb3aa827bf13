// Stand-in for ActiproSoftware.Drawing.SimpleBorderStyle (third-party ActiproSoftware library).
namespace ActiproSoftware.Drawing
{
    public enum SimpleBorderStyle
    {
        None,
        Single
    }
}
