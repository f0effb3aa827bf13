// Stand-in for the host's database access layer (namespace JaldaNex.DataAccessLayer.NET): one environment variable of a database file.
using System.Collections.Generic;

namespace JaldaNex.DataAccessLayer.NET
{
    /// <summary>
    /// An environment variable (EV_ line): 0 integer, 1 float, 2 string, 3 data.
    /// </summary>
    public class DatabaseEnvVar
    {
        public string Name { get; set; }
        public int Type { get; set; }
        public double Minimum { get; set; }
        public double Maximum { get; set; }
        public string Unit { get; set; }
        public double InitialValue { get; set; }
        public List<string> Nodes { get; set; }
    }
}
