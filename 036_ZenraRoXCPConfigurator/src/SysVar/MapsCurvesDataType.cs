/*
 * Names two array element types, double and long, fixed at values 0 and 1.
 */
namespace ZenraRo.XCPConfigurator.SysVar
{
    enum MapsCurvesDataType
    {
        eDoubleArray = 0,
        eLongArray = 1
    }
}
