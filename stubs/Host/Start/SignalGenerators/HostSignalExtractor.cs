// Host stand-in: the host's log file signal extractor (part 033). It reads a plain log file with one signal a line,
// "database message signal", and hands a replay generator for each to the component's log file parser; each signal
// carries the database name and the frame's publisher that the host's symbol dialog gives it.
using System.Collections.Generic;
using System.IO;
using JaldaNex.Database;
using JaldaNex.SignalGenerators;
using Vector.COMdbLib;
using ZenraRo.SignalGenerators;
using ZenraRo.SignalGenerators.CANoeServices;
using ZenraRo.SignalGenerators.Model;

namespace HostStart.SignalGenerators
{
    /// <summary>
    /// Scans a log file for the signals it holds.
    /// </summary>
    public class HostSignalExtractor : IGlobalSignalExtractor
    {
        private readonly string mFilePath;
        private readonly ComponentWrapper mComponent;
        private readonly IDatabase mDatabase;

        public HostSignalExtractor(string filePath, ComponentWrapper component, IDatabase database)
        {
            mFilePath = filePath;
            mComponent = component;
            mDatabase = database;
        }

        public void Start()
        {
            ILogFileParser parser = mComponent != null ? mComponent.LogFileParser : null;
            if (parser == null)
                return;
            List<ISignalGenerator> found = new List<ISignalGenerator>();
            string path = mFilePath.Replace('\\', Path.DirectorySeparatorChar);
            if (System.IO.File.Exists(path))
            {
                foreach (string line in System.IO.File.ReadAllLines(path))
                {
                    string[] parts = line.Split(new[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length != 3)
                        continue;
                    string database = parts[0];
                    string publisher = "";
                    foreach (IDatabaseFile file in mDatabase.GetDatabaseFiles())
                    {
                        ILINFrame frame = file.Name == Path.GetFileNameWithoutExtension(database) ? LdfDatabase.Open(file.Path, file.Name)?.LINFrames.GetLINFrameByName(parts[1]) : null;
                        if (frame != null)
                        {
                            database = file.Name;
                            publisher = ((LdfFrame)frame).Publisher;
                        }
                    }
                    SymbolID symbol = new SymbolID(SymbolType.Signal, parts[2], database, publisher, parts[1], "CAN", -1);
                    found.Add(new SignalGenerator(symbol, GeneratorType.Replay, 0, false, true, true, GeneratorStatus.Idle, new ZenraRo.SignalGenerators.Model.File(mFilePath), true, true, false));
                }
            }
            parser.AddFoundReplays(found, 100);
            parser.UpdateProgress(100, true);
        }

        public void Pause()
        {
        }

        public void Continue()
        {
        }

        public void RemoveOldGenerators(SignalGeneratorList removed)
        {
        }

        public void Dispose()
        {
        }
    }
}
