namespace Vector.SymbolAccess
{
    /// <summary>
    /// The native-backed half of VParameterServerConfigurator. The parameter server (parameter, control variable and
    /// waveform databases) is a host engine that is not here: opening a database reports E_NOTIMPL, so these sources
    /// stay empty; closing succeeds.
    /// </summary>
    partial class VParameterServerConfigurator
    {
        private const int S_OK = 0;
        private const int E_NOTIMPL = unchecked((int)0x80004001);

        public virtual int OpenParameterDatabase(string path, string replacement) { return E_NOTIMPL; }
        public virtual int OpenParameterDatabase(string path) { return E_NOTIMPL; }
        public virtual int CloseParameterDatabase(string path) { return S_OK; }
        public virtual int CloseParameterDatabases() { return S_OK; }
        public virtual int OpenCtrlVarDatabase(string path) { return E_NOTIMPL; }
        public virtual int CloseCtrlVarDatabase(string path) { return S_OK; }
        public virtual int CloseCtrlVarDatabases() { return S_OK; }
        public virtual int OpenWaveformDatabase(string path) { return E_NOTIMPL; }
        public virtual int CloseWaveformDatabase(string path) { return S_OK; }
        public virtual int CloseWaveformDatabases() { return S_OK; }
    }
}
