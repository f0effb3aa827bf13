// Stand-in for the host's measurement state (namespace JaldaNex).
using System;

namespace JaldaNex
{
    public interface IMeasurement
    {
        bool Running { get; }

        event EventHandler Init;

        event EventHandler Exit;
    }
}
