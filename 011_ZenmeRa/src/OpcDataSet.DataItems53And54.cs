/*
 * Defines, as nested members of the OpcDataSet partial class, a typed table and row for
 * DataItems53, plus the event-argument class, deletion overrides and typed row for DataItems54.
 * DataItems53DataTable builds sixteen columns and their constraints in InitClass and caches each
 * column in a field. It hands out DataItems53Row objects through NewRowFromBuilder, so casts of
 * the rows it creates to the typed row hold. Each typed row reads and writes its cells through the
 * cached column fields of its owning table, and for nullable columns it turns a failed DBNull cast
 * into a StrongTypingException. Base row events are re-raised as typed events that carry the row
 * and its action, and each row finds its parent folder through a named relation of the data set.
 */
namespace ZenmeRa
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class OpcDataSet : DataSet
    {
        #region ***** CLASSES

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [DebuggerStepThrough()]
        public class DataItems53DataTable : DataTable, System.Collections.IEnumerable
        {
            /// <summary>
            /// Cached column references, set by InitClass for a new table and re-read by name in
            /// InitVars. Every row accessor indexes cells through these fields, so they must point
            /// at this table's own columns; a column from another table makes the DataRow indexer
            /// throw ArgumentException.
            /// </summary>
            private DataColumn columnID;
            private DataColumn columnParentID;
            private System.Data.DataColumn columnName;
            private System.Data.DataColumn columnSequence;
            private System.Data.DataColumn columnSimpleDataType;
            private System.Data.DataColumn columnDataType;
            private System.Data.DataColumn columnMonitor;
            private System.Data.DataColumn columnSimulate;
            private System.Data.DataColumn columnSimulationSignal;
            private System.Data.DataColumn columnManual;
            private System.Data.DataColumn columnUseConversion;
            private System.Data.DataColumn columnConversion;
            private System.Data.DataColumn columnGenerateAlarms;
            private System.Data.DataColumn columnDigitalAlarmDefinition;
            private System.Data.DataColumn columnLimitAlarmDefinition;
            private System.Data.DataColumn columnConfigData;

            /// <summary>
            /// Backing delegates for the four typed row events. Each stays null until a handler is
            /// added, and the matching On... override tests it for null before invoking it.
            /// </summary>
            private DataItems53RowChangeEventHandler DataItems53RowChangingEvent;

            private DataItems53RowChangeEventHandler DataItems53RowChangedEvent;

            private DataItems53RowChangeEventHandler DataItems53RowDeletingEvent;

            private DataItems53RowChangeEventHandler DataItems53RowDeletedEvent;

            /// <summary>
            /// Builds the table named DataItems53 with its full schema. InitClass has to run here,
            /// because without it the column fields stay null and every typed row accessor fails.
            /// </summary>
            internal DataItems53DataTable() :
                    base("DataItems53")
            {
                this.InitClass();
            }

            /// <summary>
            /// Copies only table-level settings from an existing table and adds no columns, so the
            /// column fields stay null unless InitVars later finds columns by those names. The
            /// source table must belong to a DataSet, because its DataSet's settings are read for
            /// comparison.
            /// </summary>
            internal DataItems53DataTable(global::System.Data.DataTable table) :
                    base(table.TableName)
            {
                // CaseSensitive, Locale and Namespace are copied only where the source differs
                // from its DataSet. A table that keeps the default settings follows the DataSet it
                // joins, and setting them explicitly would stop that inheritance.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive))
                {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their ToString names, so two CultureInfo objects for the
                // same culture count as equal and nothing is copied.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString()))
                {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace))
                {
                    Namespace = table.Namespace;
                }
                // Prefix, MinimumCapacity and DisplayExpression are copied without any comparison,
                // because they are not inherited from the DataSet.
                Prefix = table.Prefix;
                MinimumCapacity = table.MinimumCapacity;
                DisplayExpression = table.DisplayExpression;
            }

            /// <summary>
            /// Browsable(false) hides this from designer property grids. It returns the raw
            /// collection count, which includes rows marked Deleted until their changes are
            /// accepted.
            /// </summary>
            [Browsable(false)]
            public int Count
            {
                get
                {
                    return this.Rows.Count;
                }
            }

            /// <summary>
            /// Internal accessors that DataItems53Row uses to index its cells. Each returns the
            /// cached field, which is null until InitClass or InitVars has run.
            /// </summary>
            internal DataColumn IDColumn
            {
                get
                {
                    return columnID;
                }
            }

            internal DataColumn ParentIDColumn
            {
                get
                {
                    return columnParentID;
                }
            }

            internal DataColumn NameColumn
            {
                get
                {
                    return columnName;
                }
            }

            internal DataColumn SequenceColumn
            {
                get
                {
                    return columnSequence;
                }
            }

            internal DataColumn SimpleDataTypeColumn
            {
                get
                {
                    return columnSimpleDataType;
                }
            }

            internal DataColumn DataTypeColumn
            {
                get
                {
                    return columnDataType;
                }
            }

            internal DataColumn MonitorColumn
            {
                get
                {
                    return columnMonitor;
                }
            }

            internal DataColumn SimulateColumn
            {
                get
                {
                    return columnSimulate;
                }
            }

            internal DataColumn SimulationSignalColumn
            {
                get
                {
                    return columnSimulationSignal;
                }
            }

            internal DataColumn ManualColumn
            {
                get
                {
                    return columnManual;
                }
            }

            internal DataColumn UseConversionColumn
            {
                get
                {
                    return columnUseConversion;
                }
            }

            internal DataColumn ConversionColumn
            {
                get
                {
                    return columnConversion;
                }
            }

            internal DataColumn GenerateAlarmsColumn
            {
                get
                {
                    return columnGenerateAlarms;
                }
            }

            internal DataColumn DigitalAlarmDefinitionColumn
            {
                get
                {
                    return columnDigitalAlarmDefinition;
                }
            }

            internal DataColumn LimitAlarmDefinitionColumn
            {
                get
                {
                    return columnLimitAlarmDefinition;
                }
            }

            internal DataColumn ConfigDataColumn
            {
                get
                {
                    return columnConfigData;
                }
            }

            /// <summary>
            /// Positional access that throws IndexOutOfRangeException outside 0..Count-1. The cast
            /// assumes the row was created by this table's NewRowFromBuilder.
            /// </summary>
            public DataItems53Row this[int index]
            {
                get
                {
                    return ((DataItems53Row)(this.Rows[index]));
                }
            }

            /// <summary>
            /// The Synchronized attribute makes the add and remove accessors lock on this table
            /// instance, so concurrent subscriptions from several threads do not overwrite one
            /// another in the delegate field.
            /// </summary>
            public event DataItems53RowChangeEventHandler DataItems53RowChanged
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    DataItems53RowChangedEvent += value;
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    DataItems53RowChangedEvent -= value;
                }
            }

            public event DataItems53RowChangeEventHandler DataItems53RowChanging
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    DataItems53RowChangingEvent += value;
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    DataItems53RowChangingEvent -= value;
                }
            }

            public event DataItems53RowChangeEventHandler DataItems53RowDeleted
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    DataItems53RowDeletedEvent += value;
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    DataItems53RowDeletedEvent -= value;
                }
            }

            public event DataItems53RowChangeEventHandler DataItems53RowDeleting
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    DataItems53RowDeletingEvent += value;
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    DataItems53RowDeletingEvent -= value;
                }
            }

            /// <summary>
            /// Adds a row that was built with NewDataItems53Row. A row that already belongs to a
            /// table is rejected with ArgumentException, and the unique and non-null rules from
            /// InitClass are checked at this point.
            /// </summary>
            public void AddDataItems53Row(DataItems53Row row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Builds, fills and adds a row in one call. The ParentID value comes from column 0 of
            /// the given folder row, so that row must not be null, and whatever its first column
            /// holds becomes this row's ParentID.
            /// </summary>
            public DataItems53Row AddDataItems53Row(int ID, OpcDataSet.Folders52Row parentFolders52RowByRelation77, string Name, int Sequence, int SimpleDataType, int DataType, bool Monitor, bool Simulate, int SimulationSignal, bool Manual, bool UseConversion, int Conversion, bool GenerateAlarms, int DigitalAlarmDefinition, int LimitAlarmDefinition, string ConfigData)
            {
                DataItems53Row rowDataItems53Row = ((DataItems53Row)(this.NewRow()));
                // Values are assigned by position, so this array must follow the column order of
                // InitClass exactly. For example, ID 7, a parent whose first column is 3 and Name
                // "Temp" give a row with ParentID 3.
                rowDataItems53Row.ItemArray = new object[] {
                        ID,
                        parentFolders52RowByRelation77[0],
                        Name,
                        Sequence,
                        SimpleDataType,
                        DataType,
                        Monitor,
                        Simulate,
                        SimulationSignal,
                        Manual,
                        UseConversion,
                        Conversion,
                        GenerateAlarms,
                        DigitalAlarmDefinition,
                        LimitAlarmDefinition,
                        ConfigData};
                // Adding enforces Constraint1 on ID and Constraint2 on the ParentID and Name pair;
                // a duplicate throws ConstraintException and the row is not added. For example,
                // two items named Temp under ParentID 3 fail, but the same name under ParentID 4
                // is accepted.
                this.Rows.Add(rowDataItems53Row);
                return rowDataItems53Row;
            }

            /// <summary>
            /// Looks the row up by primary key. Constraint1 is created as the primary key in
            /// InitClass, so Find matches on ID alone and returns null when no row has that ID.
            /// </summary>
            public DataItems53Row FindByID(int ID)
            {
                return ((DataItems53Row)(this.Rows.Find(new object[] {
                            ID})));
            }

            /// <summary>
            /// Enumerates the untyped row collection, so callers receive DataRow objects and must
            /// cast them to DataItems53Row.
            /// </summary>
            public System.Collections.IEnumerator GetEnumerator()
            {
                return this.Rows.GetEnumerator();
            }

            /// <summary>
            /// base.Clone copies the schema into a fresh instance obtained from CreateInstance.
            /// InitVars then re-points the cached fields at the clone's own columns, because rows
            /// of the clone cannot be indexed with columns that belong to this table.
            /// </summary>
            public override DataTable Clone()
            {
                DataItems53DataTable cln = ((DataItems53DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Lets base DataTable operations such as Clone produce this typed table instead of a
            /// plain DataTable.
            /// </summary>
            protected override global::System.Data.DataTable CreateInstance()
            {
                return new DataItems53DataTable();
            }

            /// <summary>
            /// Re-binds each field by column name. A name that is missing from Columns leaves its
            /// field null, so this must run after the columns exist.
            /// </summary>
            internal void InitVars()
            {
                columnID = base.Columns["ID"];
                columnParentID = base.Columns["ParentID"];
                columnName = base.Columns["Name"];
                columnSequence = base.Columns["Sequence"];
                columnSimpleDataType = base.Columns["SimpleDataType"];
                columnDataType = base.Columns["DataType"];
                columnMonitor = base.Columns["Monitor"];
                columnSimulate = base.Columns["Simulate"];
                columnSimulationSignal = base.Columns["SimulationSignal"];
                columnManual = base.Columns["Manual"];
                columnUseConversion = base.Columns["UseConversion"];
                columnConversion = base.Columns["Conversion"];
                columnGenerateAlarms = base.Columns["GenerateAlarms"];
                columnDigitalAlarmDefinition = base.Columns["DigitalAlarmDefinition"];
                columnLimitAlarmDefinition = base.Columns["LimitAlarmDefinition"];
                columnConfigData = base.Columns["ConfigData"];
            }

            /// <summary>
            /// Creates all sixteen columns in the fixed order that AddDataItems53Row depends on,
            /// then adds the two unique constraints and the per-column null and default rules.
            /// </summary>
            private void InitClass()
            {
                columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                base.Columns.Add(columnID);
                columnParentID = new DataColumn("ParentID", typeof(int), null, MappingType.Element);
                base.Columns.Add(columnParentID);
                columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                base.Columns.Add(columnName);
                columnSequence = new DataColumn("Sequence", typeof(int), null, MappingType.Element);
                base.Columns.Add(columnSequence);
                columnSimpleDataType = new DataColumn("SimpleDataType", typeof(int), null, MappingType.Element);
                base.Columns.Add(columnSimpleDataType);
                columnDataType = new DataColumn("DataType", typeof(int), null, MappingType.Element);
                base.Columns.Add(columnDataType);
                columnMonitor = new DataColumn("Monitor", typeof(bool), null, MappingType.Element);
                base.Columns.Add(columnMonitor);
                columnSimulate = new DataColumn("Simulate", typeof(bool), null, MappingType.Element);
                base.Columns.Add(columnSimulate);
                columnSimulationSignal = new DataColumn("SimulationSignal", typeof(int), null, MappingType.Element);
                base.Columns.Add(columnSimulationSignal);
                columnManual = new DataColumn("Manual", typeof(bool), null, MappingType.Element);
                base.Columns.Add(columnManual);
                columnUseConversion = new DataColumn("UseConversion", typeof(bool), null, MappingType.Element);
                base.Columns.Add(columnUseConversion);
                columnConversion = new DataColumn("Conversion", typeof(int), null, MappingType.Element);
                base.Columns.Add(columnConversion);
                columnGenerateAlarms = new DataColumn("GenerateAlarms", typeof(bool), null, MappingType.Element);
                base.Columns.Add(columnGenerateAlarms);
                columnDigitalAlarmDefinition = new DataColumn("DigitalAlarmDefinition", typeof(int), null, MappingType.Element);
                base.Columns.Add(columnDigitalAlarmDefinition);
                columnLimitAlarmDefinition = new DataColumn("LimitAlarmDefinition", typeof(int), null, MappingType.Element);
                base.Columns.Add(columnLimitAlarmDefinition);
                columnConfigData = new DataColumn("ConfigData", typeof(string), null, MappingType.Element);
                base.Columns.Add(columnConfigData);
                // The true argument makes this constraint the table's primary key, which is what
                // Rows.Find in FindByID searches on.
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] {
                                columnID}, true));
                // The pair ParentID and Name must be unique. The same name can therefore repeat
                // only under different ParentID values.
                this.Constraints.Add(new UniqueConstraint("Constraint2", new DataColumn[] {
                                columnParentID,
                                columnName}, false));
                columnID.AllowDBNull = false;
                columnID.Unique = true;
                columnID.DefaultValue = 0;
                columnParentID.AllowDBNull = false;
                columnParentID.DefaultValue = 0;
                columnName.AllowDBNull = false;
                // The default Name is the text NewDataItem with literal double-quote characters
                // around it, thirteen characters in all, which fits within the 50-character limit
                // set on the next line.
                columnName.DefaultValue = "\"NewDataItem\"";
                // Assigning a Name longer than 50 characters throws ArgumentException.
                columnName.MaxLength = 50;
                columnSequence.AllowDBNull = false;
                columnSequence.DefaultValue = 0;
                // SimpleDataType, DataType, Monitor, SimulationSignal, Manual, Conversion, both
                // alarm definitions and ConfigData keep AllowDBNull true. Of these, DataType,
                // SimulationSignal, Conversion, both alarm definitions and ConfigData get no
                // DefaultValue, so they start as DBNull in every new row.
                columnSimpleDataType.DefaultValue = 0;
                columnMonitor.DefaultValue = false;
                columnSimulate.AllowDBNull = false;
                columnSimulate.DefaultValue = false;
                columnManual.DefaultValue = false;
                columnUseConversion.AllowDBNull = false;
                columnUseConversion.DefaultValue = false;
                columnGenerateAlarms.AllowDBNull = false;
                columnGenerateAlarms.DefaultValue = false;
            }

            /// <summary>
            /// Returns a detached row that holds the column defaults. It joins the table only when
            /// it is passed to AddDataItems53Row.
            /// </summary>
            public DataItems53Row NewDataItems53Row()
            {
                return ((DataItems53Row)(this.NewRow()));
            }

            /// <summary>
            /// NewRow calls this, and returning the typed row here is what makes the DataItems53Row
            /// casts elsewhere in this class valid.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DataItems53Row(builder);
            }

            /// <summary>
            /// Reports the typed row class to the base table for the rows it creates.
            /// </summary>
            protected override global::System.Type GetRowType()
            {
                return typeof(DataItems53Row);
            }

            /// <summary>
            /// The base handler runs first, so plain RowChanged subscribers see each change before
            /// typed subscribers do. The typed event wraps the same row and action.
            /// </summary>
            protected override void OnRowChanged(DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if ((this.DataItems53RowChangedEvent != null))
                {
                    this.DataItems53RowChangedEvent(this, new DataItems53RowChangeEvent(((DataItems53Row)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Runs before the change is committed, using the same order as OnRowChanged: the base
            /// RowChanging event first, then the typed one.
            /// </summary>
            protected override void OnRowChanging(DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if ((this.DataItems53RowChangingEvent != null))
                {
                    this.DataItems53RowChangingEvent(this, new DataItems53RowChangeEvent(((DataItems53Row)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// By the time this runs the row is in the Deleted state, so a typed handler that reads
            /// its current values gets DeletedRowInaccessibleException.
            /// </summary>
            protected override void OnRowDeleted(DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if ((this.DataItems53RowDeletedEvent != null))
                {
                    this.DataItems53RowDeletedEvent(this, new DataItems53RowChangeEvent(((DataItems53Row)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs before the row is marked Deleted, so typed handlers can still read its values.
            /// </summary>
            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if ((this.DataItems53RowDeletingEvent != null))
                {
                    this.DataItems53RowDeletingEvent(this, new DataItems53RowChangeEvent(((DataItems53Row)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Rows.Remove deletes the row and accepts that deletion at once. The row leaves the
            /// collection instead of staying behind as a pending Deleted row.
            /// </summary>
            public void RemoveDataItems53Row(DataItems53Row row)
            {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [DebuggerStepThrough()]
        public partial class DataItems53Row : DataRow
        {
            /// <summary>
            /// The owning table, captured once at construction. Every property reads and writes
            /// cells through that table's cached column fields.
            /// </summary>
            private DataItems53DataTable tableDataItems53;

            internal DataItems53Row(DataRowBuilder rb) :
                    base(rb)
            {
                // The cast assumes the row is built by DataItems53DataTable.NewRowFromBuilder,
                // which is where NewRow sends the builder.
                tableDataItems53 = ((DataItems53DataTable)(this.Table));
            }

            /// <summary>
            /// Read with a direct cast because the ID column rejects DBNull. Changing the ID of a
            /// row that is already in the table rechecks primary-key uniqueness, and a clash throws
            /// ConstraintException.
            /// </summary>
            public int ID
            {
                get
                {
                    return ((int)(this[tableDataItems53.IDColumn]));
                }
                set
                {
                    this[tableDataItems53.IDColumn] = value;
                }
            }

            /// <summary>
            /// Changing ParentID rechecks Constraint2, so moving an item under a parent that
            /// already has an item with the same Name throws ConstraintException.
            /// </summary>
            public int ParentID
            {
                get
                {
                    return ((int)(this[tableDataItems53.ParentIDColumn]));
                }
                set
                {
                    this[tableDataItems53.ParentIDColumn] = value;
                }
            }

            /// <summary>
            /// Writes are checked against the 50-character limit and against the ParentID and Name
            /// uniqueness rule.
            /// </summary>
            public string Name
            {
                get
                {
                    return ((string)(this[tableDataItems53.NameColumn]));
                }
                set
                {
                    this[tableDataItems53.NameColumn] = value;
                }
            }

            public int Sequence
            {
                get
                {
                    return ((int)(this[tableDataItems53.SequenceColumn]));
                }
                set
                {
                    this[tableDataItems53.SequenceColumn] = value;
                }
            }

            /// <summary>
            /// Unboxing DBNull to int throws InvalidCastException, which is rethrown here as
            /// StrongTypingException with the original as its inner exception. Call
            /// IsSimpleDataTypeNull first; a new row reads 0 here from the column default.
            /// </summary>
            public int SimpleDataType
            {
                get
                {
                    try
                    {
                        return ((int)(this[tableDataItems53.SimpleDataTypeColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set
                {
                    this[tableDataItems53.SimpleDataTypeColumn] = value;
                }
            }

            /// <summary>
            /// Same wrapping as SimpleDataType. Because DataType has no default, reading it from a
            /// fresh NewDataItems53Row throws StrongTypingException until a value is assigned.
            /// </summary>
            public int DataType
            {
                get
                {
                    try
                    {
                        return ((int)(this[tableDataItems53.DataTypeColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set
                {
                    this[tableDataItems53.DataTypeColumn] = value;
                }
            }

            /// <summary>
            /// A bool cast of DBNull fails in the same way; a new row reads false from the column
            /// default.
            /// </summary>
            public bool Monitor
            {
                get
                {
                    try
                    {
                        return ((bool)(this[tableDataItems53.MonitorColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set
                {
                    this[tableDataItems53.MonitorColumn] = value;
                }
            }

            /// <summary>
            /// Read with a direct cast because the Simulate column rejects DBNull and defaults to
            /// false.
            /// </summary>
            public bool Simulate
            {
                get
                {
                    return ((bool)(this[tableDataItems53.SimulateColumn]));
                }
                set
                {
                    this[tableDataItems53.SimulateColumn] = value;
                }
            }

            /// <summary>
            /// This column has no default, so a new row throws here until the value is set or
            /// IsSimulationSignalNull has been checked.
            /// </summary>
            public int SimulationSignal
            {
                get
                {
                    try
                    {
                        return ((int)(this[tableDataItems53.SimulationSignalColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set
                {
                    this[tableDataItems53.SimulationSignalColumn] = value;
                }
            }

            /// <summary>
            /// The column defaults to false but accepts DBNull, for example after SetManualNull, in
            /// which case this getter throws StrongTypingException.
            /// </summary>
            public bool Manual
            {
                get
                {
                    try
                    {
                        return ((bool)(this[tableDataItems53.ManualColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set
                {
                    this[tableDataItems53.ManualColumn] = value;
                }
            }

            /// <summary>
            /// Read with a direct cast because the UseConversion column rejects DBNull and defaults
            /// to false.
            /// </summary>
            public bool UseConversion
            {
                get
                {
                    return ((bool)(this[tableDataItems53.UseConversionColumn]));
                }
                set
                {
                    this[tableDataItems53.UseConversionColumn] = value;
                }
            }

            /// <summary>
            /// This column has no default, so reading it on a new row throws until it is assigned;
            /// use IsConversionNull to test it first.
            /// </summary>
            public int Conversion
            {
                get
                {
                    try
                    {
                        return ((int)(this[tableDataItems53.ConversionColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set
                {
                    this[tableDataItems53.ConversionColumn] = value;
                }
            }

            /// <summary>
            /// Read with a direct cast because the GenerateAlarms column rejects DBNull and
            /// defaults to false.
            /// </summary>
            public bool GenerateAlarms
            {
                get
                {
                    return ((bool)(this[tableDataItems53.GenerateAlarmsColumn]));
                }
                set
                {
                    this[tableDataItems53.GenerateAlarmsColumn] = value;
                }
            }

            /// <summary>
            /// This column has no default, so reading it on a new row throws StrongTypingException
            /// until it is assigned.
            /// </summary>
            public int DigitalAlarmDefinition
            {
                get
                {
                    try
                    {
                        return ((int)(this[tableDataItems53.DigitalAlarmDefinitionColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set
                {
                    this[tableDataItems53.DigitalAlarmDefinitionColumn] = value;
                }
            }

            /// <summary>
            /// Same rule as DigitalAlarmDefinition: there is no default value, and reading a null
            /// cell throws StrongTypingException.
            /// </summary>
            public int LimitAlarmDefinition
            {
                get
                {
                    try
                    {
                        return ((int)(this[tableDataItems53.LimitAlarmDefinitionColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set
                {
                    this[tableDataItems53.LimitAlarmDefinitionColumn] = value;
                }
            }

            /// <summary>
            /// A cast of DBNull to string throws InvalidCastException, so a new row, where
            /// ConfigData has no default, throws StrongTypingException here until the value is set.
            /// </summary>
            public string ConfigData
            {
                get
                {
                    try
                    {
                        return ((string)(this[tableDataItems53.ConfigDataColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set
                {
                    this[tableDataItems53.ConfigDataColumn] = value;
                }
            }

            /// <summary>
            /// Looks up Relation77 by name among the table's parent relations and returns the
            /// matching Folders52 row, or null if none matches. The setter copies the parent's key
            /// values into this row's linking column.
            /// </summary>
            public OpcDataSet.Folders52Row Folders52Row
            {
                get
                {
                    return ((OpcDataSet.Folders52Row)(this.GetParentRow(this.Table.ParentRelations["Relation77"])));
                }
                set
                {
                    this.SetParentRow(value, this.Table.ParentRelations["Relation77"]);
                }
            }

            /// <summary>
            /// Test this before reading SimpleDataType, so that a DBNull cell does not surface as
            /// StrongTypingException.
            /// </summary>
            public bool IsSimpleDataTypeNull()
            {
                return this.IsNull(tableDataItems53.SimpleDataTypeColumn);
            }

            /// <summary>
            /// Convert.DBNull is DBNull.Value. This is accepted because the column allows DBNull;
            /// afterwards the SimpleDataType getter throws until a value is set again.
            /// </summary>
            public void SetSimpleDataTypeNull()
            {
                this[tableDataItems53.SimpleDataTypeColumn] = System.Convert.DBNull;
            }

            /// <summary>
            /// Test this before reading DataType; it is true on every new row, because the column
            /// has no default.
            /// </summary>
            public bool IsDataTypeNull()
            {
                return this.IsNull(tableDataItems53.DataTypeColumn);
            }

            /// <summary>
            /// Clears DataType to DBNull, so the DataType getter throws until a new value is
            /// assigned.
            /// </summary>
            public void SetDataTypeNull()
            {
                this[tableDataItems53.DataTypeColumn] = System.Convert.DBNull;
            }

            /// <summary>
            /// Test this before reading Monitor, so that a null cell does not cause
            /// StrongTypingException.
            /// </summary>
            public bool IsMonitorNull()
            {
                return this.IsNull(tableDataItems53.MonitorColumn);
            }

            public void SetMonitorNull()
            {
                this[tableDataItems53.MonitorColumn] = System.Convert.DBNull;
            }

            /// <summary>
            /// True on a new row, because SimulationSignal has no default value.
            /// </summary>
            public bool IsSimulationSignalNull()
            {
                return this.IsNull(tableDataItems53.SimulationSignalColumn);
            }

            public void SetSimulationSignalNull()
            {
                this[tableDataItems53.SimulationSignalColumn] = System.Convert.DBNull;
            }

            /// <summary>
            /// Test this before reading Manual; the cell is null only after SetManualNull or an
            /// explicit DBNull assignment.
            /// </summary>
            public bool IsManualNull()
            {
                return this.IsNull(tableDataItems53.ManualColumn);
            }

            public void SetManualNull()
            {
                this[tableDataItems53.ManualColumn] = System.Convert.DBNull;
            }

            /// <summary>
            /// True on a new row, because Conversion has no default value.
            /// </summary>
            public bool IsConversionNull()
            {
                return this.IsNull(tableDataItems53.ConversionColumn);
            }

            public void SetConversionNull()
            {
                this[tableDataItems53.ConversionColumn] = System.Convert.DBNull;
            }

            /// <summary>
            /// Test this before reading DigitalAlarmDefinition, which starts as DBNull.
            /// </summary>
            public bool IsDigitalAlarmDefinitionNull()
            {
                return this.IsNull(tableDataItems53.DigitalAlarmDefinitionColumn);
            }

            public void SetDigitalAlarmDefinitionNull()
            {
                this[tableDataItems53.DigitalAlarmDefinitionColumn] = System.Convert.DBNull;
            }

            /// <summary>
            /// Test this before reading LimitAlarmDefinition, which starts as DBNull.
            /// </summary>
            public bool IsLimitAlarmDefinitionNull()
            {
                return this.IsNull(tableDataItems53.LimitAlarmDefinitionColumn);
            }

            public void SetLimitAlarmDefinitionNull()
            {
                this[tableDataItems53.LimitAlarmDefinitionColumn] = System.Convert.DBNull;
            }
        }

        /// <summary>
        /// Event arguments for the typed DataItems54 row events. The row and action are fixed at
        /// construction and exposed read-only.
        /// </summary>
        [DebuggerStepThrough()]
        public class DataItems54RowChangeEvent : EventArgs
        {
            private DataItems54Row eventRow;
            private DataRowAction eventAction;
            /// <summary>
            /// Stores the affected row and the DataRowAction that the base event reported, without
            /// any checks; a null row is kept as given.
            /// </summary>
            public DataItems54RowChangeEvent(DataItems54Row row, DataRowAction action)
            {
                eventRow = row;
                eventAction = action;
            }

            public DataItems54Row Row
            {
                get
                {
                    return eventRow;
                }
            }

            public DataRowAction Action
            {
                get
                {
                    return eventAction;
                }
            }
        }
        
        public partial class DataItems54DataTable : DataTable, System.Collections.IEnumerable
        {
            /// <summary>
            /// The base handler runs first, then the typed handler receives the row, which is
            /// already in the Deleted state, so its current values cannot be read.
            /// </summary>
            protected override void OnRowDeleted(DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                // Invokes the handler only when at least one is attached; the row from the base
                // event arguments is cast to DataItems54Row.
                if ((this.rowDeletedHandler != null))
                {
                    this.rowDeletedHandler(this, new DataItems54RowChangeEvent(((DataItems54Row)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Runs before the row is marked Deleted, so the typed handler can still read the row's
            /// values.
            /// </summary>
            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if ((this.rowDeletingHandler != null))
                {
                    this.rowDeletingHandler(this, new DataItems54RowChangeEvent(((DataItems54Row)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Rows.Remove deletes the row and accepts that deletion in one step, so no pending
            /// Deleted row stays in the collection.
            /// </summary>
            public void RemoveDataItems54Row(DataItems54Row row)
            {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [DebuggerStepThrough()]
        public class DataItems54Row : DataRow
        {
            /// <summary>
            /// The owning DataItems54 table, captured once in the constructor. Every property goes
            /// through its column accessors.
            /// </summary>
            private DataItems54DataTable tableDataItems54;

            internal DataItems54Row(DataRowBuilder rb) :
                    base(rb)
            {
                // The cast requires that the row be built by a DataItems54DataTable.
                tableDataItems54 = ((DataItems54DataTable)(this.Table));
            }

            /// <summary>
            /// Read with a direct cast and no DBNull wrapper, unlike the nullable properties
            /// further down.
            /// </summary>
            public int ID
            {
                get
                {
                    return ((int)(this[tableDataItems54.IDColumn]));
                }
                set
                {
                    this[tableDataItems54.IDColumn] = value;
                }
            }

            public int ParentID
            {
                get
                {
                    return ((int)(this[tableDataItems54.ParentIDColumn]));
                }
                set
                {
                    this[tableDataItems54.ParentIDColumn] = value;
                }
            }

            /// <summary>
            /// Read with a direct cast; a DBNull cell would raise InvalidCastException here rather
            /// than StrongTypingException.
            /// </summary>
            public string Name
            {
                get
                {
                    return ((string)(this[tableDataItems54.NameColumn]));
                }
                set
                {
                    this[tableDataItems54.NameColumn] = value;
                }
            }

            public int Sequence
            {
                get
                {
                    return ((int)(this[tableDataItems54.SequenceColumn]));
                }
                set
                {
                    this[tableDataItems54.SequenceColumn] = value;
                }
            }

            /// <summary>
            /// Unboxing DBNull throws InvalidCastException, which is rethrown as
            /// StrongTypingException; call IsSimpleDataTypeNull first to avoid it.
            /// </summary>
            public int SimpleDataType
            {
                get
                {
                    try
                    {
                        return ((int)(this[tableDataItems54.SimpleDataTypeColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set
                {
                    this[tableDataItems54.SimpleDataTypeColumn] = value;
                }
            }

            public int DataType
            {
                get
                {
                    try
                    {
                        return ((int)(this[tableDataItems54.DataTypeColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set
                {
                    this[tableDataItems54.DataTypeColumn] = value;
                }
            }

            public bool Monitor
            {
                get
                {
                    try
                    {
                        return ((bool)(this[tableDataItems54.MonitorColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set
                {
                    this[tableDataItems54.MonitorColumn] = value;
                }
            }

            /// <summary>
            /// Read with a direct cast, the same as the matching DataItems53 property.
            /// </summary>
            public bool Simulate
            {
                get
                {
                    return ((bool)(this[tableDataItems54.SimulateColumn]));
                }
                set
                {
                    this[tableDataItems54.SimulateColumn] = value;
                }
            }

            /// <summary>
            /// Same DBNull wrapping; check IsSimulationSignalNull before reading.
            /// </summary>
            public int SimulationSignal
            {
                get
                {
                    try
                    {
                        return ((int)(this[tableDataItems54.SimulationSignalColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set
                {
                    this[tableDataItems54.SimulationSignalColumn] = value;
                }
            }

            public bool Manual
            {
                get
                {
                    try
                    {
                        return ((bool)(this[tableDataItems54.ManualColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set
                {
                    this[tableDataItems54.ManualColumn] = value;
                }
            }

            public bool UseConversion
            {
                get
                {
                    return ((bool)(this[tableDataItems54.UseConversionColumn]));
                }
                set
                {
                    this[tableDataItems54.UseConversionColumn] = value;
                }
            }

            public int Conversion
            {
                get
                {
                    try
                    {
                        return ((int)(this[tableDataItems54.ConversionColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set
                {
                    this[tableDataItems54.ConversionColumn] = value;
                }
            }

            public bool GenerateAlarms
            {
                get
                {
                    return ((bool)(this[tableDataItems54.GenerateAlarmsColumn]));
                }
                set
                {
                    this[tableDataItems54.GenerateAlarmsColumn] = value;
                }
            }

            public int DigitalAlarmDefinition
            {
                get
                {
                    try
                    {
                        return ((int)(this[tableDataItems54.DigitalAlarmDefinitionColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set
                {
                    this[tableDataItems54.DigitalAlarmDefinitionColumn] = value;
                }
            }

            public int LimitAlarmDefinition
            {
                get
                {
                    try
                    {
                        return ((int)(this[tableDataItems54.LimitAlarmDefinitionColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set
                {
                    this[tableDataItems54.LimitAlarmDefinitionColumn] = value;
                }
            }

            /// <summary>
            /// A string cast of DBNull throws InvalidCastException, which is rethrown as
            /// StrongTypingException. IsConfigDataNull tests for this case.
            /// </summary>
            public string ConfigData
            {
                get
                {
                    try
                    {
                        return ((string)(this[tableDataItems54.ConfigDataColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set
                {
                    this[tableDataItems54.ConfigDataColumn] = value;
                }
            }

            /// <summary>
            /// Looks up Relation79 by name and returns the matching Folders53 row, or null if none
            /// matches. The setter copies the parent's key values into this row's linking column.
            /// </summary>
            public OpcDataSet.Folders53Row Folders53Row
            {
                get
                {
                    return ((OpcDataSet.Folders53Row)(this.GetParentRow(this.Table.ParentRelations["Relation79"])));
                }
                set
                {
                    this.SetParentRow(value, this.Table.ParentRelations["Relation79"]);
                }
            }

            /// <summary>
            /// Each Is...Null method reports whether the matching cell holds DBNull, so the caller
            /// can avoid the StrongTypingException that the getter would throw.
            /// </summary>
            public bool IsSimpleDataTypeNull()
            {
                return this.IsNull(tableDataItems54.SimpleDataTypeColumn);
            }

            /// <summary>
            /// Each Set...Null method writes DBNull.Value into its column. After that, the matching
            /// getter throws until a value is assigned again.
            /// </summary>
            public void SetSimpleDataTypeNull()
            {
                this[tableDataItems54.SimpleDataTypeColumn] = System.Convert.DBNull;
            }

            public bool IsDataTypeNull()
            {
                return this.IsNull(tableDataItems54.DataTypeColumn);
            }

            public void SetDataTypeNull()
            {
                this[tableDataItems54.DataTypeColumn] = System.Convert.DBNull;
            }

            public bool IsMonitorNull()
            {
                return this.IsNull(tableDataItems54.MonitorColumn);
            }

            public void SetMonitorNull()
            {
                this[tableDataItems54.MonitorColumn] = System.Convert.DBNull;
            }

            public bool IsSimulationSignalNull()
            {
                return this.IsNull(tableDataItems54.SimulationSignalColumn);
            }

            public void SetSimulationSignalNull()
            {
                this[tableDataItems54.SimulationSignalColumn] = System.Convert.DBNull;
            }

            public bool IsManualNull()
            {
                return this.IsNull(tableDataItems54.ManualColumn);
            }

            public void SetManualNull()
            {
                this[tableDataItems54.ManualColumn] = System.Convert.DBNull;
            }

            public bool IsConversionNull()
            {
                return this.IsNull(tableDataItems54.ConversionColumn);
            }

            public void SetConversionNull()
            {
                this[tableDataItems54.ConversionColumn] = System.Convert.DBNull;
            }

            public bool IsDigitalAlarmDefinitionNull()
            {
                return this.IsNull(tableDataItems54.DigitalAlarmDefinitionColumn);
            }

            public void SetDigitalAlarmDefinitionNull()
            {
                this[tableDataItems54.DigitalAlarmDefinitionColumn] = System.Convert.DBNull;
            }

            public bool IsLimitAlarmDefinitionNull()
            {
                return this.IsNull(tableDataItems54.LimitAlarmDefinitionColumn);
            }

            public void SetLimitAlarmDefinitionNull()
            {
                this[tableDataItems54.LimitAlarmDefinitionColumn] = System.Convert.DBNull;
            }

            /// <summary>
            /// Test this before reading ConfigData, whose getter throws StrongTypingException on
            /// DBNull.
            /// </summary>
            public bool IsConfigDataNull()
            {
                return this.IsNull(tableDataItems54.ConfigDataColumn);
            }

            /// <summary>
            /// Writes DBNull.Value into ConfigData, after which the ConfigData getter throws until
            /// the value is set again.
            /// </summary>
            public void SetConfigDataNull()
            {
                this[tableDataItems54.ConfigDataColumn] = System.Convert.DBNull;
            }
        }
        #endregion
    }
}
