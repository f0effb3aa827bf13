/*
 * Stores the wake-up Length, RetransmissionCount and RetransmissionDelay in a serializable
 * property list, and the parent network's protocol version changes how they behave. When the
 * parent is an INetwork using CoolLIN or LIN 1.1–1.3, Length reads as a fixed 1000, is left out of
 * the browsable property names, and is not validated. Every write to Length goes through the
 * SetPropertyValue override, which clamps the value and rounds it to a multiple of 50 before
 * storing it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Properties;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Attributes;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Containers;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Validation;
using JaldaNex.Serialization;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network
{
    [Versionable(1, 0, 0)]
    [Serializable]
    internal class WakeUpParametersDataModel : SerializablePropertyList, IWakeUpParameters
    {
        #region Implementation of IWakeUpParameters

        /// <summary>
        /// For the 1.x protocols the getter ignores the stored value and returns 1000, so any
        /// stored Length stays hidden while the parent uses one of those versions.
        /// </summary>
        [CausesModelValidation(true)]
        [LocalizableDisplayName(nameof(Resources.DisplayName_WakeUpLength))]
        public ushort Length
        {
            get
            {
                if (ProtocolIsLin1X)
                {
                    return 1000;
                }
                return GetPropertyValue<ushort>();
            }
            set
            {
                SetPropertyValue(value);
            }
        }

        [CausesModelValidation(true)]
        [LocalizableDisplayName(nameof(Resources.DisplayName_WakeUpRetransmissionCount))]
        public byte RetransmissionCount
        {
            get => GetPropertyValue<byte>();
            set => SetPropertyValue(value);
        }

        [CausesModelValidation(true)]
        [LocalizableDisplayName(nameof(Resources.DisplayName_WakeUpRetransmissionDelay))]
        public ushort RetransmissionDelay
        {
            get => GetPropertyValue<ushort>();
            set => SetPropertyValue(value);
        }
        #endregion

        /// <inheritdoc />
        [Browsable(false)]
        [IgnoreDataMember]
        public INetwork Network => Parent as INetwork;

        /// <summary>
        /// True only when the parent is an INetwork with protocol CoolLIN, LIN11, LIN12 or LIN13;
        /// with no such parent it is false, so Length reads its stored value and gets the full
        /// range check.
        /// </summary>
        private bool ProtocolIsLin1X
        {
            get
            {
                if (Network == null)
                {
                    return false;
                }
                var version = Network.ProtocolVersion;
                return version == ProtocolVersion.CoolLIN ||
                       version == ProtocolVersion.LIN11   ||
                       version == ProtocolVersion.LIN12   ||
                       version == ProtocolVersion.LIN13;
            }
        }

        /// <summary>
        /// The defaults go through the Length setter and its rounding, which leaves 1000 and 600
        /// unchanged because both are multiples of 50.
        /// </summary>
        public WakeUpParametersDataModel(ProtocolVersion version)
        {
            SetToDefaultParameters(version);
        }

        /// <summary>
        /// No defaults are applied here; all values come from the base deserialization.
        /// </summary>
        protected WakeUpParametersDataModel(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <inheritdoc />
        public override string[] GetNamesOfBrowsableProperties()
        {
            var browsableProperties = base.GetNamesOfBrowsableProperties().ToList();
            // This matches the Length getter, which shows a fixed value for these protocols.
            if (ProtocolIsLin1X)
            {
                browsableProperties.RemoveAll(n => n == nameof(Length));
            }
            return browsableProperties.ToArray();
        }

        /// <inheritdoc />
        public override bool SetPropertyValue<T>(T newValue, [CallerMemberName]string propertyName = null)
        {
            switch (propertyName)
            {
                case nameof(Length):
                    // For Length, a value that is not a ushort returns false and nothing is
                    // stored.
                    if (!(newValue is ushort)) return false;
                    var l = (ushort)((object)newValue);
                    // The clamp keeps rounding up inside the ushort range: without it, 65535 would
                    // round to 65550 and wrap on the cast, but here it becomes 65500.
                    if (l > 65500)
                    {
                        l = 65500;
                    }
                    // Rounds to the nearest multiple of 50, with halves going up: 1024 has
                    // remainder 24 and becomes 1000, and 1025 has remainder 25 and becomes 1050.
                    var m = l % 50;
                    if (m < 25)
                    {
                        base.SetPropertyValue((ushort)(l - m), propertyName);
                    }
                    else
                    {
                        base.SetPropertyValue((ushort)(l + 50 - m), propertyName);
                    }
                    return true;
                default:
                    return base.SetPropertyValue(newValue, propertyName);
            }
        }

        public void SetToDefaultParameters(ProtocolVersion version)
        {
            // Each branch sets all three values, and any version not listed falls to the default
            // branch.
            switch (version)
            {
                case ProtocolVersion.LIN11:
                case ProtocolVersion.LIN12:
                case ProtocolVersion.LIN13:
                case ProtocolVersion.CoolLIN:
                    Length = 1000;
                    RetransmissionCount = 3;
                    RetransmissionDelay = 125;
                    break;

                case ProtocolVersion.OEMVariant:
                    Length = 600;
                    RetransmissionCount = 3;
                    RetransmissionDelay = 50;
                    break;

                default:
                    Length = 1000;
                    RetransmissionCount = 3;
                    RetransmissionDelay = 150;
                    break;
            }
        }

        /// <inheritdoc />
        public bool Validate(IDictionary<string, IValidationError> result)
        {
            // Outside the 1.x protocols, Length must be 250–5000 and the delay at least 1; for the
            // 1.x protocols only the delay is checked, against 20–50000.
            if (!ProtocolIsLin1X)
            {
                if (Length < 250 || Length > 5000)
                {
                    result.Add(nameof(Length), new ValidationError(string.Format(Resources.ToolTipInvalidWakeUpLength, 250, 5000)));
                }

                if (RetransmissionDelay < 1)
                {
                    result.Add(nameof(RetransmissionDelay), new ValidationError(string.Format(Resources.ToolTipInvalidWakeUpRetransmissionDelayMs, 1, 65536)));
                }
            }

            else if (RetransmissionDelay < 20 || RetransmissionDelay > 50000)
            {
                result.Add(nameof(RetransmissionDelay), new ValidationError(string.Format(Resources.ToolTipInvalidWakeUpRetransmissionDelayBitTimes, 20, 50000)));
            }

            // The count check applies to every protocol.
            if (RetransmissionCount < 1)
            {
                result.Add(nameof(RetransmissionCount), new ValidationError(string.Format(Resources.ToolTipInvalidWakeUpRetransmissionCount, 1, 255)));
            }
            // True only if the dictionary is empty afterwards, so entries already in it before the
            // call also make this return false.
            return result.Count == 0;
        }
    }
}
