/*
 * Display-name attribute that looks up its text in the resource table by key on each read; a
 * missing key yields null.
 */
using System.ComponentModel;

namespace ZenraRo.BBGUI.SomeIP.Utilities.General
{
    class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        private string mResourceName;

        public LocalizedDisplayNameAttribute(string resourceName)
        {
            mResourceName = resourceName;
        }

        public override string DisplayName
        {
            get
            {
                return Properties.Resources.ResourceManager.GetString(mResourceName);
            }
        }
    }
}
