// Host stand-in: the values the host's measurement takes from the buses, read from a text file of `time symbol value`
// lines (time in s, symbol the full name of a configured object: `Namespace::Variable`, `database::frame::signal`);
// while the measurement runs, each value is recorded in the state monitor buffer once its time has come.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using JaldaNex;
using JaldaNex.StateMonitorServices;

namespace HostStart.StateMonitor021
{
    /// <summary>
    /// Plays the values of a file into the buffer during the measurement, for the configured objects of their names.
    /// </summary>
    public class HostMeasurementValues : IDisposable
    {
        private readonly List<Tuple<long, string, double>> mValues;
        private readonly HostStateMonitorBuffer mBuffer;
        private readonly System.Windows.Forms.Timer mTimer = new System.Windows.Forms.Timer { Interval = 10 };
        private readonly Stopwatch mClock = new Stopwatch();
        private int mNext;

        public HostMeasurementValues(string path, HostStateMonitorBuffer buffer)
        {
            mBuffer = buffer;
            mValues = (path != null ? File.ReadAllLines(path) : new string[0])
                .Select(line => line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
                .Where(fields => fields.Length == 3)
                .Select(fields => Tuple.Create((long)(double.Parse(fields[0], CultureInfo.InvariantCulture) * 1e9), fields[1], double.Parse(fields[2], CultureInfo.InvariantCulture)))
                .OrderBy(v => v.Item1)
                .ToList();
            mTimer.Tick += delegate { RecordDueValues(); };
        }

        /// <summary>
        /// The measurement starts at time 0 with an empty buffer.
        /// </summary>
        public void Start()
        {
            mBuffer.Clear();
            mNext = 0;
            mClock.Restart();
            mTimer.Start();
        }

        public void Stop()
        {
            RecordDueValues();
            mTimer.Stop();
            mClock.Stop();
        }

        private void RecordDueValues()
        {
            long now = mClock.Elapsed.Ticks * 100;
            for (; mNext < mValues.Count && mValues[mNext].Item1 <= now; mNext++)
            {
                Tuple<long, string, double> value = mValues[mNext];
                foreach (IConfiguredValueObject configuredObject in mBuffer.ConfiguredObjects.OfType<IConfiguredValueObject>().ToList())
                {
                    if (configuredObject.GetNameForDisplay(IConfiguredValueObject.NameDisplay.PhysComplete) == value.Item2)
                        mBuffer.Record(configuredObject, new SamplingValue(value.Item1, (long)value.Item3, value.Item3, SamplingValue.ValueOptions.FlagNone));
                }
            }
            mBuffer.CurrentTime = Math.Max(mBuffer.CurrentTime, now);
        }

        public void Dispose()
        {
            mTimer.Dispose();
        }
    }
}
