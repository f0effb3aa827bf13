// Host stand-in for part 018: a log file the host replays; like the host's, it reports the start of the measurement the
// file recorded (the start time in a binary log's header, the "date" line of an ASCII log) and the time stamp of its last
// event (the last object time in the header, the start plus the time of the last event line).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using JaldaNex.OfflineMode;

namespace HostStart.Offline018
{
    public class LogFileSource018 : OfflineSource018, ILogFileOfflineSource
    {
        public LogFileSource018(string fileName, string id)
            : base(fileName, id)
        {
            DateTime start;
            if (File.Exists(fileName) && TryReadMeasurementStart(fileName, out start))
            {
                MeasurementStart = start.Ticks;
                DateTime last;
                if (TryReadLastTimeStamp(fileName, start, out last))
                {
                    LastTimeStamp = last.Ticks;
                }
            }
        }

        /// <summary>
        /// Reads the measurement start of a binary log (the SYSTEMTIME after the sizes and counts of its "LOGG" header) or of
        /// an ASCII log (its "date" line, e.g. "date Wed Jul 26 09:41:18.151 am 2017").
        /// </summary>
        public static bool TryReadMeasurementStart(string fileName, out DateTime measurementStart)
        {
            measurementStart = DateTime.MinValue;
            using (var reader = new BinaryReader(File.OpenRead(fileName)))
            {
                if (reader.BaseStream.Length >= 56 && Encoding.ASCII.GetString(reader.ReadBytes(4)) == "LOGG")
                {
                    reader.BaseStream.Position = 40;
                    return TryReadSystemTime(reader, out measurementStart);
                }
            }

            foreach (string line in File.ReadLines(fileName).Take(10))
            {
                if (!line.StartsWith("date ", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                string text = line.Substring(5).Trim();
                string[] formats = { "ddd MMM d hh:mm:ss.fff tt yyyy", "ddd MMM d HH:mm:ss.fff yyyy", "ddd MMM d hh:mm:ss tt yyyy", "ddd MMM d HH:mm:ss yyyy" };
                return DateTime.TryParseExact(text, formats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out measurementStart);
            }

            return false;
        }

        /// <summary>
        /// Reads the time stamp of the last event of a binary log (the SYSTEMTIME after the measurement start in its header)
        /// or of an ASCII log (the measurement start plus the time of its last event line).
        /// </summary>
        public static bool TryReadLastTimeStamp(string fileName, DateTime measurementStart, out DateTime lastTimeStamp)
        {
            using (var reader = new BinaryReader(File.OpenRead(fileName)))
            {
                if (reader.BaseStream.Length >= 72 && Encoding.ASCII.GetString(reader.ReadBytes(4)) == "LOGG")
                {
                    reader.BaseStream.Position = 56;
                    return TryReadSystemTime(reader, out lastTimeStamp);
                }
            }

            long timestamp;
            bool found = TryReadLastEventTime(fileName, out timestamp);
            lastTimeStamp = measurementStart.AddTicks(timestamp / 100);
            return found;
        }

        /// <summary>
        /// Reads a SYSTEMTIME of a binary log's header; a zero or impossible one (as a cut or empty recording leaves it) is not
        /// known.
        /// </summary>
        private static bool TryReadSystemTime(BinaryReader reader, out DateTime time)
        {
            ushort[] parts = Enumerable.Range(0, 8).Select(index => reader.ReadUInt16()).ToArray();
            time = DateTime.MinValue;
            try
            {
                time = new DateTime(parts[0], parts[1], parts[3], parts[4], parts[5], parts[6], parts[7]);
                return true;
            }
            catch (ArgumentOutOfRangeException)
            {
                return false;
            }
        }

        /// <summary>
        /// The time stamp (seconds) at the start of the last event line of an ASCII log, in nanoseconds.
        /// </summary>
        public static bool TryReadLastEventTime(string fileName, out long timestamp)
        {
            timestamp = 0;
            foreach (string line in File.ReadLines(fileName).Reverse())
            {
                string first = line.Trim().Split(' ').FirstOrDefault();
                double seconds;
                if (double.TryParse(first, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                {
                    timestamp = (long)(seconds * 1e9);
                    return true;
                }
            }

            return false;
        }

        protected override OfflineSource018 CreateClone()
        {
            return new LogFileSource018(FileName, Id);
        }
    }
}
