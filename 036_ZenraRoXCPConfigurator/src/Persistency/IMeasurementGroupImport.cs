using System.Collections.Generic;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Database;
using Vector.McModule;

namespace ZenraRo.XCPConfigurator.Persistency
{
	/// <summary>
	/// Interface, um einen Importer einer Measurement Groupe zu erlauben.
	/// </summary>
	interface IMeasurementGroupImport
	{
		/// <summary>
		/// Importiert eine Instanz.
		/// </summary>
		/// <returns>Liefert die importierte Instanz zurück.</returns>
		VMeasurementGroup ImportMeasurementGroup(IList<string> notFoundSignals);
	}
}
