/*
 * Holds the settings that decide when a frame is sent: an active flag, a manual or periodic
 * trigger type, an optional key code and a period in milliseconds. Each stored setting is read and
 * written through the base property list, while HasTriggerKey and KeyString are derived from
 * KeyCode and excluded from serialization. The parameterless constructor sets defaults for new
 * triggers, and the serialization constructor leaves restoring values to the base class.
 */
using System;
using System.Runtime.Serialization;
using JaldaNex.BasicTypes;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Properties;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Containers;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Helper;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;
using JaldaNex.Miscellaneous.InteractiveGenerator;
using JaldaNex.Serialization;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network
{
    /// <summary>
    /// Serializable data model for a frame trigger.
    /// </summary>
    [Versionable(1, 0, 0)]
    [Serializable]
    internal class FrameTriggerDataModel : SerializablePropertyList, IFrameTrigger, IActivatable
    {
        #region Implementation of IActivateable

        /// <inheritdoc/>
        public bool Active
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        #endregion


        #region Implementation of IFrameTrigger

        /// <inheritdoc/>
        public FrameTriggerType TriggerType
        {
            get => GetPropertyValue<FrameTriggerType>();
            set => SetPropertyValue(value);
        }


        /// <inheritdoc/>
        public uint KeyCode
        {
            get => GetPropertyValue<uint>();
            set => SetPropertyValue(value);
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public bool HasTriggerKey => KeyCode != 0;

        /// <inheritdoc/>
        [IgnoreDataMember]
        public string KeyString => TriggerKeyHelper.ConvertNativeKeyCodeToString(KeyCode);

        /// <inheritdoc/>
        public uint PeriodMs
        {
            get => GetPropertyValue<uint>();
            set => SetPropertyValue(value);
        }

        #endregion

        public FrameTriggerDataModel()
        {
            // New triggers start active and manual with a 10 ms period that only matters once the
            // type becomes periodic; KeyCode is not set here.
            Active = true;
            TriggerType = FrameTriggerType.Manual;
            PeriodMs = 10;
        }

        /// <inheritdoc/>
        protected FrameTriggerDataModel(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            switch (TriggerType)
            {
                case FrameTriggerType.Manual:
                    {
                        // A KeyCode of 0 counts as no key, so a manual trigger with code 0 shows
                        // the plain manual text, and any other code is shown as its key string.
                        return HasTriggerKey
                            ? string.Format(Resources.TriggerType_ManualOnKey, KeyString)
                            : Resources.TriggerType_Manual;
                    }

                case FrameTriggerType.Periodic:
                // Any type other than Manual, including values outside the enum, falls through to
                // the periodic text with PeriodMs, e.g. 10 for a new trigger.
                default:
                    return string.Format(Resources.TriggerType_Periodic, PeriodMs);
            }
        }
    }
}
