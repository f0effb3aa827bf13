// Stand-in for the host's symbol clipboard (namespace JaldaNex.DataExchange): the list copied last is pasted to a client;
// a control's own data is kept serialized and deserialized on each paste.
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using JaldaNex.Serialization;

namespace JaldaNex.DataExchange
{
    public static class Clipboard
    {
        private const string cControlData = "JaldaNex.DataExchange.ControlData";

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
            byte[] controlData = Data != null ? Data.GetData(cControlData) as byte[] : null;
            if (controlData != null)
            {
                client.DataProcessingStarting();
                client.ProcessControlData(new BinaryFormatter().Deserialize(new MemoryStream(controlData)));
                client.DataProcessingEnded();
                return;
            }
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

        /// <summary>Copies a control's own data (no symbol) to the clipboard, serialized, so each paste gets its own objects.</summary>
        public static void CopyControlData(object controlData)
        {
            CopyDataList(new ExchangeDataList());
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter(new VersionSurrogate(), new StreamingContext(StreamingContextStates.Clone)).Serialize(stream, controlData);
                Data.SetData(cControlData, stream.ToArray());
            }
        }
    }
}
