namespace JaldaNex.OfflineMode.GUI.Metadata
{
    using System;
    using System.Collections.Generic;
    using JaldaNex.OfflineMode.GUI.Helpers;
    using JaldaNex.OfflineMode.GUI.Metadata.Interfaces;
    using JaldaNex.OfflineMode.GUI.Resources;

    /// <summary>
    /// A key value pair of strings which can hold further key value pairs as children.
    /// </summary>
    internal class HierarchicalKeyValuePair : IHierarchicalKeyValuePair
    {
        #region Properties
        
        /// <summary>
        /// Gets the key.
        /// </summary>
        public string Key { get; private set; }

        /// <summary>
        /// Gets the value.
        /// </summary>
        public string Value { get; private set; }

        /// <summary>
        /// Gets the children of this instance. Children are shown as sub-entries in a tree view.
        /// </summary>
        public IList<IHierarchicalKeyValuePair> Children { get; private set; }

        #endregion Properties
        #region Methods

        /// <summary>
        /// Creates the root item for a structure of hierarchical key value pairs.
        /// </summary>
        /// <returns>The created root item.</returns>
        public static IHierarchicalKeyValuePair CreateRoot()
        {
            // The root carries fixed non-blank strings so that it passes the constructor checks
            // below.
            return new HierarchicalKeyValuePair("ExtendedProperties", "Root");
        }

        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="HierarchicalKeyValuePair"/> class.
        /// </summary>
        /// <param name="key">
        /// A text value whose meaning depends on the context.
        /// </param>
        /// <param name="value">
        /// A text value whose meaning depends on the context.
        /// </param>
        /// <param name="children">
        /// The child entries; if null, an empty list is used.
        /// </param>
        public HierarchicalKeyValuePair(string key, string value, IList<IHierarchicalKeyValuePair> children = null)
        {
            // The null check comes first so that a null key gives ArgumentNullException instead of
            // the broader ArgumentException.
            if (key == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => key));
            }
            
            // Empty or whitespace-only keys are rejected, so every node has a key that can be
            // displayed.
            if (String.IsNullOrWhiteSpace(key))
            {
                throw new ArgumentException(ExceptionTexts.StringCannotBeEmpty, GeneralUtil.GetMemberName(()=>key));
            }

            if (value == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => value));
            }

            // The value must also be non-blank, so a node cannot record "present but empty";
            // callers have to leave such entries out.
            if (String.IsNullOrWhiteSpace(value))
            {
                throw new ArgumentException(ExceptionTexts.StringCannotBeEmpty, GeneralUtil.GetMemberName(()=>value));
            }

            Key = key;
            Value = value;
            // A passed-in list is kept by reference, not copied, so later changes by the caller
            // show up in Children.
            Children = children ?? new List<IHierarchicalKeyValuePair>();
        }

        #endregion
    }
}
