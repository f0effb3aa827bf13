// Stand-in for the host's element of an AFDX hardware filter (namespace JaldaNex).
namespace JaldaNex
{
    public interface IAFDXHWFilterBlockElement
    {
        int Field { get; set; }

        long Code { get; set; }

        long Mask { get; set; }
    }
}
