// Stand-in for the host's configured symbol of one kind (namespace JaldaNex).
using JaldaNex.ValueObjects;

namespace JaldaNex
{
    public interface IConfiguredSysVarMember
    {
        IMember SysVarMember { get; }
    }
}
