/*
 * Pairs offline source metadata with a flag marking it invalid; both values are fixed at
 * construction because the setters are private.
 */
using System.Linq.Expressions;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Metadata.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Metadata
{
    class DataReport: IDataReport<IOfflineSourceMetadata>
    {
        public DataReport(bool isInvalid, IOfflineSourceMetadata metadata)
        {
            IsInvalid = isInvalid;
            Data = metadata;
        }
        public bool IsInvalid { get; private set; }
        public IOfflineSourceMetadata Data { get; private set; }
    }
}
