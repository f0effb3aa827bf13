// Stands in for the maker's GUI test-automation server (JaldaNex.TestAPI.Server.SensorConfigDialogEndpoint).
using System;
using System.Windows.Forms;

namespace JaldaNex.TestAPI.Server
{
    public class SensorConfigDialogEndpoint : ITestEndpoint
    {
        public SensorConfigDialogEndpoint(string name, Control control)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public bool IsTestMode { get; set; }
        public Action AddPsi5Channel { get; set; }
        public Action AddSentChannel { get; set; }
        public Action AddSpiChannel { get; set; }
        public Action DeleteSelectedItem { get; set; }
        public Action<string> SelectItemByName { get; set; }
        public Action ClearConfig { get; set; }
        public Action<string> ImportConfig { get; set; }
        public Action<string> ExportConfig { get; set; }
        public Action OK { get; set; }
        public Action Cancel { get; set; }
    }
}
