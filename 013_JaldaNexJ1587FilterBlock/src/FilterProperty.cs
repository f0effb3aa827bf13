using System;
using System.Collections.Generic;
using JaldaNex.J1587.BasicTypes;
using JaldaNex.BasicTypes;
using JaldaNex.Serialization;

namespace JaldaNex.J1587.FilterBlock
{
    /// <summary>
    /// Abstract based class for filter elements
    /// </summary>
    abstract class FilterProperty : IFilterProperty
    {
        #region = Protected members are defined here =

        protected ColumnInfo mColumnInfo;
        protected INetworkDictionary mNetworkDictionary;
        protected string mValue;
        protected bool mReadOnly;

        /// <summary>
        /// Called within derived classes
        /// </summary>
        protected FilterProperty(INetworkDictionary networkDictionary, ColumnInfo ci, bool ro)
        {
            mNetworkDictionary = networkDictionary;
            mColumnInfo = ci;
            // The value starts as an empty string, not null, so readers of Value never get null
            // from this base class.
            mValue = "";
            mReadOnly = ro;
        }

        #endregion

        #region = IFilterCol interface impementation =

        /// <summary>
        /// Returns a group to which this filter col belongs
        /// </summary>
        public virtual string Group
        {
            get { return mColumnInfo.Group; }
        }

        /// <summary>
        /// Returns a name of the filter col
        /// </summary>
        public virtual string Name
        {
            get { return mColumnInfo.Title; }
        }

        /// <summary>
        /// Returns a type of the filter col
        /// </summary>
        public virtual FilterColType Type
        {
            get { return mColumnInfo.Type; }
        }

        /// <summary>
        /// Indicates is the filter element can be modified by user
        /// </summary>
        public virtual bool ReadOnly
        {
            get { return mReadOnly; }
        }

        /// <summary>
        /// Getting this property returns possible values. This will returns a list with known strings
        /// that can be selected within drop down combobox in upper list view. Note this should be implemented only and 
        /// only for columns where values are known a priori for example J1587 to J1587 map. If value
        /// couldnot be selected or edited within filter column then this property should return null
        /// </summary>
        public virtual List<string> Values
        {
            // Null means the column has no fixed choice list. Derived classes override this where
            // the allowed values are known in advance.
            get { return null; }
        }

        /// <summary>
        /// Used to get and set the value within filter element
        /// </summary>
        public virtual string Value 
        {
            get { return mValue; }
            // The base setter discards the assignment, so Value always reads back as its initial
            // empty string unless a derived class overrides it.
            set { }
        }

        #endregion
    }
}
