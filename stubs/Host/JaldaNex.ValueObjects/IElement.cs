// Stand-in for one element (variable or member) behind a value object (namespace JaldaNex.ValueObjects).

namespace JaldaNex.ValueObjects
{
    public interface IElement
    {
        SVDataType DataType { get; }

        object Value { get; set; }
    }
}
