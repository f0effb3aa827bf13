// Stand-in for the host's runtime value object of a configured object (namespace JaldaNex.ValueObjects).
namespace JaldaNex.ValueObjects
{
    /// <summary>
    /// runtime value object of a configured object
    /// </summary>
    public interface IValueObject : System.IDisposable
    {
        System.Type ValueType { get; }

        double RangeMin { get; }

        double RangeMax { get; }

        IValueTable ValueTable { get; }

        bool GetInitialValue(ref double value);

        ValueObjectType ObjectType { get; }

        System.Type RawValueType { get; }

        double HeuristicalFactor { get; }

        double HeuristicalOffset { get; }

        string Unit { get; }

        double DataTypeMin { get; }

        double DataTypeMax { get; }

        object GetUnderlyingObject();

        bool GetInitialValue(out object value);
    }
}
