// Host stand-in: the host's signal generator manager behind the signal generators window (part 033). It keeps the
// generators, their states and the user-defined curves in memory and reports state changes to the component; the
// generator engine itself is not here. LicenseVariant answers the restricted variant unless a caller sets another.
using System.Collections.Generic;
using System.IO;
using JaldaNex;
using JaldaNex.Database;
using JaldaNex.SignalGenerators;
using ZenraRo.SignalGenerators;
using ZenraRo.SignalGenerators.CANoeServices;
using ZenraRo.SignalGenerators.Model;

namespace HostStart.SignalGenerators
{
    /// <summary>
    /// The in-memory generator manager of the host stand-in.
    /// </summary>
    public class HostSignalGeneratorManager : ISignalGeneratorManager
    {
        private readonly Dictionary<int, SignalGenerator> mGenerators = new Dictionary<int, SignalGenerator>();
        private readonly Dictionary<int, UserDefinedConfigInfo> mConfigInfos = new Dictionary<int, UserDefinedConfigInfo>();
        private readonly Dictionary<int, IList<EditPoint>> mEditPoints = new Dictionary<int, IList<EditPoint>>();

        private readonly IDatabase mDatabase;

        public HostSignalGeneratorManager(IDatabase database)
        {
            mDatabase = database;
            LicenseVariant = LicenseVariants.CANoe_PEX;
            ConfigurationPath = Path.GetTempPath();
        }

        /// <summary>
        /// The component the manager reports to.
        /// </summary>
        public ComponentWrapper Component { get; set; }

        public LicenseVariants LicenseVariant { get; set; }

        public string ConfigurationPath { get; set; }

        /// <summary>
        /// The generator the native configuration dialog was last asked for.
        /// </summary>
        public SignalGenerator LastConfigured { get; private set; }

        public IDictionary<int, SignalGenerator> Generators
        {
            get { return mGenerators; }
        }

        public int ShowConfigurationDialog(SignalGenerator generator, bool updateImmediately, bool newItems)
        {
            LastConfigured = generator;
            return 0;
        }

        /// <summary>
        /// Takes the generators over; their symbols count as found.
        /// </summary>
        public int AddGenerators(SignalGeneratorList generators)
        {
            foreach (SignalGenerator generator in generators)
            {
                mGenerators[generator.SignalGeneratorID] = generator.Clone() as SignalGenerator;
                if (Component != null)
                    Component.UpdateGeneratorFound(generator.SignalGeneratorID);
            }
            return 0;
        }

        public SignalGenerator CreateDefaultGenerator(SymbolID symbol)
        {
            return new SignalGenerator(symbol, GeneratorType.Ramp, 100, true, false, true, GeneratorStatus.Idle, null, false, true, false);
        }

        public bool IsSymbolAllowed(SymbolID symbol)
        {
            return true;
        }

        public int UpdateGenerator(SignalGenerator sigGen)
        {
            mGenerators[sigGen.SignalGeneratorID] = sigGen.Clone() as SignalGenerator;
            return 0;
        }

        public int ActivateGenerator(int generatorID, bool active)
        {
            SignalGenerator generator;
            if (mGenerators.TryGetValue(generatorID, out generator))
                generator.Active = active;
            return 0;
        }

        public int DuplicateGenerators(IDictionary<int, int> uniqueIDs)
        {
            foreach (KeyValuePair<int, int> pair in uniqueIDs)
            {
                SignalGenerator source;
                if (!mGenerators.TryGetValue(pair.Key, out source))
                    continue;
                SignalGenerator copy = source.Clone() as SignalGenerator;
                copy.SignalGeneratorID = pair.Value;
                copy.Active = false;
                mGenerators[pair.Value] = copy;
            }
            return 0;
        }

        public int RemoveGenerator(int generatorIDs)
        {
            mGenerators.Remove(generatorIDs);
            return 0;
        }

        /// <summary>
        /// Starts stopped generators and stops running or paused ones, and reports the states.
        /// </summary>
        public int StartStopGenerators(IList<int> generatorIDs)
        {
            return ChangeStates(generatorIDs, delegate(GeneratorStatus state)
            {
                return state == GeneratorStatus.Idle ? GeneratorStatus.Running : GeneratorStatus.Idle;
            });
        }

        /// <summary>
        /// Pauses running generators and continues paused ones, and reports the states.
        /// </summary>
        public int PauseContinueGenerators(IList<int> generatorIDs)
        {
            return ChangeStates(generatorIDs, delegate(GeneratorStatus state)
            {
                return state == GeneratorStatus.Running ? GeneratorStatus.Paused : state == GeneratorStatus.Paused ? GeneratorStatus.Running : state;
            });
        }

        public int ClearTempData()
        {
            return 0;
        }

        /// <summary>
        /// The database information of every symbol: a double from -1000 to 1000, cyclic every 10 ms.
        /// </summary>
        public int RetrieveSymbolDBInfo(SymbolID symbol, out SymbolDBInfo dbInfo)
        {
            dbInfo = new SymbolDBInfo();
            dbInfo.Type = SymbolValueType.SIG_VALTYPE_DOUBLE;
            dbInfo.MinMaxType = RangeMinMaxType.SIG_MIN_MAX_TYPE;
            dbInfo.TypeMin = -1000;
            dbInfo.TypeMax = 1000;
            dbInfo.RangeMin = -1000;
            dbInfo.RangeMax = 1000;
            dbInfo.Factor = 1;
            dbInfo.Offset = 0;
            dbInfo.Unit = "";
            dbInfo.InitValue = 0;
            dbInfo.IsCyclic = true;
            dbInfo.CircleTime = 10;
            return 0;
        }

        public int GetConfigInfoForUDGen(int genID, out UserDefinedConfigInfo configInfo)
        {
            if (!mConfigInfos.TryGetValue(genID, out configInfo))
            {
                configInfo = new UserDefinedConfigInfo();
                configInfo.Sampling = true;
                configInfo.Interpolation = InterpolationType.SIG_INTERPOLATION_TYPE_LINEAR;
            }
            return 0;
        }

        public int SetConfigInfoForUDGen(int genID, UserDefinedConfigInfo configInfo)
        {
            mConfigInfos[genID] = configInfo;
            return 0;
        }

        public int GetEditPointsForUDGen(int genID, out IList<EditPoint> points)
        {
            if (!mEditPoints.TryGetValue(genID, out points))
                points = new List<EditPoint>();
            return 0;
        }

        public int SetEditPointsForUDGen(int genID, IList<EditPoint> points)
        {
            mEditPoints[genID] = new List<EditPoint>(points);
            return 0;
        }

        /// <summary>
        /// The host's import dialog: reads the points ("time value" per line) of the file named in path.
        /// </summary>
        public int ShowImportDlgAndGetValues(out IList<EditPoint> values, ref string path)
        {
            values = new List<EditPoint>();
            if (string.IsNullOrEmpty(path) || !System.IO.File.Exists(path))
                return 1;
            foreach (string line in System.IO.File.ReadAllLines(path))
            {
                string[] parts = line.Split(new[] { ' ', '\t', ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                double x, y;
                if (parts.Length >= 2 && double.TryParse(parts[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out x) &&
                    double.TryParse(parts[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out y))
                {
                    EditPoint point;
                    point.X = x;
                    point.Y = y;
                    values.Add(point);
                }
            }
            return 0;
        }

        public int GetIniParameter(string section, string parameterName, int defaultValue)
        {
            return defaultValue;
        }

        public string ResolveNetworkName(string database)
        {
            return string.IsNullOrEmpty(database) ? "" : "CAN";
        }

        public IGlobalSignalExtractor CreateSignalExtractor(string filePath, ApplicationChannel channel, IList<ISignalGenerator> oldReplays, bool all)
        {
            return new HostSignalExtractor(filePath, Component, mDatabase);
        }

        public void GetSupportedFormats(ref string format)
        {
            format = "Log files (*.asc)|*.asc|All files (*.*)|*.*";
        }

        public List<Channel> GetChannels()
        {
            return new List<Channel> { new Channel(1, ChannelType.ctCAN, "CAN"), new Channel(1, ChannelType.ctLIN, "LIN") };
        }

        private int ChangeStates(IList<int> generatorIDs, System.Func<GeneratorStatus, GeneratorStatus> change)
        {
            List<StateInfo> states = new List<StateInfo>();
            foreach (int id in generatorIDs)
            {
                SignalGenerator generator;
                if (!mGenerators.TryGetValue(id, out generator))
                    continue;
                generator.State = change(generator.State);
                states.Add(new StateInfo(generator.Active, id, generator.State));
            }
            if (Component != null && states.Count > 0)
                Component.UpdateGeneratorStates(states);
            return 0;
        }
    }
}
