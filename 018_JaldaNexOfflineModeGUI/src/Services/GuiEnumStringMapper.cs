/*
 * Maps boxed enum values to display strings, grouped into categories and stored as a dictionary of
 * dictionaries keyed by category object. Overloads without a category use a private object as the
 * default category, and only this class holds that reference. GetString throws when the category
 * or key is missing, while TryGetString returns false with a null result. Mappings can only be
 * added: the first use of a category creates it, and a duplicate key throws.
 */
using System;
using System.Collections.Generic;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services
{
    ///<summary>
    ///Implementation of the <see cref="IGuiEnumStringMapper"/> interface.
    ///</summary>
    internal class GuiEnumStringMapper : IGuiEnumStringMapper, IGuiStrings
    {
        #region Methods

        public string GetString(ValueType key)
        {
            return GetString(key, mDefaultCategory);
        }

        public string GetString(ValueType key, object categoryKey)
        {
            if (null == categoryKey)
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => categoryKey));
            // The indexers throw KeyNotFoundException for an unknown category or key, so use
            // TryGetString to probe.
            return mMappedStrings[categoryKey][key];
        }

        public bool TryGetString(ValueType key, out string result)
        {
            return TryGetString(key, mDefaultCategory, out result);
        }

        public bool TryGetString(ValueType key, object categoryKey, out string result)
        {
            Dictionary<ValueType, string> categoryStrings;
            // A null categoryKey is not checked here, so Dictionary.TryGetValue throws
            // ArgumentNullException instead of returning false.
            if (mMappedStrings.TryGetValue(categoryKey, out categoryStrings) && categoryStrings.TryGetValue(key, out result))
                return true;

            result = null;
            return false;
        }

        public void SetStringMapping(ValueType key, string stringToMap)
        {
            // Only this default-category overload checks for an enum; the category overload
            // accepts any boxed value type.
            if (!key.GetType().IsEnum)
                throw new ArgumentException(ExceptionTexts.SpecifiedTypeIsNotEnum);
            SetStringMapping(key, mDefaultCategory, stringToMap);
        }

        public void SetStringMapping(ValueType key, object categoryKey, string stringToMap)
        {
            if (null == categoryKey)
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => categoryKey));

            Dictionary<ValueType, string> categoryStrings;
            if (!mMappedStrings.TryGetValue(categoryKey, out categoryStrings))
            {
                categoryStrings = new Dictionary<ValueType, string>();
                mMappedStrings.Add(categoryKey, categoryStrings);
            }
            // Add throws ArgumentException if the key is already mapped in this category, so a
            // mapping cannot be replaced. Boxed enums compare by type and value, so two enum types
            // with equal numbers are distinct keys.
            mMappedStrings[categoryKey].Add(key, stringToMap);
        }

        #endregion

        #region Backing fields

        private readonly Dictionary<object, Dictionary<ValueType, string>> mMappedStrings = new Dictionary<object, Dictionary<ValueType, string>>();
        /// <summary>
        /// This is compared by reference, so no caller-supplied category can collide with it.
        /// </summary>
        private readonly object mDefaultCategory = new object();

        #endregion
    }
}
