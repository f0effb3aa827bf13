/*
 * Describes an environment variable by its database and name. The qualified name joins the two,
 * and slot 2 exposes the database.
 */
namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// An environment variable of a database.
    /// </summary>
    public class EnvironmentVariableConfiguration : SymbolConfiguration
    {
        public EnvironmentVariableConfiguration(string variableName, string databaseName, SymbolDataTypes symbolDataType, string methodType)
            : base(SymbolTypes.EnvironmentVariable, variableName, symbolDataType, methodType)
        {
            // Null becomes an empty string, so the qualified name never includes null.
            DatabaseName = databaseName ?? "";
        }

        public string DatabaseName { get; private set; }

        public override string QualifiedName
        {
            get { return Join(DatabaseName, SymbolName); }
        }

        public override string SymbolQualifier2Name { get { return "Database"; } }
        public override string SymbolQualifier2 { get { return DatabaseName; } }
    }
}
