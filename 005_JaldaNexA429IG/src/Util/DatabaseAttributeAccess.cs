/*
 * Extension method that reads a numeric attribute by name from an IAttributeAccess source. It
 * returns null whenever the lookup reports any result other than ATTRIBUTE_NO_ERROR.
 */
using JaldaNex.DatabaseUtils;
using Vector.COMdbLib;

namespace JaldaNex.A429.IG.Util
{
    internal static class DatabaseAttributeAccess
    {
        #region internal_methods

        internal static double? GetDBAttributeByName(this IAttributeAccess attributeSource, string attributeName)
        {
            // The 0 is only the starting value for the ref argument and is never returned on
            // failure.
            double attributeValue = 0;
            AttributeResult result = attributeSource.GetNumberValue(attributeName, ref attributeValue);

            if (result == AttributeResult.ATTRIBUTE_NO_ERROR) {
                return attributeValue;
            }

            return null;
        }

        #endregion internal_methods
    }
}
