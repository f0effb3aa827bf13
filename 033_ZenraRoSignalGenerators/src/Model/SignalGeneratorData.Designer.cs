// The typed data set of the signal generators (tables Generator and ParseVerify), written in the form the
// data set designer gives it; the model logic is in SignalGeneratorData.cs.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;

namespace ZenraRo.SignalGenerators.Model
{
    /// <summary>
    /// The generators of the window and the rows of the log file parse/verify dialog.
    /// </summary>
    [Serializable]
    [DesignerCategory("code")]
    [ToolboxItem(true)]
    public partial class SignalGeneratorData : DataSet
    {
        private GeneratorDataTable tableGenerator;
        private ParseVerifyDataTable tableParseVerify;

        public SignalGeneratorData()
        {
            BeginInit();
            DataSetName = "SignalGeneratorData";
            tableGenerator = new GeneratorDataTable();
            Tables.Add(tableGenerator);
            tableParseVerify = new ParseVerifyDataTable();
            Tables.Add(tableParseVerify);
            EndInit();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GeneratorDataTable Generator
        {
            get { return tableGenerator; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ParseVerifyDataTable ParseVerify
        {
            get { return tableParseVerify; }
        }

        /// <summary>
        /// The columns the Generator and ParseVerify tables share.
        /// </summary>
        private static DataColumn AddColumn(DataTable table, string name, Type type, object defaultValue)
        {
            DataColumn column = new DataColumn(name, type);
            column.DefaultValue = defaultValue;
            table.Columns.Add(column);
            return column;
        }

        /// <summary>
        /// The table of the generators.
        /// </summary>
        [Serializable]
        public partial class GeneratorDataTable : DataTable, IEnumerable
        {
            private DataColumn columnUniqueGeneratorID;
            private DataColumn columnActive;
            private DataColumn columnGeneratorState;
            private DataColumn columnGeneratorType;
            private DataColumn columnSymbolName;
            private DataColumn columnSymbolType;
            private DataColumn columnDatabase;
            private DataColumn columnNetwork;
            private DataColumn columnNode;
            private DataColumn columnMessage;
            private DataColumn columnLogfile;
            private DataColumn columnTag;

            public GeneratorDataTable()
            {
                TableName = "Generator";
                columnUniqueGeneratorID = AddColumn(this, "UniqueGeneratorID", typeof(int), 0);
                columnActive = AddColumn(this, "Active", typeof(bool), true);
                columnGeneratorState = AddColumn(this, "GeneratorState", typeof(int), 0);
                columnGeneratorType = AddColumn(this, "GeneratorType", typeof(int), 0);
                columnSymbolName = AddColumn(this, "SymbolName", typeof(string), "");
                columnSymbolType = AddColumn(this, "SymbolType", typeof(int), 0);
                columnDatabase = AddColumn(this, "Database", typeof(string), "");
                columnNetwork = AddColumn(this, "Network", typeof(string), "");
                columnNode = AddColumn(this, "Node", typeof(string), "");
                columnMessage = AddColumn(this, "Message", typeof(string), "");
                columnLogfile = AddColumn(this, "Logfile", typeof(string), "");
                columnTag = AddColumn(this, "Tag", typeof(object), null);
                PrimaryKey = new DataColumn[] { columnUniqueGeneratorID };
            }

            public DataColumn UniqueGeneratorIDColumn { get { return columnUniqueGeneratorID; } }
            public DataColumn ActiveColumn { get { return columnActive; } }
            public DataColumn GeneratorStateColumn { get { return columnGeneratorState; } }
            public DataColumn GeneratorTypeColumn { get { return columnGeneratorType; } }
            public DataColumn SymbolNameColumn { get { return columnSymbolName; } }
            public DataColumn SymbolTypeColumn { get { return columnSymbolType; } }
            public DataColumn DatabaseColumn { get { return columnDatabase; } }
            public DataColumn NetworkColumn { get { return columnNetwork; } }
            public DataColumn NodeColumn { get { return columnNode; } }
            public DataColumn MessageColumn { get { return columnMessage; } }
            public DataColumn LogfileColumn { get { return columnLogfile; } }
            public DataColumn TagColumn { get { return columnTag; } }

            public GeneratorRow this[int index]
            {
                get { return (GeneratorRow)Rows[index]; }
            }

            public GeneratorRow NewGeneratorRow()
            {
                return (GeneratorRow)NewRow();
            }

            public void AddGeneratorRow(GeneratorRow row)
            {
                Rows.Add(row);
            }

            public void RemoveGeneratorRow(GeneratorRow row)
            {
                Rows.Remove(row);
            }

            public GeneratorRow FindByUniqueGeneratorID(int uniqueGeneratorID)
            {
                return (GeneratorRow)Rows.Find(new object[] { uniqueGeneratorID });
            }

            public virtual IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override DataTable CreateInstance()
            {
                return new GeneratorDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new GeneratorRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(GeneratorRow);
            }
        }

        /// <summary>
        /// A generator.
        /// </summary>
        public partial class GeneratorRow : DataRow
        {
            private GeneratorDataTable tableGenerator;

            internal GeneratorRow(DataRowBuilder rb) : base(rb)
            {
                tableGenerator = (GeneratorDataTable)Table;
            }

            public int UniqueGeneratorID
            {
                get { return (int)this[tableGenerator.UniqueGeneratorIDColumn]; }
                set { this[tableGenerator.UniqueGeneratorIDColumn] = value; }
            }

            public bool Active
            {
                get { return (bool)this[tableGenerator.ActiveColumn]; }
                set { this[tableGenerator.ActiveColumn] = value; }
            }

            public int GeneratorState
            {
                get { return (int)this[tableGenerator.GeneratorStateColumn]; }
                set { this[tableGenerator.GeneratorStateColumn] = value; }
            }

            public int GeneratorType
            {
                get { return (int)this[tableGenerator.GeneratorTypeColumn]; }
                set { this[tableGenerator.GeneratorTypeColumn] = value; }
            }

            public string SymbolName
            {
                get { return (string)this[tableGenerator.SymbolNameColumn]; }
                set { this[tableGenerator.SymbolNameColumn] = value; }
            }

            public int SymbolType
            {
                get { return (int)this[tableGenerator.SymbolTypeColumn]; }
                set { this[tableGenerator.SymbolTypeColumn] = value; }
            }

            public string Database
            {
                get { return (string)this[tableGenerator.DatabaseColumn]; }
                set { this[tableGenerator.DatabaseColumn] = value; }
            }

            public string Network
            {
                get { return (string)this[tableGenerator.NetworkColumn]; }
                set { this[tableGenerator.NetworkColumn] = value; }
            }

            public string Node
            {
                get { return (string)this[tableGenerator.NodeColumn]; }
                set { this[tableGenerator.NodeColumn] = value; }
            }

            public string Message
            {
                get { return (string)this[tableGenerator.MessageColumn]; }
                set { this[tableGenerator.MessageColumn] = value; }
            }

            public string Logfile
            {
                get { return (string)this[tableGenerator.LogfileColumn]; }
                set { this[tableGenerator.LogfileColumn] = value; }
            }

            public object Tag
            {
                get { return this[tableGenerator.TagColumn] is DBNull ? null : this[tableGenerator.TagColumn]; }
                set { this[tableGenerator.TagColumn] = value ?? (object)DBNull.Value; }
            }
        }

        /// <summary>
        /// The table of the log file parse/verify dialog.
        /// </summary>
        [Serializable]
        public partial class ParseVerifyDataTable : DataTable, IEnumerable
        {
            private DataColumn columnUniqueGeneratorID;
            private DataColumn columnActive;
            private DataColumn columnFound;
            private DataColumn columnSymbolName;
            private DataColumn columnDatabase;
            private DataColumn columnNetwork;
            private DataColumn columnNode;
            private DataColumn columnMessage;
            private DataColumn columnTag;

            public ParseVerifyDataTable()
            {
                TableName = "ParseVerify";
                columnUniqueGeneratorID = new DataColumn("UniqueGeneratorID", typeof(int));
                columnUniqueGeneratorID.AutoIncrement = true;
                columnUniqueGeneratorID.AutoIncrementSeed = 1;
                Columns.Add(columnUniqueGeneratorID);
                columnActive = AddColumn(this, "Active", typeof(bool), true);
                columnFound = AddColumn(this, "Found", typeof(int), 0);
                columnSymbolName = AddColumn(this, "SymbolName", typeof(string), "");
                columnDatabase = AddColumn(this, "Database", typeof(string), "");
                columnNetwork = AddColumn(this, "Network", typeof(string), "");
                columnNode = AddColumn(this, "Node", typeof(string), "");
                columnMessage = AddColumn(this, "Message", typeof(string), "");
                columnTag = AddColumn(this, "Tag", typeof(object), null);
            }

            public DataColumn UniqueGeneratorIDColumn { get { return columnUniqueGeneratorID; } }
            public DataColumn ActiveColumn { get { return columnActive; } }
            public DataColumn FoundColumn { get { return columnFound; } }
            public DataColumn SymbolNameColumn { get { return columnSymbolName; } }
            public DataColumn DatabaseColumn { get { return columnDatabase; } }
            public DataColumn NetworkColumn { get { return columnNetwork; } }
            public DataColumn NodeColumn { get { return columnNode; } }
            public DataColumn MessageColumn { get { return columnMessage; } }
            public DataColumn TagColumn { get { return columnTag; } }

            public ParseVerifyRow this[int index]
            {
                get { return (ParseVerifyRow)Rows[index]; }
            }

            public ParseVerifyRow NewParseVerifyRow()
            {
                return (ParseVerifyRow)NewRow();
            }

            public void AddParseVerifyRow(ParseVerifyRow row)
            {
                Rows.Add(row);
            }

            public void RemoveParseVerifyRow(ParseVerifyRow row)
            {
                Rows.Remove(row);
            }

            public virtual IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override DataTable CreateInstance()
            {
                return new ParseVerifyDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ParseVerifyRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(ParseVerifyRow);
            }
        }

        /// <summary>
        /// A generator found in, or to be verified against, a log file.
        /// </summary>
        public partial class ParseVerifyRow : DataRow
        {
            private ParseVerifyDataTable tableParseVerify;

            internal ParseVerifyRow(DataRowBuilder rb) : base(rb)
            {
                tableParseVerify = (ParseVerifyDataTable)Table;
            }

            public int UniqueGeneratorID
            {
                get { return (int)this[tableParseVerify.UniqueGeneratorIDColumn]; }
                set { this[tableParseVerify.UniqueGeneratorIDColumn] = value; }
            }

            public bool Active
            {
                get { return (bool)this[tableParseVerify.ActiveColumn]; }
                set { this[tableParseVerify.ActiveColumn] = value; }
            }

            public int Found
            {
                get { return (int)this[tableParseVerify.FoundColumn]; }
                set { this[tableParseVerify.FoundColumn] = value; }
            }

            public string SymbolName
            {
                get { return (string)this[tableParseVerify.SymbolNameColumn]; }
                set { this[tableParseVerify.SymbolNameColumn] = value; }
            }

            public string Database
            {
                get { return (string)this[tableParseVerify.DatabaseColumn]; }
                set { this[tableParseVerify.DatabaseColumn] = value; }
            }

            public string Network
            {
                get { return (string)this[tableParseVerify.NetworkColumn]; }
                set { this[tableParseVerify.NetworkColumn] = value; }
            }

            public string Node
            {
                get { return (string)this[tableParseVerify.NodeColumn]; }
                set { this[tableParseVerify.NodeColumn] = value; }
            }

            public string Message
            {
                get { return (string)this[tableParseVerify.MessageColumn]; }
                set { this[tableParseVerify.MessageColumn] = value; }
            }

            public object Tag
            {
                get { return this[tableParseVerify.TagColumn] is DBNull ? null : this[tableParseVerify.TagColumn]; }
                set { this[tableParseVerify.TagColumn] = value ?? (object)DBNull.Value; }
            }
        }
    }
}
