// Stand-in for the database library's attribute value (namespace Vector.COMdbLib): a number read from a CAN database file.
namespace Vector.COMdbLib
{
    public class DbcAttributeValue : IAttributeValue
    {
        public DbcAttributeValue(double numberValue)
        {
            NumberValue = numberValue;
        }

        public double NumberValue { get; private set; }
    }
}
