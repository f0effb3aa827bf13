using System;
using System.Globalization;
using DevExpress.XtraGrid.Views.Grid;
using JaldaNex.MappingDialog.ViewModel;
using Vector.WinFormsMvvm;

namespace JaldaNex.MappingDialog.Converter
{
  /// <summary>
  /// Converts the focused group to the position of the grid's new item row: a logical group takes new relations at
  /// the bottom, a runtime group (or none) takes none.
  /// </summary>
  public class SpecialConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return value is LogicalGroupViewModel ? NewItemRowPosition.Bottom : NewItemRowPosition.None;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }
}
