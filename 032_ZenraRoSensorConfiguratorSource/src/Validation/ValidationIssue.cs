/*
 * An immutable record of one validation finding: the affected config item, its severity and its
 * message. It also holds a hash built from the item's text, its type, the severity and the
 * message, so equal findings get equal hashes.
 */
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;

namespace ZenraRo.SensorConfigurator.Source.Validation
{
    class ValidationIssue
    {
        public ConfigItem AffectedItem { get; private set; }
        public string Description { get; private set; }
        public int Hash { get; private set; }
        public ValidationSeverity Severity { get; private set; }

        public ValidationIssue(ConfigItem item, ValidationSeverity severity, string description)
        {
            AffectedItem = item;
            Description = description;
            Severity = severity;

            Hash = (AffectedItem.ToString() + AffectedItem.GetType() + Severity + description).GetHashCode();
        }
    }
}
