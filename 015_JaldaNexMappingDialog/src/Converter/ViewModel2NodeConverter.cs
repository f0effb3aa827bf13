/*
 * Converts in both directions between a group view model and the node that shows it in the tree
 * list passed as the converter parameter. Any input it cannot map yields DataBinding.DoNothing
 * instead of a value.
 */
using System;
using System.Globalization;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using JaldaNex.MappingDialog.ViewModel;
using Vector.WinFormsMvvm;

namespace JaldaNex.MappingDialog.Converter
{
  /// <summary>
  /// Converts a group view model to its node of the tree (the parameter) and back.
  /// </summary>
  public class ViewModel2NodeConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      TreeList treeList = parameter as TreeList;
      if (treeList == null || !(value is BaseGroupViewModel))
      {
        return DataBinding.DoNothing;
      }
      // The view model itself is used as the key when searching for its node.
      return treeList.FindNodeByKeyID(value);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      TreeList treeList = parameter as TreeList;
      TreeListNode node = value as TreeListNode;
      if (treeList == null || node == null)
      {
        return DataBinding.DoNothing;
      }
      // A node whose record is not a group view model also gives DoNothing.
      return treeList.GetDataRecordByNode(node) as BaseGroupViewModel ?? DataBinding.DoNothing;
    }
  }
}
