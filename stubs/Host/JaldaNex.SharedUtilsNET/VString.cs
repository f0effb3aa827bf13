// Stand-in for the host's shared value types (namespace JaldaNex.SharedUtilsNET): a string handed to and from the native side.
namespace JaldaNex.SharedUtilsNET
{
    public class VString
    {
        private string mBuffer;

        public VString()
        {
            mBuffer = string.Empty;
        }

        public VString(string text)
        {
            mBuffer = text ?? string.Empty;
        }

        public string GetStrBuffer()
        {
            return mBuffer;
        }
    }
}
