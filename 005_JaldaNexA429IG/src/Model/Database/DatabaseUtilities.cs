/*
 * Reads a named numeric attribute from a COMdbLib attribute source. It returns the value only when
 * the lookup reports AttributeResult_OK, and null for every other result.
 */
namespace JaldaNex.A429.IG.Model.Database
{
    using JaldaNex.Miscellaneous;
    using Vector.COMdbLib;

    internal static class DatabaseUtilities
    {
        
        internal static double? GetDBAttributeByName(IAttributeAccess attributeSource, string attributeName)
        {
            double tempValue = 0.0;
            AttributeResult result = attributeSource.GetNumberValue(attributeName, ref tempValue);

            if (result == AttributeResult.AttributeResult_OK)
            {
                // tempValue is returned only on OK, so its 0.0 seed never leaks out.
                return tempValue;
            }
            return null;
        }
    }
}
