
namespace JaldaNex.OfflineMode.GUI.Services.Data
{
    /// <summary>
    /// The statistics of a binary log file (the header of the file).
    /// </summary>
    internal class BinLogSimpleMetadata
    {
        public uint mStatisticsSize;
        public CreatorApplicationId mApplicationID;
        public byte mApplicationMajor;
        public byte mApplicationMinor;
        public byte mApplicationBuild;
        public ulong mFileSize;
        public ulong mUncompressedFileSize;
        public uint mObjectCount;
        public uint mObjectsRead;
        public BinLogSystemTime mMeasurementStartTime;
        public BinLogSystemTime mLastObjectTime;
    }
}
