// Stand-in for the host's configured Function Bus port (namespace JaldaNex).
namespace JaldaNex
{
    public interface IConfiguredFBPort : IConfiguredValueObject, IConfiguredEvent
    {
        ZenraRo.FunctionBus.IPort Port { get; }

        /// <summary>
        /// The path of the port; empty where the port is not resolved.
        /// </summary>
        string PortPath { get; }

        /// <summary>
        /// The member of the port's value (".name"); empty for the whole value.
        /// </summary>
        string MemberPath { get; }

        FBPortSubType SubType { get; }
    }
}
