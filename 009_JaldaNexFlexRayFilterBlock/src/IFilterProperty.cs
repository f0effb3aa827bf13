namespace JaldaNex.FlexRay.FilterBlock
{
    /// <summary>
    /// A interface which represents a filter property.
    /// </summary>
    internal interface IFilterProperty
    {
        string Name { get; }

        string DisplayName { get; }

        /// <summary>
        /// Values are kept as text, whatever the underlying type.
        /// </summary>
        string Value { get; set; }

        string Group { get; }

        /// <summary>
        /// When true, the value is not meant to be edited.
        /// </summary>
        bool ReadOnly { get; }
    }
}
