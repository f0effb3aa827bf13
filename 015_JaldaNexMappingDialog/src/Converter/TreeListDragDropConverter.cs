/*
 * Turns drag data over a tree list into a command argument array by hit-testing the node under the
 * cursor. A mapping relation list becomes the list plus the target group view model. A single
 * .vmap file becomes its path and the screen position when it is over a node or the empty area.
 * Otherwise a logical group list becomes the list plus the node's group view model. Any failed
 * check returns DoNothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using DevExpress.XtraTreeList;
using Vector.WinFormsMvvm;
using JaldaNex.MappingDialog.ViewModel;

namespace JaldaNex.MappingDialog.Converter
{
	public class TreeListDragDropConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter,System.Globalization.CultureInfo culture)
		{
			TreeList treeList = parameter as TreeList;
			if (treeList == null)
			{
				return DataBinding.DoNothing;
			}
				
			// The tree list itself converts the screen cursor position, because hit testing needs
			// client coordinates.
			Point ptClient = treeList.PointToClient(Cursor.Position);
			TreeListHitInfo hitInfo = treeList.CalcHitInfo(ptClient);
			if (hitInfo == null)
			{
				return DataBinding.DoNothing;
			}

			IDataObject dataObject = value as IDataObject;

			//dragging mapping relations
			if (dataObject.GetDataPresent(typeof(IList<MappingRelationViewModel>)))
			{
        // Relations can only be dropped onto a node whose record is a group view model.
        if(hitInfo.Node == null)
        {
          return DataBinding.DoNothing;
        }
				BaseGroupViewModel viewModel = treeList.GetDataRecordByNode(hitInfo.Node) as BaseGroupViewModel;
				if (viewModel == null)
				{
					return DataBinding.DoNothing;
				}
				IList<MappingRelationViewModel> mappingRelationList = null;
				mappingRelationList = dataObject.GetData(typeof(IList<MappingRelationViewModel>)) as IList<MappingRelationViewModel>;
				if (mappingRelationList == null)
				{
          return DataBinding.DoNothing;
				}

        viewModel = treeList.GetDataRecordByNode(hitInfo.Node) as LogicalGroupViewModel;

        return new object[] { mappingRelationList, viewModel };
			}

      string fileName = "";
      if (CanDropDataFile(dataObject, out fileName))
      {
        // A file is accepted over the empty area or over any node; other hit areas give DoNothing.
        if( hitInfo.HitInfoType == HitInfoType.Empty || hitInfo.Node != null)
        {
          return new object[] { fileName, Cursor.Position };
        }
        return DataBinding.DoNothing;
      }

		  // A group drag needs a target node backed by a BaseGroupViewModel.
		  if (hitInfo.Node == null)
		  {
		    return DataBinding.DoNothing;
		  }
      BaseGroupViewModel viewModel2 = treeList.GetDataRecordByNode(hitInfo.Node) as BaseGroupViewModel;
			if (viewModel2 == null)
			{
        return DataBinding.DoNothing;
			}

			List<LogicalGroupViewModel> mappingRelationModelList = null;
      // The payload is looked up by the exact type List<LogicalGroupViewModel>, a different key
      // from the relation list checked above.
      mappingRelationModelList = dataObject.GetData(typeof(List<LogicalGroupViewModel>)) as List<LogicalGroupViewModel>;
			if (mappingRelationModelList == null)
			{
        return DataBinding.DoNothing;
			}
			return new object[] { mappingRelationModelList, viewModel2 };

		}

	  /// <summary>
	  /// Applies the same rule as the grid converter: exactly one file, with a case-insensitive
	  /// .vmap extension.
	  /// </summary>
	  private bool CanDropDataFile(IDataObject dataObject, out string filePath)
    {
      filePath = "";

      if (dataObject.GetDataPresent(DataFormats.FileDrop, false))
      {
        string[] dragFiles = (string[])dataObject.GetData(DataFormats.FileDrop);
        if (dragFiles.Length != 1)
        {
          return false;
        }
        
        string fileExtension = Path.GetExtension(dragFiles[0]);
        
        const string mappingFileExtension = ".vmap";

        if (fileExtension.Equals(mappingFileExtension, StringComparison.OrdinalIgnoreCase))
        {
          filePath = dragFiles[0];
          return true;
        }
      }
      return false;
    }


	  /// <summary>
	  /// The reverse direction is not supported.
	  /// </summary>
	  public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
