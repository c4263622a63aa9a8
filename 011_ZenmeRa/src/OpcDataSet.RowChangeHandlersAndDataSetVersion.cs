/*
 * Provides typed row-change delegates for the tables of a strongly typed ADO.NET DataSet, plus the
 * typed table, row and event-argument classes for the table that holds the version record. The
 * table defines three columns (ID, ParentID, Version) with ID as its primary key. It creates rows
 * of its own row type through NewRowFromBuilder, so every row it holds can be cast to
 * DataSetVersionRow. Each base DataTable row event is wrapped in a DataSetVersionRowChangeEvent
 * and passed to the matching handler field when one is set. Rows read and write through the column
 * objects the table caches, so InitVars must point those caches at the table's own columns after a
 * Clone.
 */
namespace ZenmeRa {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class OpcDataSet : global::System.Data.DataSet {
        /// <summary>
        /// Each delegate below types the handler for one table's row events: sender is the raising
        /// table, and e carries that table's typed row together with the DataRowAction.
        /// </summary>
        public delegate void DataSetVersionRowChangeEventHandler(object sender, DataSetVersionRowChangeEvent e);

        public delegate void AddressSpaceRootRowChangeEventHandler(object sender, AddressSpaceRootRowChangeEvent e);

        public delegate void Folders11RowChangeEventHandler(object sender, Folders11RowChangeEvent e);

        public delegate void UnsMsgFilter1RowChangeEventHandler(object sender, UnsMsgFilter1RowChangeEvent e);

        public delegate void UnsMsgFilterGroup1RowChangeEventHandler(object sender, UnsMsgFilterGroup1RowChangeEvent e);

        public delegate void AccessPath1RowChangeEventHandler(object sender, AccessPath1RowChangeEvent e);

        public delegate void Folders12RowChangeEventHandler(object sender, Folders12RowChangeEvent e);

        public delegate void DataItems11RowChangeEventHandler(object sender, DataItems11RowChangeEvent e);

        public delegate void UnsMsgFilter2RowChangeEventHandler(object sender, UnsMsgFilter2RowChangeEvent e);

        public delegate void UnsMsgFilterGroup2RowChangeEventHandler(object sender, UnsMsgFilterGroup2RowChangeEvent e);

        public delegate void AccessPath2RowChangeEventHandler(object sender, AccessPath2RowChangeEvent e);

        public delegate void Folders13RowChangeEventHandler(object sender, Folders13RowChangeEvent e);

        public delegate void DataItems12RowChangeEventHandler(object sender, DataItems12RowChangeEvent e);

        public delegate void UnsMsgFilter3RowChangeEventHandler(object sender, UnsMsgFilter3RowChangeEvent e);

        public delegate void UnsMsgFilterGroup3RowChangeEventHandler(object sender, UnsMsgFilterGroup3RowChangeEvent e);

        public delegate void AccessPath3RowChangeEventHandler(object sender, AccessPath3RowChangeEvent e);

        public delegate void Folders14RowChangeEventHandler(object sender, Folders14RowChangeEvent e);

        public delegate void DataItems13RowChangeEventHandler(object sender, DataItems13RowChangeEvent e);

        public delegate void UnsMsgFilter4RowChangeEventHandler(object sender, UnsMsgFilter4RowChangeEvent e);

        public delegate void UnsMsgFilterGroup4RowChangeEventHandler(object sender, UnsMsgFilterGroup4RowChangeEvent e);

        public delegate void AccessPath4RowChangeEventHandler(object sender, AccessPath4RowChangeEvent e);

        public delegate void Folders21RowChangeEventHandler(object sender, Folders21RowChangeEvent e);

        public delegate void DataItems14RowChangeEventHandler(object sender, DataItems14RowChangeEvent e);

        public delegate void UnsMsgFilter5RowChangeEventHandler(object sender, UnsMsgFilter5RowChangeEvent e);

        public delegate void UnsMsgFilterGroup5RowChangeEventHandler(object sender, UnsMsgFilterGroup5RowChangeEvent e);

        public delegate void AccessPath5RowChangeEventHandler(object sender, AccessPath5RowChangeEvent e);

        public delegate void Folders22RowChangeEventHandler(object sender, Folders22RowChangeEvent e);

        public delegate void DataItems15RowChangeEventHandler(object sender, DataItems15RowChangeEvent e);

        public delegate void Folders23RowChangeEventHandler(object sender, Folders23RowChangeEvent e);

        public delegate void DataItems21RowChangeEventHandler(object sender, DataItems21RowChangeEvent e);

        public delegate void Folders24RowChangeEventHandler(object sender, Folders24RowChangeEvent e);

        public delegate void DataItems22RowChangeEventHandler(object sender, DataItems22RowChangeEvent e);

        public delegate void DataItems23RowChangeEventHandler(object sender, DataItems23RowChangeEvent e);

        public delegate void DataItems24RowChangeEventHandler(object sender, DataItems24RowChangeEvent e);

        public delegate void DataItems25RowChangeEventHandler(object sender, DataItems25RowChangeEvent e);

        public delegate void Folders31RowChangeEventHandler(object sender, Folders31RowChangeEvent e);

        public delegate void DataItems31RowChangeEventHandler(object sender, DataItems31RowChangeEvent e);

        public delegate void Folders32RowChangeEventHandler(object sender, Folders32RowChangeEvent e);

        public delegate void DataItems32RowChangeEventHandler(object sender, DataItems32RowChangeEvent e);

        public delegate void Folders33RowChangeEventHandler(object sender, Folders33RowChangeEvent e);

        public delegate void DataItems33RowChangeEventHandler(object sender, DataItems33RowChangeEvent e);

        public delegate void Folders34RowChangeEventHandler(object sender, Folders34RowChangeEvent e);

        public delegate void DataItems34RowChangeEventHandler(object sender, DataItems34RowChangeEvent e);

        public delegate void DataItems35RowChangeEventHandler(object sender, DataItems35RowChangeEvent e);

        public delegate void Folders41RowChangeEventHandler(object sender, Folders41RowChangeEvent e);

        public delegate void DataItems41RowChangeEventHandler(object sender, DataItems41RowChangeEvent e);

        public delegate void Folders42RowChangeEventHandler(object sender, Folders42RowChangeEvent e);

        public delegate void DataItems42RowChangeEventHandler(object sender, DataItems42RowChangeEvent e);

        public delegate void Folders43RowChangeEventHandler(object sender, Folders43RowChangeEvent e);

        public delegate void DataItems43RowChangeEventHandler(object sender, DataItems43RowChangeEvent e);

        public delegate void Folders44RowChangeEventHandler(object sender, Folders44RowChangeEvent e);

        public delegate void DataItems44RowChangeEventHandler(object sender, DataItems44RowChangeEvent e);

        public delegate void DataItems45RowChangeEventHandler(object sender, DataItems45RowChangeEvent e);

        public delegate void Folders51RowChangeEventHandler(object sender, Folders51RowChangeEvent e);

        public delegate void DataItems51RowChangeEventHandler(object sender, DataItems51RowChangeEvent e);

        public delegate void Folders52RowChangeEventHandler(object sender, Folders52RowChangeEvent e);

        public delegate void DataItems52RowChangeEventHandler(object sender, DataItems52RowChangeEvent e);

        public delegate void Folders53RowChangeEventHandler(object sender, Folders53RowChangeEvent e);

        public delegate void DataItems53RowChangeEventHandler(object sender, DataItems53RowChangeEvent e);

        public delegate void Folders54RowChangeEventHandler(object sender, Folders54RowChangeEvent e);

        public delegate void DataItems54RowChangeEventHandler(object sender, DataItems54RowChangeEvent e);

        public delegate void DataItems55RowChangeEventHandler(object sender, DataItems55RowChangeEvent e);

        public delegate void NetworkConnectionsRowChangeEventHandler(object sender, NetworkConnectionsRowChangeEvent e);

        public delegate void NetworkNodesRowChangeEventHandler(object sender, NetworkNodesRowChangeEvent e);

        public delegate void DeviceFolders1RowChangeEventHandler(object sender, DeviceFolders1RowChangeEvent e);

        public delegate void Devices1RowChangeEventHandler(object sender, Devices1RowChangeEvent e);

        public delegate void DeviceFolders2RowChangeEventHandler(object sender, DeviceFolders2RowChangeEvent e);

        public delegate void Devices2RowChangeEventHandler(object sender, Devices2RowChangeEvent e);

        public delegate void DeviceFolders3RowChangeEventHandler(object sender, DeviceFolders3RowChangeEvent e);

        public delegate void Devices3RowChangeEventHandler(object sender, Devices3RowChangeEvent e);

        public delegate void DeviceFolders4RowChangeEventHandler(object sender, DeviceFolders4RowChangeEvent e);

        public delegate void Devices4RowChangeEventHandler(object sender, Devices4RowChangeEvent e);

        public delegate void Devices5RowChangeEventHandler(object sender, Devices5RowChangeEvent e);

        public delegate void SimulationSignalsRootRowChangeEventHandler(object sender, SimulationSignalsRootRowChangeEvent e);

        public delegate void SimulationSignalsRowChangeEventHandler(object sender, SimulationSignalsRowChangeEvent e);

        public delegate void AlarmDefinitionsRootRowChangeEventHandler(object sender, AlarmDefinitionsRootRowChangeEvent e);

        public delegate void LimitAlarmDefinitionsRowChangeEventHandler(object sender, LimitAlarmDefinitionsRowChangeEvent e);

        public delegate void DigitalAlarmDefinitionsRowChangeEventHandler(object sender, DigitalAlarmDefinitionsRowChangeEvent e);

        public delegate void DataTypesRootRowChangeEventHandler(object sender, DataTypesRootRowChangeEvent e);

        public delegate void DataTypesRowChangeEventHandler(object sender, DataTypesRowChangeEvent e);

        public delegate void DataTypesFolders1RowChangeEventHandler(object sender, DataTypesFolders1RowChangeEvent e);

        public delegate void DataTypesFolders2RowChangeEventHandler(object sender, DataTypesFolders2RowChangeEvent e);

        public delegate void DataTypeElementsRowChangeEventHandler(object sender, DataTypeElementsRowChangeEvent e);

        public delegate void ConversionsRootRowChangeEventHandler(object sender, ConversionsRootRowChangeEvent e);

        public delegate void ConversionsRowChangeEventHandler(object sender, ConversionsRowChangeEvent e);

        public delegate void DriverClassesRootRowChangeEventHandler(object sender, DriverClassesRootRowChangeEvent e);

        public delegate void DriverClassesRowChangeEventHandler(object sender, DriverClassesRowChangeEvent e);
        
        public partial class DataSetVersionDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            /// <summary>
            /// The row must come from this table's NewDataSetVersionRow or NewRow.
            /// DataRowCollection.Add throws if the row belongs to another table or is already
            /// added, and throws ConstraintException if its ID duplicates an existing row's ID.
            /// </summary>
            public void AddDataSetVersionRow(DataSetVersionRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Values are assigned by position, so the array order must match the order in which
            /// InitClass adds the columns: ID, ParentID, Version. For example,
            /// AddDataSetVersionRow(1, 0, "v") adds a row with ID 1. A second call with ID 1 throws
            /// ConstraintException from the primary key, and that row is not added. A Version
            /// longer than 50 characters is rejected by MaxLength.
            /// </summary>
            public DataSetVersionRow AddDataSetVersionRow(int ID, int ParentID, string Version) {
                DataSetVersionRow rowDataSetVersionRow = ((DataSetVersionRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        ID,
                        ParentID,
                        Version};
                rowDataSetVersionRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowDataSetVersionRow);
                return rowDataSetVersionRow;
            }
            
            /// <summary>
            /// Rows.Find searches the primary key set in InitClass and returns null when no row has
            /// that ID; the cast passes the null through.
            /// </summary>
            public DataSetVersionRow FindByID(int ID) {
                return ((DataSetVersionRow)(this.Rows.Find(new object[] {
                            ID})));
            }

            /// <summary>
            /// Enumerates the Rows collection as plain objects. Rows marked Deleted stay in the
            /// collection until AcceptChanges, and reading their fields through the typed
            /// properties throws DeletedRowInaccessibleException.
            /// </summary>
            public global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            /// <summary>
            /// base.Clone copies only the schema, building the new table through CreateInstance.
            /// InitVars then re-points the cached column fields at the clone's own columns. Without
            /// that step, the typed row properties would index the clone's rows with another
            /// table's DataColumn objects, which DataRow rejects.
            /// </summary>
            public override global::System.Data.DataTable Clone() {
                DataSetVersionDataTable cln = ((DataSetVersionDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// DataTable.Clone and Copy create the new table through this method, which is why the
            /// cast in Clone yields a DataSetVersionDataTable rather than a plain DataTable.
            /// </summary>
            protected override global::System.Data.DataTable CreateInstance() {
                return new DataSetVersionDataTable();
            }
            
            /// <summary>
            /// Looks columns up by name in the existing collection rather than creating them. The
            /// string indexer returns null for a name that is absent, and the typed properties
            /// would then fail when used.
            /// </summary>
            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnVersion = base.Columns["Version"];
            }
            
            /// <summary>
            /// Creates the schema from scratch. The order of Columns.Add here fixes the ItemArray
            /// order used by AddDataSetVersionRow.
            /// </summary>
            private void InitClass() {
                this.columnID = new global::System.Data.DataColumn("ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID);
                this.columnParentID = new global::System.Data.DataColumn("ParentID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParentID);
                this.columnVersion = new global::System.Data.DataColumn("Version", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVersion);
                // The final true makes this unique constraint the table's primary key, which is
                // what Rows.Find in FindByID relies on.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnID}, true));
                this.columnID.AllowDBNull = false;
                this.columnID.Unique = true;
                // A row made by NewDataSetVersionRow takes ID 0 unless it is set, so adding two
                // such rows without assigning IDs fails on the unique key at the second Add.
                this.columnID.DefaultValue = 0;
                this.columnParentID.AllowDBNull = false;
                this.columnParentID.DefaultValue = 0;
                this.columnVersion.AllowDBNull = false;
                // The default is the two-character text made of two quote marks, not an empty
                // string, so a row whose Version is never set stores those two characters.
                this.columnVersion.DefaultValue = "\"\"";
                // Assigning a Version longer than 50 characters throws ArgumentException, through
                // the row property and through AddDataSetVersionRow alike.
                this.columnVersion.MaxLength = 50;
            }
            
            /// <summary>
            /// Returns a detached row that carries the column defaults. It joins the table only
            /// when passed to AddDataSetVersionRow(row), and before that it raises no table events
            /// and is not found by FindByID.
            /// </summary>
            public DataSetVersionRow NewDataSetVersionRow() {
                return ((DataSetVersionRow)(this.NewRow()));
            }

            /// <summary>
            /// DataTable calls this for every row it creates, including rows loaded from data, so
            /// the casts of e.Row in the event overrides below always succeed.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DataSetVersionRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(DataSetVersionRow);
            }

            /// <summary>
            /// The base call runs first, so subscribers to the untyped RowChanged event are
            /// notified before the typed handler. A null handler field means no typed subscriber,
            /// and the typed event object is then not built.
            /// </summary>
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.rowChangedHandler != null)) {
                    this.rowChangedHandler(this, new DataSetVersionRowChangeEvent(((DataSetVersionRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Raised before the change is applied; e.Action tells which operation (Add, Change,
            /// Commit, Rollback and so on) is under way. An exception thrown by a handler
            /// propagates out of the operation that triggered it.
            /// </summary>
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.rowChangingHandler != null)) {
                    this.rowChangingHandler(this, new DataSetVersionRowChangeEvent(((DataSetVersionRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// By this point the row is in the Deleted state, so a handler that reads it through
            /// the typed properties (current version) gets DeletedRowInaccessibleException. Values
            /// can still be read with DataRowVersion.Original when the row had been accepted
            /// before.
            /// </summary>
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.rowDeletedHandler != null)) {
                    this.rowDeletedHandler(this, new DataSetVersionRowChangeEvent(((DataSetVersionRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Raised while the row is still readable, so this is the point at which a handler can
            /// inspect the values of a row about to be deleted.
            /// </summary>
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.rowDeletingHandler != null)) {
                    this.rowDeletingHandler(this, new DataSetVersionRowChangeEvent(((DataSetVersionRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Rows.Remove takes the row out at once, acting like Delete followed by AcceptChanges.
            /// No Deleted row is left behind to record the removal as a pending change. Passing a
            /// row that is not in this table throws.
            /// </summary>
            public void RemoveDataSetVersionRow(DataSetVersionRow row) {
                this.Rows.Remove(row);
            }
        }
        
        [global::System.Diagnostics.DebuggerStepThrough()]
        public class DataSetVersionRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Set once in the constructor from the owning table. Every typed property goes through
            /// it to reach the cached column objects, so those must be valid (see InitVars).
            /// </summary>
            private DataSetVersionDataTable tableDataSetVersion;
            
            /// <summary>
            /// Only NewRowFromBuilder creates these rows, so this.Table is always a
            /// DataSetVersionDataTable and the cast holds.
            /// </summary>
            internal DataSetVersionRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDataSetVersion = ((DataSetVersionDataTable)(this.Table));
            }
            
            public int ID {
                get {
                    // The column disallows nulls and defaults to 0, so a row in the table holds an
                    // int here and the unboxing cast succeeds.
                    return ((int)(this[this.tableDataSetVersion.IDColumn]));
                }
                set {
                    // On a row already in the table, writing an ID another row has throws
                    // ConstraintException and leaves the value unchanged.
                    this[this.tableDataSetVersion.IDColumn] = value;
                }
            }
            
            public int ParentID {
                get {
                    return ((int)(this[this.tableDataSetVersion.ParentIDColumn]));
                }
                set {
                    this[this.tableDataSetVersion.ParentIDColumn] = value;
                }
            }
            
            public string Version {
                get {
                    return ((string)(this[this.tableDataSetVersion.VersionColumn]));
                }
                set {
                    // The MaxLength of 50 applies here, and a null value is rejected because the
                    // column disallows nulls.
                    this[this.tableDataSetVersion.VersionColumn] = value;
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerStepThrough()]
        public class DataSetVersionRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// Fixed at construction and exposed read-only, so every handler invoked for one event
            /// sees the same row and action.
            /// </summary>
            private DataSetVersionRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            /// <summary>
            /// Built by the table's four event overrides, each passing the cast row and the base
            /// event's DataRowAction unchanged.
            /// </summary>
            public DataSetVersionRowChangeEvent(DataSetVersionRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public DataSetVersionRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}
