// Stand-in for the host's symbol clipboard (namespace JaldaNex.DataExchange): the list copied last is pasted to a client.
namespace JaldaNex.DataExchange
{
    public static class Clipboard
    {
        /// <summary>
        /// The data the host copied last.
        /// </summary>
        public static System.Windows.Forms.IDataObject Data { get; set; }

        public static int ExtractTransferFormat()
        {
            return DragAndDrop.ExtractTransferFormat(Data);
        }

        public static void Paste(IDataExchangeClient client)
        {
            DragAndDrop.Drop(Data, client);
        }

        public static void CopySymbolicData(SymbolSelectionItem symbolicData, object controlData, string text)
        {
            ExchangeDataList list = new ExchangeDataList();
            list.AddSymbolicData(symbolicData, controlData);
            CopyDataList(list);
        }

        public static void CopyDataList(IExchangeDataList dataList)
        {
            DragAndDrop.DragDataList(dataList);
            Data = DragAndDrop.LastDragData;
        }

        /// <summary>Copies a control's own data (no symbol) to the clipboard.</summary>
        public static void CopyControlData(object controlData)
        {
            ExchangeDataList list = new ExchangeDataList();
            list.AddSymbolicData(null, controlData);
            CopyDataList(list);
        }
    }
}
