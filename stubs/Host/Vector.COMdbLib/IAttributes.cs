// Stand-in for the host's attributes of a database object (AttributeResult_NoError is success) (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    /// <summary>
    /// Attributes of a database object (AttributeResult_NoError is success).
    /// </summary>
    public interface IAttributes
    {
        AttributeResult GetNumberValue(string name, ref double value);

        AttributeResult GetStringValue(string name, ref string value);
    }
}
