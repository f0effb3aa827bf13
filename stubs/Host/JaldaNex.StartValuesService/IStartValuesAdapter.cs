// Stand-in for the window side of the host's start-value service (namespace JaldaNex.StartValuesService).

namespace JaldaNex.StartValuesService
{
    public interface IStartValuesAdapter
    {
    }
}
