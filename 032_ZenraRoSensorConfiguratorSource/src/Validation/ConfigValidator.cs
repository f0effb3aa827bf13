using System;
using System.Collections.Generic;
using System.Globalization;
using ZenraRo.SensorConfigurator.Resources.Strings;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Validation.Protocols;

namespace ZenraRo.SensorConfigurator.Source.Validation
{
    /// <summary>
    ///     Validator for <see cref="SensorConfig" >sensor configs</see>.
    /// </summary>
    internal class ConfigValidator : SingletonBase<ConfigValidator>, IValidationService
    {
        /// <summary>
        /// Holds hashes of warnings already emitted. The validator is a singleton, so this persists
        /// across every Validate call for the process lifetime.
        /// </summary>
        private readonly HashSet<int> mSeenWarningHashes;

        private ConfigValidator()
        {
            mSeenWarningHashes = new HashSet<int>();
        }

        /// <summary>
        ///     Gets or sets a value indicating whether warnings that have been emitted already are supposed to be emitted again
        ///     (false) or ignored (true).
        /// </summary>
        public bool ShowWarningsOnlyOnce { get; set; }

        /// <summary>
        ///     Adds an error of a configuration item to a given set of validation issues.
        /// </summary>
        /// <param name="issues">The issues set to add this issue to.</param>
        /// <param name="item">The configitem this issue belongs to.</param>
        /// <param name="message">The message to add</param>
        public void AddError(ICollection<ValidationIssue> issues, ConfigItem item, string message)
        {
            issues.Add(new ValidationIssue(item, ValidationSeverity.Error, message));
        }

        /// <summary>
        ///     Adds a warning of a configuration item to a given set of validation issues.
        /// </summary>
        /// <param name="issues">The issues set to add this issue to.</param>
        /// <param name="item">The configitem this issue belongs to.</param>
        /// <param name="message">The message to add</param>
        public void AddWarning(ICollection<ValidationIssue> issues, ConfigItem item, string message)
        {
            var newIssue = new ValidationIssue(item, ValidationSeverity.Warning, message);
            // Warnings are recorded even while ShowWarningsOnlyOnce is false. Turning the flag on
            // later therefore suppresses warnings seen before it was set. Errors are never
            // deduplicated.
            if (ShowWarningsOnlyOnce && mSeenWarningHashes.Contains(newIssue.Hash))
            {
                return;
            }

            issues.Add(newIssue);
            mSeenWarningHashes.Add(newIssue.Hash);
        }

        /// <summary>
        ///     Validates a sensor configuration.
        /// </summary>
        public List<ValidationIssue> Validate(SensorConfig config)
        {
            // A fresh list is built on each call. Only the warning-hash memory carries over
            // between runs.
            var issues = new List<ValidationIssue>();
            ValidateGeneral(config, issues);
            Psi5Validator.Validate(config.Psi5Config, issues, this);
            SentValidator.Validate(config.SentConfig, issues, this);
            UartValidator.Validate(config.UartConfig, issues, this);
            LvdsValidator.Validate(config.LvdsConfig, issues, this);
            SpiValidator.Validate(config.SpiConfig, issues, this);
            I2CValidator.Validate(config.I2CConfig, issues, this);
            Rs485Validator.Validate(config.Rs485Config, issues, this);
            return issues;
        }

        /// <summary>
        ///     Validates a sensor configuration for creation of a graphical node.
        /// </summary>
        private void ValidateGeneral(SensorConfig config, ICollection<ValidationIssue> issues)
        {
            var channels = config.AllChannels;
            foreach (var channel in channels)
            {
                // A hardware channel id of -1 means no channel is assigned. It is reported as a
                // warning and excluded from the duplicate check by the check for zero or above.
                if (channel.HardwareChannelId == -1)
                {
                    AddWarning(issues, channel, LocalizedStrings.WarningNoChannelAssigned);
                }

                // The pair check runs both ways, so two channels sharing an id produce two errors,
                // one on each channel naming the other. For n channels on one id that is n×(n−1)
                // errors.
                foreach (var channel2 in channels)
                {
                    // Comparison is by reference, so the channel itself is skipped while separate
                    // objects with equal contents still clash.
                    if ((channel2 != channel) && (channel.HardwareChannelId == channel2.HardwareChannelId) && (channel.HardwareChannelId >= 0))
                    {
                        AddError(issues, channel, string.Format(CultureInfo.InvariantCulture, LocalizedStrings.ErrorSameHwChannel, channel.Name, channel2.Name));
                    }
                }
            }
        }
    }
}
