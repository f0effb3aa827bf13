/*
 * Category attribute whose text comes from the resource table by key; the value the base class
 * passes in is ignored, and a missing key falls back to the base category value.
 */
using System.ComponentModel;

namespace ZenraRo.BBGUI.SomeIP.Utilities.General
{
    class LocalizedCategoryAttribute : CategoryAttribute
    {
        private string mResourceName;

        public LocalizedCategoryAttribute(string resourceName)
        {
            mResourceName = resourceName;
        }

        protected override string GetLocalizedString(string value)
        {
            return Properties.Resources.ResourceManager.GetString(mResourceName);
        }
    }
}
