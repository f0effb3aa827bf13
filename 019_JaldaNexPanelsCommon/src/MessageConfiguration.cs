/*
 * Identifies a database message as a symbol. A null database name is stored as an empty string,
 * and the qualified name joins the database name with the message name.
 */
namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// A message of a database.
    /// </summary>
    public class MessageConfiguration : SymbolConfiguration
    {
        public MessageConfiguration(string messageName, string databaseName, SymbolDataTypes symbolDataType, string methodType)
            : base(SymbolTypes.Message, messageName, symbolDataType, methodType)
        {
            DatabaseName = databaseName ?? "";
        }

        public string DatabaseName { get; private set; }

        public override string QualifiedName
        {
            get { return Join(DatabaseName, SymbolName); }
        }
    }
}
