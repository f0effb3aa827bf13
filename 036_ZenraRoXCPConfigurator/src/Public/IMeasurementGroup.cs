/*
 * Identifies a measurement group by handle and lets a caller activate it.
 */
namespace ZenraRo.XCPConfigurator.Public
{
    public interface IMeasurementGroup
    {
        ushort Handle { get; }
        bool Active { get; }
        void Activate();
    }
}
