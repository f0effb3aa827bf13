// Stand-in for the host's system variables (namespace ZenraRo.SystemVariables): a value slot of a variable or of one
// of its members that a client writes.
namespace ZenraRo.SystemVariables
{
    public interface IValueElement
    {
        object Value { get; }

        void SetValue(object value);
    }
}
