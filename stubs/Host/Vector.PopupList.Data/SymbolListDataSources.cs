// Stand-in for the maker popup list's symbol sources (namespace Vector.PopupList.Data).
using System.Collections.Generic;

namespace Vector.PopupList.Data
{
    public class SymbolListDataSources
    {
        private readonly List<object> mSources = new List<object>();

        /// <summary>
        /// The sources advised.
        /// </summary>
        public IList<object> Sources
        {
            get { return mSources; }
        }

        /// <summary>
        /// Adds a symbol source (the host's symbol access).
        /// </summary>
        public void AdviseDataSource(object source)
        {
            if (source != null)
            {
                mSources.Add(source);
            }
        }
    }
}
