using System.Collections.Generic;

namespace ZenraRo.XCPConfigurator.Public
{
	/// <summary>
	/// Access to a Measurement Group from XML content or to add new ones
	/// </summary>
	public interface IConfigurationMeasurementGroup : IMeasurementGroup
	{
		/// <summary>
		/// The group's display name, which callers can change.
		/// </summary>
		string Name
		{
			get;
			set;
		}

		/// <summary>
		/// Get the number of signals in the group
		/// </summary>
		List<IConfigurationSignal> SignalList
		{
			// The signals currently attached to this group.
			get;
		}

		/// <summary>
		/// Returns the signal object if the signal is attached to the measurement group
		/// </summary>
		/// <param name="SignalDatabaseId"></param>
		/// <returns></returns>
		IConfigurationSignal GetSignal(uint SignalDatabaseId);

		/// <summary>
		/// Start a update (property change) transaction
		/// </summary>
		void BeginUpdate();

		/// <summary>
		/// End a update (attribute change) transaction
		/// </summary>
		void EndUpdate();

		/// <summary>
		/// Are we in a batch update process?
		/// </summary>
		bool BatchUpdate
		{
			// True between BeginUpdate and EndUpdate, while property changes are being batched.
			get;
		}

		/// <summary>
		/// Reload the internal data from the model. Use this after each data change
		/// in the model!
		/// </summary>
		void Refresh();
	}
}
