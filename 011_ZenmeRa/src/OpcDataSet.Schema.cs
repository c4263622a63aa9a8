/*
 * Builds the full schema of a typed configuration DataSet in a single pass. It fixes the set-wide
 * settings, creates every table and adds it to Tables, attaches foreign-key constraints to the
 * child tables, and then registers nested DataRelations over the same column pairs. The device
 * side is a tree that starts at one root and runs through four folder levels, and devices may sit
 * at any of those levels. Each device owns access paths, up to four folder levels, data items and
 * grouped message filters. Device-side rows point by ID into lookup lists for conversions, data
 * types, simulation signals, alarm definitions, driver classes, network connections and network
 * nodes.
 */
namespace ZenmeRa {
    using System.Xml.Serialization;
    using System.Data;
    using System.Xml.Schema;
    using System.Xml.Serialization.Advanced;

    
    public partial class OpcDataSet : DataSet {
        /// <summary>
        /// Runs once for each instance and expects the collections to start empty. A second call on
        /// the same set would create new tables and relations under names that are already taken,
        /// and Tables.Add and Relations.Add reject duplicates with an exception. No rows exist
        /// while it runs. Adding each constraint therefore cannot fail on existing data, even
        /// though enforcement is switched on before the constraint code starts.
        /// </summary>
        private void InitClass() {
            // DataSetName becomes the root element name when the set is written with WriteXml and
            // in its generated XML schema. Changing it changes the outer element of every saved
            // configuration document.
            this.DataSetName = "OpcDataSet";
            // An empty prefix means elements written to XML carry no namespace prefix.
            this.Prefix = "";
            // With an empty namespace, the tables, which inherit the DataSet namespace unless they
            // set their own, are written as unqualified elements. Any reader that matches element
            // names must therefore expect no namespace.
            this.Namespace = "";
            // Fixes string comparison and sorting for the whole set to en-US rules, whatever the
            // culture of the machine that runs the program. Tables added below inherit this locale
            // unless they set their own, so filters, sorts and unique checks on text behave the
            // same on every machine.
            this.Locale = new System.Globalization.CultureInfo("en-US");
            // Text comparisons inside this set ignore case. Tables inherit the setting unless they
            // override it, so Select filters, sorts and unique constraints on string columns treat
            // "Pump" and "PUMP" as equal.
            this.CaseSensitive = false;
            // With enforcement on, every row added or changed is checked against unique and
            // foreign-key constraints at once. For example, a DataItems55 row whose ParentID names
            // no Folders54 row is refused with an exception at the moment it is added. Rows must
            // therefore arrive with parents before children, or enforcement must be off while they
            // load. Turning enforcement back on rechecks every row and throws a
            // ConstraintException if any row breaks a constraint.
            this.EnforceConstraints = true;
            // Root of the device tree, and the table that every other device-side table ultimately
            // hangs from. DeviceFolders1 rows and Devices1 rows both take their ParentID from its
            // ID column. Tables keeps insertion order, so each table's index in the collection
            // follows the order of these Add calls, and reordering them shifts those indexes.
            this.tableAddressSpaceRoot = new AddressSpaceRootDataTable();
            this.Tables.Add(this.tableAddressSpaceRoot);
            // DeviceFolders1 through DeviceFolders4 form a fixed chain: each level's ParentID
            // points at the ID of the level above, and the first level points at the root. Folder
            // nesting in the device tree is therefore limited to four levels, because no table
            // exists below DeviceFolders4 except Devices5.
            this.tableDeviceFolders1 = new DeviceFolders1DataTable();
            this.Tables.Add(this.tableDeviceFolders1);
            this.tableDeviceFolders2 = new DeviceFolders2DataTable();
            this.Tables.Add(this.tableDeviceFolders2);
            this.tableDeviceFolders3 = new DeviceFolders3DataTable();
            this.Tables.Add(this.tableDeviceFolders3);
            this.tableDeviceFolders4 = new DeviceFolders4DataTable();
            this.Tables.Add(this.tableDeviceFolders4);
            // The digit in a DevicesN name gives the device's depth. Devices1 hangs directly under
            // the root, and DevicesN for N from 2 to 5 hangs under DeviceFolders of level N minus
            // 1. For example, a device placed inside three nested folders is a Devices4 row whose
            // ParentID is the ID of a DeviceFolders3 row.
            this.tableDevices5 = new Devices5DataTable();
            this.Tables.Add(this.tableDevices5);
            // AccessPath5 rows belong to a Devices5 row through ParentID. They also carry a
            // NetworkNode column that must match an ID in NetworkNodes or stay null, so each row
            // has one owner in the tree and one lookup reference.
            this.tableAccessPath5 = new AccessPath5DataTable();
            this.Tables.Add(this.tableAccessPath5);
            // Folders51 to Folders54 form the folder chain inside a level-5 device. The second
            // digit is the depth below the device: Folders51 sits directly under Devices5, and
            // each later table sits under the one before it, up to four levels.
            this.tableFolders51 = new Folders51DataTable();
            this.Tables.Add(this.tableFolders51);
            this.tableFolders52 = new Folders52DataTable();
            this.Tables.Add(this.tableFolders52);
            this.tableFolders53 = new Folders53DataTable();
            this.Tables.Add(this.tableFolders53);
            this.tableFolders54 = new Folders54DataTable();
            this.Tables.Add(this.tableFolders54);
            // The data item tables are added in reverse order, which has no effect on the schema
            // because nothing links them until the constraint code below. In DataItemsNM, M equal
            // to 1 means the item sits directly under the device. Otherwise it sits under
            // FoldersN(M-1); for example, a DataItems53 row's ParentID is the ID of a Folders52
            // row.
            this.tableDataItems55 = new DataItems55DataTable();
            this.Tables.Add(this.tableDataItems55);
            this.tableDataItems54 = new DataItems54DataTable();
            this.Tables.Add(this.tableDataItems54);
            this.tableDataItems53 = new DataItems53DataTable();
            this.Tables.Add(this.tableDataItems53);
            this.tableDataItems52 = new DataItems52DataTable();
            this.Tables.Add(this.tableDataItems52);
            // DataItems51 holds data items placed directly on a level-5 device with no folder
            // between. Its ParentID therefore refers to Devices5 rather than to a folder table,
            // unlike the other four data item tables of this level.
            this.tableDataItems51 = new DataItems51DataTable();
            this.Tables.Add(this.tableDataItems51);
            // Message filters use two levels: a group row under a device, and filter rows under
            // that group. Filter rows also point to a network node and a network connection, so
            // deleting one of those lookup rows removes matching filters as well.
            this.tableUnsMsgFilterGroup5 = new UnsMsgFilterGroup5DataTable();
            this.Tables.Add(this.tableUnsMsgFilterGroup5);
            this.tableUnsMsgFilter5 = new UnsMsgFilter5DataTable();
            this.Tables.Add(this.tableUnsMsgFilter5);
            // Level-4 devices repeat the thirteen-table pattern of level 5: device, access path,
            // four folder levels, five data item tables, filter group and filter. Devices4 rows
            // hang under DeviceFolders3 instead of DeviceFolders4, so the whole set sits one
            // folder level higher.
            this.tableDevices4 = new Devices4DataTable();
            this.Tables.Add(this.tableDevices4);
            this.tableAccessPath4 = new AccessPath4DataTable();
            this.Tables.Add(this.tableAccessPath4);
            this.tableFolders41 = new Folders41DataTable();
            this.Tables.Add(this.tableFolders41);
            this.tableFolders42 = new Folders42DataTable();
            this.Tables.Add(this.tableFolders42);
            this.tableFolders43 = new Folders43DataTable();
            this.Tables.Add(this.tableFolders43);
            this.tableFolders44 = new Folders44DataTable();
            this.Tables.Add(this.tableFolders44);
            this.tableDataItems45 = new DataItems45DataTable();
            this.Tables.Add(this.tableDataItems45);
            this.tableDataItems44 = new DataItems44DataTable();
            this.Tables.Add(this.tableDataItems44);
            this.tableDataItems43 = new DataItems43DataTable();
            this.Tables.Add(this.tableDataItems43);
            this.tableDataItems42 = new DataItems42DataTable();
            this.Tables.Add(this.tableDataItems42);
            this.tableDataItems41 = new DataItems41DataTable();
            this.Tables.Add(this.tableDataItems41);
            this.tableUnsMsgFilterGroup4 = new UnsMsgFilterGroup4DataTable();
            this.Tables.Add(this.tableUnsMsgFilterGroup4);
            this.tableUnsMsgFilter4 = new UnsMsgFilter4DataTable();
            this.Tables.Add(this.tableUnsMsgFilter4);
            // Level-3 device tables, with the same thirteen-table shape. Devices3 rows take their
            // ParentID from DeviceFolders2, and every table below them follows the digit rules
            // described for level 5.
            this.tableDevices3 = new Devices3DataTable();
            this.Tables.Add(this.tableDevices3);
            this.tableAccessPath3 = new AccessPath3DataTable();
            this.Tables.Add(this.tableAccessPath3);
            this.tableFolders31 = new Folders31DataTable();
            this.Tables.Add(this.tableFolders31);
            this.tableFolders32 = new Folders32DataTable();
            this.Tables.Add(this.tableFolders32);
            this.tableFolders33 = new Folders33DataTable();
            this.Tables.Add(this.tableFolders33);
            this.tableFolders34 = new Folders34DataTable();
            this.Tables.Add(this.tableFolders34);
            this.tableDataItems35 = new DataItems35DataTable();
            this.Tables.Add(this.tableDataItems35);
            this.tableDataItems34 = new DataItems34DataTable();
            this.Tables.Add(this.tableDataItems34);
            this.tableDataItems33 = new DataItems33DataTable();
            this.Tables.Add(this.tableDataItems33);
            this.tableDataItems32 = new DataItems32DataTable();
            this.Tables.Add(this.tableDataItems32);
            this.tableDataItems31 = new DataItems31DataTable();
            this.Tables.Add(this.tableDataItems31);
            this.tableUnsMsgFilterGroup3 = new UnsMsgFilterGroup3DataTable();
            this.Tables.Add(this.tableUnsMsgFilterGroup3);
            this.tableUnsMsgFilter3 = new UnsMsgFilter3DataTable();
            this.Tables.Add(this.tableUnsMsgFilter3);
            // Level-2 device tables. Devices2 rows take their ParentID from DeviceFolders1, so a
            // DeviceFolders1 row can own both DeviceFolders2 subfolders and Devices2 devices at
            // the same time.
            this.tableDevices2 = new Devices2DataTable();
            this.Tables.Add(this.tableDevices2);
            this.tableAccessPath2 = new AccessPath2DataTable();
            this.Tables.Add(this.tableAccessPath2);
            this.tableFolders21 = new Folders21DataTable();
            this.Tables.Add(this.tableFolders21);
            this.tableFolders22 = new Folders22DataTable();
            this.Tables.Add(this.tableFolders22);
            this.tableFolders23 = new Folders23DataTable();
            this.Tables.Add(this.tableFolders23);
            this.tableFolders24 = new Folders24DataTable();
            this.Tables.Add(this.tableFolders24);
            this.tableDataItems25 = new DataItems25DataTable();
            this.Tables.Add(this.tableDataItems25);
            this.tableDataItems24 = new DataItems24DataTable();
            this.Tables.Add(this.tableDataItems24);
            this.tableDataItems23 = new DataItems23DataTable();
            this.Tables.Add(this.tableDataItems23);
            this.tableDataItems22 = new DataItems22DataTable();
            this.Tables.Add(this.tableDataItems22);
            this.tableDataItems21 = new DataItems21DataTable();
            this.Tables.Add(this.tableDataItems21);
            this.tableUnsMsgFilterGroup2 = new UnsMsgFilterGroup2DataTable();
            this.Tables.Add(this.tableUnsMsgFilterGroup2);
            this.tableUnsMsgFilter2 = new UnsMsgFilter2DataTable();
            this.Tables.Add(this.tableUnsMsgFilter2);
            // Level-1 device tables. Devices1 rows hang directly from AddressSpaceRoot, so a root
            // row can own both DeviceFolders1 rows and Devices1 rows side by side.
            this.tableDevices1 = new Devices1DataTable();
            this.Tables.Add(this.tableDevices1);
            this.tableAccessPath1 = new AccessPath1DataTable();
            this.Tables.Add(this.tableAccessPath1);
            this.tableFolders11 = new Folders11DataTable();
            this.Tables.Add(this.tableFolders11);
            this.tableFolders12 = new Folders12DataTable();
            this.Tables.Add(this.tableFolders12);
            this.tableFolders13 = new Folders13DataTable();
            this.Tables.Add(this.tableFolders13);
            this.tableFolders14 = new Folders14DataTable();
            this.Tables.Add(this.tableFolders14);
            this.tableDataItems15 = new DataItems15DataTable();
            this.Tables.Add(this.tableDataItems15);
            this.tableDataItems14 = new DataItems14DataTable();
            this.Tables.Add(this.tableDataItems14);
            this.tableDataItems13 = new DataItems13DataTable();
            this.Tables.Add(this.tableDataItems13);
            this.tableDataItems12 = new DataItems12DataTable();
            this.Tables.Add(this.tableDataItems12);
            this.tableDataItems11 = new DataItems11DataTable();
            this.Tables.Add(this.tableDataItems11);
            this.tableUnsMsgFilterGroup1 = new UnsMsgFilterGroup1DataTable();
            this.Tables.Add(this.tableUnsMsgFilterGroup1);
            this.tableUnsMsgFilter1 = new UnsMsgFilter1DataTable();
            this.Tables.Add(this.tableUnsMsgFilter1);
            // The conversions list has a single level: one root table and one table of entries
            // whose ParentID refers to the root. Every data item table references Conversions by
            // ID through its Conversion column.
            this.tableConversionsRoot = new ConversionsRootDataTable();
            this.Tables.Add(this.tableConversionsRoot);
            this.tableConversions = new ConversionsDataTable();
            this.Tables.Add(this.tableConversions);
            // The data type tree has more depth than the other lookup trees: root, two folder
            // levels, the types themselves, and the elements of each type. Data items reference
            // only the DataTypes level, never the folders or elements.
            this.tableDataTypesRoot = new DataTypesRootDataTable();
            this.Tables.Add(this.tableDataTypesRoot);
            // DataTypesFolders1 hangs from DataTypesRoot, and DataTypesFolders2 hangs from
            // DataTypesFolders1. This fixes data type folders at exactly two levels, because
            // DataTypes rows take their ParentID only from DataTypesFolders2.
            this.tableDataTypesFolders1 = new DataTypesFolders1DataTable();
            this.Tables.Add(this.tableDataTypesFolders1);
            this.tableDataTypesFolders2 = new DataTypesFolders2DataTable();
            this.Tables.Add(this.tableDataTypesFolders2);
            // DataTypes is the table that all twenty-five data item tables reference through their
            // DataType column. Deleting or renumbering a type row therefore reaches into every
            // device level at once through the cascading rules added below.
            this.tableDataTypes = new DataTypesDataTable();
            this.Tables.Add(this.tableDataTypes);
            // DataTypeElements rows belong to a DataTypes row through ParentID. They are removed
            // with their type when the type row is deleted.
            this.tableDataTypeElements = new DataTypeElementsDataTable();
            this.Tables.Add(this.tableDataTypeElements);
            // SimulationSignals rows hang from SimulationSignalsRoot and are referenced by the
            // SimulationSignal column of every data item table. Both the root link and those
            // lookup links cascade on delete and update.
            this.tableSimulationSignalsRoot = new SimulationSignalsRootDataTable();
            this.Tables.Add(this.tableSimulationSignalsRoot);
            this.tableSimulationSignals = new SimulationSignalsDataTable();
            this.Tables.Add(this.tableSimulationSignals);
            // One alarm root owns two separate definition lists. Each data item row has its own
            // column for each list, LimitAlarmDefinition and DigitalAlarmDefinition, and either
            // column may be null, so an item can reference a definition of each kind, one of them
            // or none.
            this.tableAlarmDefinitionsRoot = new AlarmDefinitionsRootDataTable();
            this.Tables.Add(this.tableAlarmDefinitionsRoot);
            this.tableDigitalAlarmDefinitions = new DigitalAlarmDefinitionsDataTable();
            this.Tables.Add(this.tableDigitalAlarmDefinitions);
            this.tableLimitAlarmDefinitions = new LimitAlarmDefinitionsDataTable();
            this.Tables.Add(this.tableLimitAlarmDefinitions);
            // DriverClassesRoot owns DriverClasses. Each driver class owns network connections,
            // which in turn own network nodes, so this branch forms a three-level chain under its
            // root.
            this.tableDriverClassesRoot = new DriverClassesRootDataTable();
            this.Tables.Add(this.tableDriverClassesRoot);
            // DriverClasses is referenced by the DriverClass column of all five Devices tables.
            // Deleting a driver class therefore deletes every device that uses it, together with
            // that device's whole subtree.
            this.tableDriverClasses = new DriverClassesDataTable();
            this.Tables.Add(this.tableDriverClasses);
            // NetworkConnections rows hang under DriverClasses. The message filter tables
            // reference them directly through a NetworkConnection column.
            this.tableNetworkConnections = new NetworkConnectionsDataTable();
            this.Tables.Add(this.tableNetworkConnections);
            // NetworkNodes rows hang under NetworkConnections. They are referenced by every
            // AccessPath table and every UnsMsgFilter table through a NetworkNode column.
            this.tableNetworkNodes = new NetworkNodesDataTable();
            this.Tables.Add(this.tableNetworkNodes);
            // DataSetVersion takes part in no constraint or relation here. Its rows are
            // independent of every other table, and in nested XML it appears as a top-level
            // element of its own.
            this.tableDataSetVersion = new DataSetVersionDataTable();
            this.Tables.Add(this.tableDataSetVersion);
            // One variable is reused for every constraint. Each new constraint is added to its
            // child table and then configured through this reference, and the properties set after
            // Add still take effect because the collection holds the same object.
            System.Data.ForeignKeyConstraint fkc;
            // The first array holds the parent columns that are referenced and the second holds
            // the child columns that refer to them. Both columns must have the same data type, or
            // the constructor throws. Here each DeviceFolders1 ParentID must match an
            // AddressSpaceRoot ID.
            fkc = new System.Data.ForeignKeyConstraint("Relation1", new System.Data.DataColumn[] {
                            this.tableAddressSpaceRoot.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDeviceFolders1.ParentIDColumn});
            // The constraint is added to the child table's collection, because the child is the
            // table whose rows it checks. A ParentID that is null passes, since ADO.NET foreign
            // keys skip rows whose child key is null. Any other value must already exist as a root
            // ID.
            this.tableDeviceFolders1.Constraints.Add(fkc);
            // None means that calling AcceptChanges or RejectChanges on a root row leaves the
            // pending state of its child rows alone. Every parent-to-child link of the trees in
            // this method uses None. Only the lookup references, such as driver class, data type
            // or network node, use Cascade.
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            // Deleting a root row deletes its DeviceFolders1 children, and each of those deletions
            // fires the next level's cascade in turn. One root delete therefore empties every
            // folder, device, access path, data item and filter beneath it.
            fkc.DeleteRule = System.Data.Rule.Cascade;
            // Changing a parent ID rewrites the children's ParentID to the new value. For example,
            // if a root row's ID moves from 1 to 8, every DeviceFolders1 row holding ParentID 1
            // now holds 8. Their own IDs do not change, so deeper levels are untouched.
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Links DeviceFolders2 to DeviceFolders1, the second step of the four-level folder
            // chain. A DeviceFolders2 row cannot be added before the DeviceFolders1 row whose ID
            // it names, unless its ParentID is null.
            fkc = new System.Data.ForeignKeyConstraint("Relation14", new System.Data.DataColumn[] {
                            this.tableDeviceFolders1.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDeviceFolders2.ParentIDColumn});
            this.tableDeviceFolders2.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Links DeviceFolders3 to DeviceFolders2. Deleting a DeviceFolders2 row removes its
            // DeviceFolders3 children, and also its Devices3 children through a separate
            // constraint added further down.
            fkc = new System.Data.ForeignKeyConstraint("Relation16", new System.Data.DataColumn[] {
                            this.tableDeviceFolders2.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDeviceFolders3.ParentIDColumn});
            this.tableDeviceFolders3.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Links DeviceFolders4 to DeviceFolders3, the deepest folder level of the device tree.
            // Its rows can own only Devices5 rows, because no folder table lies below it.
            fkc = new System.Data.ForeignKeyConstraint("Relation18", new System.Data.DataColumn[] {
                            this.tableDeviceFolders3.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDeviceFolders4.ParentIDColumn});
            this.tableDeviceFolders4.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Devices5 rows hang from DeviceFolders4. The matching constraints for shallower
            // device levels are added later in the method. Each device table has exactly one tree
            // parent table, so a device row cannot move to a different depth by changing its
            // ParentID alone.
            fkc = new System.Data.ForeignKeyConstraint("Relation20", new System.Data.DataColumn[] {
                            this.tableDeviceFolders4.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDevices5.ParentIDColumn});
            this.tableDevices5.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Lookup constraint: a Devices5 row's DriverClass value must equal some DriverClasses
            // ID or be null. Each Devices table carries one tree constraint and one lookup
            // constraint on DriverClass, so a device needs both its folder and its driver class
            // present before it can be added.
            fkc = new System.Data.ForeignKeyConstraint("DriverClassesDevices5", new System.Data.DataColumn[] {
                            this.tableDriverClasses.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDevices5.DriverClassColumn});
            this.tableDevices5.Constraints.Add(fkc);
            // Cascade means AcceptChanges or RejectChanges called on a single DriverClasses row is
            // passed on to the Devices5 rows that reference it. Rejecting a driver class edit
            // therefore also rolls back pending edits on those devices.
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            // Deleting a driver class deletes every Devices5 row that names it. Through the
            // device's own constraints, that also deletes its access paths, folders, data items
            // and filter groups. For example, removing driver class 3 clears every level-5 device
            // configured with class 3, along with everything under those devices.
            fkc.DeleteRule = System.Data.Rule.Cascade;
            // Renumbering a driver class rewrites the references to it. For example, changing a
            // DriverClasses ID from 4 to 10 changes the DriverClass column of every Devices5 row
            // holding 4 to 10, so the link survives the change.
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // AccessPath5 rows are owned by a Devices5 row. Deleting the device removes them, and
            // changing the device ID carries over to their ParentID.
            fkc = new System.Data.ForeignKeyConstraint("Relation41", new System.Data.DataColumn[] {
                            this.tableDevices5.IDColumn}, new System.Data.DataColumn[] {
                            this.tableAccessPath5.ParentIDColumn});
            this.tableAccessPath5.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // An access path must name an existing network node or leave NetworkNode null.
            // Deleting a node deletes every AccessPath5 row that names it. Renumbering a node, for
            // example from 6 to 11, rewrites NetworkNode from 6 to 11 on those rows.
            fkc = new System.Data.ForeignKeyConstraint("NetworkNodesAccessPath5", new System.Data.DataColumn[] {
                            this.tableNetworkNodes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableAccessPath5.NetworkNodeColumn});
            this.tableAccessPath5.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Folders51 is the first folder level inside a level-5 device. It hangs from the
            // device directly, alongside AccessPath5, DataItems51 and UnsMsgFilterGroup5, which
            // share the same parent.
            fkc = new System.Data.ForeignKeyConstraint("Relation42", new System.Data.DataColumn[] {
                            this.tableDevices5.IDColumn}, new System.Data.DataColumn[] {
                            this.tableFolders51.ParentIDColumn});
            this.tableFolders51.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Links Folders52 to Folders51. Inside a device the folder chain mirrors the outer
            // device folder chain, with four fixed levels, each in its own table.
            fkc = new System.Data.ForeignKeyConstraint("Relation74", new System.Data.DataColumn[] {
                            this.tableFolders51.IDColumn}, new System.Data.DataColumn[] {
                            this.tableFolders52.ParentIDColumn});
            this.tableFolders52.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Links Folders53 to Folders52. A Folders52 row owns both Folders53 subfolders and
            // DataItems53 items, through this constraint and a second one added below.
            fkc = new System.Data.ForeignKeyConstraint("Relation76", new System.Data.DataColumn[] {
                            this.tableFolders52.IDColumn}, new System.Data.DataColumn[] {
                            this.tableFolders53.ParentIDColumn});
            this.tableFolders53.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Links Folders54 to Folders53. Folders54 is the last folder level inside a device,
            // and its only children are DataItems55 rows.
            fkc = new System.Data.ForeignKeyConstraint("Relation78", new System.Data.DataColumn[] {
                            this.tableFolders53.IDColumn}, new System.Data.DataColumn[] {
                            this.tableFolders54.ParentIDColumn});
            this.tableFolders54.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Links DataItems55 to Folders54. Each data item table carries six constraints: this
            // tree link plus five lookups. A new item row must therefore find its folder and every
            // non-null lookup target before it can be added.
            fkc = new System.Data.ForeignKeyConstraint("Relation80", new System.Data.DataColumn[] {
                            this.tableFolders54.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems55.ParentIDColumn});
            this.tableDataItems55.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // An item's LimitAlarmDefinition value must name an existing limit alarm definition or
            // be null. Deleting a definition deletes every DataItems55 row that uses it, not just
            // the reference. Renumbering it rewrites the column.
            fkc = new System.Data.ForeignKeyConstraint("LimitAlarmDefinitionsDataItems55", new System.Data.DataColumn[] {
                            this.tableLimitAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems55.LimitAlarmDefinitionColumn});
            this.tableDataItems55.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // The digital alarm reference works like the limit alarm one, but it points into the
            // separate DigitalAlarmDefinitions table. Deleting a digital definition removes every
            // DataItems55 row that names it.
            fkc = new System.Data.ForeignKeyConstraint("DigitalAlarmDefinitionsDataItems55", new System.Data.DataColumn[] {
                            this.tableDigitalAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems55.DigitalAlarmDefinitionColumn});
            this.tableDataItems55.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // The SimulationSignal column must name a SimulationSignals row or be null. For
            // example, changing signal ID 3 to 9 updates every DataItems55 row holding 3, while
            // deleting signal 3 deletes those rows.
            fkc = new System.Data.ForeignKeyConstraint("SimulationSignalsDataItems55", new System.Data.DataColumn[] {
                            this.tableSimulationSignals.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems55.SimulationSignalColumn});
            this.tableDataItems55.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // The DataType column must name a DataTypes row or be null. Because deletes cascade,
            // removing a data type folder in the data type tree removes its types, and this
            // constraint then removes every DataItems55 row that uses one of them.
            fkc = new System.Data.ForeignKeyConstraint("DataTypesDataItems55", new System.Data.DataColumn[] {
                            this.tableDataTypes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems55.DataTypeColumn});
            this.tableDataItems55.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // The Conversion column must name a Conversions row or be null. With this constraint a
            // DataItems55 row can be deleted by any of six parents: its folder, its limit or
            // digital alarm definition, its signal, its type or its conversion.
            fkc = new System.Data.ForeignKeyConstraint("ConversionsDataItems55", new System.Data.DataColumn[] {
                            this.tableConversions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems55.ConversionColumn});
            this.tableDataItems55.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DataItems54 rows hang from Folders53, the same parent as Folders54. A Folders53 row
            // can therefore hold subfolders and items side by side, and deleting it removes both.
            fkc = new System.Data.ForeignKeyConstraint("Relation79", new System.Data.DataColumn[] {
                            this.tableFolders53.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems54.ParentIDColumn});
            this.tableDataItems54.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Same limit alarm lookup as for DataItems55, now applied to DataItems54. The rules
            // are identical for all five item tables of every device level, so one definition's
            // delete reaches items at any depth.
            fkc = new System.Data.ForeignKeyConstraint("LimitAlarmDefinitionsDataItems54", new System.Data.DataColumn[] {
                            this.tableLimitAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems54.LimitAlarmDefinitionColumn});
            this.tableDataItems54.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DigitalAlarmDefinitionsDataItems54", new System.Data.DataColumn[] {
                            this.tableDigitalAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems54.DigitalAlarmDefinitionColumn});
            this.tableDataItems54.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("SimulationSignalsDataItems54", new System.Data.DataColumn[] {
                            this.tableSimulationSignals.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems54.SimulationSignalColumn});
            this.tableDataItems54.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DataTypesDataItems54", new System.Data.DataColumn[] {
                            this.tableDataTypes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems54.DataTypeColumn});
            this.tableDataItems54.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("ConversionsDataItems54", new System.Data.DataColumn[] {
                            this.tableConversions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems54.ConversionColumn});
            this.tableDataItems54.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DataItems53 rows hang from Folders52. The five lookup constraints that follow repeat
            // the DataItems55 pattern, each with cascading delete, update and accept or reject.
            fkc = new System.Data.ForeignKeyConstraint("Relation77", new System.Data.DataColumn[] {
                            this.tableFolders52.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems53.ParentIDColumn});
            this.tableDataItems53.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LimitAlarmDefinitionsDataItems53", new System.Data.DataColumn[] {
                            this.tableLimitAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems53.LimitAlarmDefinitionColumn});
            this.tableDataItems53.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DigitalAlarmDefinitionsDataItems53", new System.Data.DataColumn[] {
                            this.tableDigitalAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems53.DigitalAlarmDefinitionColumn});
            this.tableDataItems53.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("SimulationSignalsDataItems53", new System.Data.DataColumn[] {
                            this.tableSimulationSignals.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems53.SimulationSignalColumn});
            this.tableDataItems53.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DataTypesDataItems53", new System.Data.DataColumn[] {
                            this.tableDataTypes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems53.DataTypeColumn});
            this.tableDataItems53.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("ConversionsDataItems53", new System.Data.DataColumn[] {
                            this.tableConversions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems53.ConversionColumn});
            this.tableDataItems53.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DataItems52 rows hang from Folders51, the first folder level inside the device. A
            // Folders51 row holds both Folders52 subfolders and DataItems52 items.
            fkc = new System.Data.ForeignKeyConstraint("Relation75", new System.Data.DataColumn[] {
                            this.tableFolders51.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems52.ParentIDColumn});
            this.tableDataItems52.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LimitAlarmDefinitionsDataItems52", new System.Data.DataColumn[] {
                            this.tableLimitAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems52.LimitAlarmDefinitionColumn});
            this.tableDataItems52.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DigitalAlarmDefinitionsDataItems52", new System.Data.DataColumn[] {
                            this.tableDigitalAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems52.DigitalAlarmDefinitionColumn});
            this.tableDataItems52.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("SimulationSignalsDataItems52", new System.Data.DataColumn[] {
                            this.tableSimulationSignals.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems52.SimulationSignalColumn});
            this.tableDataItems52.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DataTypesDataItems52", new System.Data.DataColumn[] {
                            this.tableDataTypes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems52.DataTypeColumn});
            this.tableDataItems52.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("ConversionsDataItems52", new System.Data.DataColumn[] {
                            this.tableConversions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems52.ConversionColumn});
            this.tableDataItems52.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DataItems51 is the only item table of this level whose parent is the device itself,
            // not a folder. Deleting a Devices5 row removes these items directly, not through a
            // folder chain.
            fkc = new System.Data.ForeignKeyConstraint("Relation43", new System.Data.DataColumn[] {
                            this.tableDevices5.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems51.ParentIDColumn});
            this.tableDataItems51.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LimitAlarmDefinitionsDataItems51", new System.Data.DataColumn[] {
                            this.tableLimitAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems51.LimitAlarmDefinitionColumn});
            this.tableDataItems51.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DigitalAlarmDefinitionsDataItems51", new System.Data.DataColumn[] {
                            this.tableDigitalAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems51.DigitalAlarmDefinitionColumn});
            this.tableDataItems51.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("SimulationSignalsDataItems51", new System.Data.DataColumn[] {
                            this.tableSimulationSignals.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems51.SimulationSignalColumn});
            this.tableDataItems51.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DataTypesDataItems51", new System.Data.DataColumn[] {
                            this.tableDataTypes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems51.DataTypeColumn});
            this.tableDataItems51.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("ConversionsDataItems51", new System.Data.DataColumn[] {
                            this.tableConversions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems51.ConversionColumn});
            this.tableDataItems51.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Filter groups hang from the device. Deleting a Devices5 row removes its
            // UnsMsgFilterGroup5 rows, and those deletions then remove their filters through the
            // next constraint.
            fkc = new System.Data.ForeignKeyConstraint("Relation44", new System.Data.DataColumn[] {
                            this.tableDevices5.IDColumn}, new System.Data.DataColumn[] {
                            this.tableUnsMsgFilterGroup5.ParentIDColumn});
            this.tableUnsMsgFilterGroup5.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // UnsMsgFilter5 rows belong to a filter group. The filter table is two steps below the
            // device, and it is the only filter table of this level.
            fkc = new System.Data.ForeignKeyConstraint("Relation45", new System.Data.DataColumn[] {
                            this.tableUnsMsgFilterGroup5.IDColumn}, new System.Data.DataColumn[] {
                            this.tableUnsMsgFilter5.ParentIDColumn});
            this.tableUnsMsgFilter5.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // A filter may name a network node. Deleting that node deletes the filter, and
            // renumbering the node rewrites NetworkNode on the filter rows that hold the old ID.
            fkc = new System.Data.ForeignKeyConstraint("NetworkNodesUnsMsgFilter5", new System.Data.DataColumn[] {
                            this.tableNetworkNodes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableUnsMsgFilter5.NetworkNodeColumn});
            this.tableUnsMsgFilter5.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // A filter may also name a network connection. Deleting a connection therefore removes
            // filters in two ways: directly through this constraint, and through the nodes under
            // the connection that the filters reference.
            fkc = new System.Data.ForeignKeyConstraint("NetworkConnectionsUnsMsgFilter5", new System.Data.DataColumn[] {
                            this.tableNetworkConnections.IDColumn}, new System.Data.DataColumn[] {
                            this.tableUnsMsgFilter5.NetworkConnectionColumn});
            this.tableUnsMsgFilter5.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Devices4 rows hang from DeviceFolders3, the same parent as DeviceFolders4. A
            // third-level folder can hold both deeper folders and level-4 devices.
            fkc = new System.Data.ForeignKeyConstraint("Relation19", new System.Data.DataColumn[] {
                            this.tableDeviceFolders3.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDevices4.ParentIDColumn});
            this.tableDevices4.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Devices4 rows need a valid driver class or a null one. Deleting a driver class now
            // reaches level-4 devices as well as level-5 devices, since the same DriverClasses ID
            // column is the parent of both constraints.
            fkc = new System.Data.ForeignKeyConstraint("DriverClassesDevices4", new System.Data.DataColumn[] {
                            this.tableDriverClasses.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDevices4.DriverClassColumn});
            this.tableDevices4.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Access paths of level-4 devices. The ParentID rule and the cascades match those of
            // level 5.
            fkc = new System.Data.ForeignKeyConstraint("Relation36", new System.Data.DataColumn[] {
                            this.tableDevices4.IDColumn}, new System.Data.DataColumn[] {
                            this.tableAccessPath4.ParentIDColumn});
            this.tableAccessPath4.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // A NetworkNodes row is the parent of an access path constraint at every device level.
            // Deleting one node can therefore remove access paths across all five Devices tables.
            fkc = new System.Data.ForeignKeyConstraint("NetworkNodesAccessPath4", new System.Data.DataColumn[] {
                            this.tableNetworkNodes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableAccessPath4.NetworkNodeColumn});
            this.tableAccessPath4.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Starts the folder chain inside level-4 devices: Folders41 hangs from Devices4,
            // followed by Folders42, 43 and 44 below.
            fkc = new System.Data.ForeignKeyConstraint("Relation37", new System.Data.DataColumn[] {
                            this.tableDevices4.IDColumn}, new System.Data.DataColumn[] {
                            this.tableFolders41.ParentIDColumn});
            this.tableFolders41.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("Relation67", new System.Data.DataColumn[] {
                            this.tableFolders41.IDColumn}, new System.Data.DataColumn[] {
                            this.tableFolders42.ParentIDColumn});
            this.tableFolders42.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("Relation69", new System.Data.DataColumn[] {
                            this.tableFolders42.IDColumn}, new System.Data.DataColumn[] {
                            this.tableFolders43.ParentIDColumn});
            this.tableFolders43.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("Relation71", new System.Data.DataColumn[] {
                            this.tableFolders43.IDColumn}, new System.Data.DataColumn[] {
                            this.tableFolders44.ParentIDColumn});
            this.tableFolders44.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DataItems45 hangs from Folders44, the deepest folder inside a level-4 device. The
            // second digit again means four folder levels below the device, one more than the
            // folder count.
            fkc = new System.Data.ForeignKeyConstraint("Relation73", new System.Data.DataColumn[] {
                            this.tableFolders44.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems45.ParentIDColumn});
            this.tableDataItems45.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LimitAlarmDefinitionsDataItems45", new System.Data.DataColumn[] {
                            this.tableLimitAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems45.LimitAlarmDefinitionColumn});
            this.tableDataItems45.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DigitalAlarmDefinitionsDataItems45", new System.Data.DataColumn[] {
                            this.tableDigitalAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems45.DigitalAlarmDefinitionColumn});
            this.tableDataItems45.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("SimulationSignalsDataItems45", new System.Data.DataColumn[] {
                            this.tableSimulationSignals.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems45.SimulationSignalColumn});
            this.tableDataItems45.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DataTypesDataItems45", new System.Data.DataColumn[] {
                            this.tableDataTypes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems45.DataTypeColumn});
            this.tableDataItems45.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("ConversionsDataItems45", new System.Data.DataColumn[] {
                            this.tableConversions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems45.ConversionColumn});
            this.tableDataItems45.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DataItems44 hangs from Folders43, so a Folders43 row holds both Folders44 subfolders
            // and DataItems44 items.
            fkc = new System.Data.ForeignKeyConstraint("Relation72", new System.Data.DataColumn[] {
                            this.tableFolders43.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems44.ParentIDColumn});
            this.tableDataItems44.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LimitAlarmDefinitionsDataItems44", new System.Data.DataColumn[] {
                            this.tableLimitAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems44.LimitAlarmDefinitionColumn});
            this.tableDataItems44.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DigitalAlarmDefinitionsDataItems44", new System.Data.DataColumn[] {
                            this.tableDigitalAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems44.DigitalAlarmDefinitionColumn});
            this.tableDataItems44.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("SimulationSignalsDataItems44", new System.Data.DataColumn[] {
                            this.tableSimulationSignals.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems44.SimulationSignalColumn});
            this.tableDataItems44.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DataTypesDataItems44", new System.Data.DataColumn[] {
                            this.tableDataTypes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems44.DataTypeColumn});
            this.tableDataItems44.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("ConversionsDataItems44", new System.Data.DataColumn[] {
                            this.tableConversions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems44.ConversionColumn});
            this.tableDataItems44.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DataItems43 hangs from Folders42. Like every item table, it also receives the five
            // cascading lookup constraints on alarm definitions, signal, type and conversion.
            fkc = new System.Data.ForeignKeyConstraint("Relation70", new System.Data.DataColumn[] {
                            this.tableFolders42.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems43.ParentIDColumn});
            this.tableDataItems43.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LimitAlarmDefinitionsDataItems43", new System.Data.DataColumn[] {
                            this.tableLimitAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems43.LimitAlarmDefinitionColumn});
            this.tableDataItems43.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DigitalAlarmDefinitionsDataItems43", new System.Data.DataColumn[] {
                            this.tableDigitalAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems43.DigitalAlarmDefinitionColumn});
            this.tableDataItems43.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("SimulationSignalsDataItems43", new System.Data.DataColumn[] {
                            this.tableSimulationSignals.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems43.SimulationSignalColumn});
            this.tableDataItems43.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DataTypesDataItems43", new System.Data.DataColumn[] {
                            this.tableDataTypes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems43.DataTypeColumn});
            this.tableDataItems43.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("ConversionsDataItems43", new System.Data.DataColumn[] {
                            this.tableConversions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems43.ConversionColumn});
            this.tableDataItems43.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DataItems42 hangs from Folders41, the first folder level of a level-4 device.
            fkc = new System.Data.ForeignKeyConstraint("Relation68", new System.Data.DataColumn[] {
                            this.tableFolders41.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems42.ParentIDColumn});
            this.tableDataItems42.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LimitAlarmDefinitionsDataItems42", new System.Data.DataColumn[] {
                            this.tableLimitAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems42.LimitAlarmDefinitionColumn});
            this.tableDataItems42.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DigitalAlarmDefinitionsDataItems42", new System.Data.DataColumn[] {
                            this.tableDigitalAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems42.DigitalAlarmDefinitionColumn});
            this.tableDataItems42.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("SimulationSignalsDataItems42", new System.Data.DataColumn[] {
                            this.tableSimulationSignals.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems42.SimulationSignalColumn});
            this.tableDataItems42.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DataTypesDataItems42", new System.Data.DataColumn[] {
                            this.tableDataTypes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems42.DataTypeColumn});
            this.tableDataItems42.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("ConversionsDataItems42", new System.Data.DataColumn[] {
                            this.tableConversions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems42.ConversionColumn});
            this.tableDataItems42.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DataItems41 holds the items placed directly on a Devices4 row, with no folder
            // between.
            fkc = new System.Data.ForeignKeyConstraint("Relation38", new System.Data.DataColumn[] {
                            this.tableDevices4.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems41.ParentIDColumn});
            this.tableDataItems41.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LimitAlarmDefinitionsDataItems41", new System.Data.DataColumn[] {
                            this.tableLimitAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems41.LimitAlarmDefinitionColumn});
            this.tableDataItems41.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DigitalAlarmDefinitionsDataItems41", new System.Data.DataColumn[] {
                            this.tableDigitalAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems41.DigitalAlarmDefinitionColumn});
            this.tableDataItems41.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("SimulationSignalsDataItems41", new System.Data.DataColumn[] {
                            this.tableSimulationSignals.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems41.SimulationSignalColumn});
            this.tableDataItems41.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DataTypesDataItems41", new System.Data.DataColumn[] {
                            this.tableDataTypes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems41.DataTypeColumn});
            this.tableDataItems41.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("ConversionsDataItems41", new System.Data.DataColumn[] {
                            this.tableConversions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems41.ConversionColumn});
            this.tableDataItems41.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Filter groups of level-4 devices and, next, their filters. The network node and
            // connection lookups follow the same cascading rules as at level 5.
            fkc = new System.Data.ForeignKeyConstraint("Relation39", new System.Data.DataColumn[] {
                            this.tableDevices4.IDColumn}, new System.Data.DataColumn[] {
                            this.tableUnsMsgFilterGroup4.ParentIDColumn});
            this.tableUnsMsgFilterGroup4.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("Relation40", new System.Data.DataColumn[] {
                            this.tableUnsMsgFilterGroup4.IDColumn}, new System.Data.DataColumn[] {
                            this.tableUnsMsgFilter4.ParentIDColumn});
            this.tableUnsMsgFilter4.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("NetworkNodesUnsMsgFilter4", new System.Data.DataColumn[] {
                            this.tableNetworkNodes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableUnsMsgFilter4.NetworkNodeColumn});
            this.tableUnsMsgFilter4.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("NetworkConnectionsUnsMsgFilter4", new System.Data.DataColumn[] {
                            this.tableNetworkConnections.IDColumn}, new System.Data.DataColumn[] {
                            this.tableUnsMsgFilter4.NetworkConnectionColumn});
            this.tableUnsMsgFilter4.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Devices3 rows hang from DeviceFolders2, which also owns DeviceFolders3. Deleting a
            // second-level folder therefore removes devices at levels 3, 4 and 5 that sit below
            // it.
            fkc = new System.Data.ForeignKeyConstraint("Relation17", new System.Data.DataColumn[] {
                            this.tableDeviceFolders2.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDevices3.ParentIDColumn});
            this.tableDevices3.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Links level-3 devices to driver classes with the same cascading lookup rules. A
            // single DriverClasses delete now spans three device levels.
            fkc = new System.Data.ForeignKeyConstraint("DriverClassesDevices3", new System.Data.DataColumn[] {
                            this.tableDriverClasses.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDevices3.DriverClassColumn});
            this.tableDevices3.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Access paths for level-3 devices, owned through ParentID with cascading delete and
            // update.
            fkc = new System.Data.ForeignKeyConstraint("Relation31", new System.Data.DataColumn[] {
                            this.tableDevices3.IDColumn}, new System.Data.DataColumn[] {
                            this.tableAccessPath3.ParentIDColumn});
            this.tableAccessPath3.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("NetworkNodesAccessPath3", new System.Data.DataColumn[] {
                            this.tableNetworkNodes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableAccessPath3.NetworkNodeColumn});
            this.tableAccessPath3.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Starts the folder chain inside level-3 devices. Folders31 through Folders34 follow
            // the same four-level shape as at the other levels.
            fkc = new System.Data.ForeignKeyConstraint("Relation32", new System.Data.DataColumn[] {
                            this.tableDevices3.IDColumn}, new System.Data.DataColumn[] {
                            this.tableFolders31.ParentIDColumn});
            this.tableFolders31.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("Relation60", new System.Data.DataColumn[] {
                            this.tableFolders31.IDColumn}, new System.Data.DataColumn[] {
                            this.tableFolders32.ParentIDColumn});
            this.tableFolders32.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("Relation62", new System.Data.DataColumn[] {
                            this.tableFolders32.IDColumn}, new System.Data.DataColumn[] {
                            this.tableFolders33.ParentIDColumn});
            this.tableFolders33.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("Relation64", new System.Data.DataColumn[] {
                            this.tableFolders33.IDColumn}, new System.Data.DataColumn[] {
                            this.tableFolders34.ParentIDColumn});
            this.tableFolders34.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DataItems35 hangs from Folders34. Every data item table across all levels has the
            // same five lookup columns with the same constraint rules.
            fkc = new System.Data.ForeignKeyConstraint("Relation66", new System.Data.DataColumn[] {
                            this.tableFolders34.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems35.ParentIDColumn});
            this.tableDataItems35.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LimitAlarmDefinitionsDataItems35", new System.Data.DataColumn[] {
                            this.tableLimitAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems35.LimitAlarmDefinitionColumn});
            this.tableDataItems35.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DigitalAlarmDefinitionsDataItems35", new System.Data.DataColumn[] {
                            this.tableDigitalAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems35.DigitalAlarmDefinitionColumn});
            this.tableDataItems35.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("SimulationSignalsDataItems35", new System.Data.DataColumn[] {
                            this.tableSimulationSignals.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems35.SimulationSignalColumn});
            this.tableDataItems35.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DataTypesDataItems35", new System.Data.DataColumn[] {
                            this.tableDataTypes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems35.DataTypeColumn});
            this.tableDataItems35.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("ConversionsDataItems35", new System.Data.DataColumn[] {
                            this.tableConversions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems35.ConversionColumn});
            this.tableDataItems35.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DataItems34 hangs from Folders33.
            fkc = new System.Data.ForeignKeyConstraint("Relation65", new System.Data.DataColumn[] {
                            this.tableFolders33.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems34.ParentIDColumn});
            this.tableDataItems34.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LimitAlarmDefinitionsDataItems34", new System.Data.DataColumn[] {
                            this.tableLimitAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems34.LimitAlarmDefinitionColumn});
            this.tableDataItems34.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DigitalAlarmDefinitionsDataItems34", new System.Data.DataColumn[] {
                            this.tableDigitalAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems34.DigitalAlarmDefinitionColumn});
            this.tableDataItems34.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("SimulationSignalsDataItems34", new System.Data.DataColumn[] {
                            this.tableSimulationSignals.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems34.SimulationSignalColumn});
            this.tableDataItems34.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DataTypesDataItems34", new System.Data.DataColumn[] {
                            this.tableDataTypes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems34.DataTypeColumn});
            this.tableDataItems34.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("ConversionsDataItems34", new System.Data.DataColumn[] {
                            this.tableConversions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems34.ConversionColumn});
            this.tableDataItems34.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DataItems33 hangs from Folders32.
            fkc = new System.Data.ForeignKeyConstraint("Relation63", new System.Data.DataColumn[] {
                            this.tableFolders32.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems33.ParentIDColumn});
            this.tableDataItems33.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LimitAlarmDefinitionsDataItems33", new System.Data.DataColumn[] {
                            this.tableLimitAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems33.LimitAlarmDefinitionColumn});
            this.tableDataItems33.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DigitalAlarmDefinitionsDataItems33", new System.Data.DataColumn[] {
                            this.tableDigitalAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems33.DigitalAlarmDefinitionColumn});
            this.tableDataItems33.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("SimulationSignalsDataItems33", new System.Data.DataColumn[] {
                            this.tableSimulationSignals.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems33.SimulationSignalColumn});
            this.tableDataItems33.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DataTypesDataItems33", new System.Data.DataColumn[] {
                            this.tableDataTypes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems33.DataTypeColumn});
            this.tableDataItems33.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("ConversionsDataItems33", new System.Data.DataColumn[] {
                            this.tableConversions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems33.ConversionColumn});
            this.tableDataItems33.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DataItems32 hangs from Folders31.
            fkc = new System.Data.ForeignKeyConstraint("Relation61", new System.Data.DataColumn[] {
                            this.tableFolders31.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems32.ParentIDColumn});
            this.tableDataItems32.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LimitAlarmDefinitionsDataItems32", new System.Data.DataColumn[] {
                            this.tableLimitAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems32.LimitAlarmDefinitionColumn});
            this.tableDataItems32.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DigitalAlarmDefinitionsDataItems32", new System.Data.DataColumn[] {
                            this.tableDigitalAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems32.DigitalAlarmDefinitionColumn});
            this.tableDataItems32.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("SimulationSignalsDataItems32", new System.Data.DataColumn[] {
                            this.tableSimulationSignals.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems32.SimulationSignalColumn});
            this.tableDataItems32.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DataTypesDataItems32", new System.Data.DataColumn[] {
                            this.tableDataTypes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems32.DataTypeColumn});
            this.tableDataItems32.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("ConversionsDataItems32", new System.Data.DataColumn[] {
                            this.tableConversions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems32.ConversionColumn});
            this.tableDataItems32.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DataItems31 holds items attached directly to a Devices3 row.
            fkc = new System.Data.ForeignKeyConstraint("Relation33", new System.Data.DataColumn[] {
                            this.tableDevices3.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems31.ParentIDColumn});
            this.tableDataItems31.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LimitAlarmDefinitionsDataItems31", new System.Data.DataColumn[] {
                            this.tableLimitAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems31.LimitAlarmDefinitionColumn});
            this.tableDataItems31.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DigitalAlarmDefinitionsDataItems31", new System.Data.DataColumn[] {
                            this.tableDigitalAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems31.DigitalAlarmDefinitionColumn});
            this.tableDataItems31.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("SimulationSignalsDataItems31", new System.Data.DataColumn[] {
                            this.tableSimulationSignals.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems31.SimulationSignalColumn});
            this.tableDataItems31.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DataTypesDataItems31", new System.Data.DataColumn[] {
                            this.tableDataTypes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems31.DataTypeColumn});
            this.tableDataItems31.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("ConversionsDataItems31", new System.Data.DataColumn[] {
                            this.tableConversions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems31.ConversionColumn});
            this.tableDataItems31.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Filter groups under level-3 devices, followed by filters under the groups and the
            // two network lookups on each filter.
            fkc = new System.Data.ForeignKeyConstraint("Relation34", new System.Data.DataColumn[] {
                            this.tableDevices3.IDColumn}, new System.Data.DataColumn[] {
                            this.tableUnsMsgFilterGroup3.ParentIDColumn});
            this.tableUnsMsgFilterGroup3.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("Relation35", new System.Data.DataColumn[] {
                            this.tableUnsMsgFilterGroup3.IDColumn}, new System.Data.DataColumn[] {
                            this.tableUnsMsgFilter3.ParentIDColumn});
            this.tableUnsMsgFilter3.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("NetworkNodesUnsMsgFilter3", new System.Data.DataColumn[] {
                            this.tableNetworkNodes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableUnsMsgFilter3.NetworkNodeColumn});
            this.tableUnsMsgFilter3.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("NetworkConnectionsUnsMsgFilter3", new System.Data.DataColumn[] {
                            this.tableNetworkConnections.IDColumn}, new System.Data.DataColumn[] {
                            this.tableUnsMsgFilter3.NetworkConnectionColumn});
            this.tableUnsMsgFilter3.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Devices2 rows hang from DeviceFolders1. This is the shallowest device level that
            // sits inside a folder rather than directly on the root.
            fkc = new System.Data.ForeignKeyConstraint("Relation15", new System.Data.DataColumn[] {
                            this.tableDeviceFolders1.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDevices2.ParentIDColumn});
            this.tableDevices2.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Level-2 devices must also name a valid driver class or leave it null, under the same
            // cascading rules.
            fkc = new System.Data.ForeignKeyConstraint("DriverClassesDevices2", new System.Data.DataColumn[] {
                            this.tableDriverClasses.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDevices2.DriverClassColumn});
            this.tableDevices2.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Access paths of level-2 devices.
            fkc = new System.Data.ForeignKeyConstraint("Relation26", new System.Data.DataColumn[] {
                            this.tableDevices2.IDColumn}, new System.Data.DataColumn[] {
                            this.tableAccessPath2.ParentIDColumn});
            this.tableAccessPath2.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("NetworkNodesAccessPath2", new System.Data.DataColumn[] {
                            this.tableNetworkNodes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableAccessPath2.NetworkNodeColumn});
            this.tableAccessPath2.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Starts the folder chain inside level-2 devices, from Folders21 down to Folders24.
            fkc = new System.Data.ForeignKeyConstraint("Relation27", new System.Data.DataColumn[] {
                            this.tableDevices2.IDColumn}, new System.Data.DataColumn[] {
                            this.tableFolders21.ParentIDColumn});
            this.tableFolders21.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("Relation53", new System.Data.DataColumn[] {
                            this.tableFolders21.IDColumn}, new System.Data.DataColumn[] {
                            this.tableFolders22.ParentIDColumn});
            this.tableFolders22.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("Relation55", new System.Data.DataColumn[] {
                            this.tableFolders22.IDColumn}, new System.Data.DataColumn[] {
                            this.tableFolders23.ParentIDColumn});
            this.tableFolders23.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("Relation57", new System.Data.DataColumn[] {
                            this.tableFolders23.IDColumn}, new System.Data.DataColumn[] {
                            this.tableFolders24.ParentIDColumn});
            this.tableFolders24.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DataItems25 hangs from Folders24.
            fkc = new System.Data.ForeignKeyConstraint("Relation59", new System.Data.DataColumn[] {
                            this.tableFolders24.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems25.ParentIDColumn});
            this.tableDataItems25.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LimitAlarmDefinitionsDataItems25", new System.Data.DataColumn[] {
                            this.tableLimitAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems25.LimitAlarmDefinitionColumn});
            this.tableDataItems25.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DigitalAlarmDefinitionsDataItems25", new System.Data.DataColumn[] {
                            this.tableDigitalAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems25.DigitalAlarmDefinitionColumn});
            this.tableDataItems25.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("SimulationSignalsDataItems25", new System.Data.DataColumn[] {
                            this.tableSimulationSignals.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems25.SimulationSignalColumn});
            this.tableDataItems25.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DataTypesDataItems25", new System.Data.DataColumn[] {
                            this.tableDataTypes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems25.DataTypeColumn});
            this.tableDataItems25.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("ConversionsDataItems25", new System.Data.DataColumn[] {
                            this.tableConversions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems25.ConversionColumn});
            this.tableDataItems25.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DataItems24 hangs from Folders23.
            fkc = new System.Data.ForeignKeyConstraint("Relation58", new System.Data.DataColumn[] {
                            this.tableFolders23.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems24.ParentIDColumn});
            this.tableDataItems24.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LimitAlarmDefinitionsDataItems24", new System.Data.DataColumn[] {
                            this.tableLimitAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems24.LimitAlarmDefinitionColumn});
            this.tableDataItems24.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DigitalAlarmDefinitionsDataItems24", new System.Data.DataColumn[] {
                            this.tableDigitalAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems24.DigitalAlarmDefinitionColumn});
            this.tableDataItems24.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("SimulationSignalsDataItems24", new System.Data.DataColumn[] {
                            this.tableSimulationSignals.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems24.SimulationSignalColumn});
            this.tableDataItems24.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DataTypesDataItems24", new System.Data.DataColumn[] {
                            this.tableDataTypes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems24.DataTypeColumn});
            this.tableDataItems24.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("ConversionsDataItems24", new System.Data.DataColumn[] {
                            this.tableConversions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems24.ConversionColumn});
            this.tableDataItems24.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DataItems23 hangs from Folders22.
            fkc = new System.Data.ForeignKeyConstraint("Relation56", new System.Data.DataColumn[] {
                            this.tableFolders22.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems23.ParentIDColumn});
            this.tableDataItems23.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LimitAlarmDefinitionsDataItems23", new System.Data.DataColumn[] {
                            this.tableLimitAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems23.LimitAlarmDefinitionColumn});
            this.tableDataItems23.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DigitalAlarmDefinitionsDataItems23", new System.Data.DataColumn[] {
                            this.tableDigitalAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems23.DigitalAlarmDefinitionColumn});
            this.tableDataItems23.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("SimulationSignalsDataItems23", new System.Data.DataColumn[] {
                            this.tableSimulationSignals.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems23.SimulationSignalColumn});
            this.tableDataItems23.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DataTypesDataItems23", new System.Data.DataColumn[] {
                            this.tableDataTypes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems23.DataTypeColumn});
            this.tableDataItems23.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("ConversionsDataItems23", new System.Data.DataColumn[] {
                            this.tableConversions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems23.ConversionColumn});
            this.tableDataItems23.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DataItems22 hangs from Folders21.
            fkc = new System.Data.ForeignKeyConstraint("Relation54", new System.Data.DataColumn[] {
                            this.tableFolders21.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems22.ParentIDColumn});
            this.tableDataItems22.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LimitAlarmDefinitionsDataItems22", new System.Data.DataColumn[] {
                            this.tableLimitAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems22.LimitAlarmDefinitionColumn});
            this.tableDataItems22.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DigitalAlarmDefinitionsDataItems22", new System.Data.DataColumn[] {
                            this.tableDigitalAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems22.DigitalAlarmDefinitionColumn});
            this.tableDataItems22.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("SimulationSignalsDataItems22", new System.Data.DataColumn[] {
                            this.tableSimulationSignals.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems22.SimulationSignalColumn});
            this.tableDataItems22.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DataTypesDataItems22", new System.Data.DataColumn[] {
                            this.tableDataTypes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems22.DataTypeColumn});
            this.tableDataItems22.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("ConversionsDataItems22", new System.Data.DataColumn[] {
                            this.tableConversions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems22.ConversionColumn});
            this.tableDataItems22.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DataItems21 holds items directly on a Devices2 row.
            fkc = new System.Data.ForeignKeyConstraint("Relation28", new System.Data.DataColumn[] {
                            this.tableDevices2.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems21.ParentIDColumn});
            this.tableDataItems21.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LimitAlarmDefinitionsDataItems21", new System.Data.DataColumn[] {
                            this.tableLimitAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems21.LimitAlarmDefinitionColumn});
            this.tableDataItems21.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DigitalAlarmDefinitionsDataItems21", new System.Data.DataColumn[] {
                            this.tableDigitalAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems21.DigitalAlarmDefinitionColumn});
            this.tableDataItems21.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("SimulationSignalsDataItems21", new System.Data.DataColumn[] {
                            this.tableSimulationSignals.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems21.SimulationSignalColumn});
            this.tableDataItems21.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DataTypesDataItems21", new System.Data.DataColumn[] {
                            this.tableDataTypes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems21.DataTypeColumn});
            this.tableDataItems21.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("ConversionsDataItems21", new System.Data.DataColumn[] {
                            this.tableConversions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems21.ConversionColumn});
            this.tableDataItems21.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Filter groups and filters of level-2 devices, with their node and connection
            // lookups.
            fkc = new System.Data.ForeignKeyConstraint("Relation29", new System.Data.DataColumn[] {
                            this.tableDevices2.IDColumn}, new System.Data.DataColumn[] {
                            this.tableUnsMsgFilterGroup2.ParentIDColumn});
            this.tableUnsMsgFilterGroup2.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("Relation30", new System.Data.DataColumn[] {
                            this.tableUnsMsgFilterGroup2.IDColumn}, new System.Data.DataColumn[] {
                            this.tableUnsMsgFilter2.ParentIDColumn});
            this.tableUnsMsgFilter2.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("NetworkNodesUnsMsgFilter2", new System.Data.DataColumn[] {
                            this.tableNetworkNodes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableUnsMsgFilter2.NetworkNodeColumn});
            this.tableUnsMsgFilter2.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("NetworkConnectionsUnsMsgFilter2", new System.Data.DataColumn[] {
                            this.tableNetworkConnections.IDColumn}, new System.Data.DataColumn[] {
                            this.tableUnsMsgFilter2.NetworkConnectionColumn});
            this.tableUnsMsgFilter2.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Devices1 rows hang directly from AddressSpaceRoot, the same parent as
            // DeviceFolders1. This makes them the top level of devices.
            fkc = new System.Data.ForeignKeyConstraint("Relation2", new System.Data.DataColumn[] {
                            this.tableAddressSpaceRoot.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDevices1.ParentIDColumn});
            this.tableDevices1.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Completes the driver class lookup on all five Devices tables. A DriverClasses row
            // now governs devices at every depth of the tree.
            fkc = new System.Data.ForeignKeyConstraint("DriverClassesDevices1", new System.Data.DataColumn[] {
                            this.tableDriverClasses.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDevices1.DriverClassColumn});
            this.tableDevices1.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Access paths of level-1 devices.
            fkc = new System.Data.ForeignKeyConstraint("Relation21", new System.Data.DataColumn[] {
                            this.tableDevices1.IDColumn}, new System.Data.DataColumn[] {
                            this.tableAccessPath1.ParentIDColumn});
            this.tableAccessPath1.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("NetworkNodesAccessPath1", new System.Data.DataColumn[] {
                            this.tableNetworkNodes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableAccessPath1.NetworkNodeColumn});
            this.tableAccessPath1.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Starts the folder chain inside level-1 devices, from Folders11 down to Folders14.
            fkc = new System.Data.ForeignKeyConstraint("Relation22", new System.Data.DataColumn[] {
                            this.tableDevices1.IDColumn}, new System.Data.DataColumn[] {
                            this.tableFolders11.ParentIDColumn});
            this.tableFolders11.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("Relation46", new System.Data.DataColumn[] {
                            this.tableFolders11.IDColumn}, new System.Data.DataColumn[] {
                            this.tableFolders12.ParentIDColumn});
            this.tableFolders12.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("Relation48", new System.Data.DataColumn[] {
                            this.tableFolders12.IDColumn}, new System.Data.DataColumn[] {
                            this.tableFolders13.ParentIDColumn});
            this.tableFolders13.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("Relation50", new System.Data.DataColumn[] {
                            this.tableFolders13.IDColumn}, new System.Data.DataColumn[] {
                            this.tableFolders14.ParentIDColumn});
            this.tableFolders14.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DataItems15 hangs from Folders14.
            fkc = new System.Data.ForeignKeyConstraint("Relation52", new System.Data.DataColumn[] {
                            this.tableFolders14.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems15.ParentIDColumn});
            this.tableDataItems15.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LimitAlarmDefinitionsDataItems15", new System.Data.DataColumn[] {
                            this.tableLimitAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems15.LimitAlarmDefinitionColumn});
            this.tableDataItems15.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DigitalAlarmDefinitionsDataItems15", new System.Data.DataColumn[] {
                            this.tableDigitalAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems15.DigitalAlarmDefinitionColumn});
            this.tableDataItems15.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("SimulationSignalsDataItems15", new System.Data.DataColumn[] {
                            this.tableSimulationSignals.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems15.SimulationSignalColumn});
            this.tableDataItems15.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DataTypesDataItems15", new System.Data.DataColumn[] {
                            this.tableDataTypes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems15.DataTypeColumn});
            this.tableDataItems15.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("ConversionsDataItems15", new System.Data.DataColumn[] {
                            this.tableConversions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems15.ConversionColumn});
            this.tableDataItems15.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DataItems14 hangs from Folders13.
            fkc = new System.Data.ForeignKeyConstraint("Relation51", new System.Data.DataColumn[] {
                            this.tableFolders13.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems14.ParentIDColumn});
            this.tableDataItems14.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LimitAlarmDefinitionsDataItems14", new System.Data.DataColumn[] {
                            this.tableLimitAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems14.LimitAlarmDefinitionColumn});
            this.tableDataItems14.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DigitalAlarmDefinitionsDataItems14", new System.Data.DataColumn[] {
                            this.tableDigitalAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems14.DigitalAlarmDefinitionColumn});
            this.tableDataItems14.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("SimulationSignalsDataItems14", new System.Data.DataColumn[] {
                            this.tableSimulationSignals.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems14.SimulationSignalColumn});
            this.tableDataItems14.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DataTypesDataItems14", new System.Data.DataColumn[] {
                            this.tableDataTypes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems14.DataTypeColumn});
            this.tableDataItems14.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("ConversionsDataItems14", new System.Data.DataColumn[] {
                            this.tableConversions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems14.ConversionColumn});
            this.tableDataItems14.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DataItems13 hangs from Folders12.
            fkc = new System.Data.ForeignKeyConstraint("Relation49", new System.Data.DataColumn[] {
                            this.tableFolders12.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems13.ParentIDColumn});
            this.tableDataItems13.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LimitAlarmDefinitionsDataItems13", new System.Data.DataColumn[] {
                            this.tableLimitAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems13.LimitAlarmDefinitionColumn});
            this.tableDataItems13.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DigitalAlarmDefinitionsDataItems13", new System.Data.DataColumn[] {
                            this.tableDigitalAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems13.DigitalAlarmDefinitionColumn});
            this.tableDataItems13.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("SimulationSignalsDataItems13", new System.Data.DataColumn[] {
                            this.tableSimulationSignals.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems13.SimulationSignalColumn});
            this.tableDataItems13.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DataTypesDataItems13", new System.Data.DataColumn[] {
                            this.tableDataTypes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems13.DataTypeColumn});
            this.tableDataItems13.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("ConversionsDataItems13", new System.Data.DataColumn[] {
                            this.tableConversions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems13.ConversionColumn});
            this.tableDataItems13.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DataItems12 hangs from Folders11.
            fkc = new System.Data.ForeignKeyConstraint("Relation47", new System.Data.DataColumn[] {
                            this.tableFolders11.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems12.ParentIDColumn});
            this.tableDataItems12.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LimitAlarmDefinitionsDataItems12", new System.Data.DataColumn[] {
                            this.tableLimitAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems12.LimitAlarmDefinitionColumn});
            this.tableDataItems12.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DigitalAlarmDefinitionsDataItems12", new System.Data.DataColumn[] {
                            this.tableDigitalAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems12.DigitalAlarmDefinitionColumn});
            this.tableDataItems12.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("SimulationSignalsDataItems12", new System.Data.DataColumn[] {
                            this.tableSimulationSignals.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems12.SimulationSignalColumn});
            this.tableDataItems12.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DataTypesDataItems12", new System.Data.DataColumn[] {
                            this.tableDataTypes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems12.DataTypeColumn});
            this.tableDataItems12.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("ConversionsDataItems12", new System.Data.DataColumn[] {
                            this.tableConversions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems12.ConversionColumn});
            this.tableDataItems12.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DataItems11 holds items directly on a Devices1 row.
            fkc = new System.Data.ForeignKeyConstraint("Relation23", new System.Data.DataColumn[] {
                            this.tableDevices1.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems11.ParentIDColumn});
            this.tableDataItems11.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("LimitAlarmDefinitionsDataItems11", new System.Data.DataColumn[] {
                            this.tableLimitAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems11.LimitAlarmDefinitionColumn});
            this.tableDataItems11.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DigitalAlarmDefinitionsDataItems11", new System.Data.DataColumn[] {
                            this.tableDigitalAlarmDefinitions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems11.DigitalAlarmDefinitionColumn});
            this.tableDataItems11.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("SimulationSignalsDataItems11", new System.Data.DataColumn[] {
                            this.tableSimulationSignals.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems11.SimulationSignalColumn});
            this.tableDataItems11.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("DataTypesDataItems11", new System.Data.DataColumn[] {
                            this.tableDataTypes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems11.DataTypeColumn});
            this.tableDataItems11.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("ConversionsDataItems11", new System.Data.DataColumn[] {
                            this.tableConversions.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataItems11.ConversionColumn});
            this.tableDataItems11.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Filter groups and filters of level-1 devices. This completes the device-side
            // constraints; the remaining constraints build the lookup trees.
            fkc = new System.Data.ForeignKeyConstraint("Relation24", new System.Data.DataColumn[] {
                            this.tableDevices1.IDColumn}, new System.Data.DataColumn[] {
                            this.tableUnsMsgFilterGroup1.ParentIDColumn});
            this.tableUnsMsgFilterGroup1.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("Relation25", new System.Data.DataColumn[] {
                            this.tableUnsMsgFilterGroup1.IDColumn}, new System.Data.DataColumn[] {
                            this.tableUnsMsgFilter1.ParentIDColumn});
            this.tableUnsMsgFilter1.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("NetworkNodesUnsMsgFilter1", new System.Data.DataColumn[] {
                            this.tableNetworkNodes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableUnsMsgFilter1.NetworkNodeColumn});
            this.tableUnsMsgFilter1.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("NetworkConnectionsUnsMsgFilter1", new System.Data.DataColumn[] {
                            this.tableNetworkConnections.IDColumn}, new System.Data.DataColumn[] {
                            this.tableUnsMsgFilter1.NetworkConnectionColumn});
            this.tableUnsMsgFilter1.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.Cascade;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // Conversions rows hang from ConversionsRoot. Deleting a root row deletes its
            // conversions, and through those deletions every data item that used them.
            fkc = new System.Data.ForeignKeyConstraint("Relation4", new System.Data.DataColumn[] {
                            this.tableConversionsRoot.IDColumn}, new System.Data.DataColumn[] {
                            this.tableConversions.ParentIDColumn});
            this.tableConversions.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DataTypesFolders1 rows hang from DataTypesRoot, the start of the data type tree.
            fkc = new System.Data.ForeignKeyConstraint("Relation5", new System.Data.DataColumn[] {
                            this.tableDataTypesRoot.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataTypesFolders1.ParentIDColumn});
            this.tableDataTypesFolders1.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DataTypesFolders2 rows hang from DataTypesFolders1.
            fkc = new System.Data.ForeignKeyConstraint("Relation11", new System.Data.DataColumn[] {
                            this.tableDataTypesFolders1.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataTypesFolders2.ParentIDColumn});
            this.tableDataTypesFolders2.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DataTypes rows hang from DataTypesFolders2. Their IDs are the targets of the
            // DataType column on all data item tables, so renumbering a type carries into every
            // item that uses it.
            fkc = new System.Data.ForeignKeyConstraint("Relation12", new System.Data.DataColumn[] {
                            this.tableDataTypesFolders2.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataTypes.ParentIDColumn});
            this.tableDataTypes.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DataTypeElements rows belong to a DataTypes row and follow it on delete or on an ID
            // change.
            fkc = new System.Data.ForeignKeyConstraint("Relation13", new System.Data.DataColumn[] {
                            this.tableDataTypes.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDataTypeElements.ParentIDColumn});
            this.tableDataTypeElements.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // SimulationSignals rows hang from SimulationSignalsRoot. Deleting the root removes
            // all signals, and with them every data item that names one.
            fkc = new System.Data.ForeignKeyConstraint("Relation6", new System.Data.DataColumn[] {
                            this.tableSimulationSignalsRoot.IDColumn}, new System.Data.DataColumn[] {
                            this.tableSimulationSignals.ParentIDColumn});
            this.tableSimulationSignals.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DigitalAlarmDefinitions rows hang from AlarmDefinitionsRoot.
            fkc = new System.Data.ForeignKeyConstraint("Relation7", new System.Data.DataColumn[] {
                            this.tableAlarmDefinitionsRoot.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDigitalAlarmDefinitions.ParentIDColumn});
            this.tableDigitalAlarmDefinitions.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // LimitAlarmDefinitions rows hang from the same alarm root. Deleting that root row
            // therefore removes both kinds of definition and all data items that reference either
            // kind.
            fkc = new System.Data.ForeignKeyConstraint("Relation8", new System.Data.DataColumn[] {
                            this.tableAlarmDefinitionsRoot.IDColumn}, new System.Data.DataColumn[] {
                            this.tableLimitAlarmDefinitions.ParentIDColumn});
            this.tableLimitAlarmDefinitions.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // DriverClasses rows hang from DriverClassesRoot. Deleting the root deletes every
            // driver class and, through the device lookups, every device of any level.
            fkc = new System.Data.ForeignKeyConstraint("Relation3", new System.Data.DataColumn[] {
                            this.tableDriverClassesRoot.IDColumn}, new System.Data.DataColumn[] {
                            this.tableDriverClasses.ParentIDColumn});
            this.tableDriverClasses.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // NetworkConnections rows hang from a driver class. Deleting a driver class removes
            // its connections, the nodes under them, and the filters and access paths that
            // reference any of those.
            fkc = new System.Data.ForeignKeyConstraint("Relation9", new System.Data.DataColumn[] {
                            this.tableDriverClasses.IDColumn}, new System.Data.DataColumn[] {
                            this.tableNetworkConnections.ParentIDColumn});
            this.tableNetworkConnections.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // NetworkNodes rows hang from a network connection. This is the last constraint; after
            // it every table except the roots and DataSetVersion has a parent link.
            fkc = new System.Data.ForeignKeyConstraint("Relation10", new System.Data.DataColumn[] {
                            this.tableNetworkConnections.IDColumn}, new System.Data.DataColumn[] {
                            this.tableNetworkNodes.ParentIDColumn});
            this.tableNetworkNodes.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // The relations repeat each tree link as a DataRelation under the same name as its
            // constraint. Passing false tells the constructor not to create constraints of its
            // own. Relation names must be unique within the set, while constraint names only need
            // to be unique within their table.
            this.relationRelation80 = new System.Data.DataRelation("Relation80", new System.Data.DataColumn[] {
                        this.tableFolders54.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDataItems55.ParentIDColumn}, false);
            // Nested means WriteXml writes each DataItems55 row element inside the element of its
            // Folders54 parent, not as a separate top-level list. Every child table in this method
            // is the child of exactly one nested relation, so each row has one place in the XML
            // tree.
            this.relationRelation80.Nested = true;
            // Relations.Add requires both tables to belong to this DataSet, which is why every
            // table was added first. It throws if the name is already in use. Once added, the
            // relation allows GetChildRows and GetParentRow between the two tables.
            this.Relations.Add(this.relationRelation80);
            // Folders54 nests inside Folders53.
            this.relationRelation78 = new System.Data.DataRelation("Relation78", new System.Data.DataColumn[] {
                        this.tableFolders53.IDColumn}, new System.Data.DataColumn[] {
                        this.tableFolders54.ParentIDColumn}, false);
            this.relationRelation78.Nested = true;
            this.Relations.Add(this.relationRelation78);
            // DataItems54 also nests inside Folders53, so that parent element holds both
            // subfolders and items.
            this.relationRelation79 = new System.Data.DataRelation("Relation79", new System.Data.DataColumn[] {
                        this.tableFolders53.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDataItems54.ParentIDColumn}, false);
            this.relationRelation79.Nested = true;
            this.Relations.Add(this.relationRelation79);
            this.relationRelation76 = new System.Data.DataRelation("Relation76", new System.Data.DataColumn[] {
                        this.tableFolders52.IDColumn}, new System.Data.DataColumn[] {
                        this.tableFolders53.ParentIDColumn}, false);
            this.relationRelation76.Nested = true;
            this.Relations.Add(this.relationRelation76);
            this.relationRelation77 = new System.Data.DataRelation("Relation77", new System.Data.DataColumn[] {
                        this.tableFolders52.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDataItems53.ParentIDColumn}, false);
            this.relationRelation77.Nested = true;
            this.Relations.Add(this.relationRelation77);
            this.relationRelation74 = new System.Data.DataRelation("Relation74", new System.Data.DataColumn[] {
                        this.tableFolders51.IDColumn}, new System.Data.DataColumn[] {
                        this.tableFolders52.ParentIDColumn}, false);
            this.relationRelation74.Nested = true;
            this.Relations.Add(this.relationRelation74);
            this.relationRelation75 = new System.Data.DataRelation("Relation75", new System.Data.DataColumn[] {
                        this.tableFolders51.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDataItems52.ParentIDColumn}, false);
            this.relationRelation75.Nested = true;
            this.Relations.Add(this.relationRelation75);
            // The filter group and filter nesting for level-5 devices. Only tree links become
            // relations. The lookup references, such as driver class, network node or data type,
            // have constraints only, so their rows never nest and cannot be navigated through
            // these Relations entries.
            this.relationRelation45 = new System.Data.DataRelation("Relation45", new System.Data.DataColumn[] {
                        this.tableUnsMsgFilterGroup5.IDColumn}, new System.Data.DataColumn[] {
                        this.tableUnsMsgFilter5.ParentIDColumn}, false);
            this.relationRelation45.Nested = true;
            this.Relations.Add(this.relationRelation45);
            // Devices5 owns four nested child tables: access paths, first-level folders, direct
            // data items and filter groups. In XML each device element contains all four kinds.
            this.relationRelation41 = new System.Data.DataRelation("Relation41", new System.Data.DataColumn[] {
                        this.tableDevices5.IDColumn}, new System.Data.DataColumn[] {
                        this.tableAccessPath5.ParentIDColumn}, false);
            this.relationRelation41.Nested = true;
            this.Relations.Add(this.relationRelation41);
            this.relationRelation42 = new System.Data.DataRelation("Relation42", new System.Data.DataColumn[] {
                        this.tableDevices5.IDColumn}, new System.Data.DataColumn[] {
                        this.tableFolders51.ParentIDColumn}, false);
            this.relationRelation42.Nested = true;
            this.Relations.Add(this.relationRelation42);
            this.relationRelation43 = new System.Data.DataRelation("Relation43", new System.Data.DataColumn[] {
                        this.tableDevices5.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDataItems51.ParentIDColumn}, false);
            this.relationRelation43.Nested = true;
            this.Relations.Add(this.relationRelation43);
            this.relationRelation44 = new System.Data.DataRelation("Relation44", new System.Data.DataColumn[] {
                        this.tableDevices5.IDColumn}, new System.Data.DataColumn[] {
                        this.tableUnsMsgFilterGroup5.ParentIDColumn}, false);
            this.relationRelation44.Nested = true;
            this.Relations.Add(this.relationRelation44);
            // Devices5 nests inside DeviceFolders4, linking the level-5 device subtree into the
            // outer folder chain.
            this.relationRelation20 = new System.Data.DataRelation("Relation20", new System.Data.DataColumn[] {
                        this.tableDeviceFolders4.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDevices5.ParentIDColumn}, false);
            this.relationRelation20.Nested = true;
            this.Relations.Add(this.relationRelation20);
            // The relations for level-4 devices follow, in the same inner-to-outer order as level
            // 5. Order here only sets each relation's index in Relations, since every table
            // already exists.
            this.relationRelation73 = new System.Data.DataRelation("Relation73", new System.Data.DataColumn[] {
                        this.tableFolders44.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDataItems45.ParentIDColumn}, false);
            this.relationRelation73.Nested = true;
            this.Relations.Add(this.relationRelation73);
            this.relationRelation71 = new System.Data.DataRelation("Relation71", new System.Data.DataColumn[] {
                        this.tableFolders43.IDColumn}, new System.Data.DataColumn[] {
                        this.tableFolders44.ParentIDColumn}, false);
            this.relationRelation71.Nested = true;
            this.Relations.Add(this.relationRelation71);
            this.relationRelation72 = new System.Data.DataRelation("Relation72", new System.Data.DataColumn[] {
                        this.tableFolders43.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDataItems44.ParentIDColumn}, false);
            this.relationRelation72.Nested = true;
            this.Relations.Add(this.relationRelation72);
            this.relationRelation69 = new System.Data.DataRelation("Relation69", new System.Data.DataColumn[] {
                        this.tableFolders42.IDColumn}, new System.Data.DataColumn[] {
                        this.tableFolders43.ParentIDColumn}, false);
            this.relationRelation69.Nested = true;
            this.Relations.Add(this.relationRelation69);
            this.relationRelation70 = new System.Data.DataRelation("Relation70", new System.Data.DataColumn[] {
                        this.tableFolders42.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDataItems43.ParentIDColumn}, false);
            this.relationRelation70.Nested = true;
            this.Relations.Add(this.relationRelation70);
            this.relationRelation67 = new System.Data.DataRelation("Relation67", new System.Data.DataColumn[] {
                        this.tableFolders41.IDColumn}, new System.Data.DataColumn[] {
                        this.tableFolders42.ParentIDColumn}, false);
            this.relationRelation67.Nested = true;
            this.Relations.Add(this.relationRelation67);
            this.relationRelation68 = new System.Data.DataRelation("Relation68", new System.Data.DataColumn[] {
                        this.tableFolders41.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDataItems42.ParentIDColumn}, false);
            this.relationRelation68.Nested = true;
            this.Relations.Add(this.relationRelation68);
            // Filter nesting for level 4.
            this.relationRelation40 = new System.Data.DataRelation("Relation40", new System.Data.DataColumn[] {
                        this.tableUnsMsgFilterGroup4.IDColumn}, new System.Data.DataColumn[] {
                        this.tableUnsMsgFilter4.ParentIDColumn}, false);
            this.relationRelation40.Nested = true;
            this.Relations.Add(this.relationRelation40);
            this.relationRelation36 = new System.Data.DataRelation("Relation36", new System.Data.DataColumn[] {
                        this.tableDevices4.IDColumn}, new System.Data.DataColumn[] {
                        this.tableAccessPath4.ParentIDColumn}, false);
            this.relationRelation36.Nested = true;
            this.Relations.Add(this.relationRelation36);
            this.relationRelation37 = new System.Data.DataRelation("Relation37", new System.Data.DataColumn[] {
                        this.tableDevices4.IDColumn}, new System.Data.DataColumn[] {
                        this.tableFolders41.ParentIDColumn}, false);
            this.relationRelation37.Nested = true;
            this.Relations.Add(this.relationRelation37);
            this.relationRelation38 = new System.Data.DataRelation("Relation38", new System.Data.DataColumn[] {
                        this.tableDevices4.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDataItems41.ParentIDColumn}, false);
            this.relationRelation38.Nested = true;
            this.Relations.Add(this.relationRelation38);
            this.relationRelation39 = new System.Data.DataRelation("Relation39", new System.Data.DataColumn[] {
                        this.tableDevices4.IDColumn}, new System.Data.DataColumn[] {
                        this.tableUnsMsgFilterGroup4.ParentIDColumn}, false);
            this.relationRelation39.Nested = true;
            this.Relations.Add(this.relationRelation39);
            // DeviceFolders4 and Devices4 both nest inside DeviceFolders3, so a third-level folder
            // element can contain subfolders and devices.
            this.relationRelation18 = new System.Data.DataRelation("Relation18", new System.Data.DataColumn[] {
                        this.tableDeviceFolders3.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDeviceFolders4.ParentIDColumn}, false);
            this.relationRelation18.Nested = true;
            this.Relations.Add(this.relationRelation18);
            this.relationRelation19 = new System.Data.DataRelation("Relation19", new System.Data.DataColumn[] {
                        this.tableDeviceFolders3.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDevices4.ParentIDColumn}, false);
            this.relationRelation19.Nested = true;
            this.Relations.Add(this.relationRelation19);
            // Nesting for level-3 devices, innermost folder first.
            this.relationRelation66 = new System.Data.DataRelation("Relation66", new System.Data.DataColumn[] {
                        this.tableFolders34.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDataItems35.ParentIDColumn}, false);
            this.relationRelation66.Nested = true;
            this.Relations.Add(this.relationRelation66);
            this.relationRelation64 = new System.Data.DataRelation("Relation64", new System.Data.DataColumn[] {
                        this.tableFolders33.IDColumn}, new System.Data.DataColumn[] {
                        this.tableFolders34.ParentIDColumn}, false);
            this.relationRelation64.Nested = true;
            this.Relations.Add(this.relationRelation64);
            this.relationRelation65 = new System.Data.DataRelation("Relation65", new System.Data.DataColumn[] {
                        this.tableFolders33.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDataItems34.ParentIDColumn}, false);
            this.relationRelation65.Nested = true;
            this.Relations.Add(this.relationRelation65);
            this.relationRelation62 = new System.Data.DataRelation("Relation62", new System.Data.DataColumn[] {
                        this.tableFolders32.IDColumn}, new System.Data.DataColumn[] {
                        this.tableFolders33.ParentIDColumn}, false);
            this.relationRelation62.Nested = true;
            this.Relations.Add(this.relationRelation62);
            this.relationRelation63 = new System.Data.DataRelation("Relation63", new System.Data.DataColumn[] {
                        this.tableFolders32.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDataItems33.ParentIDColumn}, false);
            this.relationRelation63.Nested = true;
            this.Relations.Add(this.relationRelation63);
            this.relationRelation60 = new System.Data.DataRelation("Relation60", new System.Data.DataColumn[] {
                        this.tableFolders31.IDColumn}, new System.Data.DataColumn[] {
                        this.tableFolders32.ParentIDColumn}, false);
            this.relationRelation60.Nested = true;
            this.Relations.Add(this.relationRelation60);
            this.relationRelation61 = new System.Data.DataRelation("Relation61", new System.Data.DataColumn[] {
                        this.tableFolders31.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDataItems32.ParentIDColumn}, false);
            this.relationRelation61.Nested = true;
            this.Relations.Add(this.relationRelation61);
            this.relationRelation35 = new System.Data.DataRelation("Relation35", new System.Data.DataColumn[] {
                        this.tableUnsMsgFilterGroup3.IDColumn}, new System.Data.DataColumn[] {
                        this.tableUnsMsgFilter3.ParentIDColumn}, false);
            this.relationRelation35.Nested = true;
            this.Relations.Add(this.relationRelation35);
            this.relationRelation31 = new System.Data.DataRelation("Relation31", new System.Data.DataColumn[] {
                        this.tableDevices3.IDColumn}, new System.Data.DataColumn[] {
                        this.tableAccessPath3.ParentIDColumn}, false);
            this.relationRelation31.Nested = true;
            this.Relations.Add(this.relationRelation31);
            this.relationRelation32 = new System.Data.DataRelation("Relation32", new System.Data.DataColumn[] {
                        this.tableDevices3.IDColumn}, new System.Data.DataColumn[] {
                        this.tableFolders31.ParentIDColumn}, false);
            this.relationRelation32.Nested = true;
            this.Relations.Add(this.relationRelation32);
            this.relationRelation33 = new System.Data.DataRelation("Relation33", new System.Data.DataColumn[] {
                        this.tableDevices3.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDataItems31.ParentIDColumn}, false);
            this.relationRelation33.Nested = true;
            this.Relations.Add(this.relationRelation33);
            this.relationRelation34 = new System.Data.DataRelation("Relation34", new System.Data.DataColumn[] {
                        this.tableDevices3.IDColumn}, new System.Data.DataColumn[] {
                        this.tableUnsMsgFilterGroup3.ParentIDColumn}, false);
            this.relationRelation34.Nested = true;
            this.Relations.Add(this.relationRelation34);
            // DeviceFolders3 and Devices3 nest inside DeviceFolders2.
            this.relationRelation16 = new System.Data.DataRelation("Relation16", new System.Data.DataColumn[] {
                        this.tableDeviceFolders2.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDeviceFolders3.ParentIDColumn}, false);
            this.relationRelation16.Nested = true;
            this.Relations.Add(this.relationRelation16);
            this.relationRelation17 = new System.Data.DataRelation("Relation17", new System.Data.DataColumn[] {
                        this.tableDeviceFolders2.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDevices3.ParentIDColumn}, false);
            this.relationRelation17.Nested = true;
            this.Relations.Add(this.relationRelation17);
            // Nesting for level-2 devices.
            this.relationRelation59 = new System.Data.DataRelation("Relation59", new System.Data.DataColumn[] {
                        this.tableFolders24.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDataItems25.ParentIDColumn}, false);
            this.relationRelation59.Nested = true;
            this.Relations.Add(this.relationRelation59);
            this.relationRelation57 = new System.Data.DataRelation("Relation57", new System.Data.DataColumn[] {
                        this.tableFolders23.IDColumn}, new System.Data.DataColumn[] {
                        this.tableFolders24.ParentIDColumn}, false);
            this.relationRelation57.Nested = true;
            this.Relations.Add(this.relationRelation57);
            this.relationRelation58 = new System.Data.DataRelation("Relation58", new System.Data.DataColumn[] {
                        this.tableFolders23.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDataItems24.ParentIDColumn}, false);
            this.relationRelation58.Nested = true;
            this.Relations.Add(this.relationRelation58);
            this.relationRelation55 = new System.Data.DataRelation("Relation55", new System.Data.DataColumn[] {
                        this.tableFolders22.IDColumn}, new System.Data.DataColumn[] {
                        this.tableFolders23.ParentIDColumn}, false);
            this.relationRelation55.Nested = true;
            this.Relations.Add(this.relationRelation55);
            this.relationRelation56 = new System.Data.DataRelation("Relation56", new System.Data.DataColumn[] {
                        this.tableFolders22.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDataItems23.ParentIDColumn}, false);
            this.relationRelation56.Nested = true;
            this.Relations.Add(this.relationRelation56);
            this.relationRelation53 = new System.Data.DataRelation("Relation53", new System.Data.DataColumn[] {
                        this.tableFolders21.IDColumn}, new System.Data.DataColumn[] {
                        this.tableFolders22.ParentIDColumn}, false);
            this.relationRelation53.Nested = true;
            this.Relations.Add(this.relationRelation53);
            this.relationRelation54 = new System.Data.DataRelation("Relation54", new System.Data.DataColumn[] {
                        this.tableFolders21.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDataItems22.ParentIDColumn}, false);
            this.relationRelation54.Nested = true;
            this.Relations.Add(this.relationRelation54);
            this.relationRelation30 = new System.Data.DataRelation("Relation30", new System.Data.DataColumn[] {
                        this.tableUnsMsgFilterGroup2.IDColumn}, new System.Data.DataColumn[] {
                        this.tableUnsMsgFilter2.ParentIDColumn}, false);
            this.relationRelation30.Nested = true;
            this.Relations.Add(this.relationRelation30);
            this.relationRelation26 = new System.Data.DataRelation("Relation26", new System.Data.DataColumn[] {
                        this.tableDevices2.IDColumn}, new System.Data.DataColumn[] {
                        this.tableAccessPath2.ParentIDColumn}, false);
            this.relationRelation26.Nested = true;
            this.Relations.Add(this.relationRelation26);
            this.relationRelation27 = new System.Data.DataRelation("Relation27", new System.Data.DataColumn[] {
                        this.tableDevices2.IDColumn}, new System.Data.DataColumn[] {
                        this.tableFolders21.ParentIDColumn}, false);
            this.relationRelation27.Nested = true;
            this.Relations.Add(this.relationRelation27);
            this.relationRelation28 = new System.Data.DataRelation("Relation28", new System.Data.DataColumn[] {
                        this.tableDevices2.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDataItems21.ParentIDColumn}, false);
            this.relationRelation28.Nested = true;
            this.Relations.Add(this.relationRelation28);
            this.relationRelation29 = new System.Data.DataRelation("Relation29", new System.Data.DataColumn[] {
                        this.tableDevices2.IDColumn}, new System.Data.DataColumn[] {
                        this.tableUnsMsgFilterGroup2.ParentIDColumn}, false);
            this.relationRelation29.Nested = true;
            this.Relations.Add(this.relationRelation29);
            // DeviceFolders2 and Devices2 nest inside DeviceFolders1.
            this.relationRelation14 = new System.Data.DataRelation("Relation14", new System.Data.DataColumn[] {
                        this.tableDeviceFolders1.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDeviceFolders2.ParentIDColumn}, false);
            this.relationRelation14.Nested = true;
            this.Relations.Add(this.relationRelation14);
            this.relationRelation15 = new System.Data.DataRelation("Relation15", new System.Data.DataColumn[] {
                        this.tableDeviceFolders1.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDevices2.ParentIDColumn}, false);
            this.relationRelation15.Nested = true;
            this.Relations.Add(this.relationRelation15);
            // Nesting for level-1 devices.
            this.relationRelation52 = new System.Data.DataRelation("Relation52", new System.Data.DataColumn[] {
                        this.tableFolders14.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDataItems15.ParentIDColumn}, false);
            this.relationRelation52.Nested = true;
            this.Relations.Add(this.relationRelation52);
            this.relationRelation50 = new System.Data.DataRelation("Relation50", new System.Data.DataColumn[] {
                        this.tableFolders13.IDColumn}, new System.Data.DataColumn[] {
                        this.tableFolders14.ParentIDColumn}, false);
            this.relationRelation50.Nested = true;
            this.Relations.Add(this.relationRelation50);
            this.relationRelation51 = new System.Data.DataRelation("Relation51", new System.Data.DataColumn[] {
                        this.tableFolders13.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDataItems14.ParentIDColumn}, false);
            this.relationRelation51.Nested = true;
            this.Relations.Add(this.relationRelation51);
            this.relationRelation48 = new System.Data.DataRelation("Relation48", new System.Data.DataColumn[] {
                        this.tableFolders12.IDColumn}, new System.Data.DataColumn[] {
                        this.tableFolders13.ParentIDColumn}, false);
            this.relationRelation48.Nested = true;
            this.Relations.Add(this.relationRelation48);
            this.relationRelation49 = new System.Data.DataRelation("Relation49", new System.Data.DataColumn[] {
                        this.tableFolders12.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDataItems13.ParentIDColumn}, false);
            this.relationRelation49.Nested = true;
            this.Relations.Add(this.relationRelation49);
            this.relationRelation46 = new System.Data.DataRelation("Relation46", new System.Data.DataColumn[] {
                        this.tableFolders11.IDColumn}, new System.Data.DataColumn[] {
                        this.tableFolders12.ParentIDColumn}, false);
            this.relationRelation46.Nested = true;
            this.Relations.Add(this.relationRelation46);
            this.relationRelation47 = new System.Data.DataRelation("Relation47", new System.Data.DataColumn[] {
                        this.tableFolders11.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDataItems12.ParentIDColumn}, false);
            this.relationRelation47.Nested = true;
            this.Relations.Add(this.relationRelation47);
            this.relationRelation25 = new System.Data.DataRelation("Relation25", new System.Data.DataColumn[] {
                        this.tableUnsMsgFilterGroup1.IDColumn}, new System.Data.DataColumn[] {
                        this.tableUnsMsgFilter1.ParentIDColumn}, false);
            this.relationRelation25.Nested = true;
            this.Relations.Add(this.relationRelation25);
            this.relationRelation21 = new System.Data.DataRelation("Relation21", new System.Data.DataColumn[] {
                        this.tableDevices1.IDColumn}, new System.Data.DataColumn[] {
                        this.tableAccessPath1.ParentIDColumn}, false);
            this.relationRelation21.Nested = true;
            this.Relations.Add(this.relationRelation21);
            this.relationRelation22 = new System.Data.DataRelation("Relation22", new System.Data.DataColumn[] {
                        this.tableDevices1.IDColumn}, new System.Data.DataColumn[] {
                        this.tableFolders11.ParentIDColumn}, false);
            this.relationRelation22.Nested = true;
            this.Relations.Add(this.relationRelation22);
            this.relationRelation23 = new System.Data.DataRelation("Relation23", new System.Data.DataColumn[] {
                        this.tableDevices1.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDataItems11.ParentIDColumn}, false);
            this.relationRelation23.Nested = true;
            this.Relations.Add(this.relationRelation23);
            this.relationRelation24 = new System.Data.DataRelation("Relation24", new System.Data.DataColumn[] {
                        this.tableDevices1.IDColumn}, new System.Data.DataColumn[] {
                        this.tableUnsMsgFilterGroup1.ParentIDColumn}, false);
            this.relationRelation24.Nested = true;
            this.Relations.Add(this.relationRelation24);
            // DeviceFolders1 and Devices1 nest directly in AddressSpaceRoot. The root has no
            // parent relation, so in XML it is a top-level element holding the whole device tree.
            this.relationRelation1 = new System.Data.DataRelation("Relation1", new System.Data.DataColumn[] {
                        this.tableAddressSpaceRoot.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDeviceFolders1.ParentIDColumn}, false);
            this.relationRelation1.Nested = true;
            this.Relations.Add(this.relationRelation1);
            this.relationRelation2 = new System.Data.DataRelation("Relation2", new System.Data.DataColumn[] {
                        this.tableAddressSpaceRoot.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDevices1.ParentIDColumn}, false);
            this.relationRelation2.Nested = true;
            this.Relations.Add(this.relationRelation2);
            // Conversions nest inside ConversionsRoot.
            this.relationRelation4 = new System.Data.DataRelation("Relation4", new System.Data.DataColumn[] {
                        this.tableConversionsRoot.IDColumn}, new System.Data.DataColumn[] {
                        this.tableConversions.ParentIDColumn}, false);
            this.relationRelation4.Nested = true;
            this.Relations.Add(this.relationRelation4);
            // The data type tree is registered from the leaves upward: elements under types, types
            // under second-level folders, then folders under the root.
            this.relationRelation13 = new System.Data.DataRelation("Relation13", new System.Data.DataColumn[] {
                        this.tableDataTypes.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDataTypeElements.ParentIDColumn}, false);
            this.relationRelation13.Nested = true;
            this.Relations.Add(this.relationRelation13);
            this.relationRelation12 = new System.Data.DataRelation("Relation12", new System.Data.DataColumn[] {
                        this.tableDataTypesFolders2.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDataTypes.ParentIDColumn}, false);
            this.relationRelation12.Nested = true;
            this.Relations.Add(this.relationRelation12);
            this.relationRelation11 = new System.Data.DataRelation("Relation11", new System.Data.DataColumn[] {
                        this.tableDataTypesFolders1.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDataTypesFolders2.ParentIDColumn}, false);
            this.relationRelation11.Nested = true;
            this.Relations.Add(this.relationRelation11);
            this.relationRelation5 = new System.Data.DataRelation("Relation5", new System.Data.DataColumn[] {
                        this.tableDataTypesRoot.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDataTypesFolders1.ParentIDColumn}, false);
            this.relationRelation5.Nested = true;
            this.Relations.Add(this.relationRelation5);
            // Simulation signals nest inside their root.
            this.relationRelation6 = new System.Data.DataRelation("Relation6", new System.Data.DataColumn[] {
                        this.tableSimulationSignalsRoot.IDColumn}, new System.Data.DataColumn[] {
                        this.tableSimulationSignals.ParentIDColumn}, false);
            this.relationRelation6.Nested = true;
            this.Relations.Add(this.relationRelation6);
            // Both alarm definition tables nest inside the one alarm root, so in XML its element
            // holds digital and limit definitions side by side.
            this.relationRelation7 = new System.Data.DataRelation("Relation7", new System.Data.DataColumn[] {
                        this.tableAlarmDefinitionsRoot.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDigitalAlarmDefinitions.ParentIDColumn}, false);
            this.relationRelation7.Nested = true;
            this.Relations.Add(this.relationRelation7);
            this.relationRelation8 = new System.Data.DataRelation("Relation8", new System.Data.DataColumn[] {
                        this.tableAlarmDefinitionsRoot.IDColumn}, new System.Data.DataColumn[] {
                        this.tableLimitAlarmDefinitions.ParentIDColumn}, false);
            this.relationRelation8.Nested = true;
            this.Relations.Add(this.relationRelation8);
            // The driver class chain is registered bottom-up: nodes under connections, connections
            // under driver classes, then driver classes under their root. This is the last
            // relation; after it every link of every tree has both a constraint and a nested
            // relation.
            this.relationRelation10 = new System.Data.DataRelation("Relation10", new System.Data.DataColumn[] {
                        this.tableNetworkConnections.IDColumn}, new System.Data.DataColumn[] {
                        this.tableNetworkNodes.ParentIDColumn}, false);
            this.relationRelation10.Nested = true;
            this.Relations.Add(this.relationRelation10);
            this.relationRelation9 = new System.Data.DataRelation("Relation9", new System.Data.DataColumn[] {
                        this.tableDriverClasses.IDColumn}, new System.Data.DataColumn[] {
                        this.tableNetworkConnections.ParentIDColumn}, false);
            this.relationRelation9.Nested = true;
            this.Relations.Add(this.relationRelation9);
            this.relationRelation3 = new System.Data.DataRelation("Relation3", new System.Data.DataColumn[] {
                        this.tableDriverClassesRoot.IDColumn}, new System.Data.DataColumn[] {
                        this.tableDriverClasses.ParentIDColumn}, false);
            this.relationRelation3.Nested = true;
            this.Relations.Add(this.relationRelation3);
        }
    }
}
