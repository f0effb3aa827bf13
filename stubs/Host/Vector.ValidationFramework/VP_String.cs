// Stand-in for the maker's validation framework (namespace Vector.ValidationFramework): takes any text as it is.
namespace Vector.ValidationFramework
{
    public class VP_String : IValueParser<string>
    {
        public bool ParseValue(string text, ref string value)
        {
            value = text;
            return true;
        }

        public string FormatErrorText
        {
            get { return "VP_String_FormatError"; }
        }
    }
}
