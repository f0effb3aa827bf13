// Host stand-in for part 010: the application object the graphics window gets (options, help); it records the help
// topics shown. A saved window layout holds a reference to it, which loading binds to the running application.
using System;
using System.Runtime.Serialization;
using JaldaNex;

namespace HostStart.Graphic010
{
    [Serializable]
    public class GraphicApplication : HostApplicationBase, ISerializable
    {
        private readonly GraphicOptions mOptions = new GraphicOptions();

        public GraphicApplication()
        {
            Current = this;
        }

        /// <summary>The running application (what a loaded window layout binds to).</summary>
        public static GraphicApplication Current { get; private set; }

        public GraphicOptions GraphicOptions
        {
            get { return mOptions; }
        }

        public override IOptions Options
        {
            get { return mOptions; }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.SetType(typeof(GraphicApplicationReference));
        }
    }
}
