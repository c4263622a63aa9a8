/*
 * Binds the strongly typed fields of OpcDataSet to the tables and relations that actually sit in
 * the underlying DataSet collections. InitVars looks up 87 tables by name, casts each to its typed
 * table class and stores it in a field. When a table is found, that table's own InitVars is then
 * called. After the tables, it looks up 80 relations by name, Relation1 to Relation80, and stores
 * them. Nothing is created or added here: the method only reads base.Tables and base.Relations. So
 * the fields reflect whatever those collections hold at the moment of the call.
 */
using System.Xml.Serialization;

using System.Data;

namespace ZenmeRa
{
    public partial class OpcDataSet : System.Data.DataSet
    {
        /// <summary>
        /// Each field is overwritten from the collections on every call, so calling it again after
        /// tables or relations are added, removed or replaced brings the fields back in line. The
        /// method never throws for a missing name, because both name indexers return null when
        /// nothing matches. A table that is present under a listed name but is not of the expected
        /// typed class makes the explicit cast throw InvalidCastException, and the fields assigned
        /// before that point keep their new values. All table lookups come before any relation
        /// lookup, and no assignment reads another field, so the steps inside each block do not
        /// depend on each other.
        /// </summary>
        internal void InitVars()
        {
            // The DataTableCollection string indexer yields null when no table has this name, and
            // casting null gives null. A missing AddressSpaceRoot table therefore leaves the field
            // null rather than failing. This is the first of 87 identical lookup blocks that
            // differ only in table name, typed class and field.
            this.tableAddressSpaceRoot = ((AddressSpaceRootDataTable)(base.Tables["AddressSpaceRoot"]));
            // The null guard keeps a missing table from causing a NullReferenceException on the
            // InitVars call just below. Code that later uses any of these table fields has to
            // allow for null in the same way, since nothing here guarantees that a table exists.
            if ((this.tableAddressSpaceRoot != null))
            {
                // The table's own InitVars is only reached once the field holds a live table of
                // the right class. This way every table that is present gets the same treatment,
                // and absent ones are skipped.
                this.tableAddressSpaceRoot.InitVars();
            }
            // DeviceFolders1 to DeviceFolders4 are bound in ascending numeric order. Each one is
            // independent: if one of the four is missing, that field goes null and the others are
            // still bound.
            this.tableDeviceFolders1 = ((DeviceFolders1DataTable)(base.Tables["DeviceFolders1"]));
            if ((this.tableDeviceFolders1 != null))
            {
                this.tableDeviceFolders1.InitVars();
            }
            this.tableDeviceFolders2 = ((DeviceFolders2DataTable)(base.Tables["DeviceFolders2"]));
            if ((this.tableDeviceFolders2 != null))
            {
                this.tableDeviceFolders2.InitVars();
            }
            this.tableDeviceFolders3 = ((DeviceFolders3DataTable)(base.Tables["DeviceFolders3"]));
            if ((this.tableDeviceFolders3 != null))
            {
                this.tableDeviceFolders3.InitVars();
            }
            this.tableDeviceFolders4 = ((DeviceFolders4DataTable)(base.Tables["DeviceFolders4"]));
            if ((this.tableDeviceFolders4 != null))
            {
                this.tableDeviceFolders4.InitVars();
            }
            // From here the tables come in five tiers, numbered 5, 4, 3, 2 and 1 in that order.
            // Each tier binds the same thirteen tables in the same sequence: Devices, AccessPath,
            // four Folders tables, five DataItems tables, UnsMsgFilterGroup and UnsMsgFilter. For
            // example, tier 5 is Devices5, AccessPath5, Folders51 to Folders54, DataItems55 down
            // to DataItems51, UnsMsgFilterGroup5 and UnsMsgFilter5. Five tiers of thirteen account
            // for 65 of the 87 tables.
            this.tableDevices5 = ((Devices5DataTable)(base.Tables["Devices5"]));
            if ((this.tableDevices5 != null))
            {
                this.tableDevices5.InitVars();
            }
            // This AccessPath table belongs to tier 5 by the digit in its name. It is checked for
            // null on its own, so it can be bound even when Devices5 above was not found.
            this.tableAccessPath5 = ((AccessPath5DataTable)(base.Tables["AccessPath5"]));
            if ((this.tableAccessPath5 != null))
            {
                this.tableAccessPath5.InitVars();
            }
            // Within a tier, the Folders tables use two digits: the tier number followed by 1 to
            // 4. Folders51 to Folders54 are read in ascending order.
            this.tableFolders51 = ((Folders51DataTable)(base.Tables["Folders51"]));
            if ((this.tableFolders51 != null))
            {
                this.tableFolders51.InitVars();
            }
            this.tableFolders52 = ((Folders52DataTable)(base.Tables["Folders52"]));
            if ((this.tableFolders52 != null))
            {
                this.tableFolders52.InitVars();
            }
            this.tableFolders53 = ((Folders53DataTable)(base.Tables["Folders53"]));
            if ((this.tableFolders53 != null))
            {
                this.tableFolders53.InitVars();
            }
            this.tableFolders54 = ((Folders54DataTable)(base.Tables["Folders54"]));
            if ((this.tableFolders54 != null))
            {
                this.tableFolders54.InitVars();
            }
            // The DataItems tables of a tier carry the tier digit followed by 5 down to 1, and
            // they are read in descending order: DataItems55 first, DataItems51 last. That is the
            // reverse of the Folders order just above. The order has no effect on the result,
            // because each lookup stands alone.
            this.tableDataItems55 = ((DataItems55DataTable)(base.Tables["DataItems55"]));
            if ((this.tableDataItems55 != null))
            {
                this.tableDataItems55.InitVars();
            }
            this.tableDataItems54 = ((DataItems54DataTable)(base.Tables["DataItems54"]));
            if ((this.tableDataItems54 != null))
            {
                this.tableDataItems54.InitVars();
            }
            this.tableDataItems53 = ((DataItems53DataTable)(base.Tables["DataItems53"]));
            if ((this.tableDataItems53 != null))
            {
                this.tableDataItems53.InitVars();
            }
            this.tableDataItems52 = ((DataItems52DataTable)(base.Tables["DataItems52"]));
            if ((this.tableDataItems52 != null))
            {
                this.tableDataItems52.InitVars();
            }
            this.tableDataItems51 = ((DataItems51DataTable)(base.Tables["DataItems51"]));
            if ((this.tableDataItems51 != null))
            {
                this.tableDataItems51.InitVars();
            }
            // The filter group table is bound before the filter table of the same tier. This pair
            // closes each tier's block of thirteen.
            this.tableUnsMsgFilterGroup5 = ((UnsMsgFilterGroup5DataTable)(base.Tables["UnsMsgFilterGroup5"]));
            if ((this.tableUnsMsgFilterGroup5 != null))
            {
                this.tableUnsMsgFilterGroup5.InitVars();
            }
            // UnsMsgFilter5 is the last table of tier 5. The next lookup starts tier 4 with
            // Devices4 and repeats the same thirteen-table pattern with the digit 4.
            this.tableUnsMsgFilter5 = ((UnsMsgFilter5DataTable)(base.Tables["UnsMsgFilter5"]));
            if ((this.tableUnsMsgFilter5 != null))
            {
                this.tableUnsMsgFilter5.InitVars();
            }
            // Tier 4 uses the same names as tier 5 with the digit changed. Folders41 to Folders44
            // ascend and DataItems45 to DataItems41 descend, just as in tier 5.
            this.tableDevices4 = ((Devices4DataTable)(base.Tables["Devices4"]));
            if ((this.tableDevices4 != null))
            {
                this.tableDevices4.InitVars();
            }
            this.tableAccessPath4 = ((AccessPath4DataTable)(base.Tables["AccessPath4"]));
            if ((this.tableAccessPath4 != null))
            {
                this.tableAccessPath4.InitVars();
            }
            this.tableFolders41 = ((Folders41DataTable)(base.Tables["Folders41"]));
            if ((this.tableFolders41 != null))
            {
                this.tableFolders41.InitVars();
            }
            this.tableFolders42 = ((Folders42DataTable)(base.Tables["Folders42"]));
            if ((this.tableFolders42 != null))
            {
                this.tableFolders42.InitVars();
            }
            this.tableFolders43 = ((Folders43DataTable)(base.Tables["Folders43"]));
            if ((this.tableFolders43 != null))
            {
                this.tableFolders43.InitVars();
            }
            this.tableFolders44 = ((Folders44DataTable)(base.Tables["Folders44"]));
            if ((this.tableFolders44 != null))
            {
                this.tableFolders44.InitVars();
            }
            this.tableDataItems45 = ((DataItems45DataTable)(base.Tables["DataItems45"]));
            if ((this.tableDataItems45 != null))
            {
                this.tableDataItems45.InitVars();
            }
            this.tableDataItems44 = ((DataItems44DataTable)(base.Tables["DataItems44"]));
            if ((this.tableDataItems44 != null))
            {
                this.tableDataItems44.InitVars();
            }
            this.tableDataItems43 = ((DataItems43DataTable)(base.Tables["DataItems43"]));
            if ((this.tableDataItems43 != null))
            {
                this.tableDataItems43.InitVars();
            }
            this.tableDataItems42 = ((DataItems42DataTable)(base.Tables["DataItems42"]));
            if ((this.tableDataItems42 != null))
            {
                this.tableDataItems42.InitVars();
            }
            this.tableDataItems41 = ((DataItems41DataTable)(base.Tables["DataItems41"]));
            if ((this.tableDataItems41 != null))
            {
                this.tableDataItems41.InitVars();
            }
            this.tableUnsMsgFilterGroup4 = ((UnsMsgFilterGroup4DataTable)(base.Tables["UnsMsgFilterGroup4"]));
            if ((this.tableUnsMsgFilterGroup4 != null))
            {
                this.tableUnsMsgFilterGroup4.InitVars();
            }
            this.tableUnsMsgFilter4 = ((UnsMsgFilter4DataTable)(base.Tables["UnsMsgFilter4"]));
            if ((this.tableUnsMsgFilter4 != null))
            {
                this.tableUnsMsgFilter4.InitVars();
            }
            // Tier 3 follows the same layout. Its Folders tables are Folders31 to Folders34 and
            // its DataItems tables run from DataItems35 down to DataItems31.
            this.tableDevices3 = ((Devices3DataTable)(base.Tables["Devices3"]));
            if ((this.tableDevices3 != null))
            {
                this.tableDevices3.InitVars();
            }
            this.tableAccessPath3 = ((AccessPath3DataTable)(base.Tables["AccessPath3"]));
            if ((this.tableAccessPath3 != null))
            {
                this.tableAccessPath3.InitVars();
            }
            this.tableFolders31 = ((Folders31DataTable)(base.Tables["Folders31"]));
            if ((this.tableFolders31 != null))
            {
                this.tableFolders31.InitVars();
            }
            this.tableFolders32 = ((Folders32DataTable)(base.Tables["Folders32"]));
            if ((this.tableFolders32 != null))
            {
                this.tableFolders32.InitVars();
            }
            this.tableFolders33 = ((Folders33DataTable)(base.Tables["Folders33"]));
            if ((this.tableFolders33 != null))
            {
                this.tableFolders33.InitVars();
            }
            this.tableFolders34 = ((Folders34DataTable)(base.Tables["Folders34"]));
            if ((this.tableFolders34 != null))
            {
                this.tableFolders34.InitVars();
            }
            this.tableDataItems35 = ((DataItems35DataTable)(base.Tables["DataItems35"]));
            if ((this.tableDataItems35 != null))
            {
                this.tableDataItems35.InitVars();
            }
            this.tableDataItems34 = ((DataItems34DataTable)(base.Tables["DataItems34"]));
            if ((this.tableDataItems34 != null))
            {
                this.tableDataItems34.InitVars();
            }
            this.tableDataItems33 = ((DataItems33DataTable)(base.Tables["DataItems33"]));
            if ((this.tableDataItems33 != null))
            {
                this.tableDataItems33.InitVars();
            }
            this.tableDataItems32 = ((DataItems32DataTable)(base.Tables["DataItems32"]));
            if ((this.tableDataItems32 != null))
            {
                this.tableDataItems32.InitVars();
            }
            this.tableDataItems31 = ((DataItems31DataTable)(base.Tables["DataItems31"]));
            if ((this.tableDataItems31 != null))
            {
                this.tableDataItems31.InitVars();
            }
            this.tableUnsMsgFilterGroup3 = ((UnsMsgFilterGroup3DataTable)(base.Tables["UnsMsgFilterGroup3"]));
            if ((this.tableUnsMsgFilterGroup3 != null))
            {
                this.tableUnsMsgFilterGroup3.InitVars();
            }
            this.tableUnsMsgFilter3 = ((UnsMsgFilter3DataTable)(base.Tables["UnsMsgFilter3"]));
            if ((this.tableUnsMsgFilter3 != null))
            {
                this.tableUnsMsgFilter3.InitVars();
            }
            // Tier 2 repeats the pattern with the digit 2. A missing table in this or any other
            // tier leaves only its own field null.
            this.tableDevices2 = ((Devices2DataTable)(base.Tables["Devices2"]));
            if ((this.tableDevices2 != null))
            {
                this.tableDevices2.InitVars();
            }
            this.tableAccessPath2 = ((AccessPath2DataTable)(base.Tables["AccessPath2"]));
            if ((this.tableAccessPath2 != null))
            {
                this.tableAccessPath2.InitVars();
            }
            this.tableFolders21 = ((Folders21DataTable)(base.Tables["Folders21"]));
            if ((this.tableFolders21 != null))
            {
                this.tableFolders21.InitVars();
            }
            this.tableFolders22 = ((Folders22DataTable)(base.Tables["Folders22"]));
            if ((this.tableFolders22 != null))
            {
                this.tableFolders22.InitVars();
            }
            this.tableFolders23 = ((Folders23DataTable)(base.Tables["Folders23"]));
            if ((this.tableFolders23 != null))
            {
                this.tableFolders23.InitVars();
            }
            this.tableFolders24 = ((Folders24DataTable)(base.Tables["Folders24"]));
            if ((this.tableFolders24 != null))
            {
                this.tableFolders24.InitVars();
            }
            this.tableDataItems25 = ((DataItems25DataTable)(base.Tables["DataItems25"]));
            if ((this.tableDataItems25 != null))
            {
                this.tableDataItems25.InitVars();
            }
            this.tableDataItems24 = ((DataItems24DataTable)(base.Tables["DataItems24"]));
            if ((this.tableDataItems24 != null))
            {
                this.tableDataItems24.InitVars();
            }
            this.tableDataItems23 = ((DataItems23DataTable)(base.Tables["DataItems23"]));
            if ((this.tableDataItems23 != null))
            {
                this.tableDataItems23.InitVars();
            }
            this.tableDataItems22 = ((DataItems22DataTable)(base.Tables["DataItems22"]));
            if ((this.tableDataItems22 != null))
            {
                this.tableDataItems22.InitVars();
            }
            this.tableDataItems21 = ((DataItems21DataTable)(base.Tables["DataItems21"]));
            if ((this.tableDataItems21 != null))
            {
                this.tableDataItems21.InitVars();
            }
            this.tableUnsMsgFilterGroup2 = ((UnsMsgFilterGroup2DataTable)(base.Tables["UnsMsgFilterGroup2"]));
            if ((this.tableUnsMsgFilterGroup2 != null))
            {
                this.tableUnsMsgFilterGroup2.InitVars();
            }
            this.tableUnsMsgFilter2 = ((UnsMsgFilter2DataTable)(base.Tables["UnsMsgFilter2"]));
            if ((this.tableUnsMsgFilter2 != null))
            {
                this.tableUnsMsgFilter2.InitVars();
            }
            // Tier 1 is the last of the five tiers. Once UnsMsgFilter1 is bound, all 65 tier
            // tables plus the five address-space tables before them have been handled, 70 tables
            // in all.
            this.tableDevices1 = ((Devices1DataTable)(base.Tables["Devices1"]));
            if ((this.tableDevices1 != null))
            {
                this.tableDevices1.InitVars();
            }
            this.tableAccessPath1 = ((AccessPath1DataTable)(base.Tables["AccessPath1"]));
            if ((this.tableAccessPath1 != null))
            {
                this.tableAccessPath1.InitVars();
            }
            this.tableFolders11 = ((Folders11DataTable)(base.Tables["Folders11"]));
            if ((this.tableFolders11 != null))
            {
                this.tableFolders11.InitVars();
            }
            this.tableFolders12 = ((Folders12DataTable)(base.Tables["Folders12"]));
            if ((this.tableFolders12 != null))
            {
                this.tableFolders12.InitVars();
            }
            this.tableFolders13 = ((Folders13DataTable)(base.Tables["Folders13"]));
            if ((this.tableFolders13 != null))
            {
                this.tableFolders13.InitVars();
            }
            this.tableFolders14 = ((Folders14DataTable)(base.Tables["Folders14"]));
            if ((this.tableFolders14 != null))
            {
                this.tableFolders14.InitVars();
            }
            this.tableDataItems15 = ((DataItems15DataTable)(base.Tables["DataItems15"]));
            if ((this.tableDataItems15 != null))
            {
                this.tableDataItems15.InitVars();
            }
            this.tableDataItems14 = ((DataItems14DataTable)(base.Tables["DataItems14"]));
            if ((this.tableDataItems14 != null))
            {
                this.tableDataItems14.InitVars();
            }
            this.tableDataItems13 = ((DataItems13DataTable)(base.Tables["DataItems13"]));
            if ((this.tableDataItems13 != null))
            {
                this.tableDataItems13.InitVars();
            }
            this.tableDataItems12 = ((DataItems12DataTable)(base.Tables["DataItems12"]));
            if ((this.tableDataItems12 != null))
            {
                this.tableDataItems12.InitVars();
            }
            this.tableDataItems11 = ((DataItems11DataTable)(base.Tables["DataItems11"]));
            if ((this.tableDataItems11 != null))
            {
                this.tableDataItems11.InitVars();
            }
            this.tableUnsMsgFilterGroup1 = ((UnsMsgFilterGroup1DataTable)(base.Tables["UnsMsgFilterGroup1"]));
            if ((this.tableUnsMsgFilterGroup1 != null))
            {
                this.tableUnsMsgFilterGroup1.InitVars();
            }
            this.tableUnsMsgFilter1 = ((UnsMsgFilter1DataTable)(base.Tables["UnsMsgFilter1"]));
            if ((this.tableUnsMsgFilter1 != null))
            {
                this.tableUnsMsgFilter1.InitVars();
            }
            // The remaining 17 tables are bound in groups: conversions, data types, simulation
            // signals, alarm definitions, driver classes, network tables, and finally
            // DataSetVersion. Where a group has a Root table, it is looked up before that group's
            // other tables.
            this.tableConversionsRoot = ((ConversionsRootDataTable)(base.Tables["ConversionsRoot"]));
            if ((this.tableConversionsRoot != null))
            {
                this.tableConversionsRoot.InitVars();
            }
            this.tableConversions = ((ConversionsDataTable)(base.Tables["Conversions"]));
            if ((this.tableConversions != null))
            {
                this.tableConversions.InitVars();
            }
            // The data type group has five tables: the root, two folder tables, DataTypes and
            // DataTypeElements. They are bound in that order, each with its own null check.
            this.tableDataTypesRoot = ((DataTypesRootDataTable)(base.Tables["DataTypesRoot"]));
            if ((this.tableDataTypesRoot != null))
            {
                this.tableDataTypesRoot.InitVars();
            }
            this.tableDataTypesFolders1 = ((DataTypesFolders1DataTable)(base.Tables["DataTypesFolders1"]));
            if ((this.tableDataTypesFolders1 != null))
            {
                this.tableDataTypesFolders1.InitVars();
            }
            this.tableDataTypesFolders2 = ((DataTypesFolders2DataTable)(base.Tables["DataTypesFolders2"]));
            if ((this.tableDataTypesFolders2 != null))
            {
                this.tableDataTypesFolders2.InitVars();
            }
            this.tableDataTypes = ((DataTypesDataTable)(base.Tables["DataTypes"]));
            if ((this.tableDataTypes != null))
            {
                this.tableDataTypes.InitVars();
            }
            this.tableDataTypeElements = ((DataTypeElementsDataTable)(base.Tables["DataTypeElements"]));
            if ((this.tableDataTypeElements != null))
            {
                this.tableDataTypeElements.InitVars();
            }
            // The simulation signal pair uses the same pattern: root first, then the signal table.
            // Either may be absent on its own without affecting the other.
            this.tableSimulationSignalsRoot = ((SimulationSignalsRootDataTable)(base.Tables["SimulationSignalsRoot"]));
            if ((this.tableSimulationSignalsRoot != null))
            {
                this.tableSimulationSignalsRoot.InitVars();
            }
            this.tableSimulationSignals = ((SimulationSignalsDataTable)(base.Tables["SimulationSignals"]));
            if ((this.tableSimulationSignals != null))
            {
                this.tableSimulationSignals.InitVars();
            }
            // The alarm group binds a root table and then two definition tables,
            // DigitalAlarmDefinitions and LimitAlarmDefinitions, as separate fields.
            this.tableAlarmDefinitionsRoot = ((AlarmDefinitionsRootDataTable)(base.Tables["AlarmDefinitionsRoot"]));
            if ((this.tableAlarmDefinitionsRoot != null))
            {
                this.tableAlarmDefinitionsRoot.InitVars();
            }
            this.tableDigitalAlarmDefinitions = ((DigitalAlarmDefinitionsDataTable)(base.Tables["DigitalAlarmDefinitions"]));
            if ((this.tableDigitalAlarmDefinitions != null))
            {
                this.tableDigitalAlarmDefinitions.InitVars();
            }
            this.tableLimitAlarmDefinitions = ((LimitAlarmDefinitionsDataTable)(base.Tables["LimitAlarmDefinitions"]));
            if ((this.tableLimitAlarmDefinitions != null))
            {
                this.tableLimitAlarmDefinitions.InitVars();
            }
            // The driver class pair is a root table and then the DriverClasses table. It is
            // followed by the two network tables, which have no root table of their own in this
            // sequence.
            this.tableDriverClassesRoot = ((DriverClassesRootDataTable)(base.Tables["DriverClassesRoot"]));
            if ((this.tableDriverClassesRoot != null))
            {
                this.tableDriverClassesRoot.InitVars();
            }
            this.tableDriverClasses = ((DriverClassesDataTable)(base.Tables["DriverClasses"]));
            if ((this.tableDriverClasses != null))
            {
                this.tableDriverClasses.InitVars();
            }
            // NetworkConnections and NetworkNodes are bound one after the other. Like every other
            // table here, a missing one is skipped without error.
            this.tableNetworkConnections = ((NetworkConnectionsDataTable)(base.Tables["NetworkConnections"]));
            if ((this.tableNetworkConnections != null))
            {
                this.tableNetworkConnections.InitVars();
            }
            this.tableNetworkNodes = ((NetworkNodesDataTable)(base.Tables["NetworkNodes"]));
            if ((this.tableNetworkNodes != null))
            {
                this.tableNetworkNodes.InitVars();
            }
            // DataSetVersion is the 87th and last table bound. After this block every typed table
            // field has been set, either to a live table or to null.
            this.tableDataSetVersion = ((DataSetVersionDataTable)(base.Tables["DataSetVersion"]));
            if ((this.tableDataSetVersion != null))
            {
                this.tableDataSetVersion.InitVars();
            }
            // Relations are fetched only after every table field is set. The relations are read in
            // a fixed, non-numeric order that starts at Relation80. Since each line only reads the
            // collection and writes one field, reordering these lines would not change the result.
            this.relationRelation80 = base.Relations["Relation80"];
            this.relationRelation78 = base.Relations["Relation78"];
            this.relationRelation79 = base.Relations["Relation79"];
            this.relationRelation76 = base.Relations["Relation76"];
            this.relationRelation77 = base.Relations["Relation77"];
            this.relationRelation74 = base.Relations["Relation74"];
            this.relationRelation75 = base.Relations["Relation75"];
            // The DataRelationCollection string indexer returns null when no relation has the
            // given name. Unlike the tables, relations get no null check and no follow-up call, so
            // a missing relation simply leaves its field null.
            this.relationRelation45 = base.Relations["Relation45"];
            this.relationRelation41 = base.Relations["Relation41"];
            this.relationRelation42 = base.Relations["Relation42"];
            this.relationRelation43 = base.Relations["Relation43"];
            this.relationRelation44 = base.Relations["Relation44"];
            // The relation numbers are interleaved across ranges, for example Relation20 here,
            // placed between Relation44 and Relation73. Every number from 1 to 80 is fetched
            // exactly once across these 80 lines.
            this.relationRelation20 = base.Relations["Relation20"];
            this.relationRelation73 = base.Relations["Relation73"];
            this.relationRelation71 = base.Relations["Relation71"];
            this.relationRelation72 = base.Relations["Relation72"];
            this.relationRelation69 = base.Relations["Relation69"];
            this.relationRelation70 = base.Relations["Relation70"];
            this.relationRelation67 = base.Relations["Relation67"];
            this.relationRelation68 = base.Relations["Relation68"];
            this.relationRelation40 = base.Relations["Relation40"];
            this.relationRelation36 = base.Relations["Relation36"];
            this.relationRelation37 = base.Relations["Relation37"];
            this.relationRelation38 = base.Relations["Relation38"];
            this.relationRelation39 = base.Relations["Relation39"];
            this.relationRelation18 = base.Relations["Relation18"];
            this.relationRelation19 = base.Relations["Relation19"];
            this.relationRelation66 = base.Relations["Relation66"];
            this.relationRelation64 = base.Relations["Relation64"];
            this.relationRelation65 = base.Relations["Relation65"];
            this.relationRelation62 = base.Relations["Relation62"];
            this.relationRelation63 = base.Relations["Relation63"];
            this.relationRelation60 = base.Relations["Relation60"];
            this.relationRelation61 = base.Relations["Relation61"];
            this.relationRelation35 = base.Relations["Relation35"];
            this.relationRelation31 = base.Relations["Relation31"];
            this.relationRelation32 = base.Relations["Relation32"];
            this.relationRelation33 = base.Relations["Relation33"];
            this.relationRelation34 = base.Relations["Relation34"];
            this.relationRelation16 = base.Relations["Relation16"];
            this.relationRelation17 = base.Relations["Relation17"];
            this.relationRelation59 = base.Relations["Relation59"];
            this.relationRelation57 = base.Relations["Relation57"];
            this.relationRelation58 = base.Relations["Relation58"];
            this.relationRelation55 = base.Relations["Relation55"];
            this.relationRelation56 = base.Relations["Relation56"];
            this.relationRelation53 = base.Relations["Relation53"];
            this.relationRelation54 = base.Relations["Relation54"];
            this.relationRelation30 = base.Relations["Relation30"];
            this.relationRelation26 = base.Relations["Relation26"];
            this.relationRelation27 = base.Relations["Relation27"];
            this.relationRelation28 = base.Relations["Relation28"];
            this.relationRelation29 = base.Relations["Relation29"];
            this.relationRelation14 = base.Relations["Relation14"];
            this.relationRelation15 = base.Relations["Relation15"];
            this.relationRelation52 = base.Relations["Relation52"];
            this.relationRelation50 = base.Relations["Relation50"];
            this.relationRelation51 = base.Relations["Relation51"];
            this.relationRelation48 = base.Relations["Relation48"];
            this.relationRelation49 = base.Relations["Relation49"];
            this.relationRelation46 = base.Relations["Relation46"];
            this.relationRelation47 = base.Relations["Relation47"];
            this.relationRelation25 = base.Relations["Relation25"];
            this.relationRelation21 = base.Relations["Relation21"];
            this.relationRelation22 = base.Relations["Relation22"];
            this.relationRelation23 = base.Relations["Relation23"];
            this.relationRelation24 = base.Relations["Relation24"];
            // The lowest-numbered relations come near the end of the list, starting with Relation1
            // and Relation2 and followed by Relation4 and Relation13 down to Relation11. Their
            // position in this list has no bearing on how they are looked up.
            this.relationRelation1 = base.Relations["Relation1"];
            this.relationRelation2 = base.Relations["Relation2"];
            this.relationRelation4 = base.Relations["Relation4"];
            this.relationRelation13 = base.Relations["Relation13"];
            this.relationRelation12 = base.Relations["Relation12"];
            this.relationRelation11 = base.Relations["Relation11"];
            this.relationRelation5 = base.Relations["Relation5"];
            this.relationRelation6 = base.Relations["Relation6"];
            this.relationRelation7 = base.Relations["Relation7"];
            this.relationRelation8 = base.Relations["Relation8"];
            this.relationRelation10 = base.Relations["Relation10"];
            this.relationRelation9 = base.Relations["Relation9"];
            // Relation3 is the last of the 80 lookups. After it, every relation field reflects the
            // current contents of base.Relations, so this is the point where all typed fields are
            // in sync.
            this.relationRelation3 = base.Relations["Relation3"];
        }
    }
}
