/*
 * Typed ADO.NET table and row classes for digital and limit alarm definitions within OpcDataSet.
 * The tables build their columns, keys and defaults in InitClass and have DataTable create their
 * typed row class through NewRowFromBuilder. They also re-raise the base row events as typed
 * events to handlers kept in private delegate fields. Rows cache their owning table, so each
 * property reads or writes through that table's column fields, which InitClass or InitVars must
 * have set first. The limit table adds typed add, find, clone, count and index access.
 */
namespace ZenmeRa
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Xml.Schema;

    public partial class OpcDataSet : DataSet
    {
        public partial class DigitalAlarmDefinitionsDataTable : DataTable, IEnumerable
        {
            /// <summary>
            /// Columns are added in this order, which is also the order of a row's ItemArray
            /// values; every column but ConfigData rejects DBNull and has a default.
            /// </summary>
            private void InitClass()
            {
                this.columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnID);
                this.columnParentID = new DataColumn("ParentID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnParentID);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnSequence = new DataColumn("Sequence", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnSequence);
                this.columnPrivate = new DataColumn("Private", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnPrivate);
                this.columnReturnToNormalEnable = new DataColumn("ReturnToNormalEnable", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnReturnToNormalEnable);
                this.columnEnable = new DataColumn("Enable", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnEnable);
                this.columnAlarmValue = new DataColumn("AlarmValue", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnAlarmValue);
                this.columnSeverity = new DataColumn("Severity", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnSeverity);
                this.columnAckRequired = new DataColumn("AckRequired", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnAckRequired);
                this.columnConfigData = new DataColumn("ConfigData", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnConfigData);
                // The true flag makes Constraint1 the primary key on ID, which key lookups through
                // Rows.Find rely on; Constraint2 keeps each ParentID and Name pair unique, so two
                // definitions under one parent cannot share a name.
                base.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
                base.Constraints.Add(new UniqueConstraint("Constraint2", new DataColumn[] { this.columnParentID, this.columnName }, false));
                this.columnID.AllowDBNull = false;
                this.columnID.Unique = true;
                this.columnID.DefaultValue = 0;
                this.columnParentID.AllowDBNull = false;
                this.columnParentID.DefaultValue = 0;
                this.columnName.AllowDBNull = false;
                // The default text includes the surrounding double-quote characters themselves,
                // and names are capped at 50 characters.
                this.columnName.DefaultValue = "\"New Digital Alarm Definition\"";
                this.columnName.MaxLength = 50;
                this.columnSequence.AllowDBNull = false;
                this.columnSequence.DefaultValue = 0;
                this.columnPrivate.AllowDBNull = false;
                this.columnPrivate.DefaultValue = false;
                this.columnReturnToNormalEnable.AllowDBNull = false;
                this.columnReturnToNormalEnable.DefaultValue = false;
                this.columnEnable.AllowDBNull = false;
                // With these defaults a new row is enabled, alarms on true, has severity 500 and
                // requires acknowledgement, with Private and ReturnToNormalEnable off.
                this.columnEnable.DefaultValue = true;
                this.columnAlarmValue.AllowDBNull = false;
                this.columnAlarmValue.DefaultValue = true;
                this.columnSeverity.AllowDBNull = false;
                this.columnSeverity.DefaultValue = 500;
                this.columnAckRequired.AllowDBNull = false;
                this.columnAckRequired.DefaultValue = true;
            }

            /// <summary>
            /// NewRow goes through NewRowFromBuilder below, so the cast succeeds; the row is
            /// detached until added to Rows.
            /// </summary>
            public DigitalAlarmDefinitionsRow NewDigitalAlarmDefinitionsRow()
            {
                return (DigitalAlarmDefinitionsRow) base.NewRow();
            }

            /// <summary>
            /// DataTable calls this for each row it creates, including rows it loads, which is what
            /// makes the typed casts in this class hold.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DigitalAlarmDefinitionsRow(builder);
            }

            /// <summary>
            /// Tells DataTable which row type this table holds, used when it creates arrays of
            /// rows.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(DigitalAlarmDefinitionsRow);
            }

            /// <summary>
            /// The base handler runs first, so the standard RowChanged event fires before the typed
            /// one; the typed handler gets the same row and action wrapped in a
            /// DigitalAlarmDefinitionsRowChangeEvent.
            /// </summary>
            protected override void OnRowChanged(DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if (this.rowChangedHandler != null)
                {
                    this.rowChangedHandler(this, new DigitalAlarmDefinitionsRowChangeEvent((DigitalAlarmDefinitionsRow) e.Row, e.Action));
                }
            }

            /// <summary>
            /// Same base-then-typed order for RowChanging.
            /// </summary>
            protected override void OnRowChanging(DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if (this.rowChangingHandler != null)
                {
                    this.rowChangingHandler(this, new DigitalAlarmDefinitionsRowChangeEvent((DigitalAlarmDefinitionsRow) e.Row, e.Action));
                }
            }

            /// <summary>
            /// Deleted and Deleting follow the same order: base event first, then the typed handler
            /// if one is attached.
            /// </summary>
            protected override void OnRowDeleted(DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if (this.rowDeletedHandler != null)
                {
                    this.rowDeletedHandler(this, new DigitalAlarmDefinitionsRowChangeEvent((DigitalAlarmDefinitionsRow) e.Row, e.Action));
                }
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if (this.rowDeletingHandler != null)
                {
                    this.rowDeletingHandler(this, new DigitalAlarmDefinitionsRowChangeEvent((DigitalAlarmDefinitionsRow) e.Row, e.Action));
                }
            }

            /// <summary>
            /// Rows.Remove takes the row out of the collection outright rather than leaving it
            /// marked deleted.
            /// </summary>
            public void RemoveDigitalAlarmDefinitionsRow(DigitalAlarmDefinitionsRow row)
            {
                base.Rows.Remove(row);
            }
        }

        /// <summary>
        /// Typed row for a digital alarm definition; DebuggerStepThrough makes the debugger step
        /// over its accessors.
        /// </summary>
        [DebuggerStepThrough]
        public class DigitalAlarmDefinitionsRow : DataRow
        {
            /// <summary>
            /// Cached at construction so accessors reach the column objects without casting Table
            /// on every call.
            /// </summary>
            private DigitalAlarmDefinitionsDataTable tableDigitalAlarmDefinitions;

            /// <summary>
            /// Table is already set when the builder constructs the row, so this cast yields the
            /// row's own typed table.
            /// </summary>
            internal DigitalAlarmDefinitionsRow(DataRowBuilder rb) : base(rb)
            {
                this.tableDigitalAlarmDefinitions = (DigitalAlarmDefinitionsDataTable) base.Table;
            }

            /// <summary>
            /// Getters cast the stored object straight to the property type, so a DBNull value
            /// would throw InvalidCastException here, unlike ConfigData below, which wraps that
            /// case.
            /// </summary>
            public bool AckRequired
            {
                get
                {
                    return (bool) base[this.tableDigitalAlarmDefinitions.AckRequiredColumn];
                }
                set
                {
                    base[this.tableDigitalAlarmDefinitions.AckRequiredColumn] = value;
                }
            }

            public bool AlarmValue
            {
                get
                {
                    return (bool) base[this.tableDigitalAlarmDefinitions.AlarmValueColumn];
                }
                set
                {
                    base[this.tableDigitalAlarmDefinitions.AlarmValueColumn] = value;
                }
            }

            /// <summary>
            /// Looks up the parent relation named Relation7 on every call; the setter re-points
            /// this row's key columns at the given root row.
            /// </summary>
            public AlarmDefinitionsRootRow AlarmDefinitionsRootRow
            {
                get
                {
                    return (AlarmDefinitionsRootRow) base.GetParentRow(base.Table.ParentRelations["Relation7"]);
                }
                set
                {
                    base.SetParentRow(value, base.Table.ParentRelations["Relation7"]);
                }
            }

            /// <summary>
            /// ConfigData is the one nullable column, so reading it when null turns the
            /// InvalidCastException into a StrongTypingException; check IsConfigDataNull first.
            /// </summary>
            public string ConfigData
            {
                get
                {
                    try
                    {
                        return (string) base[this.tableDigitalAlarmDefinitions.ConfigDataColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableDigitalAlarmDefinitions.ConfigDataColumn] = value;
                }
            }

            public bool Enable
            {
                get
                {
                    return (bool) base[this.tableDigitalAlarmDefinitions.EnableColumn];
                }
                set
                {
                    base[this.tableDigitalAlarmDefinitions.EnableColumn] = value;
                }
            }

            public int ID
            {
                get
                {
                    return (int) base[this.tableDigitalAlarmDefinitions.IDColumn];
                }
                set
                {
                    base[this.tableDigitalAlarmDefinitions.IDColumn] = value;
                }
            }

            public bool IsConfigDataNull()
            {
                return base.IsNull(this.tableDigitalAlarmDefinitions.ConfigDataColumn);
            }

            public string Name
            {
                get
                {
                    return (string) base[this.tableDigitalAlarmDefinitions.NameColumn];
                }
                set
                {
                    base[this.tableDigitalAlarmDefinitions.NameColumn] = value;
                }
            }

            public int ParentID
            {
                get
                {
                    return (int) base[this.tableDigitalAlarmDefinitions.ParentIDColumn];
                }
                set
                {
                    base[this.tableDigitalAlarmDefinitions.ParentIDColumn] = value;
                }
            }

            public bool Private
            {
                get
                {
                    return (bool) base[this.tableDigitalAlarmDefinitions.PrivateColumn];
                }
                set
                {
                    base[this.tableDigitalAlarmDefinitions.PrivateColumn] = value;
                }
            }

            public bool ReturnToNormalEnable
            {
                get
                {
                    return (bool) base[this.tableDigitalAlarmDefinitions.ReturnToNormalEnableColumn];
                }
                set
                {
                    base[this.tableDigitalAlarmDefinitions.ReturnToNormalEnableColumn] = value;
                }
            }

            public int Sequence
            {
                get
                {
                    return (int) base[this.tableDigitalAlarmDefinitions.SequenceColumn];
                }
                set
                {
                    base[this.tableDigitalAlarmDefinitions.SequenceColumn] = value;
                }
            }

            public int Severity
            {
                get
                {
                    return (int) base[this.tableDigitalAlarmDefinitions.SeverityColumn];
                }
                set
                {
                    base[this.tableDigitalAlarmDefinitions.SeverityColumn] = value;
                }
            }

            /// <summary>
            /// Stores DBNull, after which IsConfigDataNull returns true and the ConfigData getter
            /// throws until a new value is set.
            /// </summary>
            public void SetConfigDataNull()
            {
                base[this.tableDigitalAlarmDefinitions.ConfigDataColumn] = Convert.DBNull;
            }
        }

        /// <summary>
        /// Event data for the typed digital row events: the affected row and its DataRowAction,
        /// both fixed at construction.
        /// </summary>
        [DebuggerStepThrough]
        public class DigitalAlarmDefinitionsRowChangeEvent : EventArgs
        {
            private OpcDataSet.DigitalAlarmDefinitionsRow eventRow;
            private DataRowAction eventAction;

            public DigitalAlarmDefinitionsRowChangeEvent(OpcDataSet.DigitalAlarmDefinitionsRow row, DataRowAction action)
            {
                this.eventRow = row;
                this.eventAction = action;
            }

            public DataRowAction Action
            {
                get
                {
                    return this.eventAction;
                }
            }

            public OpcDataSet.DigitalAlarmDefinitionsRow Row
            {
                get
                {
                    return this.eventRow;
                }
            }
        }

        /// <summary>
        /// Typed table for limit alarm definitions: the same ID, ParentID, Name, Sequence, Private,
        /// ReturnToNormalEnable and ConfigData columns as the digital table, plus a deadband and
        /// four levels (LoLo, Lo, Hi, HiHi), each with enable, value, severity and acknowledgement
        /// columns.
        /// </summary>
        [DebuggerStepThrough]
        public class LimitAlarmDefinitionsDataTable : DataTable, IEnumerable
        {
            /// <summary>
            /// Column fields are set by InitClass when the schema is built, or by InitVars when
            /// binding to an existing schema; the accessors below return them without a null check.
            /// </summary>
            private DataColumn columnID;
            private DataColumn columnParentID;
            private DataColumn columnName;
            private DataColumn columnSequence;
            private DataColumn columnPrivate;
            private DataColumn columnReturnToNormalEnable;
            private DataColumn columnDeadband;
            private DataColumn columnLoLoEnable;
            private DataColumn columnLoLoValue;
            private DataColumn columnLoLoSeverity;
            private DataColumn columnLoLoAckRequired;
            private DataColumn columnLoEnable;
            private DataColumn columnLoValue;
            private DataColumn columnLoSeverity;
            private DataColumn columnLoAckRequired;
            private DataColumn columnHiEnable;
            private DataColumn columnHiValue;
            private DataColumn columnHiSeverity;
            private DataColumn columnHiAckRequired;
            private DataColumn columnHiHiEnable;
            private DataColumn columnHiHiValue;
            private DataColumn columnHiHiSeverity;
            private DataColumn columnHiHiAckRequired;
            private DataColumn columnConfigData;
            /// <summary>
            /// Delegates behind the four typed events, invoked from the OnRow overrides below; each
            /// stays null while no handler is attached.
            /// </summary>
            private LimitAlarmDefinitionsRowChangeEventHandler rowChangedHandler;
            private LimitAlarmDefinitionsRowChangeEventHandler rowChangingHandler;
            private LimitAlarmDefinitionsRowChangeEventHandler rowDeletedHandler;
            private LimitAlarmDefinitionsRowChangeEventHandler rowDeletingHandler;

            /// <summary>
            /// Creates the table named LimitAlarmDefinitions with its full schema.
            /// </summary>
            internal LimitAlarmDefinitionsDataTable() : base("LimitAlarmDefinitions")
            {
                this.InitClass();
            }

            /// <summary>
            /// Copies table-level settings from another table without adding columns, so the column
            /// fields stay null until InitVars runs. CaseSensitive, Locale and Namespace are copied
            /// only when they differ from the source table's DataSet, and that DataSet must not be
            /// null.
            /// </summary>
            internal LimitAlarmDefinitionsDataTable(DataTable table) : base(table.TableName)
            {
                if (table.CaseSensitive != table.DataSet.CaseSensitive)
                {
                    base.CaseSensitive = table.CaseSensitive;
                }
                if (table.Locale.ToString() != table.DataSet.Locale.ToString())
                {
                    base.Locale = table.Locale;
                }
                if (table.Namespace != table.DataSet.Namespace)
                {
                    base.Namespace = table.Namespace;
                }
                // Prefix, MinimumCapacity and DisplayExpression are copied unconditionally.
                base.Prefix = table.Prefix;
                base.MinimumCapacity = table.MinimumCapacity;
                base.DisplayExpression = table.DisplayExpression;
            }

            /// <summary>
            /// Explicit add and remove store subscribers in the private delegate fields that the
            /// OnRow overrides call.
            /// </summary>
            public event LimitAlarmDefinitionsRowChangeEventHandler LimitAlarmDefinitionsRowChanged
            {
                add
                {
                    this.rowChangedHandler += value;
                }
                remove
                {
                    this.rowChangedHandler -= value;
                }
            }

            public event LimitAlarmDefinitionsRowChangeEventHandler LimitAlarmDefinitionsRowChanging
            {
                add
                {
                    this.rowChangingHandler += value;
                }
                remove
                {
                    this.rowChangingHandler -= value;
                }
            }

            public event LimitAlarmDefinitionsRowChangeEventHandler LimitAlarmDefinitionsRowDeleted
            {
                add
                {
                    this.rowDeletedHandler += value;
                }
                remove
                {
                    this.rowDeletedHandler -= value;
                }
            }

            public event LimitAlarmDefinitionsRowChangeEventHandler LimitAlarmDefinitionsRowDeleting
            {
                add
                {
                    this.rowDeletingHandler += value;
                }
                remove
                {
                    this.rowDeletingHandler -= value;
                }
            }

            /// <summary>
            /// Adds a row built with NewLimitAlarmDefinitionsRow; with constraints enforced, a
            /// duplicate ID or a repeated ParentID and Name pair makes Rows.Add throw a
            /// ConstraintException.
            /// </summary>
            public void AddLimitAlarmDefinitionsRow(LimitAlarmDefinitionsRow row)
            {
                base.Rows.Add(row);
            }

            /// <summary>
            /// Values are placed by position, so the array must list all 24 in the column order
            /// InitClass uses. ParentID comes from the parent row's first column: a root row whose
            /// column 0 holds 3 gives ParentID 3, and a null parent row throws
            /// NullReferenceException.
            /// </summary>
            public LimitAlarmDefinitionsRow AddLimitAlarmDefinitionsRow(int ID, AlarmDefinitionsRootRow parentAlarmDefinitionsRootRowByRelation8, string Name, int Sequence, bool Private, bool ReturnToNormalEnable, double Deadband, bool LoLoEnable, double LoLoValue, int LoLoSeverity, bool LoLoAckRequired, bool LoEnable, double LoValue, int LoSeverity, bool LoAckRequired, bool HiEnable, double HiValue, int HiSeverity, bool HiAckRequired, bool HiHiEnable, double HiHiValue, int HiHiSeverity, bool HiHiAckRequired, string ConfigData)
            {
                LimitAlarmDefinitionsRow row = (LimitAlarmDefinitionsRow) base.NewRow();
                row.ItemArray = new object[] { ID, parentAlarmDefinitionsRootRowByRelation8[0], Name, Sequence, Private, ReturnToNormalEnable, Deadband, LoLoEnable, LoLoValue, LoLoSeverity, LoLoAckRequired, LoEnable, LoValue, LoSeverity, LoAckRequired, HiEnable, HiValue, HiSeverity, HiAckRequired, HiHiEnable, HiHiValue, HiHiSeverity, HiHiAckRequired, ConfigData };
                base.Rows.Add(row);
                return row;
            }

            /// <summary>
            /// base.Clone builds the copy through CreateInstance; InitVars then points the copy's
            /// column fields at the copy's own columns instead of this table's.
            /// </summary>
            public override DataTable Clone()
            {
                LimitAlarmDefinitionsDataTable table = (LimitAlarmDefinitionsDataTable) base.Clone();
                table.InitVars();
                return table;
            }

            /// <summary>
            /// Makes DataTable produce this typed class, so clones stay
            /// LimitAlarmDefinitionsDataTable.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new LimitAlarmDefinitionsDataTable();
            }

            /// <summary>
            /// Rows.Find searches the primary key set by Constraint1 and returns null when no row
            /// has this ID.
            /// </summary>
            public LimitAlarmDefinitionsRow FindByID(int ID)
            {
                return (LimitAlarmDefinitionsRow) base.Rows.Find(new object[] { ID });
            }

            /// <summary>
            /// Lets foreach walk the table's rows directly; items come back as object and need a
            /// cast to LimitAlarmDefinitionsRow.
            /// </summary>
            public IEnumerator GetEnumerator()
            {
                return this.Rows.GetEnumerator();
            }

            /// <summary>
            /// Re-binds each column field by name to a column already in the table; a name that is
            /// not present leaves its field null.
            /// </summary>
            internal void InitVars()
            {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnName = base.Columns["Name"];
                this.columnSequence = base.Columns["Sequence"];
                this.columnPrivate = base.Columns["Private"];
                this.columnReturnToNormalEnable = base.Columns["ReturnToNormalEnable"];
                this.columnDeadband = base.Columns["Deadband"];
                this.columnLoLoEnable = base.Columns["LoLoEnable"];
                this.columnLoLoValue = base.Columns["LoLoValue"];
                this.columnLoLoSeverity = base.Columns["LoLoSeverity"];
                this.columnLoLoAckRequired = base.Columns["LoLoAckRequired"];
                this.columnLoEnable = base.Columns["LoEnable"];
                this.columnLoValue = base.Columns["LoValue"];
                this.columnLoSeverity = base.Columns["LoSeverity"];
                this.columnLoAckRequired = base.Columns["LoAckRequired"];
                this.columnHiEnable = base.Columns["HiEnable"];
                this.columnHiValue = base.Columns["HiValue"];
                this.columnHiSeverity = base.Columns["HiSeverity"];
                this.columnHiAckRequired = base.Columns["HiAckRequired"];
                this.columnHiHiEnable = base.Columns["HiHiEnable"];
                this.columnHiHiValue = base.Columns["HiHiValue"];
                this.columnHiHiSeverity = base.Columns["HiHiSeverity"];
                this.columnHiHiAckRequired = base.Columns["HiHiAckRequired"];
                this.columnConfigData = base.Columns["ConfigData"];
            }

            /// <summary>
            /// Builds the schema in ItemArray order, with the same primary key on ID and the same
            /// ParentID and Name uniqueness as the digital table.
            /// </summary>
            private void InitClass()
            {
                this.columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnID);
                this.columnParentID = new DataColumn("ParentID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnParentID);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnSequence = new DataColumn("Sequence", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnSequence);
                this.columnPrivate = new DataColumn("Private", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnPrivate);
                this.columnReturnToNormalEnable = new DataColumn("ReturnToNormalEnable", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnReturnToNormalEnable);
                this.columnDeadband = new DataColumn("Deadband", typeof(double), null, MappingType.Element);
                base.Columns.Add(this.columnDeadband);
                this.columnLoLoEnable = new DataColumn("LoLoEnable", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnLoLoEnable);
                this.columnLoLoValue = new DataColumn("LoLoValue", typeof(double), null, MappingType.Element);
                base.Columns.Add(this.columnLoLoValue);
                this.columnLoLoSeverity = new DataColumn("LoLoSeverity", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnLoLoSeverity);
                this.columnLoLoAckRequired = new DataColumn("LoLoAckRequired", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnLoLoAckRequired);
                this.columnLoEnable = new DataColumn("LoEnable", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnLoEnable);
                this.columnLoValue = new DataColumn("LoValue", typeof(double), null, MappingType.Element);
                base.Columns.Add(this.columnLoValue);
                this.columnLoSeverity = new DataColumn("LoSeverity", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnLoSeverity);
                this.columnLoAckRequired = new DataColumn("LoAckRequired", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnLoAckRequired);
                this.columnHiEnable = new DataColumn("HiEnable", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnHiEnable);
                this.columnHiValue = new DataColumn("HiValue", typeof(double), null, MappingType.Element);
                base.Columns.Add(this.columnHiValue);
                this.columnHiSeverity = new DataColumn("HiSeverity", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnHiSeverity);
                this.columnHiAckRequired = new DataColumn("HiAckRequired", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnHiAckRequired);
                this.columnHiHiEnable = new DataColumn("HiHiEnable", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnHiHiEnable);
                this.columnHiHiValue = new DataColumn("HiHiValue", typeof(double), null, MappingType.Element);
                base.Columns.Add(this.columnHiHiValue);
                this.columnHiHiSeverity = new DataColumn("HiHiSeverity", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnHiHiSeverity);
                this.columnHiHiAckRequired = new DataColumn("HiHiAckRequired", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnHiHiAckRequired);
                this.columnConfigData = new DataColumn("ConfigData", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnConfigData);
                base.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
                base.Constraints.Add(new UniqueConstraint("Constraint2", new DataColumn[] { this.columnParentID, this.columnName }, false));
                this.columnID.AllowDBNull = false;
                this.columnID.Unique = true;
                this.columnID.DefaultValue = 0;
                this.columnParentID.AllowDBNull = false;
                this.columnParentID.DefaultValue = 0;
                this.columnName.AllowDBNull = false;
                // As in the digital table, the default name includes the quote characters, and
                // Name is capped at 50 characters.
                this.columnName.DefaultValue = "\"New Limit Alarm Definition\"";
                this.columnName.MaxLength = 50;
                this.columnSequence.AllowDBNull = false;
                this.columnSequence.DefaultValue = 0;
                this.columnPrivate.AllowDBNull = false;
                this.columnPrivate.DefaultValue = false;
                this.columnReturnToNormalEnable.AllowDBNull = false;
                this.columnReturnToNormalEnable.DefaultValue = false;
                // A new row gets deadband 1 and limits LoLo 0, Lo 10, Hi 90 and HiHi 100, all
                // enabled with acknowledgement required; severities default to 850 for LoLo and
                // HiHi and 500 for Lo and Hi.
                this.columnDeadband.AllowDBNull = false;
                this.columnDeadband.DefaultValue = 1;
                this.columnLoLoEnable.AllowDBNull = false;
                this.columnLoLoEnable.DefaultValue = true;
                this.columnLoLoValue.AllowDBNull = false;
                this.columnLoLoValue.DefaultValue = 0;
                // The four severity columns keep AllowDBNull at its default of true, so unlike the
                // other numeric columns they can hold DBNull.
                this.columnLoLoSeverity.DefaultValue = 850;
                this.columnLoLoAckRequired.AllowDBNull = false;
                this.columnLoLoAckRequired.DefaultValue = true;
                this.columnLoEnable.AllowDBNull = false;
                this.columnLoEnable.DefaultValue = true;
                this.columnLoValue.AllowDBNull = false;
                this.columnLoValue.DefaultValue = 10;
                this.columnLoSeverity.DefaultValue = 500;
                this.columnLoAckRequired.AllowDBNull = false;
                this.columnLoAckRequired.DefaultValue = true;
                this.columnHiEnable.AllowDBNull = false;
                this.columnHiEnable.DefaultValue = true;
                this.columnHiValue.AllowDBNull = false;
                this.columnHiValue.DefaultValue = 90;
                this.columnHiSeverity.DefaultValue = 500;
                this.columnHiAckRequired.AllowDBNull = false;
                this.columnHiAckRequired.DefaultValue = true;
                this.columnHiHiEnable.AllowDBNull = false;
                this.columnHiHiEnable.DefaultValue = true;
                this.columnHiHiValue.AllowDBNull = false;
                this.columnHiHiValue.DefaultValue = 100;
                this.columnHiHiSeverity.DefaultValue = 850;
                this.columnHiHiAckRequired.AllowDBNull = false;
                this.columnHiHiAckRequired.DefaultValue = true;
            }

            /// <summary>
            /// Returns a detached typed row filled with the column defaults; add it with
            /// AddLimitAlarmDefinitionsRow.
            /// </summary>
            public LimitAlarmDefinitionsRow NewLimitAlarmDefinitionsRow()
            {
                return (LimitAlarmDefinitionsRow) base.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new LimitAlarmDefinitionsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(LimitAlarmDefinitionsRow);
            }

            /// <summary>
            /// The standard RowChanged event fires first, then any typed handler, with the row cast
            /// to LimitAlarmDefinitionsRow.
            /// </summary>
            protected override void OnRowChanged(DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if (this.rowChangedHandler != null)
                {
                    this.rowChangedHandler(this, new LimitAlarmDefinitionsRowChangeEvent((LimitAlarmDefinitionsRow) e.Row, e.Action));
                }
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if (this.rowChangingHandler != null)
                {
                    this.rowChangingHandler(this, new LimitAlarmDefinitionsRowChangeEvent((LimitAlarmDefinitionsRow) e.Row, e.Action));
                }
            }

            /// <summary>
            /// RowChanging, Deleted and Deleting follow the same base-then-typed order.
            /// </summary>
            protected override void OnRowDeleted(DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if (this.rowDeletedHandler != null)
                {
                    this.rowDeletedHandler(this, new LimitAlarmDefinitionsRowChangeEvent((LimitAlarmDefinitionsRow) e.Row, e.Action));
                }
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if (this.rowDeletingHandler != null)
                {
                    this.rowDeletingHandler(this, new LimitAlarmDefinitionsRowChangeEvent((LimitAlarmDefinitionsRow) e.Row, e.Action));
                }
            }

            /// <summary>
            /// Removes the row from the collection outright rather than leaving it marked deleted.
            /// </summary>
            public void RemoveLimitAlarmDefinitionsRow(LimitAlarmDefinitionsRow row)
            {
                base.Rows.Remove(row);
            }

            /// <summary>
            /// Hidden from property browsers; gives the same value as Rows.Count.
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
            /// Internal column accessors let the row class read and write by DataColumn instead of
            /// by name; each returns whatever its field holds, which is null before InitClass or
            /// InitVars.
            /// </summary>
            internal DataColumn ConfigDataColumn
            {
                get
                {
                    return this.columnConfigData;
                }
            }

            internal DataColumn DeadbandColumn
            {
                get
                {
                    return this.columnDeadband;
                }
            }

            internal DataColumn HiAckRequiredColumn
            {
                get
                {
                    return this.columnHiAckRequired;
                }
            }

            internal DataColumn HiEnableColumn
            {
                get
                {
                    return this.columnHiEnable;
                }
            }

            internal DataColumn HiHiAckRequiredColumn
            {
                get
                {
                    return this.columnHiHiAckRequired;
                }
            }

            internal DataColumn HiHiEnableColumn
            {
                get
                {
                    return this.columnHiHiEnable;
                }
            }

            internal DataColumn HiHiSeverityColumn
            {
                get
                {
                    return this.columnHiHiSeverity;
                }
            }

            internal DataColumn HiHiValueColumn
            {
                get
                {
                    return this.columnHiHiValue;
                }
            }

            internal DataColumn HiSeverityColumn
            {
                get
                {
                    return this.columnHiSeverity;
                }
            }

            internal DataColumn HiValueColumn
            {
                get
                {
                    return this.columnHiValue;
                }
            }

            internal DataColumn IDColumn
            {
                get
                {
                    return this.columnID;
                }
            }

            /// <summary>
            /// Typed positional access; an index outside 0 to Count minus 1 throws from Rows.
            /// </summary>
            public LimitAlarmDefinitionsRow this[int index]
            {
                get
                {
                    return (LimitAlarmDefinitionsRow) base.Rows[index];
                }
            }

            internal DataColumn LoAckRequiredColumn
            {
                get
                {
                    return this.columnLoAckRequired;
                }
            }

            internal DataColumn LoEnableColumn
            {
                get
                {
                    return this.columnLoEnable;
                }
            }

            internal DataColumn LoLoAckRequiredColumn
            {
                get
                {
                    return this.columnLoLoAckRequired;
                }
            }

            internal DataColumn LoLoEnableColumn
            {
                get
                {
                    return this.columnLoLoEnable;
                }
            }

            internal DataColumn LoLoSeverityColumn
            {
                get
                {
                    return this.columnLoLoSeverity;
                }
            }

            internal DataColumn LoLoValueColumn
            {
                get
                {
                    return this.columnLoLoValue;
                }
            }

            internal DataColumn LoSeverityColumn
            {
                get
                {
                    return this.columnLoSeverity;
                }
            }

            internal DataColumn LoValueColumn
            {
                get
                {
                    return this.columnLoValue;
                }
            }

            internal DataColumn NameColumn
            {
                get
                {
                    return this.columnName;
                }
            }

            internal DataColumn ParentIDColumn
            {
                get
                {
                    return this.columnParentID;
                }
            }

            internal DataColumn PrivateColumn
            {
                get
                {
                    return this.columnPrivate;
                }
            }

            internal DataColumn ReturnToNormalEnableColumn
            {
                get
                {
                    return this.columnReturnToNormalEnable;
                }
            }

            internal DataColumn SequenceColumn
            {
                get
                {
                    return this.columnSequence;
                }
            }
        }
    }
}
