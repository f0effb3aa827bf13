// Stand-in for the host's hook of an AFDX filter block (namespace JaldaNex).
using System;

namespace JaldaNex
{
    public interface IAFDXFilterBlockHook : IFilteringRuntimeHook, IDisposable
    {
    }
}
