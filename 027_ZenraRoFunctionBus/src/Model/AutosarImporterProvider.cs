namespace ZenraRo.FunctionBus
{
    /// <summary>
    /// Tag that the AUTOSAR importer attaches to the objects it creates: the AUTOSAR path of the
    /// source element, the layer it came from and, for PDUs, the PDU type.
    /// </summary>
    public partial interface IAutosarImporterProvider : IProviderSpecificInfo
    {
        string AutosarInfo { get; }
        LayerType Layer { get; }
        PDUTypeType PDUType { get; }
    }
}

namespace ZenraRo.FunctionBus.Editing
{
    public partial interface IAutosarImporterProvider : ZenraRo.FunctionBus.IAutosarImporterProvider, IProviderSpecificInfo
    {
        new string AutosarInfo { get; set; }
        new LayerType Layer { get; set; }
        new PDUTypeType PDUType { get; set; }
        void ChangeProviderType(DefinitionProvider value);
        void ChangeCreator(DefinitionProvider value);
        void ChangeAutosarInfo(string value);
        void ChangeLayer(LayerType value);
    }

    /// <summary>
    /// Creates the AUTOSAR importer's provider tags.
    /// </summary>
    public static class AutosarImporterProviderTagModelFactory
    {
        public static IAutosarImporterProvider CreateAutosarImporterProvider() { return new ApiImpl.AutosarImporterProviderImpl(); }
    }
}

namespace ZenraRo.FunctionBus.ApiImpl
{
    public partial class AutosarImporterProviderImpl : ProviderSpecificInfoImpl, ZenraRo.FunctionBus.Editing.IAutosarImporterProvider
    {
        public string AutosarInfo { get; set; }
        public LayerType Layer { get; set; }
        public PDUTypeType PDUType { get; set; }
        public void ChangeProviderType(DefinitionProvider value) { ProviderType = value; }
        public void ChangeCreator(DefinitionProvider value) { Creator = value; }
        public void ChangeAutosarInfo(string value) { AutosarInfo = value; }
        public void ChangeLayer(LayerType value) { Layer = value; }
    }
}
