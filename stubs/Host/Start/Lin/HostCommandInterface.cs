// Host stand-in: the Interactive Generator block's command input; it records the runtime commands it gets and prints them.
using System;
using System.Collections.Generic;
using System.Linq;
using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace HostStart.Lin
{
    /// <summary>
    /// Records the runtime commands of a measurement.
    /// </summary>
    public class HostCommandInterface : ICommandInterface
    {
        public HostCommandInterface()
        {
            Commands = new List<ICommand>();
        }

        public List<ICommand> Commands { get; private set; }

        public void ExecuteCommand(ICommand command)
        {
            Commands.Add(command);
            Console.WriteLine("IG command: {0}", Describe(command));
        }

        /// <summary>
        /// The command's kind, entry and what it carries.
        /// </summary>
        public static string Describe(ICommand command)
        {
            string text = string.Format("{0} item {1}{2}", command.CommandType, command.ItemID, command.IsItemActive ? "" : " (inactive)");
            IMessagePayloadChange payload = command as IMessagePayloadChange;
            if (payload != null)
                text += " payload " + BitConverter.ToString(payload.GetPayload().GetPayload());
            IMessagePropertiesChange properties = command as IMessagePropertiesChange;
            if (properties != null)
                text += " type " + properties.MessageType + " properties " + string.Join(",", properties.GetMessageProperties().GetProperties().Select(p => p.Key + "=" + p.Value));
            IMessageAddition addition = command as IMessageAddition;
            if (addition != null)
                text += " add type " + addition.MessageType;
            return text;
        }

        public void ExecuteMultipleCommands(IList<ICommand> commands)
        {
            foreach (ICommand command in commands)
                ExecuteCommand(command);
        }

        public void RemoveSignalGenerator(JaldaNex.SignalGenerators.ISignalGenerator generator) { }

        /// <summary>
        /// The generator's type, state, start flag, cycle time and signal as text (the runtime gets the same text).
        /// </summary>
        public string SerializeSignalGeneratorForRT(JaldaNex.SignalGenerators.ISignalGenerator generator) { return SerializeSignalGeneratorForAnlyz(generator); }

        public string SerializeSignalGeneratorForAnlyz(JaldaNex.SignalGenerators.ISignalGenerator generator)
        {
            if (generator == null)
                return "";
            return string.Join(";", generator.Type, generator.State, generator.AutomaticStart, generator.CycleTime, generator.SymbolID.Name);
        }

        public JaldaNex.SignalGenerators.ISignalGenerator LoadSignalGeneratorForAnlyz(string serializedGenerator)
        {
            if (string.IsNullOrEmpty(serializedGenerator))
                return null;
            string[] parts = serializedGenerator.Split(';');
            return new ZenraRo.SignalGenerators.Model.SignalGenerator(CreateSymbol(parts[4]), (JaldaNex.SignalGenerators.GeneratorType)Enum.Parse(typeof(JaldaNex.SignalGenerators.GeneratorType), parts[0]),
                long.Parse(parts[3]), false, bool.Parse(parts[2]), true, (JaldaNex.SignalGenerators.GeneratorStatus)Enum.Parse(typeof(JaldaNex.SignalGenerators.GeneratorStatus), parts[1]), null, false, bool.Parse(parts[2]), false);
        }

        public void ShowImportDialogForUserDefinedSignalGenerator(ref string lastUsedDirectoryPath, out IList<JaldaNex.SignalGenerators.EditPoint> importedData)
        {
            importedData = new List<JaldaNex.SignalGenerators.EditPoint>();
        }

        public JaldaNex.SignalGenerators.ISignalExtractor CreateSignalExtractor(ISignalIdentifier idForSignal, string logFilePath, JaldaNex.ApplicationChannel channel, JaldaNex.SignalGenerators.ISignalGenerator generator) { return null; }

        public void UpdateLogFileName(JaldaNex.SignalGenerators.ISignalGenerator generator) { }

        public bool IsExtractorAvailable() { return false; }

        public void GetSupportedFormats(ref string filters) { }

        /// <summary>
        /// The generators configured through the host's dialog (the dialog is not here: it answers OK).
        /// </summary>
        public List<JaldaNex.SignalGenerators.ISignalGenerator> Configured = new List<JaldaNex.SignalGenerators.ISignalGenerator>();

        public bool ConfigureSignalGenerator(JaldaNex.SignalGenerators.ISignalGenerator generator)
        {
            Configured.Add(generator);
            return true;
        }

        /// <summary>
        /// The host's default generator of the type (part 033's generator) for the signal, stopped, without automatic start.
        /// </summary>
        public JaldaNex.SignalGenerators.ISignalGenerator CreateDefaultSignalGenerator(ISignalIdentifier idForSignal, JaldaNex.SignalGenerators.GeneratorType type)
        {
            return new ZenraRo.SignalGenerators.Model.SignalGenerator(CreateSymbol(idForSignal.SignalName), type, 100, true, false, true, JaldaNex.SignalGenerators.GeneratorStatus.Inactive, null, false, false, false);
        }

        /// <summary>
        /// The symbol of the signal a generator is made for.
        /// </summary>
        private static ZenraRo.SignalGenerators.Model.SymbolID CreateSymbol(string signalName)
        {
            return new ZenraRo.SignalGenerators.Model.SymbolID(JaldaNex.SignalGenerators.SymbolType.Signal, signalName, "", "", "", "", -1);
        }

        public void UpdateUserDefinedSignalGenerator(JaldaNex.SignalGenerators.ISignalGenerator generator, List<JaldaNex.SignalGenerators.EditPoint> points, JaldaNex.SignalGenerators.UserDefinedConfigInfo configInfo) { }

        public void RetrieveUserDefinedSignalGeneratorInfo(JaldaNex.SignalGenerators.ISignalGenerator generator, out IList<JaldaNex.SignalGenerators.EditPoint> points, out JaldaNex.SignalGenerators.UserDefinedConfigInfo configInfo)
        {
            points = new List<JaldaNex.SignalGenerators.EditPoint>();
            configInfo = new JaldaNex.SignalGenerators.UserDefinedConfigInfo();
        }

        public void UpdateVariableSignalGenerator(JaldaNex.SignalGenerators.ISignalGenerator generator, string name, string dbName, bool envVar) { }

        public void RetrieveVariableSignalGenerator(JaldaNex.SignalGenerators.ISignalGenerator generator, out string name, out string dbName, out bool envVar)
        {
            name = "";
            dbName = "";
            envVar = false;
        }
    }
}
