using System;
using System.Globalization;
using Vector.WinFormsMvvm;

namespace JaldaNex.MappingDialog.Converter
{
    public class EqualsParameterConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Compares references, not values, so boxed value types that are equal still give false
      // unless the same instance is passed.
      return value == parameter;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }
}
