// Stand-in for the host's CAN application interface (namespace JaldaNex): creates a CAN filter block's hook, knows GMLan channels.
namespace JaldaNex
{
    public interface ICANApplication
    {
        ICANFilterBlockHook CreateCANFilterBlockHook(object filterBlock);

        IGMLanUtils GMLanUtils { get; }
    }
}
