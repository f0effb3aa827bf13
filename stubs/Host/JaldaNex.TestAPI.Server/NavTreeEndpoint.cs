// Stands in for the maker's GUI test-automation server (JaldaNex.TestAPI.Server NavTreeEndpoint).
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JaldaNex.TestAPI.Server
{
    public class NavTreeEndpoint : ITestEndpoint
    {
        public NavTreeEndpoint(string name, Control control)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public Action Copy { get; set; }
        public Action Paste { get; set; }
        public Func<List<string>> GetItems { get; set; }
        public Action<string, string> DragDrop { get; set; }
    }
}
