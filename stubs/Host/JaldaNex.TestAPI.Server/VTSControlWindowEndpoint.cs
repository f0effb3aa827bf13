// Stands in for the maker's GUI test-automation server (JaldaNex.TestAPI.Server.VTSControlWindowEndpoint); no server runs here.
using System;
using System.Windows.Forms;

namespace JaldaNex.TestAPI.Server
{
    public class VTSControlWindowEndpoint : ITestEndpoint
    {
        public VTSControlWindowEndpoint(string name, Control control)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public Action<string> SelectByName { get; set; }
        public Func<string, string> GetSchematicValue { get; set; }
        public Action<string, object> SetSchematicValue { get; set; }
        public Func<object, string> GetSidebarValue { get; set; }
        public Action<object, string> SetSidebarValue { get; set; }
    }
}
