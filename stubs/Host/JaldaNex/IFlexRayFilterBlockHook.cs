// Stand-in for the host's hook of a FlexRay filter block (namespace JaldaNex): the host filters with it.
using System;

namespace JaldaNex
{
    public interface IFlexRayFilterBlockHook : IFilteringRuntimeHook, IDisposable
    {
    }
}
