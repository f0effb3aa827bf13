// Stand-in for the host's configured J1587 parameter range (namespace JaldaNex): PIDs/PPIDs from one to another.
namespace JaldaNex
{
    public interface IConfiguredJ1587ParameterRange : IConfiguredEvent
    {
        int Channel { get; set; }

        int Parameter1 { get; }

        int Parameter2 { get; }

        void SetParameters(int parameter1, int parameter2);

        int ParameterType { get; set; }

        string SrcDisp { get; set; }

        int SrcAddr { get; set; }

        bool IsSrcDispValid(string srcDisp);
    }
}
