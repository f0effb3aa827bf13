// Stand-in for the host's symbol selection record (namespace JaldaNex): what a symbol dialog hands back for a chosen symbol.
namespace JaldaNex
{
    /// <summary>
    /// A symbol chosen in a selection dialog: its kind, bus and names.
    /// </summary>
    [System.Serializable]
    public class SymbolSelectionItem
    {
        public int ID { get; set; }
        public BusType BusType { get; set; }
        public SymbolItemType ItemType { get; set; }
        public SymbolFBVEType FBVEType { get; set; }
        public string DatabaseName { get; set; }
        public string MessageName { get; set; }
        public string SignalName { get; set; }
        public string NodeName { get; set; }
        public string EnvVarName { get; set; }
        public string Name { get; set; }
        public string FullName { get; set; }
        public string Description { get; set; }
        public string NetworkName { get; set; }

        public override string ToString()
        {
            return DatabaseName + "::" + MessageName;
        }

        /// <summary>
        /// True where the symbol needs its message (the name the callers use).
        /// </summary>
        public bool NeedsNessage { get; set; }

        public SymbolVariableType VariableType { get; set; }
    }
}
