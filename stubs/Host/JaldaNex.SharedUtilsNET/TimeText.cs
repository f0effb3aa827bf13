// Stand-in for the host's shared utilities (namespace JaldaNex.SharedUtilsNET): a formatted time text.
namespace JaldaNex.SharedUtilsNET
{
    public class TimeText
    {
        private readonly string mText;

        public TimeText(string text)
        {
            mText = text;
        }

        public string GetStrBuffer()
        {
            return mText;
        }
    }
}
