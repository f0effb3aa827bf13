using System;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// The native-backed half of VCANdelaConfigurator. The diagnostic description reader is a host engine that is not
    /// here: opening a description reports kFileNotFound for a missing file and E_NOTIMPL otherwise, so the
    /// diagnostic queries stay empty; closing succeeds.
    /// </summary>
    internal partial class VCANdelaConfigurator
    {
        private const int S_OK = 0;
        private const int E_NOTIMPL = unchecked((int)0x80004001);

        public virtual int ServiceFilter { get; set; }

        public virtual int SetManager(nint cANdela) { return E_NOTIMPL; }

        public virtual int OpenDatabase(string path, string ecuQualifier, string variantQualifier, string languageCode)
        {
            return OpenDatabase(path);
        }

        public virtual int OpenDatabase(string path)
        {
            return System.IO.File.Exists(path) ? E_NOTIMPL : (int)CANdelaDatabaseResult.kFileNotFound;
        }

        public virtual int CloseDatabase(string path) { return S_OK; }

        public virtual int CloseDatabases() { return S_OK; }

        public virtual ICANdelaDatabaseInfo CreateDatabaseInfo(string path, ref CANdelaDatabaseResult errorCode)
        {
            errorCode = System.IO.File.Exists(path) ? CANdelaDatabaseResult.kUnknownError : CANdelaDatabaseResult.kFileNotFound;
            return null;
        }

        public virtual ICANdelaDatabaseInfo CreateDatabaseInfo(string path)
        {
            CANdelaDatabaseResult errorCode = CANdelaDatabaseResult.kOK;
            return CreateDatabaseInfo(path, ref errorCode);
        }
    }
}
