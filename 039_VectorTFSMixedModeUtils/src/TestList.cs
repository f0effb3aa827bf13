/*
 * Collects ListCallInfo entries in a list that the constructor creates. Add appends to that list,
 * and ListCallInfos hands back the same instance.
 */
using System;
using System.Collections.Generic;

namespace Vector.TFS.MixedModeUtils
{
    class TestList : ITestList, IDisposable
    {
        private List<IListCallInfo> mListParameters;
        #region Constructor

        /// <summary>
        /// Constructor for List Object.
        /// </summary>
        public TestList()
        {

            mListParameters = new List<IListCallInfo>();

        } // TestList.TestList()
        #endregion Constructor

        #region public_fields
        /// <summary>
        /// Returns the live list, not a copy, so callers can add or remove entries directly.
        /// </summary>
        public virtual List<IListCallInfo> ListCallInfos
        {
            get
            {
                return mListParameters;
            }
        }
        #endregion

        #region public_methods

        /// <summary>
        /// Accepts only the concrete ListCallInfo type; List&lt;T&gt; stores a null argument like
        /// any other entry.
        /// </summary>
        public void Add(ListCallInfo listCallInfo)
        {
            // Adds a new list element to the List.
            this.mListParameters?.Add(listCallInfo);
        } // TestList.Add()

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        } // TestList.Dispose()
        #endregion // public methods

        /// <summary>
        /// Empty; Dispose() calls it with true and suppresses finalization.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        } // TestList.Dispose(bool)

    } // TestList
} // Vector.TFS.MixedModeUtils
