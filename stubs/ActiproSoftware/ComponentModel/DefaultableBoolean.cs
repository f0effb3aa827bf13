// Stand-in for ActiproSoftware.ComponentModel.DefaultableBoolean (third-party ActiproSoftware library): a bool that can defer to a default.
namespace ActiproSoftware.ComponentModel
{
    public enum DefaultableBoolean
    {
        Default,
        True,
        False
    }
}
