using System.Collections.Generic;

namespace JaldaNex.IO
{
	/// <summary>
	/// Service class for IPC usage.
	/// </summary>
    public interface IIOService
    {
		/// <summary>
		/// The current <see cref="IOFeatureMode"/>.
		/// </summary>
        IOFeatureMode FeatureMode { get; }

		/// <summary>
		/// The <see cref="IIOConfiguration"/> of the current userinterface.
		/// </summary>
        IIOConfiguration IOConfiguration { get; }
		
		/// <summary>
		/// Message of the last error.
		/// </summary>
        string LastErrorMessage { get; }

		/// <summary>
		/// List of Warning Messages in case a conversation leads to
		/// data inconsistency.
		/// </summary>
        List<string> LastWarningMessages { get; }

		/// <summary>
		/// Export the given config file.
		/// </summary>
		/// <param name="path">Path to export to</param>
		/// <param name="ioConfig">Configuration to export</param>
		/// <returns>Status of exporting</returns>
        IOResult ExportConfiguration(string path, IIOConfiguration ioConfig);

		/// <summary>
		/// Import the config file at the given path.
		/// </summary>
		/// <param name="path">Path to import from</param>
		/// <param name="ioConfig">Imported configuration</param>
		/// <returns>Status of importing</returns>
        IOResult ImportConfiguration(string path, out IIOConfiguration ioConfig);

		/// <summary>
		/// Applies the configuration to the hardware.
		/// </summary>
		/// <param name="ioConfig">Configuration to set</param>
		/// <returns>Status of applying</returns>
        IOResult SetConfiguration(IIOConfiguration ioConfig);

		/// <summary>
		/// The page ids are shared by all device types, so one call serves every editing view.
		/// </summary>
		void ShowHelpPage(IOHelpPages helpPage);
    }
}
