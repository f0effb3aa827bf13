/*
 * Holds a title, a list item id hash and a list of indices as one record. The constructor stores
 * each value as passed, and the virtual getters return them unchanged.
 */
using System;
using System.Collections.Generic;

namespace Vector.TFS.MixedModeUtils
{
    class ListCallInfo : IListCallInfo, IDisposable
    {
        string mTitle;
        string mListItemIdHash;
        List<int> mIndices;

        #region Constructor

        /// <summary>
        /// Constructor for ListCallInfo.
        /// </summary>
        public ListCallInfo(string title, string listItemIdHash, List<int> indices)
        {
            mTitle = title;
            mListItemIdHash = listItemIdHash;
            // The list is kept by reference rather than copied, so later changes the caller makes
            // to it show through Indices.
            mIndices = indices;
        }


        #endregion Constructor

        #region public_fields

        public virtual string Title
        {
            get
            {
                return mTitle;
            }
        }

        public virtual string ListItemIdHash
        {
            get
            {
                return mListItemIdHash;
            }
        }

        public virtual List<int> Indices
        {
            get
            {
                return mIndices;
            }
        }

        #endregion public_fields

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases nothing yet. Dispose() calls it with true and then suppresses finalization, so
        /// a subclass can override it to free its own resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

    } // ListCallInfo



} // Vector.TFS.MixedModeUtils
