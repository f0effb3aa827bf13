/*
 * One-way binding converter that looks up the binding parameter, a panel control name, in a
 * dictionary of symbol configurations and yields that entry's SymbolType; a missing dictionary, a
 * missing key or a null entry yields DataBinding.DoNothing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Vector.WinFormsMvvm;

namespace JaldaNex.Panels.Common.ViewModel
{
    public class SymbolConfigurations2FilterConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string PanelControlName = parameter as string;
            Dictionary<string, SymbolConfiguration> scList = value as Dictionary<string, SymbolConfiguration>;
            if (scList == null)
            {
                return DataBinding.DoNothing;
            }
            SymbolConfiguration controlSC = null;
            // The parameter must be a non-null string, because Dictionary.TryGetValue throws
            // ArgumentNullException on a null key.
            if (scList.TryGetValue(PanelControlName, out controlSC) && (controlSC != null))
                return controlSC.SymbolType;
            else
                return DataBinding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

    }
}
