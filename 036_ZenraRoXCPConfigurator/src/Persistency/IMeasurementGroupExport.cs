using COMdbLib16;

namespace ZenraRo.XCPConfigurator.Persistency
{
	/// <summary>
	/// Interface, um das Exportieren einer Measurement Group zu ermöglichen.
	/// </summary>
	interface IMeasurementGroupExport
	{
		/// <summary>
		/// Exportiert eine Instanz.
		/// </summary>
		void ExportMeasurementGroup();
	}
}
