// Stand-in for a picked symbol of the host's symbol selection dialog (namespace Vector.SymbolSelection.Controls).
namespace Vector.SymbolSelection.Controls
{
    /// <summary>
    /// A symbol of a database.
    /// </summary>
    public class SymbolSelectionItem
    {
        public SymbolSelectionItem(JaldaNex.BusType busType, string databaseName, string messageName, SymbolItemType itemType)
        {
            BusType = busType;
            DatabaseName = databaseName;
            MessageName = messageName;
            ItemType = itemType;
        }

        public JaldaNex.BusType BusType { get; private set; }

        public string DatabaseName { get; private set; }

        public string MessageName { get; private set; }

        public SymbolItemType ItemType { get; private set; }

        public override string ToString()
        {
            return DatabaseName + "::" + MessageName;
        }
    }
}
