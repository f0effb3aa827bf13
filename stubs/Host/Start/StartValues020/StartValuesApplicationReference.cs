// Host stand-in for part 020: what a saved configuration holds for the application object; loading binds it to the
// running one.
using System;
using System.Runtime.Serialization;

namespace HostStart.StartValues020
{
    /// <summary>
    /// Stands for the running application in a saved configuration.
    /// </summary>
    [Serializable]
    public class StartValuesApplicationReference : IObjectReference
    {
        public object GetRealObject(StreamingContext context)
        {
            return StartValuesApplication.Current;
        }
    }
}
