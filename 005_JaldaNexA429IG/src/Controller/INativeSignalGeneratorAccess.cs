/*
 * Serializes signal generators separately for the runtime and analysis parts, and loads a
 * serialized generator into the analysis part as a wrapper or removes one from it.
 */
using JaldaNex.A429.IG.Model;
using JaldaNex.DataExchange;
using JaldaNex.SignalGenerators;

namespace JaldaNex.A429.IG.Controller
{
		internal interface INativeSignalGeneratorAccess
		{
				string SerializeForRuntimePart(ISignalGenerator generator);

				string SerializeForAnlyzPart(ISignalGenerator generator);

				SignalGeneratorWrapper LoadGeneratorIntoAnlyzPart(string serializedGenerator);

				void RemoveGeneratorFromAnlyzPart(ISignalGenerator generator);
		}
}
