// Stands in for the test-hardware module configuration library (ZenraRo.VTSystem.Common.LvdsUsages).
namespace ZenraRo.VTSystem.Common
{
    public enum LvdsUsages
    {
        Unused,
    }
}
