/*
 * Captures the settings of each signal in a frame and carries them through .NET ISerializable
 * persistence: the raw and physical step sizes, the last raw value and, when the signal has one,
 * its value generator with its state, auto-start flag and type.
 * CreateSignalSettingsPersistorsForFrame builds one instance per frame signal. After reading back,
 * RestoreSignalSettingsToFrame matches each instance to a frame signal by name and writes the
 * settings onto it. The deserialization constructor reads only the keys that the stored version
 * contains, so older data leaves newer fields at their defaults. GetObjectData may write a null
 * generator when the streaming context carries an older version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using JaldaNex.A429.IG.Controller;
using JaldaNex.A429.IG.Model.FrameModel;
using JaldaNex.A429.IG.Model.SignalModel;
using JaldaNex.A429.IG.Properties;
using JaldaNex.Serialization;
using JaldaNex.SignalGenerators;

namespace JaldaNex.A429.IG.Model.Persistence
{
    // Changelog
    // 
    // 1.0.1     store value generator
    // 1.0.2     store value generator state
    // 1.0.3     store automatic signal generator start property
    // 1.0.4     store last raw signal value
    // 1.0.5     store configured generator type

    [Versionable(1, 0, 5)]
    [Serializable]
    internal class SignalSettingsPersistor : ISerializable
    {
        #region Private members

        /// <summary>
        /// Keys under which each value is stored in the SerializationInfo; reading uses the same
        /// keys, and a key missing from the data makes the typed Get calls throw, so renaming one
        /// makes previously stored data unreadable.
        /// </summary>
        private static class PersistenceNames
        {
            internal static readonly string RawStepSize = "RawStep";
            internal static readonly string PhysicalStepSize = "PhysicalStep";
            internal static readonly string SignalName = "SignalName";
            internal static readonly string ValueGenerator = "ValueGenerator";
            internal static readonly string ValueGeneratorState = "ValueGeneratorState";
            internal static readonly string StartGeneratorAtMeasurementStart = "StartGeneratorAtMeasurementStart";
            internal static readonly string LastRawValue = "LastRawValue";
            internal static readonly string ConfiguredGeneratorType = "ConfiguredGeneratorType";
        }

        private string mRawStepSize;
        private string mPhysicalStepSize;
        /// <summary>
        /// Empty means no generator; the restore step skips loading whenever this is null or empty.
        /// </summary>
        private string mValueGenerator = string.Empty;
        private GeneratorStatus mValueGeneratorState = GeneratorStatus.Pause;
        private bool mStartGeneratorAtMeasurementStart = false;
        /// <summary>
        /// Stays null when read from data older than 1.0.4, and that null is still passed to
        /// SetLastRawValue on restore.
        /// </summary>
        private string mLastRawValue;
        private GeneratorType mConfiguredGeneratorType = GeneratorType.NoGenerator;

        /// <summary>
        /// Every defined member of GeneratorType; the deserialization constructor uses it to detect
        /// a stored integer that names no defined member.
        /// </summary>
        private List<GeneratorType> mAllowedGeneratorTypes = Enum.GetValues(typeof(GeneratorType)).Cast<GeneratorType>().ToList();

        #endregion

        #region Internal members

        internal string SignalName { get; private set; }

        /// <summary>
        /// Takes a snapshot of the signal's current settings as strings, enum values and a flag, so
        /// later changes to the signal do not reach this instance.
        /// </summary>
        internal SignalSettingsPersistor(FrameSignalBase signal, INativeSignalGeneratorAccess signalGeneratorAccess)
        {
            if (signal == null)
            {
                throw new System.ArgumentNullException();
            }

            SignalName = signal.Name;
            mRawStepSize = signal.GetRawStepSizeAsString();
            mPhysicalStepSize = signal.GetPhysicalStepSizeAsString();
            mLastRawValue = signal.GetLastRawValue();

            // Without a generator the generator fields keep their defaults (empty, Pause, false,
            // NoGenerator) and signalGeneratorAccess is not used at all.
            if (signal.ValueGenerator != null)
            {
                mConfiguredGeneratorType = signal.ValueGenerator.Type;
                // serialize generator
                mValueGenerator = signalGeneratorAccess.SerializeForAnlyzPart(signal.ValueGenerator);
                mValueGeneratorState = signal.ValueGenerator.State;
                mStartGeneratorAtMeasurementStart = signal.ValueGenerator.AutomaticStart;
            }
        }

        /// <summary>
        /// Yields one persistor per signal, in the order GetAllFrameSignals returns them.
        /// </summary>
        internal static List<SignalSettingsPersistor> CreateSignalSettingsPersistorsForFrame(ARINC429Word frame, INativeSignalGeneratorAccess signalGeneratorAccess)
        {
            List<SignalSettingsPersistor> allSettings = new List<SignalSettingsPersistor>();

            // iterate over all frame signals and take their settings
            foreach (FrameSignalBase frameSignal in frame.GetAllFrameSignals())
            {
                allSettings.Add(new SignalSettingsPersistor(frameSignal, signalGeneratorAccess));
            }

            return allSettings;
        }

        /// <summary>
        /// Pairs each stored setting with the frame signal of the same name; stored names missing
        /// from the frame are skipped, and frame signals without a stored entry keep their current
        /// values.
        /// </summary>
        internal static void RestoreSignalSettingsToFrame(List<SignalSettingsPersistor> signalSettings, ARINC429Word frame, INativeSignalGeneratorAccess signalGeneratorAccess)
        {
            foreach (SignalSettingsPersistor singleSignalSetting in signalSettings)
            {
                // and try to add all stored signal values to the frame
                FrameSignalBase frameSignal = frame.GetFrameSignal(singleSignalSetting.SignalName);
                if (frameSignal != null)
                {
                    singleSignalSetting.RestoreSignalSettingsAndGeneratorTo(frameSignal, signalGeneratorAccess);
                }
            }
        }

        internal void RestoreSignalSettingsAndGeneratorTo(FrameSignalBase signal, INativeSignalGeneratorAccess signalGeneratorAccess)
        {
            // Does nothing for a null signal or one whose name differs from the stored name. The
            // raw step size is applied with the signal's current hexadecimal flag, so the signal's
            // number format must already be in place.
            if (signal is null == false && signal.Name == SignalName)
            {
                // first restore the step settings
                signal.SetRawStepSize(mRawStepSize, signal.UseHexadecimalNumberFormat);
                signal.SetPhysicalStepSize(mPhysicalStepSize);

                // then restore the serialized signal generator
                if (!string.IsNullOrEmpty(mValueGenerator))
                {
                    // A null result means the stored generator could not be loaded; the signal
                    // then keeps whatever generator it already had, and the stored state and
                    // auto-start flag are dropped.
                    SignalGeneratorWrapper generator = signalGeneratorAccess.LoadGeneratorIntoAnlyzPart(mValueGenerator);
                    if (generator != null)
                    {
                        // only restore the generator if loading it was successful (no invalid wrapedd 
                        // generator in the signal)
                        signal.ValueGenerator = generator;
                        // State and auto-start are set after the assignment because they must land
                        // on the newly loaded generator, not on the one it replaces.
                        signal.ValueGenerator.State = mValueGeneratorState;
                        signal.ValueGenerator.AutomaticStart = mStartGeneratorAtMeasurementStart;
                    }
                }

                // restore last measured raw value
                signal.SetLastRawValue(mLastRawValue);
            }
        }

        #endregion

        #region ISerializable implementation

        public SignalSettingsPersistor(SerializationInfo info, StreamingContext context)
        {
            // The version the data was written with, stored under its own key; it decides which of
            // the later keys exist.
            SerializationVersion currentVersion = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

            this.mRawStepSize = info.GetString(PersistenceNames.RawStepSize);
            this.mPhysicalStepSize = info.GetString(PersistenceNames.PhysicalStepSize);
            this.SignalName = info.GetString(PersistenceNames.SignalName);

            // Each nested check adds the fields of one changelog step, so reading stops at the
            // first version the data does not reach. Example: data written as 1.0.3 yields
            // generator, state and auto-start, while the last raw value stays null and the
            // configured type stays NoGenerator.
            if (currentVersion.IsGreaterOrEqualTo(1, 0, 1))
            {
                this.mValueGenerator = info.GetString(PersistenceNames.ValueGenerator);

                if (currentVersion.IsGreaterOrEqualTo(1, 0, 2))
                {
                    this.mValueGeneratorState = (GeneratorStatus)info.GetInt32(PersistenceNames.ValueGeneratorState);

                    if (currentVersion.IsGreaterOrEqualTo(1, 0, 3))
                    {
                        this.mStartGeneratorAtMeasurementStart = info.GetBoolean(PersistenceNames.StartGeneratorAtMeasurementStart);

                        if (currentVersion.IsGreaterOrEqualTo(1, 0, 4))
                        {
                            this.mLastRawValue = info.GetString(PersistenceNames.LastRawValue);

                            if (currentVersion.IsGreaterOrEqualTo(1, 0, 5))
                            {
                                this.mConfiguredGeneratorType = (GeneratorType)info.GetInt32(PersistenceNames.ConfiguredGeneratorType);

                                // A stored integer that names no member of GeneratorType discards
                                // all generator settings, so no undefined type or its generator
                                // text reaches the signal.
                                if (!mAllowedGeneratorTypes.Contains(this.mConfiguredGeneratorType))
                                {
                                    // Null makes the restore step skip the generator, since it
                                    // tests with IsNullOrEmpty.
                                    mValueGenerator = null;
                                    mConfiguredGeneratorType = GeneratorType.NoGenerator;
                                    mValueGeneratorState = GeneratorStatus.Pause;
                                    mStartGeneratorAtMeasurementStart = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(PersistenceNames.RawStepSize, mRawStepSize);
            info.AddValue(PersistenceNames.PhysicalStepSize, mPhysicalStepSize);
            info.AddValue(PersistenceNames.SignalName, SignalName);

            // if serialized for anlyz-part - this is only valid during the current CANoe session, which is the regular case
            // serialized for ConfigPart (anlyz-part writes pipeline modify token), which is reread in the next CANoe session
            if (context.Context == null || ((SerializationVersion)context.Context).IsGreaterOrEqualTo(4, 11, 0) == true)
            {
                // write the generator (empty if signal has no generator)
                info.AddValue(PersistenceNames.ValueGenerator, this.mValueGenerator);
            }
            else
            {
                // let's have a look if we aren't able to write that external GUIDl
                if (this.mConfiguredGeneratorType >= GeneratorType.ExternalSineGenerator)
                {
                    // Reached only when the context carries a version below 4.11.0: generator
                    // types at or after ExternalSineGenerator in enum order are written as null,
                    // so such a generator is lost for that context.
                    info.AddValue(PersistenceNames.ValueGenerator, (string)null);
                }
                else
                {
                    // Generator types below ExternalSineGenerator are written unchanged even for
                    // an older context.
                    info.AddValue(PersistenceNames.ValueGenerator, this.mValueGenerator);
                }
            }
            
            // These keys are written on every path, so data at 1.0.5 always holds all of them for
            // the reading constructor.
            info.AddValue(PersistenceNames.ValueGeneratorState, (int)mValueGeneratorState);
            info.AddValue(PersistenceNames.StartGeneratorAtMeasurementStart, mStartGeneratorAtMeasurementStart);
            info.AddValue(PersistenceNames.LastRawValue, mLastRawValue);
            // Added as the enum value itself and read back with GetInt32.
            info.AddValue(PersistenceNames.ConfiguredGeneratorType, mConfiguredGeneratorType);
        }

        #endregion

    }
}
