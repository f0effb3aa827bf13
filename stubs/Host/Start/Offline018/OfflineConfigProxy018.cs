// Host stand-in for part 018: the host's side of the offline mode configuration. It keeps the settings the host stores
// itself ("legacy data": time range, channel mappings, break settings) and writes and reads them with the
// configuration file, lists the sources of a folder, reads
// the start of ASCII logs (their "date" line) and the last time stamp, gives the configured channels and the break
// condition tree, which it saves and loads with the settings and restores on a discard; its condition editor adds one
// condition a call (the host's editor window is not here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using JaldaNex;
using JaldaNex.OfflineMode;
using JaldaNex.OfflineMode.GUI;
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;

namespace HostStart.Offline018
{
    public class OfflineConfigProxy018 : IOfflineConfigProxy
    {
        public OfflineConfigProxy018(FileSourceHandler018 fileHandler, ImageSequenceHandler018 imageHandler)
        {
            mFileHandler = fileHandler;
            mImageHandler = imageHandler;
            mConditions = new BreakCondition018("Break conditions", BreakConditionType.Group, null);
            new BreakCondition018("Signal Speed > 100", BreakConditionType.Condition, mConditions);
            mCommittedConditions = SaveConditions(mConditions);
        }

        public int WriteCount { get; private set; }

        public int DiscardCount { get; private set; }

        public IBreakCondition GetBreakConditions()
        {
            return mConditions;
        }

        public bool LetUserEditBreakConditions()
        {
            new BreakCondition018("Condition " + (mConditions.Children.Count + 1), BreakConditionType.Condition, mConditions);
            return true;
        }

        /// <summary>
        /// The replayable files of the folder (one source each) and, for a folder holding images, one image sequence.
        /// </summary>
        public IEnumerable<IOfflineSource> GetOfflineSourcesFromFolder(string directory)
        {
            var sources = new List<IOfflineSource>();
            foreach (string file in Directory.GetFiles(directory).OrderBy(name => name, StringComparer.OrdinalIgnoreCase))
            {
                IOfflineSource source = mFileHandler.CreateOfflineSource(file, null);
                if (source != null)
                {
                    sources.Add(source);
                }
            }

            string[] images = Directory.GetFiles(directory, "*.png");
            if (images.Length > 0)
            {
                sources.Add(mImageHandler.CreateOfflineSource(directory, "*.png", null));
            }

            return sources;
        }

        public void WriteDataModelToLegacyData(IOfflineConfigDataModel dataModel)
        {
            WriteCount++;
            mTimeRangeMode = dataModel.TimeRangeMode;
            mStart = dataModel.TimeRange.Start != null ? dataModel.TimeRange.Start.DeepClone() : null;
            mEnd = dataModel.TimeRange.End != null ? dataModel.TimeRange.End.DeepClone() : null;
            mMappings = dataModel.ChannelMappings.Select(mapping => mapping.DeepClone()).ToList();
            mBreakOnCondition = dataModel.BreakOnCondition;
            mBreakpointOffset = dataModel.BreakpointOffset;
            mBreakpointOffsetMode = dataModel.BreakpointOffsetMode;
            mSkipTimeUpToFirstEvent = dataModel.RootGroup.SkipTimeUpToFirstEvent;
            mCommittedConditions = SaveConditions(mConditions);
        }

        public IOfflineConfigDataModel ReadDataModelFromLegacyData(IOfflineConfigDataModel dataModel)
        {
            dataModel.TimeRangeMode = mTimeRangeMode;
            dataModel.TimeRange.Start = mStart != null ? mStart.DeepClone() : null;
            dataModel.TimeRange.End = mEnd != null ? mEnd.DeepClone() : null;
            dataModel.ChannelMappings.Clear();
            foreach (IChannelMapping mapping in mMappings)
            {
                dataModel.ChannelMappings.Add(mapping.DeepClone());
            }
            dataModel.BreakOnCondition = mBreakOnCondition;
            dataModel.BreakpointOffset = mBreakpointOffset;
            dataModel.BreakpointOffsetMode = mBreakpointOffsetMode;
            dataModel.RootGroup.SkipTimeUpToFirstEvent = mSkipTimeUpToFirstEvent;
            return dataModel;
        }

        /// <summary>
        /// Writes the host's settings into the configuration file (ahead of the component).
        /// </summary>
        public void Save(Stream stream)
        {
            using (var writer = new BinaryWriter(stream, Encoding.UTF8, true))
            {
                writer.Write((int)mTimeRangeMode);
                foreach (ITimeObject time in new[] { mStart, mEnd })
                {
                    writer.Write(time != null);
                    writer.Write(time != null ? time.Time : 0L);
                    writer.Write(time != null ? (int)time.Mode : 0);
                }
                writer.Write(mMappings.Count);
                foreach (IChannelMapping mapping in mMappings)
                {
                    writer.Write((int)mapping.BusType);
                    writer.Write(mapping.SourceChannel);
                    writer.Write(mapping.DestinationChannel);
                }
                writer.Write(mBreakOnCondition);
                writer.Write(mBreakpointOffset.Ticks);
                writer.Write((int)mBreakpointOffsetMode);
                writer.Write(mSkipTimeUpToFirstEvent);
                byte[] conditions = SaveConditions(mConditions);
                writer.Write(conditions.Length);
                writer.Write(conditions);
            }
        }

        /// <summary>
        /// Reads the host's settings back from the configuration file, before the component is loaded.
        /// </summary>
        public void Load(Stream stream)
        {
            using (var reader = new BinaryReader(stream, Encoding.UTF8, true))
            {
                mTimeRangeMode = (TimeRangeMode)reader.ReadInt32();
                ITimeObject[] times = new ITimeObject[2];
                for (int i = 0; i < times.Length; i++)
                {
                    bool set = reader.ReadBoolean();
                    long time = reader.ReadInt64();
                    var mode = (TimeMode)reader.ReadInt32();
                    times[i] = set ? new TimeObject(time, mode) : null;
                }
                mStart = times[0];
                mEnd = times[1];
                mMappings = new List<IChannelMapping>();
                for (int count = reader.ReadInt32(); count > 0; count--)
                {
                    mMappings.Add(new ChannelMapping018((BusType)reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32()));
                }
                mBreakOnCondition = reader.ReadBoolean();
                mBreakpointOffset = TimeSpan.FromTicks(reader.ReadInt64());
                mBreakpointOffsetMode = (BreakpointHandlingMode)reader.ReadInt32();
                mSkipTimeUpToFirstEvent = reader.ReadBoolean();
                mCommittedConditions = reader.ReadBytes(reader.ReadInt32());
            }
            DiscardConditionChanges();
        }

        public Dictionary<BusType, int> GetConfiguredChannels()
        {
            return new Dictionary<BusType, int> { { BusType.CAN, 2 }, { BusType.LIN, 1 } };
        }

        public void DiscardConfigurationChanges()
        {
            DiscardCount++;
            DiscardConditionChanges();
        }

        /// <summary>
        /// Reads the "date" line of the header of an ASCII log (e.g. "date Wed Jul 26 09:41:18.151 am 2017").
        /// </summary>
        public bool TryGetAsciiLogFileMeasurementStart(string fileName, out DateTime measurementStart)
        {
            return LogFileSource018.TryReadMeasurementStart(fileName, out measurementStart);
        }

        /// <summary>
        /// The time stamp (seconds) at the start of the last event line, in nanoseconds.
        /// </summary>
        public bool GetLastTimestamp(string fileName, out long timestamp)
        {
            return LogFileSource018.TryReadLastEventTime(fileName, out timestamp);
        }

        public bool CancelGetLastTimestamp()
        {
            return true;
        }

        /// <summary>
        /// The write times of the first and the last image of the sequence.
        /// </summary>
        public Tuple<DateTime?, DateTime?> GetImageSequenceStartEnd(string directoryName, string pattern)
        {
            List<DateTime> times = Directory.Exists(directoryName)
                ? Directory.GetFiles(directoryName, pattern).Select(File.GetLastWriteTime).OrderBy(time => time).ToList()
                : new List<DateTime>();
            return times.Count == 0 ? Tuple.Create<DateTime?, DateTime?>(null, null) : Tuple.Create<DateTime?, DateTime?>(times.First(), times.Last());
        }

        public Dictionary<string, string> GetBinLogExternalProviders()
        {
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// The condition tree goes back to the one last written with the settings (the one the dialog opened with).
        /// </summary>
        private void DiscardConditionChanges()
        {
            using (var reader = new BinaryReader(new MemoryStream(mCommittedConditions), Encoding.UTF8))
            {
                mConditions = ReadCondition(reader, null);
            }
        }

        /// <summary>
        /// The condition tree as bytes: each node's name, type, enabled flag and children.
        /// </summary>
        private static byte[] SaveConditions(IBreakCondition conditions)
        {
            var stream = new MemoryStream();
            using (var writer = new BinaryWriter(stream, Encoding.UTF8))
            {
                WriteCondition(writer, conditions);
            }
            return stream.ToArray();
        }

        private static void WriteCondition(BinaryWriter writer, IBreakCondition condition)
        {
            writer.Write(condition.Name);
            writer.Write((int)condition.Type);
            writer.Write(condition.IsEnabled);
            writer.Write(condition.Children.Count);
            foreach (IBreakCondition child in condition.Children)
            {
                WriteCondition(writer, child);
            }
        }

        private static BreakCondition018 ReadCondition(BinaryReader reader, BreakCondition018 parent)
        {
            var condition = new BreakCondition018(reader.ReadString(), (BreakConditionType)reader.ReadInt32(), parent) { IsEnabled = reader.ReadBoolean() };
            for (int count = reader.ReadInt32(); count > 0; count--)
            {
                ReadCondition(reader, condition);
            }
            return condition;
        }

        private readonly FileSourceHandler018 mFileHandler;
        private readonly ImageSequenceHandler018 mImageHandler;
        private BreakCondition018 mConditions;
        private byte[] mCommittedConditions;
        private TimeRangeMode mTimeRangeMode;
        private ITimeObject mStart;
        private ITimeObject mEnd;
        private List<IChannelMapping> mMappings = new List<IChannelMapping>();
        private bool mBreakOnCondition;
        private TimeSpan mBreakpointOffset;
        private BreakpointHandlingMode mBreakpointOffsetMode;
        private bool mSkipTimeUpToFirstEvent;
    }
}
