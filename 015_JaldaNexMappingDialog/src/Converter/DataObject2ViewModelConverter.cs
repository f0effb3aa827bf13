/*
 * Converts the data of a drag over a grid into an argument array for a bound command, based on the
 * grid row under the mouse. Three payloads are recognised, in this order. A list of mapping
 * relation view models yields the list and the row's view model. A single .vmap file yields its
 * path and the screen cursor position. Anything else is unpacked through the data exchange client
 * into symbols, which yield the symbol list, the row view model and the column. Symbols are cached
 * per data object in the two fields, so calls for the same drag reuse one list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Vector.WinFormsMvvm;
using JaldaNex.MappingDialog.ViewModel;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using JaldaNex.MappingDialog.Helpers;
using JaldaNex.DataExchange;

namespace JaldaNex.MappingDialog.Converter
{
  internal class DataObject2ViewModelConverter  :IValueConverter
  {
    /// <summary>
    /// The same list instance is returned on every symbol call, and it is cleared and refilled when
    /// a new data object arrives, so a caller holding it sees its contents change.
    /// </summary>
    private List<SymbolSelectionItem> mSelectedSsiList=new List<SymbolSelectionItem>();
    /// <summary>
    /// Holds the last data object that was unpacked and is compared by reference, so only a
    /// different object instance triggers a fresh extraction.
    /// </summary>
    private object mDragObject;

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// The binding must pass the GridView as the parameter; without it DoNothing leaves the
			// target unchanged.
			GridView gridView = parameter as GridView;
			if (gridView == null)
			{
				return DataBinding.DoNothing;
			}

			// Cursor.Position is in screen coordinates and must be mapped to grid-control
			// coordinates before CalcHitInfo can locate a row.
			Point ptClient = gridView.GridControl.PointToClient(Cursor.Position);
			GridHitInfo listHitInfo = gridView.CalcHitInfo(ptClient);
			if (listHitInfo == null )
      {
        return DataBinding.DoNothing;
      }
      // Only a row cell or the empty area below the rows is accepted; any other hit area, such as
      // a header, is ignored.
      if (!listHitInfo.InRowCell &&  listHitInfo.HitTest != GridHitTest.EmptyRow)
      {
        return DataBinding.DoNothing;
      }

      MappingRelationViewModel viewModel = gridView.GetRow(listHitInfo.RowHandle) as MappingRelationViewModel;
      GridColumn rootColumn = listHitInfo.Column;
      IDataObject dataObject = value as IDataObject;

      IList<MappingRelationViewModel> mappingRelationList;
      // Relation lists are tested first, so an internal drag of relations wins over any other
      // formats the data object also carries.
      if (dataObject.GetDataPresent(typeof(IList<MappingRelationViewModel>)))
      {
        mappingRelationList = dataObject.GetData(typeof(IList<MappingRelationViewModel>)) as IList<MappingRelationViewModel>;
        if (mappingRelationList == null)
        {
          return DataBinding.DoNothing;
        }
        return new object[] { mappingRelationList, viewModel };
      }
      string fileName = "";
      if (CanDropDataFile(dataObject, out fileName))
      {
        // The position stays in screen coordinates, unlike the client point used for hit testing.
        return new object[] { fileName, Cursor.Position  };
      }

      // A repeat call with the same data object skips extraction and returns the list built
      // earlier.
      if (mDragObject != dataObject)
      {
        mDragObject = dataObject;
        mSelectedSsiList.Clear();
        DataExchangeClient dataExchangeClient = null;
        if (dataObject != null)
        {
          int transferFormat = DragAndDrop.ExtractTransferFormat(dataObject);
          // Unsupported transfer formats leave the just-cleared list empty, so an empty list is
          // still returned with the row and column.
          if (DataExchangeClient.IsSupportedDropFormat(transferFormat))
          {
            dataExchangeClient  = new DataExchangeClient();
            DragAndDrop.Drop(dataObject, dataExchangeClient);
            foreach (SymbolSelectionItem symbolSelectionItem in dataExchangeClient.DroppedSymbols)
            {
              mSelectedSsiList.Add(symbolSelectionItem);
            }
          }
          
        }     
      }
      // The third element tells the receiver which column the symbols were dropped on.
      return new object[] { mSelectedSsiList, viewModel, rootColumn };
		}

    /// <summary>
    /// Returns true only when exactly one file is dropped and its extension equals .vmap ignoring
    /// case; for example, "a.VMAP" passes but two .vmap files fail.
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
    /// Only the source-to-target direction is supported.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new NotSupportedException();
    }

  }
}
