/*
 * A property-level marker with one read-only flag that defaults to true, so a property can also be
 * marked explicitly as not causing model validation.
 */
using System;

namespace JaldaNex.LIN.InteractiveScheduler.Utilities.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    internal class CausesModelValidationAttribute : Attribute
    {
        public bool CausesModelValidation { get; private set; }

        public CausesModelValidationAttribute(bool causesModelValidation = true)
        {
            CausesModelValidation = causesModelValidation;
        }
    }
}
