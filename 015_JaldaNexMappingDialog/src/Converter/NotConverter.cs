/*
 * Negates a bool for one-way binding; a non-bool value yields DoNothing, so the target keeps its
 * current value.
 */
using System;
using System.Globalization;
using Vector.WinFormsMvvm;

namespace JaldaNex.MappingDialog.Converter
{
  public class NotConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (!(value is bool))
      { 
        return DataBinding.DoNothing;
      }

      return !((bool)value);
    }

    /// <summary>
    /// The reverse direction is not supported.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }
}
