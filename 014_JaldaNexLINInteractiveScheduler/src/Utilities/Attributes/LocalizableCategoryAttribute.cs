/*
 * A category attribute whose name is looked up once, at construction, through LocalizationHelper
 * from the given key, optionally with the product postfix in effect at that moment.
 * GetLocalizedString returns that lookup when it is non-blank and otherwise defers to the base
 * behaviour, so a missing resource still leaves a category.
 */
using System;
using System.ComponentModel;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Helper;

namespace JaldaNex.LIN.InteractiveScheduler.Utilities.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    internal class LocalizableCategoryAttribute : CategoryAttribute
    {
        private readonly string mLocalizedCategoryName;

        public LocalizableCategoryAttribute(string categoryKey, bool useProductSpecifixPostfix = false) : base(categoryKey)
        {
            mLocalizedCategoryName = LocalizationHelper.GetLocalizedString(categoryKey, useProductSpecifixPostfix);
        }

        protected override string GetLocalizedString(string value)
        {
            if (!string.IsNullOrWhiteSpace(mLocalizedCategoryName))
            {
                return mLocalizedCategoryName;
            }

            return base.GetLocalizedString(value);
        }
    }
}
