// Stand-in for the host's configured J1587 parameter (namespace JaldaNex): a PID/PPID the host filters on.
namespace JaldaNex
{
    public interface IConfiguredJ1587Parameter : IConfiguredEvent
    {
        string Name { get; }

        string DatabaseName { get; }

        int Channel { get; set; }

        int Parameter { get; set; }

        int ParameterType { get; set; }

        string SrcDisp { get; set; }

        int SrcAddr { get; set; }

        bool IsSrcDispValid(string srcDisp);
    }
}
