/*
 * Loads this typed data set from XML and describes its schema as an XmlSchema, by overriding two
 * protected DataSet members used when the set is read from or described as XML. Reading goes
 * through a scratch untyped DataSet. Then, for each known table name that the XML produced, a
 * typed table is built from the scratch table and registered here. The set-level settings are
 * copied next, and the scratch set's contents are merged in. The schema method writes the set's
 * own schema to memory and parses it back.
 */
namespace ZenmeRa {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class OpcDataSet : global::System.Data.DataSet {
        
        #region Methods
        /// <summary>
        /// The call order inside is fixed. Reset comes first, then the read into a scratch set,
        /// then the typed tables, then the set properties, then Merge, and InitVars runs last.
        /// Changing the order changes which tables are typed and which settings apply during the
        /// merge.
        /// </summary>
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            // Reset clears all tables and relations from this set. Without it, adding a typed
            // table whose name is already in the collection would throw DuplicateNameException
            // when the set is read a second time.
            this.Reset();
            // The XML goes into an untyped set first, so its tables carry whatever schema the
            // document declares or ReadXml infers. If ReadXml throws, this set is left in its
            // reset, empty state.
            global::System.Data.DataSet ds = new global::System.Data.DataSet();
            ds.ReadXml(reader);
            // The name indexer of the Tables collection returns null for an absent name, so each
            // missing table is skipped rather than failing. For example, XML holding only
            // AddressSpaceRoot and Devices1 yields just those two typed tables from this list.
            if ((ds.Tables["AddressSpaceRoot"] != null)) {
                // The typed table is built from the scratch table of the same name and added
                // through base.Tables. The order of these checks is the order in which typed
                // tables enter the collection.
                base.Tables.Add(new AddressSpaceRootDataTable(ds.Tables["AddressSpaceRoot"]));
            }
            if ((ds.Tables["DeviceFolders1"] != null)) {
                base.Tables.Add(new DeviceFolders1DataTable(ds.Tables["DeviceFolders1"]));
            }
            if ((ds.Tables["DeviceFolders2"] != null)) {
                base.Tables.Add(new DeviceFolders2DataTable(ds.Tables["DeviceFolders2"]));
            }
            if ((ds.Tables["DeviceFolders3"] != null)) {
                base.Tables.Add(new DeviceFolders3DataTable(ds.Tables["DeviceFolders3"]));
            }
            if ((ds.Tables["DeviceFolders4"] != null)) {
                base.Tables.Add(new DeviceFolders4DataTable(ds.Tables["DeviceFolders4"]));
            }
            // From here the tables come in numbered groups, 5 down to 1. Each group has the same
            // shape: Devices, AccessPath, Folders numbered 1 to 4, DataItems numbered 5 down to 1,
            // then UnsMsgFilterGroup and UnsMsgFilter.
            if ((ds.Tables["Devices5"] != null)) {
                base.Tables.Add(new Devices5DataTable(ds.Tables["Devices5"]));
            }
            if ((ds.Tables["AccessPath5"] != null)) {
                base.Tables.Add(new AccessPath5DataTable(ds.Tables["AccessPath5"]));
            }
            if ((ds.Tables["Folders51"] != null)) {
                base.Tables.Add(new Folders51DataTable(ds.Tables["Folders51"]));
            }
            if ((ds.Tables["Folders52"] != null)) {
                base.Tables.Add(new Folders52DataTable(ds.Tables["Folders52"]));
            }
            if ((ds.Tables["Folders53"] != null)) {
                base.Tables.Add(new Folders53DataTable(ds.Tables["Folders53"]));
            }
            if ((ds.Tables["Folders54"] != null)) {
                base.Tables.Add(new Folders54DataTable(ds.Tables["Folders54"]));
            }
            // Inside each group the DataItems checks run from the highest number to the lowest,
            // unlike the Folders checks just above them.
            if ((ds.Tables["DataItems55"] != null)) {
                base.Tables.Add(new DataItems55DataTable(ds.Tables["DataItems55"]));
            }
            if ((ds.Tables["DataItems54"] != null)) {
                base.Tables.Add(new DataItems54DataTable(ds.Tables["DataItems54"]));
            }
            if ((ds.Tables["DataItems53"] != null)) {
                base.Tables.Add(new DataItems53DataTable(ds.Tables["DataItems53"]));
            }
            if ((ds.Tables["DataItems52"] != null)) {
                base.Tables.Add(new DataItems52DataTable(ds.Tables["DataItems52"]));
            }
            if ((ds.Tables["DataItems51"] != null)) {
                base.Tables.Add(new DataItems51DataTable(ds.Tables["DataItems51"]));
            }
            if ((ds.Tables["UnsMsgFilterGroup5"] != null)) {
                base.Tables.Add(new UnsMsgFilterGroup5DataTable(ds.Tables["UnsMsgFilterGroup5"]));
            }
            if ((ds.Tables["UnsMsgFilter5"] != null)) {
                base.Tables.Add(new UnsMsgFilter5DataTable(ds.Tables["UnsMsgFilter5"]));
            }
            if ((ds.Tables["Devices4"] != null)) {
                base.Tables.Add(new Devices4DataTable(ds.Tables["Devices4"]));
            }
            if ((ds.Tables["AccessPath4"] != null)) {
                base.Tables.Add(new AccessPath4DataTable(ds.Tables["AccessPath4"]));
            }
            if ((ds.Tables["Folders41"] != null)) {
                base.Tables.Add(new Folders41DataTable(ds.Tables["Folders41"]));
            }
            if ((ds.Tables["Folders42"] != null)) {
                base.Tables.Add(new Folders42DataTable(ds.Tables["Folders42"]));
            }
            if ((ds.Tables["Folders43"] != null)) {
                base.Tables.Add(new Folders43DataTable(ds.Tables["Folders43"]));
            }
            if ((ds.Tables["Folders44"] != null)) {
                base.Tables.Add(new Folders44DataTable(ds.Tables["Folders44"]));
            }
            if ((ds.Tables["DataItems45"] != null)) {
                base.Tables.Add(new DataItems45DataTable(ds.Tables["DataItems45"]));
            }
            if ((ds.Tables["DataItems44"] != null)) {
                base.Tables.Add(new DataItems44DataTable(ds.Tables["DataItems44"]));
            }
            if ((ds.Tables["DataItems43"] != null)) {
                base.Tables.Add(new DataItems43DataTable(ds.Tables["DataItems43"]));
            }
            if ((ds.Tables["DataItems42"] != null)) {
                base.Tables.Add(new DataItems42DataTable(ds.Tables["DataItems42"]));
            }
            if ((ds.Tables["DataItems41"] != null)) {
                base.Tables.Add(new DataItems41DataTable(ds.Tables["DataItems41"]));
            }
            if ((ds.Tables["UnsMsgFilterGroup4"] != null)) {
                base.Tables.Add(new UnsMsgFilterGroup4DataTable(ds.Tables["UnsMsgFilterGroup4"]));
            }
            if ((ds.Tables["UnsMsgFilter4"] != null)) {
                base.Tables.Add(new UnsMsgFilter4DataTable(ds.Tables["UnsMsgFilter4"]));
            }
            if ((ds.Tables["Devices3"] != null)) {
                base.Tables.Add(new Devices3DataTable(ds.Tables["Devices3"]));
            }
            if ((ds.Tables["AccessPath3"] != null)) {
                base.Tables.Add(new AccessPath3DataTable(ds.Tables["AccessPath3"]));
            }
            if ((ds.Tables["Folders31"] != null)) {
                base.Tables.Add(new Folders31DataTable(ds.Tables["Folders31"]));
            }
            if ((ds.Tables["Folders32"] != null)) {
                base.Tables.Add(new Folders32DataTable(ds.Tables["Folders32"]));
            }
            if ((ds.Tables["Folders33"] != null)) {
                base.Tables.Add(new Folders33DataTable(ds.Tables["Folders33"]));
            }
            if ((ds.Tables["Folders34"] != null)) {
                base.Tables.Add(new Folders34DataTable(ds.Tables["Folders34"]));
            }
            if ((ds.Tables["DataItems35"] != null)) {
                base.Tables.Add(new DataItems35DataTable(ds.Tables["DataItems35"]));
            }
            if ((ds.Tables["DataItems34"] != null)) {
                base.Tables.Add(new DataItems34DataTable(ds.Tables["DataItems34"]));
            }
            if ((ds.Tables["DataItems33"] != null)) {
                base.Tables.Add(new DataItems33DataTable(ds.Tables["DataItems33"]));
            }
            if ((ds.Tables["DataItems32"] != null)) {
                base.Tables.Add(new DataItems32DataTable(ds.Tables["DataItems32"]));
            }
            if ((ds.Tables["DataItems31"] != null)) {
                base.Tables.Add(new DataItems31DataTable(ds.Tables["DataItems31"]));
            }
            if ((ds.Tables["UnsMsgFilterGroup3"] != null)) {
                base.Tables.Add(new UnsMsgFilterGroup3DataTable(ds.Tables["UnsMsgFilterGroup3"]));
            }
            if ((ds.Tables["UnsMsgFilter3"] != null)) {
                base.Tables.Add(new UnsMsgFilter3DataTable(ds.Tables["UnsMsgFilter3"]));
            }
            if ((ds.Tables["Devices2"] != null)) {
                base.Tables.Add(new Devices2DataTable(ds.Tables["Devices2"]));
            }
            if ((ds.Tables["AccessPath2"] != null)) {
                base.Tables.Add(new AccessPath2DataTable(ds.Tables["AccessPath2"]));
            }
            if ((ds.Tables["Folders21"] != null)) {
                base.Tables.Add(new Folders21DataTable(ds.Tables["Folders21"]));
            }
            if ((ds.Tables["Folders22"] != null)) {
                base.Tables.Add(new Folders22DataTable(ds.Tables["Folders22"]));
            }
            if ((ds.Tables["Folders23"] != null)) {
                base.Tables.Add(new Folders23DataTable(ds.Tables["Folders23"]));
            }
            if ((ds.Tables["Folders24"] != null)) {
                base.Tables.Add(new Folders24DataTable(ds.Tables["Folders24"]));
            }
            if ((ds.Tables["DataItems25"] != null)) {
                base.Tables.Add(new DataItems25DataTable(ds.Tables["DataItems25"]));
            }
            if ((ds.Tables["DataItems24"] != null)) {
                base.Tables.Add(new DataItems24DataTable(ds.Tables["DataItems24"]));
            }
            if ((ds.Tables["DataItems23"] != null)) {
                base.Tables.Add(new DataItems23DataTable(ds.Tables["DataItems23"]));
            }
            if ((ds.Tables["DataItems22"] != null)) {
                base.Tables.Add(new DataItems22DataTable(ds.Tables["DataItems22"]));
            }
            if ((ds.Tables["DataItems21"] != null)) {
                base.Tables.Add(new DataItems21DataTable(ds.Tables["DataItems21"]));
            }
            if ((ds.Tables["UnsMsgFilterGroup2"] != null)) {
                base.Tables.Add(new UnsMsgFilterGroup2DataTable(ds.Tables["UnsMsgFilterGroup2"]));
            }
            if ((ds.Tables["UnsMsgFilter2"] != null)) {
                base.Tables.Add(new UnsMsgFilter2DataTable(ds.Tables["UnsMsgFilter2"]));
            }
            // Group 1 is the last numbered group. Its checks follow the same pattern and order as
            // the groups before it.
            if ((ds.Tables["Devices1"] != null)) {
                base.Tables.Add(new Devices1DataTable(ds.Tables["Devices1"]));
            }
            if ((ds.Tables["AccessPath1"] != null)) {
                base.Tables.Add(new AccessPath1DataTable(ds.Tables["AccessPath1"]));
            }
            if ((ds.Tables["Folders11"] != null)) {
                base.Tables.Add(new Folders11DataTable(ds.Tables["Folders11"]));
            }
            if ((ds.Tables["Folders12"] != null)) {
                base.Tables.Add(new Folders12DataTable(ds.Tables["Folders12"]));
            }
            if ((ds.Tables["Folders13"] != null)) {
                base.Tables.Add(new Folders13DataTable(ds.Tables["Folders13"]));
            }
            if ((ds.Tables["Folders14"] != null)) {
                base.Tables.Add(new Folders14DataTable(ds.Tables["Folders14"]));
            }
            if ((ds.Tables["DataItems15"] != null)) {
                base.Tables.Add(new DataItems15DataTable(ds.Tables["DataItems15"]));
            }
            if ((ds.Tables["DataItems14"] != null)) {
                base.Tables.Add(new DataItems14DataTable(ds.Tables["DataItems14"]));
            }
            if ((ds.Tables["DataItems13"] != null)) {
                base.Tables.Add(new DataItems13DataTable(ds.Tables["DataItems13"]));
            }
            if ((ds.Tables["DataItems12"] != null)) {
                base.Tables.Add(new DataItems12DataTable(ds.Tables["DataItems12"]));
            }
            if ((ds.Tables["DataItems11"] != null)) {
                base.Tables.Add(new DataItems11DataTable(ds.Tables["DataItems11"]));
            }
            if ((ds.Tables["UnsMsgFilterGroup1"] != null)) {
                base.Tables.Add(new UnsMsgFilterGroup1DataTable(ds.Tables["UnsMsgFilterGroup1"]));
            }
            if ((ds.Tables["UnsMsgFilter1"] != null)) {
                base.Tables.Add(new UnsMsgFilter1DataTable(ds.Tables["UnsMsgFilter1"]));
            }
            // After the numbered groups come the remaining tables. The order is conversions, data
            // types, simulation signals, alarm definitions, driver classes, network tables, and
            // finally DataSetVersion.
            if ((ds.Tables["ConversionsRoot"] != null)) {
                base.Tables.Add(new ConversionsRootDataTable(ds.Tables["ConversionsRoot"]));
            }
            if ((ds.Tables["Conversions"] != null)) {
                base.Tables.Add(new ConversionsDataTable(ds.Tables["Conversions"]));
            }
            if ((ds.Tables["DataTypesRoot"] != null)) {
                base.Tables.Add(new DataTypesRootDataTable(ds.Tables["DataTypesRoot"]));
            }
            if ((ds.Tables["DataTypesFolders1"] != null)) {
                base.Tables.Add(new DataTypesFolders1DataTable(ds.Tables["DataTypesFolders1"]));
            }
            if ((ds.Tables["DataTypesFolders2"] != null)) {
                base.Tables.Add(new DataTypesFolders2DataTable(ds.Tables["DataTypesFolders2"]));
            }
            if ((ds.Tables["DataTypes"] != null)) {
                base.Tables.Add(new DataTypesDataTable(ds.Tables["DataTypes"]));
            }
            if ((ds.Tables["DataTypeElements"] != null)) {
                base.Tables.Add(new DataTypeElementsDataTable(ds.Tables["DataTypeElements"]));
            }
            if ((ds.Tables["SimulationSignalsRoot"] != null)) {
                base.Tables.Add(new SimulationSignalsRootDataTable(ds.Tables["SimulationSignalsRoot"]));
            }
            if ((ds.Tables["SimulationSignals"] != null)) {
                base.Tables.Add(new SimulationSignalsDataTable(ds.Tables["SimulationSignals"]));
            }
            if ((ds.Tables["AlarmDefinitionsRoot"] != null)) {
                base.Tables.Add(new AlarmDefinitionsRootDataTable(ds.Tables["AlarmDefinitionsRoot"]));
            }
            if ((ds.Tables["DigitalAlarmDefinitions"] != null)) {
                base.Tables.Add(new DigitalAlarmDefinitionsDataTable(ds.Tables["DigitalAlarmDefinitions"]));
            }
            if ((ds.Tables["LimitAlarmDefinitions"] != null)) {
                base.Tables.Add(new LimitAlarmDefinitionsDataTable(ds.Tables["LimitAlarmDefinitions"]));
            }
            if ((ds.Tables["DriverClassesRoot"] != null)) {
                base.Tables.Add(new DriverClassesRootDataTable(ds.Tables["DriverClassesRoot"]));
            }
            if ((ds.Tables["DriverClasses"] != null)) {
                base.Tables.Add(new DriverClassesDataTable(ds.Tables["DriverClasses"]));
            }
            if ((ds.Tables["NetworkConnections"] != null)) {
                base.Tables.Add(new NetworkConnectionsDataTable(ds.Tables["NetworkConnections"]));
            }
            if ((ds.Tables["NetworkNodes"] != null)) {
                base.Tables.Add(new NetworkNodesDataTable(ds.Tables["NetworkNodes"]));
            }
            // This is the last known name. Any other table in the XML is not typed here, but the
            // merge below still brings it in.
            if ((ds.Tables["DataSetVersion"] != null)) {
                base.Tables.Add(new DataSetVersionDataTable(ds.Tables["DataSetVersion"]));
            }
            // The set-level properties are copied before Merge. String comparisons made while
            // merging, such as matching rows by primary key, then follow the source's Locale and
            // CaseSensitive settings rather than this set's defaults.
            this.DataSetName = ds.DataSetName;
            this.Prefix = ds.Prefix;
            this.Namespace = ds.Namespace;
            this.Locale = ds.Locale;
            this.CaseSensitive = ds.CaseSensitive;
            // EnforceConstraints is taken from the source as well. If the source had it false,
            // this set also ends with constraints unenforced after loading.
            this.EnforceConstraints = ds.EnforceConstraints;
            // Merge matches tables by name. With preserveChanges false, incoming values replace
            // current ones on any row matched by primary key. MissingSchemaAction.Add adds every
            // table or column of the scratch set that this set lacks, so unlisted tables arrive as
            // plain DataTables.
            this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
            // InitVars is called only after the tables and the merged data are in place, so it
            // sees the final contents of the Tables collection.
            this.InitVars();
        }
        #endregion

        #region Helper methods
        /// <summary>
        /// The schema is produced by writing this set's XML schema into memory and parsing it back
        /// into an XmlSchema object. The result reflects every table, column and relation present
        /// when the method is called.
        /// </summary>
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            // An XmlTextWriter given a null encoding writes UTF-8 and leaves the encoding
            // attribute out of the XML declaration.
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            // The stream must be rewound after writing. Otherwise the reader would start at the
            // end of the stream, find no content, and XmlSchema.Read would fail.
            stream.Position = 0;
            // With a null validation handler, any schema error found while reading throws an
            // XmlSchemaException instead of being passed to a callback.
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        #endregion
    }
}

#pragma warning restore 1591
