using System;

namespace ZenraRo.Debugger
{
    /// <summary>
    /// A search in the variable lists: a term and the columns to look in.
    /// </summary>
    public class SearchRequest
    {
        [Flags]
        public enum ESearchIn
        {
            None = 0,
            Name = 1,
            Value = 2,
            Function = 4,
            CompilationUnit = 8,
            DataType = 16
        }

        public SearchRequest()
        {
            SearchTerm = "";
            SearchIn = ESearchIn.Name | ESearchIn.Value | ESearchIn.Function;
        }

        public string SearchTerm { get; set; }

        public ESearchIn SearchIn { get; set; }

        /// <summary>
        /// A request searches something only with a term and at least one column.
        /// </summary>
        public bool IsValid()
        {
            return !string.IsNullOrEmpty(SearchTerm) && SearchIn != ESearchIn.None;
        }

        /// <summary>
        /// True when one of the searched texts contains the term, ignoring case.
        /// </summary>
        public bool Matches(string name, string value, string function, string compilationUnit, string dataType)
        {
            return (Has(ESearchIn.Name) && Contains(name))
                || (Has(ESearchIn.Value) && Contains(value))
                || (Has(ESearchIn.Function) && Contains(function))
                || (Has(ESearchIn.CompilationUnit) && Contains(compilationUnit))
                || (Has(ESearchIn.DataType) && Contains(dataType));
        }

        private bool Has(ESearchIn flag)
        {
            return (SearchIn & flag) == flag;
        }

        private bool Contains(string text)
        {
            return text != null && text.IndexOf(SearchTerm, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
