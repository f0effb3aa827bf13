/*
 * Shows an empty image path in the property grid as the placeholder text "Choose Image..." and
 * turns that placeholder back into an empty string when it is entered. All other strings pass
 * through unchanged, and StringConverter does the actual conversion.
 */
using System;
using System.Globalization;
using System.ComponentModel;

namespace JaldaNex.Panels
{
    namespace Design
    {
        /// <summary>
        ///  Defines the appearance of the image type attribute
        /// </summary>
        ///<remarks>Internal. <b>Do not use this class!</b></remarks>
        public class ImageFileNameConverter : StringConverter
        {            
            /// <summary>
            /// Applies only when the exact placeholder text comes back. This keeps the placeholder
            /// from being stored as a file name.
            /// </summary>
            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, Object value)
            {
                string returnValue = value as string;
                if (returnValue != null && returnValue == "Choose Image...")
                {
                    returnValue = "";
                }
                return base.ConvertFrom(context,culture,returnValue);
            }

            /// <summary>
            /// Only the empty string is replaced. A null value stays null when it reaches the base
            /// converter.
            /// </summary>
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType)
            {
                string returnValue = value as string;
                if (returnValue != null && returnValue == "")
                {
                    returnValue = "Choose Image...";
                }
                return base.ConvertTo(context, culture, returnValue, destinationType);
            }
        }
    }
}
