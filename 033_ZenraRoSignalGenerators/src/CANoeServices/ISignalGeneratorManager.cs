using System.Collections.Generic;
using JaldaNex;
using JaldaNex.SignalGenerators;
using ZenraRo.SignalGenerators.Model;

namespace ZenraRo.SignalGenerators.CANoeServices
{
    /// <summary>
    /// Gives the signal generator components access to the hosting application
    /// </summary>
    public interface ISignalGeneratorManager
    {
        /// <summary>
        /// Gets the license variant of the application
        /// </summary>
        LicenseVariants LicenseVariant { get; }

        /// <summary>
        /// Gets the path of the current configuration
        /// </summary>
        string ConfigurationPath { get; }

        /// <summary>
        /// Shows the configuration dialog for the given generator
        /// </summary>
        int ShowConfigurationDialog(Model.SignalGenerator generator, bool updateImmediately, bool newItems);

        /// <summary>
        /// Adds a list of generators
        /// </summary>
        int AddGenerators(SignalGeneratorList generators);

        /// <summary>
        /// Creates a generator with default settings for the given symbol
        /// </summary>
        Model.SignalGenerator CreateDefaultGenerator(SymbolID symbol);

        /// <summary>
        /// Returns true if adding a generator for the given symbol is permitted
        /// </summary>
        bool IsSymbolAllowed(SymbolID symbol);

        /// <summary>
        /// Updates the settings of a generator
        /// </summary>
        int UpdateGenerator(Model.SignalGenerator sigGen);

        /// <summary>
        /// Activates or deactivates a generator
        /// </summary>
        int ActivateGenerator(int generatorID, bool active);

        /// <summary>
        /// Duplicates generators
        /// </summary>
        int DuplicateGenerators(IDictionary<int, int> uniqueIDs);

        /// <summary>
        /// Removes a generator
        /// </summary>
        int RemoveGenerator(int generatorIDs);

        /// <summary>
        /// Starts or stops a list of generators
        /// </summary>
        int StartStopGenerators(IList<int> generatorIDs);

        /// <summary>
        /// Pauses or continues a list of generators
        /// </summary>
        int PauseContinueGenerators(IList<int> generatorIDs);

        /// <summary>
        /// Clears temporary data
        /// </summary>
        int ClearTempData();

        /// <summary>
        /// Retrieves the database information of a symbol
        /// </summary>
        int RetrieveSymbolDBInfo(SymbolID symbol, out SymbolDBInfo dbInfo);

        /// <summary>
        /// Gets the configuration of a user defined generator
        /// </summary>
        int GetConfigInfoForUDGen(int genID, out UserDefinedConfigInfo configInfo);

        /// <summary>
        /// Sets the configuration of a user defined generator
        /// </summary>
        int SetConfigInfoForUDGen(int genID, UserDefinedConfigInfo configInfo);

        /// <summary>
        /// Gets the edit points of a user defined generator
        /// </summary>
        int GetEditPointsForUDGen(int genID, out IList<EditPoint> points);

        /// <summary>
        /// Sets the edit points of a user defined generator
        /// </summary>
        int SetEditPointsForUDGen(int genID, IList<EditPoint> points);

        /// <summary>
        /// Shows the import dialog and returns the imported values
        /// </summary>
        int ShowImportDlgAndGetValues(out IList<EditPoint> values, ref string path);

        /// <summary>
        /// Reads an integer parameter from the ini file
        /// </summary>
        int GetIniParameter(string section, string parameterName, int defaultValue);

        /// <summary>
        /// Resolves the network name of a database
        /// </summary>
        string ResolveNetworkName(string database);

        /// <summary>
        /// Creates a signal extractor for a file
        /// </summary>
        IGlobalSignalExtractor CreateSignalExtractor(string filePath, ApplicationChannel channel, IList<ISignalGenerator> oldReplays, bool all);

        /// <summary>
        /// Gets the supported file formats
        /// </summary>
        void GetSupportedFormats(ref string format);

        /// <summary>
        /// Gets the existing channels
        /// </summary>
        List<Model.Channel> GetChannels();
    }
}
