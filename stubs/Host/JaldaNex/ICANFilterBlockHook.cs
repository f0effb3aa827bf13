// Stand-in for the host's hook of a CAN filter block (namespace JaldaNex): the host filters with it.
using System;

namespace JaldaNex
{
    public interface ICANFilterBlockHook : IFilteringRuntimeHook, IDisposable
    {
        uint SchemaType { get; }
    }
}
