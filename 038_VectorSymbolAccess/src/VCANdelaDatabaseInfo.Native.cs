namespace Vector.SymbolAccess
{
    /// <summary>
    /// The native-backed half of VCANdelaDatabaseInfo: no description is read here, so no ECU, variant or language is
    /// known.
    /// </summary>
    partial class VCANdelaDatabaseInfo
    {
        public virtual string GetECUQualifier(int index) { return null; }
        public virtual string GetECUName(int index) { return null; }
        public virtual string GetVariantQualifier(string ecuQualifier, int index) { return null; }
        public virtual string GetVariantName(string ecuQualifier, int index) { return null; }
        public virtual string GetLanguageCode(string ecuQualifier, int index) { return null; }

        private void ReleaseManagedResources()
        {
        }
    }
}
