/*
 * Parses double and decimal values whichever decimal mark the user typed, by rewriting '.' and ','
 * to the culture's separator before the base converter parses the text.
 */
using System;
using System.ComponentModel;

namespace JaldaNex.Panels.Common
{
   public class DoubleValueConverter : DoubleConverter
   {
      public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
      {
         string strDecSeparator = culture.NumberFormat.NumberDecimalSeparator;
         string strValue = value as string;
         // For a culture whose separator is ',', the input "1.5" becomes "1,5"; for one whose
         // separator is '.', the input "1,5" becomes "1.5". A mark already equal to the separator
         // is left as it is.
         if (("." != strDecSeparator))
         {
            strValue = strValue.Replace(".", strDecSeparator);
         }
         if (("," != strDecSeparator))
         {
            strValue = strValue.Replace(",", strDecSeparator);
         }

         return base.ConvertFrom(context, culture, strValue);
      }
   }

   public class DecimalValueConverter : DecimalConverter
   {
      public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
      {
         // Same rewriting as DoubleValueConverter, applied to decimal values.
         string strDecSeparator = culture.NumberFormat.NumberDecimalSeparator;
         string strValue = value as string;
         if (("." != strDecSeparator))
         {
            strValue = strValue.Replace(".", strDecSeparator);
         }
         if (("," != strDecSeparator))
         {
             strValue = strValue.Replace(",", strDecSeparator);
         }

         return base.ConvertFrom(context, culture, strValue);
      }
   }
}
