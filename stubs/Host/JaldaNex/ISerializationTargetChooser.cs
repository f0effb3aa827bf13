// Stand-in for the host's serialization target scope (namespace JaldaNex): while it lives, serialization goes to its target.
using System;

namespace JaldaNex
{
    public interface ISerializationTargetChooser : IDisposable
    {
    }
}
