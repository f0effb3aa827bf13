namespace JaldaNex.MapWindow
{
    /// <summary>
    /// Numbers select the typed accessor on IGrafx; 3 is not assigned.
    /// </summary>
    internal enum PropertyType
    {
        /// <summary>
        /// Marks a property whose type has not yet been determined.
        /// </summary>
        PropertyTypeUndefined = -1,
        PropertyTypeMemberString = 0,
        PropertyTypeMemberInt = 1,
        PropertyTypeMemberDouble = 2,
        // Used for the X, Y, Z, Radius, and Timeout properties
        PropertyTypeDouble = 4,
        PropertyTypeString = 5,  // For all other string properties
        PropertyTypeDoubles = 6,
    };
}
