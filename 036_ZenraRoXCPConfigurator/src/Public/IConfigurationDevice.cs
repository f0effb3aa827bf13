using System.Collections.Generic;


namespace ZenraRo.XCPConfigurator.Public
{
	/// <summary>
	/// Represents a device which is configurable
	/// </summary>
	public interface IConfigurationDevice : IDevice
	{
		/// <summary>
		/// Gets a list containing all SignalIDs of the database
		/// </summary>
		List<IDatabaseSignal> DatabaseSignalList
		{
			// Covers every signal in the device's database, not only the signals in its groups.
			get;
		}

		/// <summary>
		/// Get the currently active measurement group
		/// </summary>
		/// <returns>the active measurement group or null if no more mg are configured</returns>
		IConfigurationMeasurementGroup GetActiveMeasurementGroup();

		/// <summary>
		/// Get a measurement group by its handle
		/// </summary>
		/// <param name="groupHandle">the group's handle</param>
		/// <returns>the measurement group or null</returns>
		IConfigurationMeasurementGroup GetMeasurementGroup(ushort groupHandle);

		/// <summary>
		/// Get the list of measurement group objects
		/// </summary>
		/// <returns>list of measurement groups</returns>
		List<IConfigurationMeasurementGroup> GetMeasurementGroups();

		/// <summary>
		/// Adds a measurement group
		/// </summary>
		/// <returns>the new measurement group or null</returns>
		IConfigurationMeasurementGroup AddMeasurementGroup();
		
		/// <summary>
		/// Adds a measurement group and loads it from a xml file
		/// </summary>
		/// <param name="fileName">The file that contains a xml measurement group</param>
		/// <returns>the new measurement group or null</returns>
		IConfigurationMeasurementGroup AddMeasurementGroup(string fileName);

		/// <summary>
		/// Removes a measurement group
		/// </summary>
		/// <param name="groupHandle">The group's handle</param>
		void RemoveMeasurementGroup(ushort groupHandle);

		/// <summary>
		/// Reload the internal data from the model. Use this after each data change
		/// in the model!
		/// </summary>
		void Refresh();
	}
}
