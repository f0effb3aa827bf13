// Stand-in for the database library's result of a data type query (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public struct DataTypeAPIResultValue<T>
    {
        public DataTypeAPIResultValue(bool propertyOK, T value)
        {
            PropertyOK = propertyOK;
            Value = value;
        }

        public bool PropertyOK { get; }

        public T Value { get; }
    }
}
