// Stand-in for the maker's Windows Forms MVVM library (namespace Vector.WinFormsMvvm): converts several bound values into one.
using System;
using System.Globalization;

namespace Vector.WinFormsMvvm
{
    public interface IMultiValueConverter
    {
        object Convert(object[] values, Type targetType, object parameter, CultureInfo culture);

        object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture);
    }
}
