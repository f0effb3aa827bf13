// Stand-in for the maker's validation framework (namespace Vector.ValidationFramework): the parsers for plain types.
namespace Vector.ValidationFramework
{
    public static class StandardValueParsers
    {
        public static readonly VP_String String = new VP_String();

        public static readonly VP_Double Double = new VP_Double();

        public static readonly VP_UInt32 UInt32 = new VP_UInt32();
    }
}
