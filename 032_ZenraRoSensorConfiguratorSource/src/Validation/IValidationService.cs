/*
 * Records validation errors and warnings for a config item into a collection the caller supplies,
 * so all issues gather in the caller's own list.
 */
using System.Collections.Generic;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;

namespace ZenraRo.SensorConfigurator.Source.Validation
{
    internal interface IValidationService
    {
        void AddError(ICollection<ValidationIssue> issues, ConfigItem item, string message);
        void AddWarning(ICollection<ValidationIssue> issues, ConfigItem item, string message);
    }
}
