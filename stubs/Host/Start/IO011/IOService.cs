// Host stand-in (part 011): the host's I/O service: keeps the configuration, writes and reads .iocfg files, answers
// the feature mode (a licence check: Disabled unless the caller sets another mode) and prints help requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using JaldaNex.IO;

namespace HostStart.IO011
{
    public class IOService : IIOService
    {
        private const string kFileTag = "IOCFG1";

        private IOConfiguration mConfiguration;

        public IOService(IOHardware hardware)
        {
            mConfiguration = new IOConfiguration(hardware);
        }

        /// <summary>
        /// The licensed feature mode; the host without a licence answers Disabled.
        /// </summary>
        public IOFeatureMode FeatureMode { get; set; } = IOFeatureMode.Disabled;

        public IIOConfiguration IOConfiguration
        {
            get { return mConfiguration; }
        }

        public string LastErrorMessage { get; private set; } = "";

        public List<string> LastWarningMessages { get; } = new List<string>();

        /// <summary>
        /// The help pages asked for, in order.
        /// </summary>
        public List<IOHelpPages> HelpPagesShown { get; } = new List<IOHelpPages>();

        /// <summary>
        /// Writes the configuration's devices to path: a tag line, then the devices in binary form.
        /// </summary>
        public IOResult ExportConfiguration(string path, IIOConfiguration ioConfig)
        {
            LastWarningMessages.Clear();
            try
            {
                using (FileStream stream = File.Create(path))
                {
                    BinaryWriter writer = new BinaryWriter(stream);
                    writer.Write(kFileTag);
                    writer.Flush();
                    List<IConfig> devices = new List<IConfig>(ioConfig);
                    new BinaryFormatter().Serialize(stream, devices);
                }
                return IOResult.Ok;
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                return IOResult.Error;
            }
        }

        /// <summary>
        /// Reads a file that ExportConfiguration wrote into a new configuration.
        /// </summary>
        public IOResult ImportConfiguration(string path, out IIOConfiguration ioConfig)
        {
            ioConfig = null;
            LastWarningMessages.Clear();
            try
            {
                using (FileStream stream = File.OpenRead(path))
                {
                    BinaryReader reader = new BinaryReader(stream);
                    if (reader.ReadString() != kFileTag)
                    {
                        LastErrorMessage = "Not an I/O configuration file: " + path;
                        return IOResult.Error;
                    }
                    List<IConfig> devices = (List<IConfig>)new BinaryFormatter().Deserialize(stream);
                    IOConfiguration configuration = new IOConfiguration(mConfiguration.Hardware);
                    configuration.FileName = path;
                    configuration.Load(devices);
                    ioConfig = configuration;
                }
                return IOResult.Ok;
            }
            catch (Exception ex) when (ex is IOException || ex is SerializationException || ex is InvalidCastException || ex is UnauthorizedAccessException)
            {
                LastErrorMessage = ex.Message;
                return IOResult.Error;
            }
        }

        /// <summary>
        /// Takes a copy of the edited configuration as the host's.
        /// </summary>
        public IOResult SetConfiguration(IIOConfiguration ioConfig)
        {
            LastWarningMessages.Clear();
            IOConfiguration configuration = new IOConfiguration(mConfiguration.Hardware);
            configuration.Load(ioConfig);
            configuration.LastUsedConfigIndex = ioConfig.LastUsedConfigIndex;
            mConfiguration = configuration;
            Console.WriteLine("I/O configuration set: {0} device(s)", mConfiguration.Count);
            foreach (IConfig config in mConfiguration)
            {
                Console.WriteLine("  {0}: {1}", config.Name, config.ConfigType);
            }
            return IOResult.Ok;
        }

        public void ShowHelpPage(IOHelpPages helpPage)
        {
            HelpPagesShown.Add(helpPage);
            Console.WriteLine("Help: {0}", helpPage);
        }
    }
}
