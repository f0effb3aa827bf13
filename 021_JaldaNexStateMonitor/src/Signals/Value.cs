using System;

using JaldaNex.StateMonitorServices;

namespace JaldaNex.StateMonitor.Signals
{
    /// <summary>
    /// A value of a monitored item: physical and raw part, and which of them are valid.
    /// </summary>
    [Serializable]
    public class Value
    {
        /// <summary>
        /// The parts of a value that are valid.
        /// </summary>
        [Flags]
        public enum ValueFieldOptions
        {
            eOptionNone = 0,
            eOptionPhys = 1,
            eOptionRaw = 2
        }

        private double mPhys;
        private double mRaw;
        private ValueFieldOptions mOptions;

        /// <summary>
        /// An empty (not initialized) value.
        /// </summary>
        public Value()
        {
            mOptions = ValueFieldOptions.eOptionNone;
        }

        /// <summary>
        /// A value from a sampling of the data buffer.
        /// </summary>
        public Value(SamplingValue sample)
            : this(sample.PhysValue, sample.RawValue)
        {
        }

        /// <summary>
        /// A value with physical and raw part.
        /// </summary>
        public Value(double phys, double raw)
        {
            mPhys = phys;
            mRaw = raw;
            mOptions = ValueFieldOptions.eOptionPhys | ValueFieldOptions.eOptionRaw;
        }

        public double Phys { get { return mPhys; } }

        public double Raw { get { return mRaw; } }

        public ValueFieldOptions Options { get { return mOptions; } }
    }
}
