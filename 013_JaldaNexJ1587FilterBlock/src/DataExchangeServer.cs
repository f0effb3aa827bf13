/*
 * Starts a drag-and-drop of symbolic data taken from a list of configured filter rows. It also
 * exposes a flag that reads true while that drag is running.
 */
using System.Collections.Generic;

using JaldaNex;

namespace JaldaNex.J1587.FilterBlock
{
    static class DataExchangeServer
    {
        /// <summary>
        /// Set just before the DragDataList call and cleared right after it, so it can be true only
        /// while DragFrameData is running.
        /// </summary>
        private static bool mDragInProgress = false;

        internal static bool DragInProgress
        {
            get { return mDragInProgress; }
        }

        internal static void DragFrameData(List<IConfiguredFilter> dataRows, FilterBlockComponent component)
        {
            // A null or empty selection returns at once, so no exchange list is built and no drag
            // starts.
            if (dataRows == null || dataRows.Count == 0)
                return;
            
            List<SymbolSelectionItem> symItemList = new List<SymbolSelectionItem>();

            foreach (var dataRow in dataRows)
            {
                // Rows that are not parameter filters give null from the "as" cast and are
                // skipped.
                var Filter = dataRow as IConfiguredParameterFilter;
                if (Filter != null)
                {
                    var configParam = Filter.ConfigEvent as IConfiguredJ1587Parameter;
               }
            }

            // A data list is created and a drag started only when at least one symbol item was
            // collected.
            if (symItemList.Count > 0)
            {
                var dataList = DataExchange.DataExchangeFactory.CreateExchangeDataList();
                foreach (var item in symItemList)
                {
                    dataList.AddSymbolicData(item, null);
                }
                mDragInProgress = true;
                DataExchange.DragAndDrop.DragDataList(dataList);
                mDragInProgress = false;
            }
        }
    }
}
