/*
 * Bundles what parsing one library part produced: the parser, the parsed part, the result, and an
 * issue list. That list is created together with the object, so Issues is never null and every
 * caller appends to the same list.
 */
using System.Collections.Generic;
using ZenraRo.FunctionBus.Persistency.Internal;

namespace ZenraRo.FunctionBus.Persistency
{
    using ZenraRo.FunctionBus.Editing;
    internal class LibraryPartParseResult : ILibraryPartParseResult
    {
        public List<IValidationIssue> Issues { get => loaderIssues; }

        public FunctionBusLibraryResult Result
        {
            get
            {
                return result;
            }
            set { result = value; }
        }

        public LoadLibraryParser Parser { get; set; }
        public ILibraryPart ParsedPart { get; set; }

        private FunctionBusLibraryResult result;
        private List<IValidationIssue> loaderIssues = new List<IValidationIssue>();
    }
}
