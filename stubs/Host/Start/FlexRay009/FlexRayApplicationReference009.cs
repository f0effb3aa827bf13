// Host stand-in for part 009: what a saved configuration holds for the application object; loading binds it to the
// running one.
using System;
using System.Runtime.Serialization;

namespace HostStart.FlexRay009
{
    [Serializable]
    public class FlexRayApplicationReference009 : IObjectReference
    {
        public object GetRealObject(StreamingContext context)
        {
            return FlexRayApplication009.Current;
        }
    }
}
