using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace JaldaNex.Panels.Common
{
   /// <summary>
   /// Shows boolean properties of restricted or prohibited controls as true while the stored value
   /// stays unchanged.
   /// </summary>
   internal class DisplayOnlyConverter : BooleanConverter
   {
      public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
      {
         if (context != null)
         {
            Control ctrl = context.Instance as Control;
            if (ctrl != null)
            {
               Utility.IsControlRestricted(ctrl, true);
               bool prohibited = Utility.IsControlProhibited(ctrl, true);
               bool restricted = Utility.IsControlRestricted(ctrl, false);

               if (restricted || prohibited)
               {
                  // Only bool-to-string conversion is altered. Other target types and values use
                  // the base conversion.
                  if ((destinationType == typeof(string)) && (value is bool))
                  {
                     // If the control is restricted or prohibited, all the 
                     // Boolean properties will be Set to true during ConvertTo,
                     // without changing their real value, so that their value can 
                     // be serialized correctly in InitializeComponents()
                     return base.ConvertTo( context, culture, true, destinationType);
                  }
               }
            }
         }
         return base.ConvertTo(context, culture, value, destinationType);
      }
   }
}
