// Stand-in for the host's Interactive Generator command sink (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
using System.Collections.Generic;
using JaldaNex.SignalGenerators;

namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    /// <summary>
    /// Takes runtime commands during a measurement.
    /// </summary>
    public interface ICommandInterface
    {
        void ExecuteCommand(ICommand command);

        void ExecuteMultipleCommands(IList<ICommand> commands);

        void RemoveSignalGenerator(ISignalGenerator generator);

        string SerializeSignalGeneratorForRT(ISignalGenerator generator);

        string SerializeSignalGeneratorForAnlyz(ISignalGenerator generator);

        ISignalGenerator LoadSignalGeneratorForAnlyz(string serializedGenerator);

        void ShowImportDialogForUserDefinedSignalGenerator(ref string lastUsedDirectoryPath, out IList<EditPoint> importedData);

        ISignalExtractor CreateSignalExtractor(ISignalIdentifier idForSignal, string logFilePath, ApplicationChannel channel, ISignalGenerator generator);

        void UpdateLogFileName(ISignalGenerator generator);

        bool IsExtractorAvailable();

        void GetSupportedFormats(ref string filters);

        bool ConfigureSignalGenerator(ISignalGenerator generator);

        ISignalGenerator CreateDefaultSignalGenerator(ISignalIdentifier idForSignal, GeneratorType type);

        void UpdateUserDefinedSignalGenerator(ISignalGenerator generator, List<EditPoint> points, UserDefinedConfigInfo configInfo);

        void RetrieveUserDefinedSignalGeneratorInfo(ISignalGenerator generator, out IList<EditPoint> points, out UserDefinedConfigInfo configInfo);

        void UpdateVariableSignalGenerator(ISignalGenerator generator, string name, string dbName, bool envVar);

        void RetrieveVariableSignalGenerator(ISignalGenerator generator, out string name, out string dbName, out bool envVar);
    }
}
