// Stand-in for the host's symbol selection library (namespace Vector.SymbolSelection): the symbol accesses a symbol
// view or popup list reads its symbols from (signals, environment and system variables, system variable namespaces).
using System.Collections.Generic;
using JaldaNex;
using Vector.SymbolAccess;

namespace Vector.SymbolSelection
{
    public class SymbolDataSources
    {
        private readonly List<ISymbolAccess> mSources = new List<ISymbolAccess>();

        /// <summary>
        /// Raised when a source is added.
        /// </summary>
        public event System.EventHandler Changed;

        public int Count
        {
            get { return mSources.Count; }
        }

        public void AdviseDataSource(ISymbolAccess symbolAccess)
        {
            if (symbolAccess != null && !mSources.Contains(symbolAccess))
            {
                mSources.Add(symbolAccess);
                if (Changed != null)
                {
                    Changed(this, System.EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The symbols of every source, as selection items.
        /// </summary>
        public List<SymbolSelectionItem> ReadSymbols(bool namespaces)
        {
            List<SymbolSelectionItem> result = new List<SymbolSelectionItem>();
            foreach (ISymbolAccess source in mSources)
            {
                foreach (ISignalItem item in source.GetSignalSymbols(source.CreateSignalFilter()))
                {
                    result.Add(source.Translate(item));
                }
                foreach (IEnvVarItem item in source.GetEnvVarSymbols(source.CreateEnvVarFilter()))
                {
                    result.Add(source.Translate(item));
                }
                foreach (ISysVarItem item in source.GetAllSysVarSymbols(source.CreateSysVarFilter(), (ISysVarNamespaceItem)null))
                {
                    result.Add(source.Translate(item));
                }
                if (namespaces)
                {
                    foreach (ISysVarNamespaceItem item in source.GetAllSysVarNamespaceSymbols(source.CreateSysVarNamespaceFilter(), null))
                    {
                        result.Add(source.Translate(item));
                    }
                }
            }
            result.RemoveAll(item => item == null);
            return result;
        }
    }
}
