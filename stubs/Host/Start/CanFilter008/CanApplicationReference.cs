// Host stand-in for part 008: what a saved configuration holds for the application object; loading binds it to the
// running one.
using System;
using System.Runtime.Serialization;

namespace HostStart.CanFilter008
{
    [Serializable]
    public class CanApplicationReference : IObjectReference
    {
        public object GetRealObject(StreamingContext context)
        {
            return CanApplication.Current;
        }
    }
}
