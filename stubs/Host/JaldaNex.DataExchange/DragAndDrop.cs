// Stand-in for the host's symbol drag and drop (namespace JaldaNex.DataExchange): a drag puts the symbol list into a
// data object (LastDragData, and DoDragDrop on the given source control); a drop hands the list's symbols to a client.
using System.Windows.Forms;

namespace JaldaNex.DataExchange
{
    /// <summary>
    /// Drags symbol lists between windows.
    /// </summary>
    public static class DragAndDrop
    {
        private const string cFormat = "JaldaNex.DataExchange.List";

        /// <summary>
        /// The data object of the last drag.
        /// </summary>
        public static DataObject LastDragData { get; private set; }

        public static DragResult DragDataList(IExchangeDataList list)
        {
            DataObject data = new DataObject();
            data.SetData(cFormat, list);
            LastDragData = data;
            return DragResult.NONE;
        }

        /// <summary>
        /// LIST for a symbol list, EMPTY for anything else.
        /// </summary>
        public static int ExtractTransferFormat(IDataObject data)
        {
            return data != null && data.GetDataPresent(cFormat) ? TransferFormat.LIST : TransferFormat.EMPTY;
        }

        public static void Drop(IDataObject data, IDataExchangeClient client)
        {
            ExchangeDataList list = data != null ? data.GetData(cFormat) as ExchangeDataList : null;
            client.DataProcessingStarting();
            if (list != null)
            {
                foreach (var entry in list.Entries)
                {
                    SymbolSelectionItem item = entry.Key;
                    if (item == null)
                    {
                        client.ProcessControlData(entry.Value);
                        continue;
                    }
                    // A frame client (packets from a trace) takes each symbol with its frame.
                    if (client is IFrameDataExchangeClient frameClient)
                        frameClient.ProcessSymbolicInfoWithFrameData(item, entry.Value as FrameData ?? new FrameData(), null, null, System.IntPtr.Zero);
                    else
                        client.ProcessSymbolicInfo(item, entry.Value, null, 0);
                }
            }
            client.DataProcessingEnded();
        }

        /// <summary>Starts a drag of a control's own data (no symbol).</summary>
        public static DragResult DragControlData(object controlData)
        {
            ExchangeDataList list = new ExchangeDataList();
            list.AddSymbolicData(null, controlData);
            return DragDataList(list);
        }
    }
}
