/*
 * Disposable configurator that opens and closes parameter, control-variable and waveform databases
 * by path. Each kind of database also has a close-all call.
 */
using System;

namespace Vector.SymbolAccess
{
	public interface IParameterServerConfigurator : System.IDisposable
	{

        /// <summary>
        /// This overload takes a replacement string beside the path, while the next overload takes
        /// the path alone.
        /// </summary>
        int OpenParameterDatabase(string path, string replacement);

        int OpenParameterDatabase(string path);

        int CloseParameterDatabase(string path);

        int CloseParameterDatabases();

        int OpenCtrlVarDatabase(string path);

        int CloseCtrlVarDatabase(string path);

        int CloseCtrlVarDatabases();

        int OpenWaveformDatabase(string path);

        int CloseWaveformDatabase(string path);

        int CloseWaveformDatabases();
	}
}
