// Stand-in for the host's database access layer (namespace JaldaNex.DataAccessLayer.NET): reads the nodes, frames,
// signals and environment variables of a CAN database file in its text form (BU_, BO_, SG_, EV_ lines).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace JaldaNex.DataAccessLayer.NET
{
    /// <summary>
    /// One opened database file: a network with its nodes, frames, signals and environment variables.
    /// </summary>
    public class Database
    {
        private static readonly Regex sFrame = new Regex(@"^BO_\s+(\d+)\s+(\w+)\s*:\s*(\d+)\s+(\w+)");
        private static readonly Regex sSignal = new Regex(
            @"^SG_\s+(\w+)\s*(\w*)\s*:\s*(\d+)\|(\d+)@([01])([+-])\s*\(([^,]+),([^)]+)\)\s*\[([^|]+)\|([^\]]+)\]\s*""([^""]*)""\s*(.*)$");
        private static readonly Regex sEnvVar = new Regex(
            @"^EV_\s+(\w+)\s*:\s*(\d+)\s*\[([^|]+)\|([^\]]+)\]\s*""([^""]*)""\s*(\S+)\s+(\S+)\s+(\S+)\s+(.*?)\s*;?$");

        public string Path { get; private set; }
        public string Name { get; private set; }
        public List<string> Nodes { get; } = new List<string>();
        public List<DatabaseFrame> Frames { get; } = new List<DatabaseFrame>();
        public List<DatabaseEnvVar> EnvVars { get; } = new List<DatabaseEnvVar>();

        /// <summary>
        /// Reads the database file at path; the network takes the alias as its name, or the file name without it.
        /// </summary>
        public static Database Load(string path, string alias)
        {
            var db = new Database { Path = path, Name = string.IsNullOrEmpty(alias) ? System.IO.Path.GetFileNameWithoutExtension(path) : alias };
            DatabaseFrame frame = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                Match m;
                if (line.StartsWith("BU_:", StringComparison.Ordinal))
                {
                    db.Nodes.AddRange(line.Substring(4).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
                }
                else if ((m = sFrame.Match(line)).Success)
                {
                    frame = new DatabaseFrame
                    {
                        ID = uint.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture),
                        Name = m.Groups[2].Value,
                        ByteCount = uint.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture),
                        Transmitter = m.Groups[4].Value,
                    };
                    db.Frames.Add(frame);
                }
                else if (frame != null && (m = sSignal.Match(line)).Success)
                {
                    frame.Signals.Add(new DatabaseSignal
                    {
                        Name = m.Groups[1].Value,
                        Multiplex = m.Groups[2].Value,
                        StartBit = int.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture),
                        Length = int.Parse(m.Groups[4].Value, CultureInfo.InvariantCulture),
                        IsMotorola = m.Groups[5].Value == "0",
                        IsSigned = m.Groups[6].Value == "-",
                        Factor = Number(m.Groups[7].Value),
                        Offset = Number(m.Groups[8].Value),
                        Minimum = Number(m.Groups[9].Value),
                        Maximum = Number(m.Groups[10].Value),
                        Unit = m.Groups[11].Value,
                        Receivers = new List<string>(m.Groups[12].Value.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries)),
                    });
                }
                else if ((m = sEnvVar.Match(line)).Success)
                {
                    db.EnvVars.Add(new DatabaseEnvVar
                    {
                        Name = m.Groups[1].Value,
                        Type = int.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture),
                        Minimum = Number(m.Groups[3].Value),
                        Maximum = Number(m.Groups[4].Value),
                        Unit = m.Groups[5].Value,
                        InitialValue = Number(m.Groups[6].Value),
                        Nodes = new List<string>(m.Groups[9].Value.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries)),
                    });
                }
                else if (line.Length == 0)
                {
                    frame = null;
                }
            }
            return db;
        }

        private static double Number(string text)
        {
            return double.Parse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }
}
