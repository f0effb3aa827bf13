/*
 * Holds the parse results for each library part together with a path-to-objects multimap and an
 * object-to-path map. All three are created empty here and only this class can replace them.
 */
using ZenraRo.FunctionBus.Persistency.Helpers;
using System.Collections.Generic;

namespace ZenraRo.FunctionBus.Persistency
{
    internal class LibraryParseContext : ILibraryParseContext
    {
        public List<LibraryPartParseResult> ParseResults { get; private set; }
        public MultiDictionary<string, object> ObjectFromPath { get; private set; }
        public Dictionary<object, string> PathFromObject { get; private set; }

        public LibraryParseContext()
        {
            ParseResults = new List<LibraryPartParseResult>();
            ObjectFromPath = new MultiDictionary<string, object>();
            PathFromObject = new Dictionary<object, string>();
        }
    }
}
