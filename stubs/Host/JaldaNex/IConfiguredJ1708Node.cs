// Stand-in for the host's configured J1708 node (namespace JaldaNex): a sender address the host filters on.
namespace JaldaNex
{
    public interface IConfiguredJ1708Node : IConfiguredEvent
    {
        string DatabaseName { get; }

        int Channel { get; set; }

        string Disp { get; set; }

        int Addr { get; set; }

        bool IsDispValid(string disp);
    }
}
