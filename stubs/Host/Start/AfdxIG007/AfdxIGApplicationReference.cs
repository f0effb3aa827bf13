// Host stand-in for part 007: what a saved configuration holds for the application object; loading binds it to the
// running one.
using System;
using System.Runtime.Serialization;

namespace HostStart.AfdxIG007
{
    [Serializable]
    public class AfdxIGApplicationReference : IObjectReference
    {
        public object GetRealObject(StreamingContext context)
        {
            return AfdxIGApplication.Current;
        }
    }
}
