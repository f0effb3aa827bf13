// Stand-in for the host's hook of a J1587 filter block (namespace JaldaNex): the host filters with it.
using System;

namespace JaldaNex
{
    public interface IJ1587FilterBlockHook : IFilteringRuntimeHook, IDisposable
    {
    }
}
