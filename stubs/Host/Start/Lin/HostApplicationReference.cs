// Host stand-in: what a saved configuration holds for the application object; loading binds it to the running one.
using System;
using System.Runtime.Serialization;

namespace HostStart.Lin
{
    /// <summary>
    /// Stands for the running application in a saved configuration.
    /// </summary>
    [Serializable]
    public class HostApplicationReference : IObjectReference
    {
        public object GetRealObject(StreamingContext context)
        {
            return HostApplication.Current;
        }
    }
}
