/*
 * Exposes the model's timestamp settings through the public ITimestampSettings interface. Every
 * property reads from or writes to the wrapped model object, so there is no state of its own. The
 * only translation is the unit, which is mapped between the public TimeStampUnit and the model
 * SampleUnit enums by two mirror-image switches.
 */
namespace ZenraRo.XCPConfigurator.Public
{
    internal class VTimestampSettings : ITimestampSettings
    {
        /// <summary>
        /// Every property dereferences this object, so the constructor must receive a non-null
        /// model.
        /// </summary>
        private ZenraRo.XCPConfigurator.Model.VTimestampSettings mTimestampSettings;

        public VTimestampSettings(ZenraRo.XCPConfigurator.Model.VTimestampSettings settings)
        {
            mTimestampSettings = settings;
        }

        /// <summary>
        /// The mode, tick count and divide-operator flag are passed through unchanged in both
        /// directions.
        /// </summary>
        public TimestampMode TimeStampMode
        {
            get
            {
                return mTimestampSettings.TimeStampMode;
            }
            set
            {
                mTimestampSettings.TimeStampMode = value;
            }
        }

        public ushort TimeStampTicks
        {
            get
            {
                return mTimestampSettings.TimeStampTicks;
            }
            set
            {
                mTimestampSettings.TimeStampTicks = value;
            }
        }

        public bool TimeStampOperatorDiv
        {
            get
            {
                return mTimestampSettings.TimeStampOperatorDiv;
            }
            set
            {
                mTimestampSettings.TimeStampOperatorDiv = value;
            }
        }

        /// <summary>
        /// The unit is converted on each access, so it never exists as a separate copy. A round
        /// trip keeps the value: setting kTimeStampUnit10us stores kSampleUnit10us, which reads
        /// back as kTimeStampUnit10us.
        /// </summary>
        public TimeStampUnit TimeStampUnit
        {
            get
            {
                return ToTimeStampUnit(mTimestampSettings.TimeStampUnit);
            }
            set
            {
                mTimestampSettings.TimeStampUnit = ToSampleUnit(value);
            }
        }

        /// <summary>
        /// This and the three properties below are read-only here, so public callers cannot change
        /// support flags, the identifier or the size.
        /// </summary>
        public bool TimeStampSupported
        {
            get
            {
                return mTimestampSettings.TimeStampSupported;
            }
        }

        public bool PIDoffSupported
        {
            get
            {
                return mTimestampSettings.PIDoffSupported;
            }
        }

        public int Identifier
        {
            get
            {
                return mTimestampSettings.Identifier;
            }
        }

        public uint Size
        {
            get
            {
                return mTimestampSettings.Size;
            }
        }

        /// <summary>
        /// Maps each of the thirteen model units, from 1 ps up to 1 s, to the public unit of the
        /// same magnitude. For example, kSampleUnit100us becomes kTimeStampUnit100us. Any value
        /// without a case falls back to 1 ns.
        /// </summary>
        private TimeStampUnit ToTimeStampUnit(ZenraRo.XCPConfigurator.Model.VTimestampSettings.SampleUnit unit)
        {
            switch (unit)
            {
                case Model.VTimestampSettings.SampleUnit.kSampleUnit1ps:   return TimeStampUnit.kTimeStampUnit1ps;
                case Model.VTimestampSettings.SampleUnit.kSampleUnit10ps:  return TimeStampUnit.kTimeStampUnit10ps;
                case Model.VTimestampSettings.SampleUnit.kSampleUnit100ps: return TimeStampUnit.kTimeStampUnit100ps;
                case Model.VTimestampSettings.SampleUnit.kSampleUnit1ns:   return TimeStampUnit.kTimeStampUnit1ns;
                case Model.VTimestampSettings.SampleUnit.kSampleUnit10ns:  return TimeStampUnit.kTimeStampUnit10ns;
                case Model.VTimestampSettings.SampleUnit.kSampleUnit100ns: return TimeStampUnit.kTimeStampUnit100ns;
                case Model.VTimestampSettings.SampleUnit.kSampleUnit1us:   return TimeStampUnit.kTimeStampUnit1us;
                case Model.VTimestampSettings.SampleUnit.kSampleUnit10us:  return TimeStampUnit.kTimeStampUnit10us;
                case Model.VTimestampSettings.SampleUnit.kSampleUnit100us: return TimeStampUnit.kTimeStampUnit100us;
                case Model.VTimestampSettings.SampleUnit.kSampleUnit1ms:   return TimeStampUnit.kTimeStampUnit1ms;
                case Model.VTimestampSettings.SampleUnit.kSampleUnit10ms:  return TimeStampUnit.kTimeStampUnit10ms;
                case Model.VTimestampSettings.SampleUnit.kSampleUnit100ms: return TimeStampUnit.kTimeStampUnit100ms;
                case Model.VTimestampSettings.SampleUnit.kSampleUnit1s:    return TimeStampUnit.kTimeStampUnit1s;
                default:                                                   return TimeStampUnit.kTimeStampUnit1ns;   // should not happen
            }
        }

        /// <summary>
        /// The exact inverse of ToTimeStampUnit, with the same 1 ns fallback. A unit added to one
        /// enum needs a case in both switches, or it silently maps to 1 ns.
        /// </summary>
        private ZenraRo.XCPConfigurator.Model.VTimestampSettings.SampleUnit ToSampleUnit(TimeStampUnit unit)
        {
            switch (unit)
            {
                case TimeStampUnit.kTimeStampUnit1ps:   return Model.VTimestampSettings.SampleUnit.kSampleUnit1ps;
                case TimeStampUnit.kTimeStampUnit10ps:  return Model.VTimestampSettings.SampleUnit.kSampleUnit10ps;
                case TimeStampUnit.kTimeStampUnit100ps: return Model.VTimestampSettings.SampleUnit.kSampleUnit100ps;
                case TimeStampUnit.kTimeStampUnit1ns:   return Model.VTimestampSettings.SampleUnit.kSampleUnit1ns;
                case TimeStampUnit.kTimeStampUnit10ns:  return Model.VTimestampSettings.SampleUnit.kSampleUnit10ns;
                case TimeStampUnit.kTimeStampUnit100ns: return Model.VTimestampSettings.SampleUnit.kSampleUnit100ns;
                case TimeStampUnit.kTimeStampUnit1us:   return Model.VTimestampSettings.SampleUnit.kSampleUnit1us;
                case TimeStampUnit.kTimeStampUnit10us:  return Model.VTimestampSettings.SampleUnit.kSampleUnit10us;
                case TimeStampUnit.kTimeStampUnit100us: return Model.VTimestampSettings.SampleUnit.kSampleUnit100us;
                case TimeStampUnit.kTimeStampUnit1ms:   return Model.VTimestampSettings.SampleUnit.kSampleUnit1ms;
                case TimeStampUnit.kTimeStampUnit10ms:  return Model.VTimestampSettings.SampleUnit.kSampleUnit10ms;
                case TimeStampUnit.kTimeStampUnit100ms: return Model.VTimestampSettings.SampleUnit.kSampleUnit100ms;
                case TimeStampUnit.kTimeStampUnit1s:    return Model.VTimestampSettings.SampleUnit.kSampleUnit1s;
                default:                                return Model.VTimestampSettings.SampleUnit.kSampleUnit1ns;   // should not happen
            }
        }
    }
}
