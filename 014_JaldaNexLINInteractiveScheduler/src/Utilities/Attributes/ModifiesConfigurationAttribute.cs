/*
 * A property-level marker with one read-only flag that defaults to true, so a property can also be
 * marked explicitly as not modifying the configuration.
 */
using System;

namespace JaldaNex.LIN.InteractiveScheduler.Utilities.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    internal class ModifiesConfigurationAttribute : Attribute
    {
        public bool ModifiesConfiguration { get; private set; }

        public ModifiesConfigurationAttribute(bool modifiesConfiguration = true)
        {
            ModifiesConfiguration = modifiesConfiguration;
        }
    }
}
