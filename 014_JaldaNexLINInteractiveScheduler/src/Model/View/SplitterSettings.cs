/*
 * Holds the serializable state of a splitter: an Expanded flag and an integer Size.
 */
using System;
using System.Runtime.Serialization;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Containers;
using JaldaNex.Serialization;

namespace JaldaNex.LIN.InteractiveScheduler.Model.View
{
    [Versionable(1, 0, 0)]
    [Serializable]
    internal class SplitterSettings : SerializablePropertyList
    {
        #region Properties
        public bool Expanded
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        public int Size
        {
            get { return GetPropertyValue<int>(); }
            set { SetPropertyValue(value); }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Nothing is assigned here, so both properties return whatever the base list yields for
        /// unset entries until they are set.
        /// </summary>
        public SplitterSettings()
        {
        }

        #endregion Constructors

        #region Serialization

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        protected SplitterSettings(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #endregion
    }
}
