/*
 * Contract for a view with configurable columns: it reports the configured columns, each column
 * type's name and description, the default and supported schemas, and each schema's default
 * columns.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace JaldaNex.CAN.FilterBlock
{
    internal interface IConfigurableColumnView
    {
        List<IConfiguredColumn> GetColumns();

        void GetColumnInfo(FilterColType type, out string colName, out string colDescription);

        void GetSchemas(out FilterSchemaType defaultSchema, out ReadOnlyCollection<FilterSchemaType> supportedSchemas);

        void GetSchemaInfo(FilterSchemaType schema, out string schemaName, out ReadOnlyCollection<FilterColType> defaultColumns);
    }
}
