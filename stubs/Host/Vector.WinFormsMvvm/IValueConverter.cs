// Stand-in for the maker's Windows Forms MVVM library (namespace Vector.WinFormsMvvm): converts a bound value.
using System;
using System.Globalization;

namespace Vector.WinFormsMvvm
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }
}
