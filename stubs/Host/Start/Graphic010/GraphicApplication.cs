// Host stand-in for part 010: the application object the graphics window gets (options, help); it records the help
// topics shown. Serializable, so a saved window layout carries it.
using System;
using JaldaNex;

namespace HostStart.Graphic010
{
    [Serializable]
    public class GraphicApplication : HostApplicationBase
    {
        private readonly GraphicOptions mOptions = new GraphicOptions();

        public GraphicOptions GraphicOptions
        {
            get { return mOptions; }
        }

        public override IOptions Options
        {
            get { return mOptions; }
        }
    }
}
