/*
 * A display-name attribute that resolves its text once, in the constructor, through
 * LocalizationHelper from the given key, optionally with the product postfix in effect at that
 * moment. DisplayName returns that resolved text when it is non-blank; a missing or blank resource
 * falls back to the base value, which is the key passed to the base constructor.
 */
using System;
using System.ComponentModel;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Helper;

namespace JaldaNex.LIN.InteractiveScheduler.Utilities.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    internal class LocalizableDisplayNameAttribute : DisplayNameAttribute
    {
        private readonly string mLocalizedDisplayName;

        public override string DisplayName
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(mLocalizedDisplayName))
                {
                    return mLocalizedDisplayName;
                }

                return base.DisplayName;
            }
        }

        public LocalizableDisplayNameAttribute(string displayNameKey, bool useProductSpecifixPostfix = false) : base(displayNameKey)
        {
            mLocalizedDisplayName = LocalizationHelper.GetLocalizedString(displayNameKey, useProductSpecifixPostfix);
        }
    }
}
