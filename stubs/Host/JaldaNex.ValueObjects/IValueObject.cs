// Stand-in for the host's value object: one symbol's value, types, ranges and value table (namespace JaldaNex.ValueObjects).
using System;

namespace JaldaNex.ValueObjects
{
    public interface IValueObject : IDisposable
    {
        ValueObjectType ObjectType { get; }

        Type ValueType { get; }

        Type RawValueType { get; }

        double HeuristicalFactor { get; }

        double HeuristicalOffset { get; }

        string Unit { get; }

        object DataTypeMin { get; }

        object DataTypeMax { get; }

        IValueTable ValueTable { get; }

        object GetUnderlyingObject();

        object GetInitialValue();
    }
}
