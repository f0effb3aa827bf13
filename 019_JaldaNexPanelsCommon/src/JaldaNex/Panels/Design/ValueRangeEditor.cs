/*
 * Shows value-range objects and collections as one-line strings in a property grid while keeping
 * them expandable into their members. Each converter handles only a string destination and its own
 * range type, passes the real formatting to ArrayEditHelper, and leaves every other conversion to
 * ExpandableObjectConverter. The single-range converter calls the element formatter with false,
 * and the collection converter calls the whole-collection formatter with true.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Globalization;
using JaldaNex.Panels;

namespace JaldaNex.Panels.Design
{

	/// <summary>
	/// Provides a type converter for value range objects
	/// </summary>
    ///<remarks>Internal. <b>Do not use this class!</b></remarks>
    public class ValueRangeConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// Builds the collapsed grid text for a single ValueRange; the expandable child rows still
		/// come from the base converter.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
		{
            // Both conditions must hold, so a null value or another destination type goes to the
            // base converter.
            if (destType == typeof(string) && value is JaldaNex.Panels.Common.ValueRange)
			{
                JaldaNex.Panels.Common.ValueRange tr = (JaldaNex.Panels.Common.ValueRange)value;
				if (tr != null)
				{
					return JaldaNex.Panels.Common.ArrayEditHelper.ConvertArrayElementToString(tr, false);
				}
				else
				{
					return "";
				}
			}
			else
			{
				return base.ConvertTo(context,culture,value,destType);
			}
		}
	}

    ///<remarks>Internal. <b>Do not use this class!</b></remarks>
    public class ValueRangeCollectionConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Builds the collapsed grid text for a whole ValueRangeCollection in the same way as the
        /// single-range converter.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string) && value is JaldaNex.Panels.Common.ValueRangeCollection)
            {
                JaldaNex.Panels.Common.ValueRangeCollection tr = value as JaldaNex.Panels.Common.ValueRangeCollection;
                if (tr != null)
                {
                    return JaldaNex.Panels.Common.ArrayEditHelper.ConvertToString(tr, true);
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return base.ConvertTo(context, culture, value, destType);
            }
        }
    }
}
