// Stands in for the host maker's SW-component analysis model (Vector.VTT.AnalysisModel): the direction of a port.
// The importer's files spell the members in two ways; both spellings are declared, same meaning same value.
namespace Vector.VTT.AnalysisModel
{
    public enum PortProvision
    {
        Provide = 0,
        Require = 1,
        Both = 2,
        PROVIDE = Provide,
        REQUIRE = Require,
    }
}
