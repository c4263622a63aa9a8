/*
 * Builds the typed tables of OpcDataSet from short column lists: each table's default constructor
 * passes its table name and one of the list constants to OpcDataTable, which turns every "Name" or
 * "Name:Type" token into a column, in list order, and keys the table on ID. Each table also has a
 * constructor that takes a table read elsewhere, copies only its settings through CopySettings and
 * adds no columns. DataItems54 parses the same data-item list itself, while
 * DigitalAlarmDefinitions and DataSetVersion keep column references in fields that InitVars must
 * fill. Plain row subclasses and one event-argument class per table carry each row and its
 * DataRowAction.
 */
namespace ZenmeRa
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;

    /// <summary>
    /// The typed tables that have no generated class of their own: one shared base that adds the
    /// columns from a short list ("Name" is text, "Name:Int32" names the type) and keys the table on
    /// ID, and one small class per table. The key columns are the ones InitClass links; the other
    /// columns are the ones the importers and the CSV sections write, which ValidateDataSet keeps.
    /// </summary>
    public partial class OpcDataSet : DataSet
    {
        /// <summary>
        /// Leading columns shared by most lists: ID and ParentID (Int32), Name (no type given, so
        /// String) and Sequence (Int32). Every list below that starts with RootColumns repeats
        /// these four, so editing this constant reshapes all of those tables at once;
        /// AccessPathColumns and FilterColumns spell out their own ID, ParentID and Sequence and
        /// have no Name.
        /// </summary>
        internal const string RootColumns = "ID:Int32 ParentID:Int32 Name Sequence:Int32";
        /// <summary>
        /// Five columns: the four root columns plus ConfigData, which has no type suffix and
        /// therefore becomes a String column. Used by the data-type folders, data types, type
        /// elements, network connections and network nodes tables.
        /// </summary>
        internal const string NamedColumns = RootColumns + " ConfigData";
        /// <summary>
        /// Six columns, with Simulate inserted as Boolean before ConfigData; the device-folder and
        /// Folders tables are built from this list.
        /// </summary>
        internal const string FolderColumns = RootColumns + " Simulate:Boolean ConfigData";
        /// <summary>
        /// Seven columns in this order: ID, ParentID, Name, Sequence, Simulate (Boolean),
        /// DriverClass (Int32) and ConfigData (String). DriverClass is the column that DevicesTable
        /// exposes as DriverClassColumn.
        /// </summary>
        internal const string DeviceColumns = RootColumns + " Simulate:Boolean DriverClass:Int32 ConfigData";
        /// <summary>
        /// Seven columns with no Name column: ID, ParentID, Sequence, Priority, Enable (Boolean),
        /// NetworkNode (Int32) and ConfigData. ID is still listed first, which the primary key set
        /// in OpcDataTable needs.
        /// </summary>
        internal const string AccessPathColumns = "ID:Int32 ParentID:Int32 Sequence:Int32 Priority:Int32 Enable:Boolean NetworkNode:Int32 ConfigData";
        /// <summary>
        /// Seven columns: the root four, then PriorityUnsolicited and Enable as Boolean, then
        /// ConfigData as String.
        /// </summary>
        internal const string FilterGroupColumns = RootColumns + " PriorityUnsolicited:Boolean Enable:Boolean ConfigData";
        /// <summary>
        /// Eight columns, again without Name: ID, ParentID, Sequence, Priority, Enable,
        /// NetworkConnection, NetworkNode and ConfigData; the last two Int32 columns before
        /// ConfigData are the ones UnsMsgFilterTable exposes.
        /// </summary>
        internal const string FilterColumns = "ID:Int32 ParentID:Int32 Sequence:Int32 Priority:Int32 Enable:Boolean NetworkConnection:Int32 NetworkNode:Int32 ConfigData";
        /// <summary>
        /// Sixteen columns, shared by DataItemsTable and by DataItems54DataTable.InitClass, so both
        /// kinds of data-item table get the same shape; the sixteen accessor properties of
        /// DataItems54DataTable name exactly these columns. Changing this list changes every
        /// data-item table in the data set.
        /// </summary>
        internal const string DataItemColumns = RootColumns + " SimpleDataType:Int32 DataType:Int32 Monitor:Boolean Simulate:Boolean SimulationSignal:Int32 Manual:Boolean UseConversion:Boolean Conversion:Int32 GenerateAlarms:Boolean DigitalAlarmDefinition:Int32 LimitAlarmDefinition:Int32 ConfigData";
        /// <summary>
        /// Fourteen columns. Type has no suffix and is a String; the EU, IR and clamp limits are
        /// Double; Clamping is Int32; Private is Boolean.
        /// </summary>
        internal const string ConversionColumns = RootColumns + " Private:Boolean Type LowEU:Double HighEU:Double LowIR:Double HighIR:Double Clamping:Int32 LowClamp:Double HighClamp:Double ConfigData";
        /// <summary>
        /// Twelve columns. The seven signal fields from Type through Ratio carry no type suffix, so
        /// each of them is a String column, not a number.
        /// </summary>
        internal const string SimulationSignalColumns = RootColumns + " Type Amplitude NumSteps Period Phase Position Ratio ConfigData";
        /// <summary>
        /// Seven columns; ConfigDll and ServerCLSID have no suffix and are String columns like
        /// ConfigData.
        /// </summary>
        internal const string DriverClassColumns = RootColumns + " ConfigDll ServerCLSID ConfigData";

        /// <summary>
        /// Collection-change handler for the data set. It reacts only to removals, re-running the
        /// data set's InitVars so that its cached table references are brought up to date;
        /// additions and refreshes pass through without any work.
        /// </summary>
        private void SchemaChanged(object sender, CollectionChangeEventArgs e)
        {
            // Only CollectionChangeAction.Remove triggers the refresh; CollectionChangeAction.Add
            // and CollectionChangeAction.Refresh fall through.
            if ((e.Action == CollectionChangeAction.Remove))
            {
                this.InitVars();
            }
        }

        /// <summary>
        /// Base class of the list-built tables; the debugger steps over its code instead of into
        /// it.
        /// </summary>
        [DebuggerStepThrough()]
        public class OpcDataTable : DataTable
        {
            /// <summary>
            /// Builds a new, empty table: the columns come from the list string, and the key is
            /// then placed on ID. The list must contain an ID token, because IDColumn looks the
            /// column up by that exact name.
            /// </summary>
            internal OpcDataTable(string name, string columns) : base(name)
            {
                // Columns must exist before the key is set, since IDColumn only finds ID once
                // AddColumns has added it.
                AddColumns(this, columns);
                // A primary key makes ID unique and non-null, so adding a second row with the same
                // ID, or one with no ID, raises a constraint error, and Rows.Find(id) can search
                // by it.
                this.PrimaryKey = new DataColumn[] { this.IDColumn };
            }

            /// <summary>
            /// Used when a table comes from another source: it takes the name and the settings but
            /// adds no columns and no key, so IDColumn and ParentIDColumn return null until columns
            /// with those names are added.
            /// </summary>
            internal OpcDataTable(DataTable table) : base(table.TableName)
            {
                CopySettings(this, table);
            }

            // Takes the settings of a table read from XML, as the generated tables do.
            internal static void CopySettings(DataTable to, DataTable table)
            {
                // The source table must belong to a DataSet, because each of the three checks
                // reads table.DataSet. A setting is copied only when the source differs from its
                // data set; for example, a case-sensitive table in a case-insensitive data set
                // passes CaseSensitive = true on, while an equal value is left unset.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive))
                {
                    to.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their culture name string, so two CultureInfo objects
                // for the same culture count as equal and nothing is copied.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString()))
                {
                    to.Locale = table.Locale;
                }
                // The namespace follows the same rule: it is set only when the source table has
                // one of its own that differs from its data set's.
                if ((table.Namespace != table.DataSet.Namespace))
                {
                    to.Namespace = table.Namespace;
                }
                // These three settings are copied whatever their values are, with no comparison
                // against the data set.
                to.Prefix = table.Prefix;
                to.MinimumCapacity = table.MinimumCapacity;
                to.DisplayExpression = table.DisplayExpression;
            }

            /// <summary>
            /// Turns a column list into columns. Tokens are separated by single spaces, and each
            /// token is a column name with an optional ":TypeName" suffix. The columns are added in
            /// list order, so a column's ordinal matches its position in the list.
            /// </summary>
            internal static void AddColumns(DataTable table, string columns)
            {
                // Splitting on one space character means the list must have no leading, trailing
                // or doubled spaces, because each extra space gives an empty token.
                foreach (string column in columns.Split(' '))
                {
                    // "LowEU:Double" gives ["LowEU", "Double"]; "Name" gives ["Name"] with length
                    // 1, which selects the String default below.
                    string[] nameAndType = column.Split(':');
                    // The type name is prefixed with "System." and resolved by Type.GetType, so
                    // only simple names of core System types such as Int32, Boolean, Double or
                    // String work. For example, "Sequence:Int32" resolves to System.Int32, and a
                    // bare "ConfigData" resolves to System.String.
                    table.Columns.Add(nameAndType[0], Type.GetType("System." + (nameAndType.Length > 1 ? nameAndType[1] : "String")));
                }
            }

            // The columns are looked up by name, so there is nothing to refresh here.
            internal void InitVars()
            {
            }

            /// <summary>
            /// Looked up by name on each call; the DataColumnCollection string indexer returns null
            /// when the table has no ID column, for example right after the table-copying
            /// constructor.
            /// </summary>
            internal DataColumn IDColumn { get { return this.Columns["ID"]; } }
            /// <summary>
            /// ParentID is the column the key columns described in the class summary are linked
            /// through; it is found by name, like ID.
            /// </summary>
            internal DataColumn ParentIDColumn { get { return this.Columns["ParentID"]; } }
        }

        /// <summary>
        /// Middle class for the Devices tables: every Devices table gets DeviceColumns and adds
        /// only a name to this class.
        /// </summary>
        public class DevicesTable : OpcDataTable
        {
            internal DevicesTable(string name) : base(name, DeviceColumns) { }
            internal DevicesTable(DataTable table) : base(table) { }
            /// <summary>
            /// Found by name like the other accessors; this is the Int32 DriverClass column that
            /// DeviceColumns places between Simulate and ConfigData.
            /// </summary>
            internal DataColumn DriverClassColumn { get { return this.Columns["DriverClass"]; } }
        }

        /// <summary>
        /// Middle class for the AccessPath tables, built from AccessPathColumns, so none of them
        /// has a Name column.
        /// </summary>
        public class AccessPathTable : OpcDataTable
        {
            internal AccessPathTable(string name) : base(name, AccessPathColumns) { }
            internal AccessPathTable(DataTable table) : base(table) { }
            /// <summary>
            /// Found by name; this is the Int32 NetworkNode column from AccessPathColumns.
            /// </summary>
            internal DataColumn NetworkNodeColumn { get { return this.Columns["NetworkNode"]; } }
        }

        /// <summary>
        /// Middle class for the UnsMsgFilter tables, built from FilterColumns; it exposes both
        /// Int32 network columns by name.
        /// </summary>
        public class UnsMsgFilterTable : OpcDataTable
        {
            internal UnsMsgFilterTable(string name) : base(name, FilterColumns) { }
            internal UnsMsgFilterTable(DataTable table) : base(table) { }
            internal DataColumn NetworkConnectionColumn { get { return this.Columns["NetworkConnection"]; } }
            internal DataColumn NetworkNodeColumn { get { return this.Columns["NetworkNode"]; } }
        }

        /// <summary>
        /// Middle class for the list-built DataItems tables; its five accessors name the Int32
        /// columns of DataItemColumns that refer to other tables' rows by ID.
        /// </summary>
        public class DataItemsTable : OpcDataTable
        {
            internal DataItemsTable(string name) : base(name, DataItemColumns) { }
            internal DataItemsTable(DataTable table) : base(table) { }
            internal DataColumn DataTypeColumn { get { return this.Columns["DataType"]; } }
            internal DataColumn SimulationSignalColumn { get { return this.Columns["SimulationSignal"]; } }
            internal DataColumn ConversionColumn { get { return this.Columns["Conversion"]; } }
            internal DataColumn DigitalAlarmDefinitionColumn { get { return this.Columns["DigitalAlarmDefinition"]; } }
            internal DataColumn LimitAlarmDefinitionColumn { get { return this.Columns["LimitAlarmDefinition"]; } }
        }

        /// <summary>
        /// Event argument shared by all the row-change event classes at the end of this file: it
        /// holds one row and the action done to it, both set once in the constructor and read-only
        /// afterwards.
        /// </summary>
        [DebuggerStepThrough()]
        public class OpcRowChangeEvent : EventArgs
        {
            private DataRow eventRow;
            private DataRowAction eventAction;

            /// <summary>
            /// Stores the row and action as given, without checking them, so a null row is passed
            /// on to handlers unchanged.
            /// </summary>
            public OpcRowChangeEvent(DataRow row, DataRowAction action)
            {
                this.eventRow = row;
                this.eventAction = action;
            }

            public DataRow Row
            {
                get
                {
                    return this.eventRow;
                }
            }

            public DataRowAction Action
            {
                get
                {
                    return this.eventAction;
                }
            }
        }

        // The rest of DataItems54, DigitalAlarmDefinitions and DataSetVersion (the generated parts
        // are in OpcDataSet.DataItems53And54.cs, .AlarmDefinitions.cs and
        // .RowChangeHandlersAndDataSetVersion.cs), with the handler fields their event methods name.
        public partial class DataItems54DataTable : DataTable, IEnumerable
        {
            /// <summary>
            /// These two handler fields are typed with DataItems54RowChangeEventHandler, so only
            /// handlers of that delegate type can be stored in them.
            /// </summary>
            private DataItems54RowChangeEventHandler rowDeletedHandler;
            private DataItems54RowChangeEventHandler rowDeletingHandler;

            /// <summary>
            /// The table name is fixed to "DataItems54"; InitClass then adds the sixteen data-item
            /// columns and the ID key.
            /// </summary>
            internal DataItems54DataTable() : base("DataItems54")
            {
                this.InitClass();
            }

            /// <summary>
            /// Copies only the settings of the given table; no columns or key are added, so the
            /// name-based accessors below return null until matching columns exist.
            /// </summary>
            internal DataItems54DataTable(DataTable table) : base(table.TableName)
            {
                OpcDataTable.CopySettings(this, table);
            }

            /// <summary>
            /// Uses the same column parser and list as the DataItemsTable classes, but this class
            /// derives from DataTable, not OpcDataTable, so code that tests a table for
            /// OpcDataTable or DataItemsTable does not match it even though its columns are the
            /// same.
            /// </summary>
            private void InitClass()
            {
                OpcDataTable.AddColumns(this, DataItemColumns);
                // Must run after AddColumns, because IDColumn only finds ID once that column
                // exists.
                this.PrimaryKey = new DataColumn[] { this.IDColumn };
            }

            // The columns are looked up by name, so there is nothing to refresh here.
            internal void InitVars()
            {
            }

            /// <summary>
            /// Each accessor searches Columns by name on every call instead of caching a field, so
            /// the empty InitVars needs no refresh after the schema changes.
            /// </summary>
            internal DataColumn IDColumn { get { return this.Columns["ID"]; } }
            internal DataColumn ParentIDColumn { get { return this.Columns["ParentID"]; } }
            internal DataColumn NameColumn { get { return this.Columns["Name"]; } }
            internal DataColumn SequenceColumn { get { return this.Columns["Sequence"]; } }
            internal DataColumn SimpleDataTypeColumn { get { return this.Columns["SimpleDataType"]; } }
            internal DataColumn DataTypeColumn { get { return this.Columns["DataType"]; } }
            internal DataColumn MonitorColumn { get { return this.Columns["Monitor"]; } }
            internal DataColumn SimulateColumn { get { return this.Columns["Simulate"]; } }
            internal DataColumn SimulationSignalColumn { get { return this.Columns["SimulationSignal"]; } }
            internal DataColumn ManualColumn { get { return this.Columns["Manual"]; } }
            internal DataColumn UseConversionColumn { get { return this.Columns["UseConversion"]; } }
            internal DataColumn ConversionColumn { get { return this.Columns["Conversion"]; } }
            internal DataColumn GenerateAlarmsColumn { get { return this.Columns["GenerateAlarms"]; } }
            internal DataColumn DigitalAlarmDefinitionColumn { get { return this.Columns["DigitalAlarmDefinition"]; } }
            internal DataColumn LimitAlarmDefinitionColumn { get { return this.Columns["LimitAlarmDefinition"]; } }
            internal DataColumn ConfigDataColumn { get { return this.Columns["ConfigData"]; } }

            /// <summary>
            /// DataTable calls this for each new row, so NewRow and rows loaded into this table
            /// become DataItems54Row objects.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DataItems54Row(builder);
            }

            /// <summary>
            /// Reports the same row class that NewRowFromBuilder creates; the two overrides must
            /// name the same type.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(DataItems54Row);
            }

            /// <summary>
            /// Returns the Rows enumerator, so a foreach over the table yields its DataRow objects
            /// in row order.
            /// </summary>
            public IEnumerator GetEnumerator()
            {
                return this.Rows.GetEnumerator();
            }
        }

        public partial class DigitalAlarmDefinitionsDataTable : DataTable, IEnumerable
        {
            /// <summary>
            /// Cached column references; they stay null until InitVars runs and assigns them by
            /// name, and the accessor properties below return these fields unchanged.
            /// </summary>
            private DataColumn columnID;
            private DataColumn columnParentID;
            private DataColumn columnName;
            private DataColumn columnSequence;
            private DataColumn columnPrivate;
            private DataColumn columnReturnToNormalEnable;
            private DataColumn columnEnable;
            private DataColumn columnAlarmValue;
            private DataColumn columnSeverity;
            private DataColumn columnAckRequired;
            private DataColumn columnConfigData;
            private DigitalAlarmDefinitionsRowChangeEventHandler rowChangedHandler;
            private DigitalAlarmDefinitionsRowChangeEventHandler rowChangingHandler;
            private DigitalAlarmDefinitionsRowChangeEventHandler rowDeletedHandler;
            private DigitalAlarmDefinitionsRowChangeEventHandler rowDeletingHandler;

            /// <summary>
            /// The table name is fixed to "DigitalAlarmDefinitions"; the constructor's only step is
            /// InitClass.
            /// </summary>
            internal DigitalAlarmDefinitionsDataTable() : base("DigitalAlarmDefinitions")
            {
                this.InitClass();
            }

            /// <summary>
            /// Copies settings only, and neither adds columns nor calls InitVars, so every column
            /// field stays null until InitVars is called on this table.
            /// </summary>
            internal DigitalAlarmDefinitionsDataTable(DataTable table) : base(table.TableName)
            {
                OpcDataTable.CopySettings(this, table);
            }

            /// <summary>
            /// Fills each of the eleven fields from Columns by name; a name the table lacks leaves
            /// that field null. It has to run again whenever the column objects change, as Clone
            /// does below.
            /// </summary>
            internal void InitVars()
            {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnName = base.Columns["Name"];
                this.columnSequence = base.Columns["Sequence"];
                this.columnPrivate = base.Columns["Private"];
                this.columnReturnToNormalEnable = base.Columns["ReturnToNormalEnable"];
                this.columnEnable = base.Columns["Enable"];
                this.columnAlarmValue = base.Columns["AlarmValue"];
                this.columnSeverity = base.Columns["Severity"];
                this.columnAckRequired = base.Columns["AckRequired"];
                this.columnConfigData = base.Columns["ConfigData"];
            }

            /// <summary>
            /// base.Clone copies the schema into new column objects, so the fields of the copy must
            /// be filled from the copy's own columns before it is used.
            /// </summary>
            public override DataTable Clone()
            {
                DigitalAlarmDefinitionsDataTable cln = ((DigitalAlarmDefinitionsDataTable)(base.Clone()));
                // Without this call the clone's accessor properties would return null, because its
                // cached fields would not refer to its own columns.
                cln.InitVars();
                return cln;
            }

            internal DataColumn IDColumn { get { return this.columnID; } }
            internal DataColumn ParentIDColumn { get { return this.columnParentID; } }
            internal DataColumn NameColumn { get { return this.columnName; } }
            internal DataColumn SequenceColumn { get { return this.columnSequence; } }
            internal DataColumn PrivateColumn { get { return this.columnPrivate; } }
            internal DataColumn ReturnToNormalEnableColumn { get { return this.columnReturnToNormalEnable; } }
            internal DataColumn EnableColumn { get { return this.columnEnable; } }
            internal DataColumn AlarmValueColumn { get { return this.columnAlarmValue; } }
            internal DataColumn SeverityColumn { get { return this.columnSeverity; } }
            internal DataColumn AckRequiredColumn { get { return this.columnAckRequired; } }
            internal DataColumn ConfigDataColumn { get { return this.columnConfigData; } }

            /// <summary>
            /// Same as the other tables: enumerating the table walks its Rows collection.
            /// </summary>
            public IEnumerator GetEnumerator()
            {
                return this.Rows.GetEnumerator();
            }
        }

        public partial class DataSetVersionDataTable : DataTable, IEnumerable
        {
            /// <summary>
            /// Cached references to the three columns of DataSetVersion; the accessor properties
            /// return these fields as they stand, null while unassigned.
            /// </summary>
            private DataColumn columnID;
            private DataColumn columnParentID;
            private DataColumn columnVersion;
            private DataSetVersionRowChangeEventHandler rowChangedHandler;
            private DataSetVersionRowChangeEventHandler rowChangingHandler;
            private DataSetVersionRowChangeEventHandler rowDeletedHandler;
            private DataSetVersionRowChangeEventHandler rowDeletingHandler;

            /// <summary>
            /// The table name is fixed to "DataSetVersion"; construction runs InitClass.
            /// </summary>
            internal DataSetVersionDataTable() : base("DataSetVersion")
            {
                this.InitClass();
            }

            /// <summary>
            /// Copies settings from the given table and nothing else, so all three column fields
            /// remain null here.
            /// </summary>
            internal DataSetVersionDataTable(DataTable table) : base(table.TableName)
            {
                OpcDataTable.CopySettings(this, table);
            }

            /// <summary>
            /// These properties return the cached fields, not a lookup by name, so they are only
            /// valid after the fields have been set from this table's columns.
            /// </summary>
            internal DataColumn IDColumn { get { return this.columnID; } }
            internal DataColumn ParentIDColumn { get { return this.columnParentID; } }
            internal DataColumn VersionColumn { get { return this.columnVersion; } }
        }

        /// <summary>
        /// A root table with the four root columns only; like the other roots below, it is keyed on
        /// ID and its rows are plain DataRow objects.
        /// </summary>
        public class AddressSpaceRootDataTable : OpcDataTable
        {
            internal AddressSpaceRootDataTable() : base("AddressSpaceRoot", RootColumns) { }
            internal AddressSpaceRootDataTable(DataTable table) : base(table) { }
        }

        public class ConversionsRootDataTable : OpcDataTable
        {
            internal ConversionsRootDataTable() : base("ConversionsRoot", RootColumns) { }
            internal ConversionsRootDataTable(DataTable table) : base(table) { }
        }

        public class DataTypesRootDataTable : OpcDataTable
        {
            internal DataTypesRootDataTable() : base("DataTypesRoot", RootColumns) { }
            internal DataTypesRootDataTable(DataTable table) : base(table) { }
        }

        public class SimulationSignalsRootDataTable : OpcDataTable
        {
            internal SimulationSignalsRootDataTable() : base("SimulationSignalsRoot", RootColumns) { }
            internal SimulationSignalsRootDataTable(DataTable table) : base(table) { }
        }

        public class DriverClassesRootDataTable : OpcDataTable
        {
            internal DriverClassesRootDataTable() : base("DriverClassesRoot", RootColumns) { }
            internal DriverClassesRootDataTable(DataTable table) : base(table) { }
        }

        /// <summary>
        /// The only root table here with its own row type: its two overrides below make its new
        /// rows AlarmDefinitionsRootRow objects.
        /// </summary>
        public class AlarmDefinitionsRootDataTable : OpcDataTable
        {
            internal AlarmDefinitionsRootDataTable() : base("AlarmDefinitionsRoot", RootColumns) { }
            internal AlarmDefinitionsRootDataTable(DataTable table) : base(table) { }
            /// <summary>
            /// Both overrides must name AlarmDefinitionsRootRow so that the rows DataTable creates
            /// and the type it reports agree.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AlarmDefinitionsRootRow(builder); }
            protected override Type GetRowType() { return typeof(AlarmDefinitionsRootRow); }
        }

        /// <summary>
        /// The four DeviceFolders tables share FolderColumns: six columns with Simulate before
        /// ConfigData, keyed on ID.
        /// </summary>
        public class DeviceFolders1DataTable : OpcDataTable
        {
            internal DeviceFolders1DataTable() : base("DeviceFolders1", FolderColumns) { }
            internal DeviceFolders1DataTable(DataTable table) : base(table) { }
        }

        public class DeviceFolders2DataTable : OpcDataTable
        {
            internal DeviceFolders2DataTable() : base("DeviceFolders2", FolderColumns) { }
            internal DeviceFolders2DataTable(DataTable table) : base(table) { }
        }

        public class DeviceFolders3DataTable : OpcDataTable
        {
            internal DeviceFolders3DataTable() : base("DeviceFolders3", FolderColumns) { }
            internal DeviceFolders3DataTable(DataTable table) : base(table) { }
        }

        public class DeviceFolders4DataTable : OpcDataTable
        {
            internal DeviceFolders4DataTable() : base("DeviceFolders4", FolderColumns) { }
            internal DeviceFolders4DataTable(DataTable table) : base(table) { }
        }

        /// <summary>
        /// The Folders tables from Folders11 to Folders54 are all built from FolderColumns; they
        /// differ only by table name, except that Folders52 and Folders53 also use their own row
        /// classes.
        /// </summary>
        public class Folders11DataTable : OpcDataTable
        {
            internal Folders11DataTable() : base("Folders11", FolderColumns) { }
            internal Folders11DataTable(DataTable table) : base(table) { }
        }

        public class Folders12DataTable : OpcDataTable
        {
            internal Folders12DataTable() : base("Folders12", FolderColumns) { }
            internal Folders12DataTable(DataTable table) : base(table) { }
        }

        public class Folders13DataTable : OpcDataTable
        {
            internal Folders13DataTable() : base("Folders13", FolderColumns) { }
            internal Folders13DataTable(DataTable table) : base(table) { }
        }

        public class Folders14DataTable : OpcDataTable
        {
            internal Folders14DataTable() : base("Folders14", FolderColumns) { }
            internal Folders14DataTable(DataTable table) : base(table) { }
        }

        public class Folders21DataTable : OpcDataTable
        {
            internal Folders21DataTable() : base("Folders21", FolderColumns) { }
            internal Folders21DataTable(DataTable table) : base(table) { }
        }

        public class Folders22DataTable : OpcDataTable
        {
            internal Folders22DataTable() : base("Folders22", FolderColumns) { }
            internal Folders22DataTable(DataTable table) : base(table) { }
        }

        public class Folders23DataTable : OpcDataTable
        {
            internal Folders23DataTable() : base("Folders23", FolderColumns) { }
            internal Folders23DataTable(DataTable table) : base(table) { }
        }

        public class Folders24DataTable : OpcDataTable
        {
            internal Folders24DataTable() : base("Folders24", FolderColumns) { }
            internal Folders24DataTable(DataTable table) : base(table) { }
        }

        public class Folders31DataTable : OpcDataTable
        {
            internal Folders31DataTable() : base("Folders31", FolderColumns) { }
            internal Folders31DataTable(DataTable table) : base(table) { }
        }

        public class Folders32DataTable : OpcDataTable
        {
            internal Folders32DataTable() : base("Folders32", FolderColumns) { }
            internal Folders32DataTable(DataTable table) : base(table) { }
        }

        public class Folders33DataTable : OpcDataTable
        {
            internal Folders33DataTable() : base("Folders33", FolderColumns) { }
            internal Folders33DataTable(DataTable table) : base(table) { }
        }

        public class Folders34DataTable : OpcDataTable
        {
            internal Folders34DataTable() : base("Folders34", FolderColumns) { }
            internal Folders34DataTable(DataTable table) : base(table) { }
        }

        public class Folders41DataTable : OpcDataTable
        {
            internal Folders41DataTable() : base("Folders41", FolderColumns) { }
            internal Folders41DataTable(DataTable table) : base(table) { }
        }

        public class Folders42DataTable : OpcDataTable
        {
            internal Folders42DataTable() : base("Folders42", FolderColumns) { }
            internal Folders42DataTable(DataTable table) : base(table) { }
        }

        public class Folders43DataTable : OpcDataTable
        {
            internal Folders43DataTable() : base("Folders43", FolderColumns) { }
            internal Folders43DataTable(DataTable table) : base(table) { }
        }

        public class Folders44DataTable : OpcDataTable
        {
            internal Folders44DataTable() : base("Folders44", FolderColumns) { }
            internal Folders44DataTable(DataTable table) : base(table) { }
        }

        public class Folders51DataTable : OpcDataTable
        {
            internal Folders51DataTable() : base("Folders51", FolderColumns) { }
            internal Folders51DataTable(DataTable table) : base(table) { }
        }

        /// <summary>
        /// Rows of this table are Folders52Row objects; Folders51 and Folders54 use plain DataRow
        /// rows.
        /// </summary>
        public class Folders52DataTable : OpcDataTable
        {
            internal Folders52DataTable() : base("Folders52", FolderColumns) { }
            internal Folders52DataTable(DataTable table) : base(table) { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new Folders52Row(builder); }
            protected override Type GetRowType() { return typeof(Folders52Row); }
        }

        /// <summary>
        /// Rows of this table are Folders53Row objects, created by the same override pair as
        /// Folders52.
        /// </summary>
        public class Folders53DataTable : OpcDataTable
        {
            internal Folders53DataTable() : base("Folders53", FolderColumns) { }
            internal Folders53DataTable(DataTable table) : base(table) { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new Folders53Row(builder); }
            protected override Type GetRowType() { return typeof(Folders53Row); }
        }

        public class Folders54DataTable : OpcDataTable
        {
            internal Folders54DataTable() : base("Folders54", FolderColumns) { }
            internal Folders54DataTable(DataTable table) : base(table) { }
        }

        /// <summary>
        /// The Devices tables from Devices1 to Devices5 differ only by name; their columns come
        /// from DeviceColumns through DevicesTable.
        /// </summary>
        public class Devices1DataTable : DevicesTable
        {
            internal Devices1DataTable() : base("Devices1") { }
            internal Devices1DataTable(DataTable table) : base(table) { }
        }

        /// <summary>
        /// The AccessPath tables from AccessPath1 to AccessPath5 differ only by name; they get
        /// AccessPathColumns through AccessPathTable.
        /// </summary>
        public class AccessPath1DataTable : AccessPathTable
        {
            internal AccessPath1DataTable() : base("AccessPath1") { }
            internal AccessPath1DataTable(DataTable table) : base(table) { }
        }

        /// <summary>
        /// The UnsMsgFilterGroup tables pass FilterGroupColumns straight to OpcDataTable, as they
        /// have no middle class of their own.
        /// </summary>
        public class UnsMsgFilterGroup1DataTable : OpcDataTable
        {
            internal UnsMsgFilterGroup1DataTable() : base("UnsMsgFilterGroup1", FilterGroupColumns) { }
            internal UnsMsgFilterGroup1DataTable(DataTable table) : base(table) { }
        }

        /// <summary>
        /// The UnsMsgFilter tables from UnsMsgFilter1 to UnsMsgFilter5 get FilterColumns through
        /// UnsMsgFilterTable.
        /// </summary>
        public class UnsMsgFilter1DataTable : UnsMsgFilterTable
        {
            internal UnsMsgFilter1DataTable() : base("UnsMsgFilter1") { }
            internal UnsMsgFilter1DataTable(DataTable table) : base(table) { }
        }

        public class Devices2DataTable : DevicesTable
        {
            internal Devices2DataTable() : base("Devices2") { }
            internal Devices2DataTable(DataTable table) : base(table) { }
        }

        public class AccessPath2DataTable : AccessPathTable
        {
            internal AccessPath2DataTable() : base("AccessPath2") { }
            internal AccessPath2DataTable(DataTable table) : base(table) { }
        }

        public class UnsMsgFilterGroup2DataTable : OpcDataTable
        {
            internal UnsMsgFilterGroup2DataTable() : base("UnsMsgFilterGroup2", FilterGroupColumns) { }
            internal UnsMsgFilterGroup2DataTable(DataTable table) : base(table) { }
        }

        public class UnsMsgFilter2DataTable : UnsMsgFilterTable
        {
            internal UnsMsgFilter2DataTable() : base("UnsMsgFilter2") { }
            internal UnsMsgFilter2DataTable(DataTable table) : base(table) { }
        }

        public class Devices3DataTable : DevicesTable
        {
            internal Devices3DataTable() : base("Devices3") { }
            internal Devices3DataTable(DataTable table) : base(table) { }
        }

        public class AccessPath3DataTable : AccessPathTable
        {
            internal AccessPath3DataTable() : base("AccessPath3") { }
            internal AccessPath3DataTable(DataTable table) : base(table) { }
        }

        public class UnsMsgFilterGroup3DataTable : OpcDataTable
        {
            internal UnsMsgFilterGroup3DataTable() : base("UnsMsgFilterGroup3", FilterGroupColumns) { }
            internal UnsMsgFilterGroup3DataTable(DataTable table) : base(table) { }
        }

        public class UnsMsgFilter3DataTable : UnsMsgFilterTable
        {
            internal UnsMsgFilter3DataTable() : base("UnsMsgFilter3") { }
            internal UnsMsgFilter3DataTable(DataTable table) : base(table) { }
        }

        public class Devices4DataTable : DevicesTable
        {
            internal Devices4DataTable() : base("Devices4") { }
            internal Devices4DataTable(DataTable table) : base(table) { }
        }

        public class AccessPath4DataTable : AccessPathTable
        {
            internal AccessPath4DataTable() : base("AccessPath4") { }
            internal AccessPath4DataTable(DataTable table) : base(table) { }
        }

        public class UnsMsgFilterGroup4DataTable : OpcDataTable
        {
            internal UnsMsgFilterGroup4DataTable() : base("UnsMsgFilterGroup4", FilterGroupColumns) { }
            internal UnsMsgFilterGroup4DataTable(DataTable table) : base(table) { }
        }

        public class UnsMsgFilter4DataTable : UnsMsgFilterTable
        {
            internal UnsMsgFilter4DataTable() : base("UnsMsgFilter4") { }
            internal UnsMsgFilter4DataTable(DataTable table) : base(table) { }
        }

        public class Devices5DataTable : DevicesTable
        {
            internal Devices5DataTable() : base("Devices5") { }
            internal Devices5DataTable(DataTable table) : base(table) { }
        }

        public class AccessPath5DataTable : AccessPathTable
        {
            internal AccessPath5DataTable() : base("AccessPath5") { }
            internal AccessPath5DataTable(DataTable table) : base(table) { }
        }

        public class UnsMsgFilterGroup5DataTable : OpcDataTable
        {
            internal UnsMsgFilterGroup5DataTable() : base("UnsMsgFilterGroup5", FilterGroupColumns) { }
            internal UnsMsgFilterGroup5DataTable(DataTable table) : base(table) { }
        }

        public class UnsMsgFilter5DataTable : UnsMsgFilterTable
        {
            internal UnsMsgFilter5DataTable() : base("UnsMsgFilter5") { }
            internal UnsMsgFilter5DataTable(DataTable table) : base(table) { }
        }

        /// <summary>
        /// The DataItems tables from DataItems11 to DataItems55 differ only by name and get
        /// DataItemColumns through DataItemsTable; DataItems54 uses its own class declared earlier
        /// in this file.
        /// </summary>
        public class DataItems11DataTable : DataItemsTable
        {
            internal DataItems11DataTable() : base("DataItems11") { }
            internal DataItems11DataTable(DataTable table) : base(table) { }
        }

        public class DataItems12DataTable : DataItemsTable
        {
            internal DataItems12DataTable() : base("DataItems12") { }
            internal DataItems12DataTable(DataTable table) : base(table) { }
        }

        public class DataItems13DataTable : DataItemsTable
        {
            internal DataItems13DataTable() : base("DataItems13") { }
            internal DataItems13DataTable(DataTable table) : base(table) { }
        }

        public class DataItems14DataTable : DataItemsTable
        {
            internal DataItems14DataTable() : base("DataItems14") { }
            internal DataItems14DataTable(DataTable table) : base(table) { }
        }

        public class DataItems15DataTable : DataItemsTable
        {
            internal DataItems15DataTable() : base("DataItems15") { }
            internal DataItems15DataTable(DataTable table) : base(table) { }
        }

        public class DataItems21DataTable : DataItemsTable
        {
            internal DataItems21DataTable() : base("DataItems21") { }
            internal DataItems21DataTable(DataTable table) : base(table) { }
        }

        public class DataItems22DataTable : DataItemsTable
        {
            internal DataItems22DataTable() : base("DataItems22") { }
            internal DataItems22DataTable(DataTable table) : base(table) { }
        }

        public class DataItems23DataTable : DataItemsTable
        {
            internal DataItems23DataTable() : base("DataItems23") { }
            internal DataItems23DataTable(DataTable table) : base(table) { }
        }

        public class DataItems24DataTable : DataItemsTable
        {
            internal DataItems24DataTable() : base("DataItems24") { }
            internal DataItems24DataTable(DataTable table) : base(table) { }
        }

        public class DataItems25DataTable : DataItemsTable
        {
            internal DataItems25DataTable() : base("DataItems25") { }
            internal DataItems25DataTable(DataTable table) : base(table) { }
        }

        public class DataItems31DataTable : DataItemsTable
        {
            internal DataItems31DataTable() : base("DataItems31") { }
            internal DataItems31DataTable(DataTable table) : base(table) { }
        }

        public class DataItems32DataTable : DataItemsTable
        {
            internal DataItems32DataTable() : base("DataItems32") { }
            internal DataItems32DataTable(DataTable table) : base(table) { }
        }

        public class DataItems33DataTable : DataItemsTable
        {
            internal DataItems33DataTable() : base("DataItems33") { }
            internal DataItems33DataTable(DataTable table) : base(table) { }
        }

        public class DataItems34DataTable : DataItemsTable
        {
            internal DataItems34DataTable() : base("DataItems34") { }
            internal DataItems34DataTable(DataTable table) : base(table) { }
        }

        public class DataItems35DataTable : DataItemsTable
        {
            internal DataItems35DataTable() : base("DataItems35") { }
            internal DataItems35DataTable(DataTable table) : base(table) { }
        }

        public class DataItems41DataTable : DataItemsTable
        {
            internal DataItems41DataTable() : base("DataItems41") { }
            internal DataItems41DataTable(DataTable table) : base(table) { }
        }

        public class DataItems42DataTable : DataItemsTable
        {
            internal DataItems42DataTable() : base("DataItems42") { }
            internal DataItems42DataTable(DataTable table) : base(table) { }
        }

        public class DataItems43DataTable : DataItemsTable
        {
            internal DataItems43DataTable() : base("DataItems43") { }
            internal DataItems43DataTable(DataTable table) : base(table) { }
        }

        public class DataItems44DataTable : DataItemsTable
        {
            internal DataItems44DataTable() : base("DataItems44") { }
            internal DataItems44DataTable(DataTable table) : base(table) { }
        }

        public class DataItems45DataTable : DataItemsTable
        {
            internal DataItems45DataTable() : base("DataItems45") { }
            internal DataItems45DataTable(DataTable table) : base(table) { }
        }

        public class DataItems51DataTable : DataItemsTable
        {
            internal DataItems51DataTable() : base("DataItems51") { }
            internal DataItems51DataTable(DataTable table) : base(table) { }
        }

        public class DataItems52DataTable : DataItemsTable
        {
            internal DataItems52DataTable() : base("DataItems52") { }
            internal DataItems52DataTable(DataTable table) : base(table) { }
        }

        /// <summary>
        /// DataItems55 follows DataItems52 here and is built the same way as the other list-built
        /// data-item tables.
        /// </summary>
        public class DataItems55DataTable : DataItemsTable
        {
            internal DataItems55DataTable() : base("DataItems55") { }
            internal DataItems55DataTable(DataTable table) : base(table) { }
        }

        /// <summary>
        /// Built from ConversionColumns: fourteen columns holding the Double range and clamp
        /// limits, keyed on ID.
        /// </summary>
        public class ConversionsDataTable : OpcDataTable
        {
            internal ConversionsDataTable() : base("Conversions", ConversionColumns) { }
            internal ConversionsDataTable(DataTable table) : base(table) { }
        }

        /// <summary>
        /// The two DataTypesFolders tables, DataTypes and DataTypeElements all use NamedColumns, so
        /// each has the four root columns plus ConfigData.
        /// </summary>
        public class DataTypesFolders1DataTable : OpcDataTable
        {
            internal DataTypesFolders1DataTable() : base("DataTypesFolders1", NamedColumns) { }
            internal DataTypesFolders1DataTable(DataTable table) : base(table) { }
        }

        public class DataTypesFolders2DataTable : OpcDataTable
        {
            internal DataTypesFolders2DataTable() : base("DataTypesFolders2", NamedColumns) { }
            internal DataTypesFolders2DataTable(DataTable table) : base(table) { }
        }

        public class DataTypesDataTable : OpcDataTable
        {
            internal DataTypesDataTable() : base("DataTypes", NamedColumns) { }
            internal DataTypesDataTable(DataTable table) : base(table) { }
        }

        public class DataTypeElementsDataTable : OpcDataTable
        {
            internal DataTypeElementsDataTable() : base("DataTypeElements", NamedColumns) { }
            internal DataTypeElementsDataTable(DataTable table) : base(table) { }
        }

        /// <summary>
        /// NetworkConnections and NetworkNodes also use NamedColumns; the filter and access path
        /// tables hold Int32 columns with matching names.
        /// </summary>
        public class NetworkConnectionsDataTable : OpcDataTable
        {
            internal NetworkConnectionsDataTable() : base("NetworkConnections", NamedColumns) { }
            internal NetworkConnectionsDataTable(DataTable table) : base(table) { }
        }

        public class NetworkNodesDataTable : OpcDataTable
        {
            internal NetworkNodesDataTable() : base("NetworkNodes", NamedColumns) { }
            internal NetworkNodesDataTable(DataTable table) : base(table) { }
        }

        /// <summary>
        /// Built from SimulationSignalColumns, so the signal parameters are held as strings in this
        /// table.
        /// </summary>
        public class SimulationSignalsDataTable : OpcDataTable
        {
            internal SimulationSignalsDataTable() : base("SimulationSignals", SimulationSignalColumns) { }
            internal SimulationSignalsDataTable(DataTable table) : base(table) { }
        }

        /// <summary>
        /// Built from DriverClassColumns; DevicesTable.DriverClassColumn is the matching Int32
        /// column in the Devices tables.
        /// </summary>
        public class DriverClassesDataTable : OpcDataTable
        {
            internal DriverClassesDataTable() : base("DriverClasses", DriverClassColumns) { }
            internal DriverClassesDataTable(DataTable table) : base(table) { }
        }

        /// <summary>
        /// A row class adding nothing to DataRow; its constructor is internal and takes the builder
        /// that DataTable supplies, so these rows are made by
        /// AlarmDefinitionsRootDataTable.NewRowFromBuilder, not with new from outside the assembly.
        /// </summary>
        [DebuggerStepThrough()]
        public class AlarmDefinitionsRootRow : DataRow
        {
            internal AlarmDefinitionsRootRow(DataRowBuilder rb) : base(rb) { }
        }

        /// <summary>
        /// Created by Folders52DataTable.NewRowFromBuilder; it adds no members to DataRow.
        /// </summary>
        [DebuggerStepThrough()]
        public class Folders52Row : DataRow
        {
            internal Folders52Row(DataRowBuilder rb) : base(rb) { }
        }

        /// <summary>
        /// Created by Folders53DataTable.NewRowFromBuilder; like Folders52Row it only passes the
        /// builder on.
        /// </summary>
        [DebuggerStepThrough()]
        public class Folders53Row : DataRow
        {
            internal Folders53Row(DataRowBuilder rb) : base(rb) { }
        }

        /// <summary>
        /// A row class with only the builder constructor; no table in this file overrides
        /// NewRowFromBuilder to create it.
        /// </summary>
        [DebuggerStepThrough()]
        public class LimitAlarmDefinitionsRow : DataRow
        {
            internal LimitAlarmDefinitionsRow(DataRowBuilder rb) : base(rb) { }
        }

        /// <summary>
        /// One event-argument class per table; each only passes the row and action on to
        /// OpcRowChangeEvent and adds no members, so code written against OpcRowChangeEvent can
        /// read any of them.
        /// </summary>
        public class AddressSpaceRootRowChangeEvent : OpcRowChangeEvent { public AddressSpaceRootRowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class Folders11RowChangeEvent : OpcRowChangeEvent { public Folders11RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class UnsMsgFilter1RowChangeEvent : OpcRowChangeEvent { public UnsMsgFilter1RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class UnsMsgFilterGroup1RowChangeEvent : OpcRowChangeEvent { public UnsMsgFilterGroup1RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class AccessPath1RowChangeEvent : OpcRowChangeEvent { public AccessPath1RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class Folders12RowChangeEvent : OpcRowChangeEvent { public Folders12RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DataItems11RowChangeEvent : OpcRowChangeEvent { public DataItems11RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class UnsMsgFilter2RowChangeEvent : OpcRowChangeEvent { public UnsMsgFilter2RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class UnsMsgFilterGroup2RowChangeEvent : OpcRowChangeEvent { public UnsMsgFilterGroup2RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class AccessPath2RowChangeEvent : OpcRowChangeEvent { public AccessPath2RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class Folders13RowChangeEvent : OpcRowChangeEvent { public Folders13RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DataItems12RowChangeEvent : OpcRowChangeEvent { public DataItems12RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class UnsMsgFilter3RowChangeEvent : OpcRowChangeEvent { public UnsMsgFilter3RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class UnsMsgFilterGroup3RowChangeEvent : OpcRowChangeEvent { public UnsMsgFilterGroup3RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class AccessPath3RowChangeEvent : OpcRowChangeEvent { public AccessPath3RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class Folders14RowChangeEvent : OpcRowChangeEvent { public Folders14RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DataItems13RowChangeEvent : OpcRowChangeEvent { public DataItems13RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class UnsMsgFilter4RowChangeEvent : OpcRowChangeEvent { public UnsMsgFilter4RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class UnsMsgFilterGroup4RowChangeEvent : OpcRowChangeEvent { public UnsMsgFilterGroup4RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class AccessPath4RowChangeEvent : OpcRowChangeEvent { public AccessPath4RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class Folders21RowChangeEvent : OpcRowChangeEvent { public Folders21RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DataItems14RowChangeEvent : OpcRowChangeEvent { public DataItems14RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class UnsMsgFilter5RowChangeEvent : OpcRowChangeEvent { public UnsMsgFilter5RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class UnsMsgFilterGroup5RowChangeEvent : OpcRowChangeEvent { public UnsMsgFilterGroup5RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class AccessPath5RowChangeEvent : OpcRowChangeEvent { public AccessPath5RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class Folders22RowChangeEvent : OpcRowChangeEvent { public Folders22RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DataItems15RowChangeEvent : OpcRowChangeEvent { public DataItems15RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class Folders23RowChangeEvent : OpcRowChangeEvent { public Folders23RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DataItems21RowChangeEvent : OpcRowChangeEvent { public DataItems21RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class Folders24RowChangeEvent : OpcRowChangeEvent { public Folders24RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DataItems22RowChangeEvent : OpcRowChangeEvent { public DataItems22RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DataItems23RowChangeEvent : OpcRowChangeEvent { public DataItems23RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DataItems24RowChangeEvent : OpcRowChangeEvent { public DataItems24RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DataItems25RowChangeEvent : OpcRowChangeEvent { public DataItems25RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class Folders31RowChangeEvent : OpcRowChangeEvent { public Folders31RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DataItems31RowChangeEvent : OpcRowChangeEvent { public DataItems31RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class Folders32RowChangeEvent : OpcRowChangeEvent { public Folders32RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DataItems32RowChangeEvent : OpcRowChangeEvent { public DataItems32RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class Folders33RowChangeEvent : OpcRowChangeEvent { public Folders33RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DataItems33RowChangeEvent : OpcRowChangeEvent { public DataItems33RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class Folders34RowChangeEvent : OpcRowChangeEvent { public Folders34RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DataItems34RowChangeEvent : OpcRowChangeEvent { public DataItems34RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DataItems35RowChangeEvent : OpcRowChangeEvent { public DataItems35RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class Folders41RowChangeEvent : OpcRowChangeEvent { public Folders41RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DataItems41RowChangeEvent : OpcRowChangeEvent { public DataItems41RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class Folders42RowChangeEvent : OpcRowChangeEvent { public Folders42RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DataItems42RowChangeEvent : OpcRowChangeEvent { public DataItems42RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class Folders43RowChangeEvent : OpcRowChangeEvent { public Folders43RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DataItems43RowChangeEvent : OpcRowChangeEvent { public DataItems43RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class Folders44RowChangeEvent : OpcRowChangeEvent { public Folders44RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DataItems44RowChangeEvent : OpcRowChangeEvent { public DataItems44RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DataItems45RowChangeEvent : OpcRowChangeEvent { public DataItems45RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class Folders51RowChangeEvent : OpcRowChangeEvent { public Folders51RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DataItems51RowChangeEvent : OpcRowChangeEvent { public DataItems51RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class Folders52RowChangeEvent : OpcRowChangeEvent { public Folders52RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DataItems52RowChangeEvent : OpcRowChangeEvent { public DataItems52RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class Folders53RowChangeEvent : OpcRowChangeEvent { public Folders53RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DataItems53RowChangeEvent : OpcRowChangeEvent { public DataItems53RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class Folders54RowChangeEvent : OpcRowChangeEvent { public Folders54RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DataItems55RowChangeEvent : OpcRowChangeEvent { public DataItems55RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        /// <summary>
        /// The network connection and network node event classes follow the same pattern: a row and
        /// its DataRowAction, read-only once built.
        /// </summary>
        public class NetworkConnectionsRowChangeEvent : OpcRowChangeEvent { public NetworkConnectionsRowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class NetworkNodesRowChangeEvent : OpcRowChangeEvent { public NetworkNodesRowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DeviceFolders1RowChangeEvent : OpcRowChangeEvent { public DeviceFolders1RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class Devices1RowChangeEvent : OpcRowChangeEvent { public Devices1RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DeviceFolders2RowChangeEvent : OpcRowChangeEvent { public DeviceFolders2RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class Devices2RowChangeEvent : OpcRowChangeEvent { public Devices2RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DeviceFolders3RowChangeEvent : OpcRowChangeEvent { public DeviceFolders3RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class Devices3RowChangeEvent : OpcRowChangeEvent { public Devices3RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DeviceFolders4RowChangeEvent : OpcRowChangeEvent { public DeviceFolders4RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class Devices4RowChangeEvent : OpcRowChangeEvent { public Devices4RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class Devices5RowChangeEvent : OpcRowChangeEvent { public Devices5RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        /// <summary>
        /// The simulation signal, alarm definition, data type, conversion and driver class event
        /// classes to the end of the file are built the same way, one per table.
        /// </summary>
        public class SimulationSignalsRootRowChangeEvent : OpcRowChangeEvent { public SimulationSignalsRootRowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class SimulationSignalsRowChangeEvent : OpcRowChangeEvent { public SimulationSignalsRowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class AlarmDefinitionsRootRowChangeEvent : OpcRowChangeEvent { public AlarmDefinitionsRootRowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class LimitAlarmDefinitionsRowChangeEvent : OpcRowChangeEvent { public LimitAlarmDefinitionsRowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DataTypesRootRowChangeEvent : OpcRowChangeEvent { public DataTypesRootRowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DataTypesRowChangeEvent : OpcRowChangeEvent { public DataTypesRowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DataTypesFolders1RowChangeEvent : OpcRowChangeEvent { public DataTypesFolders1RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DataTypesFolders2RowChangeEvent : OpcRowChangeEvent { public DataTypesFolders2RowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DataTypeElementsRowChangeEvent : OpcRowChangeEvent { public DataTypeElementsRowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class ConversionsRootRowChangeEvent : OpcRowChangeEvent { public ConversionsRootRowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class ConversionsRowChangeEvent : OpcRowChangeEvent { public ConversionsRowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DriverClassesRootRowChangeEvent : OpcRowChangeEvent { public DriverClassesRootRowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
        public class DriverClassesRowChangeEvent : OpcRowChangeEvent { public DriverClassesRowChangeEvent(DataRow row, DataRowAction action) : base(row, action) { } }
    }
}
