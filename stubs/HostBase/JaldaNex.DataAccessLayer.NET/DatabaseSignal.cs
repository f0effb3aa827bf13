// Stand-in for the host's database access layer (namespace JaldaNex.DataAccessLayer.NET): one signal of a database frame.
using System.Collections.Generic;

namespace JaldaNex.DataAccessLayer.NET
{
    /// <summary>
    /// A signal (SG_ line) of a frame.
    /// </summary>
    public class DatabaseSignal
    {
        public string Name { get; set; }
        public string Multiplex { get; set; }
        public int StartBit { get; set; }
        public int Length { get; set; }
        public bool IsMotorola { get; set; }
        public bool IsSigned { get; set; }
        public double Factor { get; set; }
        public double Offset { get; set; }
        public double Minimum { get; set; }
        public double Maximum { get; set; }
        public string Unit { get; set; }
        public List<string> Receivers { get; set; }
    }
}
