// Host stand-in for part 010: what a saved window layout holds for the application object; loading binds it to the
// running one.
using System;
using System.Runtime.Serialization;

namespace HostStart.Graphic010
{
    [Serializable]
    public class GraphicApplicationReference : IObjectReference
    {
        public object GetRealObject(StreamingContext context)
        {
            return GraphicApplication.Current;
        }
    }
}
