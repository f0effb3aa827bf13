using System;
using System.Globalization;
using Vector.WinFormsMvvm;

namespace JaldaNex.MappingDialog.Converter
{
    public class EqualsParameterConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Compares values, not references, so boxed value types that are equal give true
      // even when they are separate instances.
      return Equals(value, parameter);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }
}
