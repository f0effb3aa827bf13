/*
 * Switches page switching on or off and holds the RAM page, segment and mode numbers.
 */
namespace ZenraRo.XCPConfigurator.Public
{
    public interface IPageSwitching
    {
        bool Enabled { get; set; }
        uint RAMpage { get; set; }
        uint RAMsegment { get; set; }
        uint RAMmode { get; set; }
    }
}
