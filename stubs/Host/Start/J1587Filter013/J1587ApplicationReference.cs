// Host stand-in for part 013: what a saved configuration holds for the application object; loading binds it to the
// running one.
using System;
using System.Runtime.Serialization;

namespace HostStart.J1587Filter013
{
    [Serializable]
    public class J1587ApplicationReference : IObjectReference
    {
        public object GetRealObject(StreamingContext context)
        {
            return J1587Application.Current;
        }
    }
}
