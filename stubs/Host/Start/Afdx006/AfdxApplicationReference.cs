// Host stand-in for part 006: what a saved configuration holds for the application object; loading binds it to the
// running one.
using System;
using System.Runtime.Serialization;

namespace HostStart.Afdx006
{
    [Serializable]
    public class AfdxApplicationReference : IObjectReference
    {
        public object GetRealObject(StreamingContext context)
        {
            return AfdxApplication.Current;
        }
    }
}
