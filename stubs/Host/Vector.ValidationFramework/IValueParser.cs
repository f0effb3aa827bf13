// Stand-in for the maker's validation framework (namespace Vector.ValidationFramework): a parser that turns an input text
// into a value of T, or gives the text of its format error.
namespace Vector.ValidationFramework
{
    public interface IValueParser<T>
    {
        /// <summary>
        /// True when the text holds a valid value; value is then set to it.
        /// </summary>
        bool ParseValue(string text, ref T value);

        /// <summary>
        /// The text shown when the input does not parse.
        /// </summary>
        string FormatErrorText { get; }
    }
}
