namespace JaldaNex.LIN.InteractiveScheduler.Utilities.TypeConverters
{
    /// <remarks>
    /// Use this converter to make a subclass of an <see cref="Interfaces.IPropertyList"/>
    /// to appear as an expandable sub item of the parent <see cref="Interfaces.IPropertyList"/>
    /// (which uses <see cref="ExpandablePropertyListObjectConverter"/> for its
    /// <see cref="System.ComponentModel.TypeConverterAttribute"/>).
    /// </remarks>
    internal class NestedPropertyListObjectConverter : ExpandablePropertyListObjectConverter
    {
    }
}
