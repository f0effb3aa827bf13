/*
 * Holds form sizes in memory, keyed by name, in the single shared instance. Sizes therefore
 * survive closing and reopening a form within one run of the program but are not saved anywhere
 * beyond it.
 */
using System.Collections.Generic;
using System.Drawing;

using ZenraRo.SensorConfigurator.Source.Common;

namespace ZenraRo.SensorConfigurator.Source.UI.Common
{
    internal class SessionScopePersistence : SingletonBase<SessionScopePersistence>
    {
        private readonly Dictionary<string, Size> mStoredSizes;
        private SessionScopePersistence()
        {
            mStoredSizes = new Dictionary<string, Size>();
        }

        public Size? LoadSize(string name)
        {
            if (mStoredSizes.ContainsKey(name))
            {
                return mStoredSizes[name];
            }

            // Null means no size was ever stored for this name.
            return null;
        }

        public void StoreSize(string name, Size size)
        {
            // The last size stored for a name replaces any earlier one.
            if (mStoredSizes.ContainsKey(name))
            {
                mStoredSizes[name] = size;
            }
            else
            {
                mStoredSizes.Add(name, size);
            }
        }
    }
}
