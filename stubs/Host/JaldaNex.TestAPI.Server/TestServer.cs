// Stands in for the maker's GUI test-automation server (JaldaNex.TestAPI.Server.TestServer); no server runs here.
using System.Windows.Forms;

namespace JaldaNex.TestAPI.Server
{
    public class TestServer
    {
        private static readonly TestServer sInstance = new TestServer();

        public static TestServer Instance
        {
            get { return sInstance; }
        }

        /// <summary>No test server runs here.</summary>
        public bool IsRunning
        {
            get { return false; }
        }

        public ITestEndpoint CreateControlBoundEndpoint(string name, Control control)
        {
            return new ControlBoundEndpoint(name);
        }

        private class ControlBoundEndpoint : ITestEndpoint
        {
            public ControlBoundEndpoint(string name)
            {
                Name = name;
            }

            public string Name { get; private set; }
        }
    }
}
