/*
 * One-way binding converter that maps a panel control to its view model; any value that is not an
 * IPanelControl, including null, converts to null, and converting back throws
 * NotSupportedException.
 */
using System;
using System.Globalization;

using Vector.WinFormsMvvm;

namespace JaldaNex.Panels.Common.ViewModel
{
    public class Control2ViewModelConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var control = value as IPanelControl;
            if(control != null)
            {
                return control.ControlViewModel;
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
