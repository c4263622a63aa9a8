#pragma warning disable 1591

namespace ZenmeRa {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class OpcDataSet : global::System.Data.DataSet {
        private AddressSpaceRootDataTable tableAddressSpaceRoot;

        private DeviceFolders1DataTable tableDeviceFolders1;

        private DeviceFolders2DataTable tableDeviceFolders2;

        private DeviceFolders3DataTable tableDeviceFolders3;

        private DeviceFolders4DataTable tableDeviceFolders4;

        private Devices5DataTable tableDevices5;

        private AccessPath5DataTable tableAccessPath5;

        private Folders51DataTable tableFolders51;

        private Folders52DataTable tableFolders52;

        private Folders53DataTable tableFolders53;

        private Folders54DataTable tableFolders54;

        private DataItems55DataTable tableDataItems55;

        private DataItems54DataTable tableDataItems54;

        private DataItems53DataTable tableDataItems53;

        private DataItems52DataTable tableDataItems52;

        private DataItems51DataTable tableDataItems51;

        private UnsMsgFilterGroup5DataTable tableUnsMsgFilterGroup5;

        private UnsMsgFilter5DataTable tableUnsMsgFilter5;

        private Devices4DataTable tableDevices4;

        private AccessPath4DataTable tableAccessPath4;

        private Folders41DataTable tableFolders41;

        private Folders42DataTable tableFolders42;

        private Folders43DataTable tableFolders43;

        private Folders44DataTable tableFolders44;

        private DataItems45DataTable tableDataItems45;

        private DataItems44DataTable tableDataItems44;

        private DataItems43DataTable tableDataItems43;

        private DataItems42DataTable tableDataItems42;

        private DataItems41DataTable tableDataItems41;

        private UnsMsgFilterGroup4DataTable tableUnsMsgFilterGroup4;

        private UnsMsgFilter4DataTable tableUnsMsgFilter4;

        private Devices3DataTable tableDevices3;

        private AccessPath3DataTable tableAccessPath3;

        private Folders31DataTable tableFolders31;

        private Folders32DataTable tableFolders32;

        private Folders33DataTable tableFolders33;

        private Folders34DataTable tableFolders34;

        private DataItems35DataTable tableDataItems35;

        private DataItems34DataTable tableDataItems34;

        private DataItems33DataTable tableDataItems33;

        private DataItems32DataTable tableDataItems32;

        private DataItems31DataTable tableDataItems31;

        private UnsMsgFilterGroup3DataTable tableUnsMsgFilterGroup3;

        private UnsMsgFilter3DataTable tableUnsMsgFilter3;

        private Devices2DataTable tableDevices2;

        private AccessPath2DataTable tableAccessPath2;

        private Folders21DataTable tableFolders21;

        private Folders22DataTable tableFolders22;

        private Folders23DataTable tableFolders23;

        private Folders24DataTable tableFolders24;

        private DataItems25DataTable tableDataItems25;

        private DataItems24DataTable tableDataItems24;

        private DataItems23DataTable tableDataItems23;

        private DataItems22DataTable tableDataItems22;

        private DataItems21DataTable tableDataItems21;

        private UnsMsgFilterGroup2DataTable tableUnsMsgFilterGroup2;

        private UnsMsgFilter2DataTable tableUnsMsgFilter2;

        private Devices1DataTable tableDevices1;

        private AccessPath1DataTable tableAccessPath1;

        private Folders11DataTable tableFolders11;

        private Folders12DataTable tableFolders12;

        private Folders13DataTable tableFolders13;

        private Folders14DataTable tableFolders14;

        private DataItems15DataTable tableDataItems15;

        private DataItems14DataTable tableDataItems14;

        private DataItems13DataTable tableDataItems13;

        private DataItems12DataTable tableDataItems12;

        private DataItems11DataTable tableDataItems11;

        private UnsMsgFilterGroup1DataTable tableUnsMsgFilterGroup1;

        private UnsMsgFilter1DataTable tableUnsMsgFilter1;

        private ConversionsRootDataTable tableConversionsRoot;

        private ConversionsDataTable tableConversions;

        private DataTypesRootDataTable tableDataTypesRoot;

        private DataTypesFolders1DataTable tableDataTypesFolders1;

        private DataTypesFolders2DataTable tableDataTypesFolders2;

        private DataTypesDataTable tableDataTypes;

        private DataTypeElementsDataTable tableDataTypeElements;

        private SimulationSignalsRootDataTable tableSimulationSignalsRoot;

        private SimulationSignalsDataTable tableSimulationSignals;

        private AlarmDefinitionsRootDataTable tableAlarmDefinitionsRoot;

        private DigitalAlarmDefinitionsDataTable tableDigitalAlarmDefinitions;

        private LimitAlarmDefinitionsDataTable tableLimitAlarmDefinitions;

        private DriverClassesRootDataTable tableDriverClassesRoot;

        private DriverClassesDataTable tableDriverClasses;

        private NetworkConnectionsDataTable tableNetworkConnections;

        private NetworkNodesDataTable tableNetworkNodes;

        private DataSetVersionDataTable tableDataSetVersion;

        private global::System.Data.DataRelation relationRelation80;

        private global::System.Data.DataRelation relationRelation78;

        private global::System.Data.DataRelation relationRelation79;

        private global::System.Data.DataRelation relationRelation76;

        private global::System.Data.DataRelation relationRelation77;

        private global::System.Data.DataRelation relationRelation74;

        private global::System.Data.DataRelation relationRelation75;

        private global::System.Data.DataRelation relationRelation45;

        private global::System.Data.DataRelation relationRelation41;

        private global::System.Data.DataRelation relationRelation42;

        private global::System.Data.DataRelation relationRelation43;

        private global::System.Data.DataRelation relationRelation44;

        private global::System.Data.DataRelation relationRelation20;

        private global::System.Data.DataRelation relationRelation73;

        private global::System.Data.DataRelation relationRelation71;

        private global::System.Data.DataRelation relationRelation72;

        private global::System.Data.DataRelation relationRelation69;

        private global::System.Data.DataRelation relationRelation70;

        private global::System.Data.DataRelation relationRelation67;

        private global::System.Data.DataRelation relationRelation68;

        private global::System.Data.DataRelation relationRelation40;

        private global::System.Data.DataRelation relationRelation36;

        private global::System.Data.DataRelation relationRelation37;

        private global::System.Data.DataRelation relationRelation38;

        private global::System.Data.DataRelation relationRelation39;

        private global::System.Data.DataRelation relationRelation18;

        private global::System.Data.DataRelation relationRelation19;

        private global::System.Data.DataRelation relationRelation66;

        private global::System.Data.DataRelation relationRelation64;

        private global::System.Data.DataRelation relationRelation65;

        private global::System.Data.DataRelation relationRelation62;

        private global::System.Data.DataRelation relationRelation63;

        private global::System.Data.DataRelation relationRelation60;

        private global::System.Data.DataRelation relationRelation61;

        private global::System.Data.DataRelation relationRelation35;

        private global::System.Data.DataRelation relationRelation31;

        private global::System.Data.DataRelation relationRelation32;

        private global::System.Data.DataRelation relationRelation33;

        private global::System.Data.DataRelation relationRelation34;

        private global::System.Data.DataRelation relationRelation16;

        private global::System.Data.DataRelation relationRelation17;

        private global::System.Data.DataRelation relationRelation59;

        private global::System.Data.DataRelation relationRelation57;

        private global::System.Data.DataRelation relationRelation58;

        private global::System.Data.DataRelation relationRelation55;

        private global::System.Data.DataRelation relationRelation56;

        private global::System.Data.DataRelation relationRelation53;

        private global::System.Data.DataRelation relationRelation54;

        private global::System.Data.DataRelation relationRelation30;

        private global::System.Data.DataRelation relationRelation26;

        private global::System.Data.DataRelation relationRelation27;

        private global::System.Data.DataRelation relationRelation28;

        private global::System.Data.DataRelation relationRelation29;

        private global::System.Data.DataRelation relationRelation14;

        private global::System.Data.DataRelation relationRelation15;

        private global::System.Data.DataRelation relationRelation52;

        private global::System.Data.DataRelation relationRelation50;

        private global::System.Data.DataRelation relationRelation51;

        private global::System.Data.DataRelation relationRelation48;

        private global::System.Data.DataRelation relationRelation49;

        private global::System.Data.DataRelation relationRelation46;

        private global::System.Data.DataRelation relationRelation47;

        private global::System.Data.DataRelation relationRelation25;

        private global::System.Data.DataRelation relationRelation21;

        private global::System.Data.DataRelation relationRelation22;

        private global::System.Data.DataRelation relationRelation23;

        private global::System.Data.DataRelation relationRelation24;

        private global::System.Data.DataRelation relationRelation1;

        private global::System.Data.DataRelation relationRelation2;

        private global::System.Data.DataRelation relationRelation4;

        private global::System.Data.DataRelation relationRelation13;

        private global::System.Data.DataRelation relationRelation12;

        private global::System.Data.DataRelation relationRelation11;

        private global::System.Data.DataRelation relationRelation5;

        private global::System.Data.DataRelation relationRelation6;

        private global::System.Data.DataRelation relationRelation7;

        private global::System.Data.DataRelation relationRelation8;

        private global::System.Data.DataRelation relationRelation10;

        private global::System.Data.DataRelation relationRelation9;

        private global::System.Data.DataRelation relationRelation3;

        public OpcDataSet() {
            this.InitClass();
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            this.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }
        
        protected OpcDataSet(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
            string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
            if ((strSchema != null)) {
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
                if ((ds.Tables["AddressSpaceRoot"] != null)) {
                    this.Tables.Add(new AddressSpaceRootDataTable(ds.Tables["AddressSpaceRoot"]));
                }
                if ((ds.Tables["DeviceFolders1"] != null)) {
                    this.Tables.Add(new DeviceFolders1DataTable(ds.Tables["DeviceFolders1"]));
                }
                if ((ds.Tables["DeviceFolders2"] != null)) {
                    this.Tables.Add(new DeviceFolders2DataTable(ds.Tables["DeviceFolders2"]));
                }
                if ((ds.Tables["DeviceFolders3"] != null)) {
                    this.Tables.Add(new DeviceFolders3DataTable(ds.Tables["DeviceFolders3"]));
                }
                if ((ds.Tables["DeviceFolders4"] != null)) {
                    this.Tables.Add(new DeviceFolders4DataTable(ds.Tables["DeviceFolders4"]));
                }
                if ((ds.Tables["Devices5"] != null)) {
                    this.Tables.Add(new Devices5DataTable(ds.Tables["Devices5"]));
                }
                if ((ds.Tables["AccessPath5"] != null)) {
                    this.Tables.Add(new AccessPath5DataTable(ds.Tables["AccessPath5"]));
                }
                if ((ds.Tables["Folders51"] != null)) {
                    this.Tables.Add(new Folders51DataTable(ds.Tables["Folders51"]));
                }
                if ((ds.Tables["Folders52"] != null)) {
                    this.Tables.Add(new Folders52DataTable(ds.Tables["Folders52"]));
                }
                if ((ds.Tables["Folders53"] != null)) {
                    this.Tables.Add(new Folders53DataTable(ds.Tables["Folders53"]));
                }
                if ((ds.Tables["Folders54"] != null)) {
                    this.Tables.Add(new Folders54DataTable(ds.Tables["Folders54"]));
                }
                if ((ds.Tables["DataItems55"] != null)) {
                    this.Tables.Add(new DataItems55DataTable(ds.Tables["DataItems55"]));
                }
                if ((ds.Tables["DataItems54"] != null)) {
                    this.Tables.Add(new DataItems54DataTable(ds.Tables["DataItems54"]));
                }
                if ((ds.Tables["DataItems53"] != null)) {
                    this.Tables.Add(new DataItems53DataTable(ds.Tables["DataItems53"]));
                }
                if ((ds.Tables["DataItems52"] != null)) {
                    this.Tables.Add(new DataItems52DataTable(ds.Tables["DataItems52"]));
                }
                if ((ds.Tables["DataItems51"] != null)) {
                    this.Tables.Add(new DataItems51DataTable(ds.Tables["DataItems51"]));
                }
                if ((ds.Tables["UnsMsgFilterGroup5"] != null)) {
                    this.Tables.Add(new UnsMsgFilterGroup5DataTable(ds.Tables["UnsMsgFilterGroup5"]));
                }
                if ((ds.Tables["UnsMsgFilter5"] != null)) {
                    this.Tables.Add(new UnsMsgFilter5DataTable(ds.Tables["UnsMsgFilter5"]));
                }
                if ((ds.Tables["Devices4"] != null)) {
                    this.Tables.Add(new Devices4DataTable(ds.Tables["Devices4"]));
                }
                if ((ds.Tables["AccessPath4"] != null)) {
                    this.Tables.Add(new AccessPath4DataTable(ds.Tables["AccessPath4"]));
                }
                if ((ds.Tables["Folders41"] != null)) {
                    this.Tables.Add(new Folders41DataTable(ds.Tables["Folders41"]));
                }
                if ((ds.Tables["Folders42"] != null)) {
                    this.Tables.Add(new Folders42DataTable(ds.Tables["Folders42"]));
                }
                if ((ds.Tables["Folders43"] != null)) {
                    this.Tables.Add(new Folders43DataTable(ds.Tables["Folders43"]));
                }
                if ((ds.Tables["Folders44"] != null)) {
                    this.Tables.Add(new Folders44DataTable(ds.Tables["Folders44"]));
                }
                if ((ds.Tables["DataItems45"] != null)) {
                    this.Tables.Add(new DataItems45DataTable(ds.Tables["DataItems45"]));
                }
                if ((ds.Tables["DataItems44"] != null)) {
                    this.Tables.Add(new DataItems44DataTable(ds.Tables["DataItems44"]));
                }
                if ((ds.Tables["DataItems43"] != null)) {
                    this.Tables.Add(new DataItems43DataTable(ds.Tables["DataItems43"]));
                }
                if ((ds.Tables["DataItems42"] != null)) {
                    this.Tables.Add(new DataItems42DataTable(ds.Tables["DataItems42"]));
                }
                if ((ds.Tables["DataItems41"] != null)) {
                    this.Tables.Add(new DataItems41DataTable(ds.Tables["DataItems41"]));
                }
                if ((ds.Tables["UnsMsgFilterGroup4"] != null)) {
                    this.Tables.Add(new UnsMsgFilterGroup4DataTable(ds.Tables["UnsMsgFilterGroup4"]));
                }
                if ((ds.Tables["UnsMsgFilter4"] != null)) {
                    this.Tables.Add(new UnsMsgFilter4DataTable(ds.Tables["UnsMsgFilter4"]));
                }
                if ((ds.Tables["Devices3"] != null)) {
                    this.Tables.Add(new Devices3DataTable(ds.Tables["Devices3"]));
                }
                if ((ds.Tables["AccessPath3"] != null)) {
                    this.Tables.Add(new AccessPath3DataTable(ds.Tables["AccessPath3"]));
                }
                if ((ds.Tables["Folders31"] != null)) {
                    this.Tables.Add(new Folders31DataTable(ds.Tables["Folders31"]));
                }
                if ((ds.Tables["Folders32"] != null)) {
                    this.Tables.Add(new Folders32DataTable(ds.Tables["Folders32"]));
                }
                if ((ds.Tables["Folders33"] != null)) {
                    this.Tables.Add(new Folders33DataTable(ds.Tables["Folders33"]));
                }
                if ((ds.Tables["Folders34"] != null)) {
                    this.Tables.Add(new Folders34DataTable(ds.Tables["Folders34"]));
                }
                if ((ds.Tables["DataItems35"] != null)) {
                    this.Tables.Add(new DataItems35DataTable(ds.Tables["DataItems35"]));
                }
                if ((ds.Tables["DataItems34"] != null)) {
                    this.Tables.Add(new DataItems34DataTable(ds.Tables["DataItems34"]));
                }
                if ((ds.Tables["DataItems33"] != null)) {
                    this.Tables.Add(new DataItems33DataTable(ds.Tables["DataItems33"]));
                }
                if ((ds.Tables["DataItems32"] != null)) {
                    this.Tables.Add(new DataItems32DataTable(ds.Tables["DataItems32"]));
                }
                if ((ds.Tables["DataItems31"] != null)) {
                    this.Tables.Add(new DataItems31DataTable(ds.Tables["DataItems31"]));
                }
                if ((ds.Tables["UnsMsgFilterGroup3"] != null)) {
                    this.Tables.Add(new UnsMsgFilterGroup3DataTable(ds.Tables["UnsMsgFilterGroup3"]));
                }
                if ((ds.Tables["UnsMsgFilter3"] != null)) {
                    this.Tables.Add(new UnsMsgFilter3DataTable(ds.Tables["UnsMsgFilter3"]));
                }
                if ((ds.Tables["Devices2"] != null)) {
                    this.Tables.Add(new Devices2DataTable(ds.Tables["Devices2"]));
                }
                if ((ds.Tables["AccessPath2"] != null)) {
                    this.Tables.Add(new AccessPath2DataTable(ds.Tables["AccessPath2"]));
                }
                if ((ds.Tables["Folders21"] != null)) {
                    this.Tables.Add(new Folders21DataTable(ds.Tables["Folders21"]));
                }
                if ((ds.Tables["Folders22"] != null)) {
                    this.Tables.Add(new Folders22DataTable(ds.Tables["Folders22"]));
                }
                if ((ds.Tables["Folders23"] != null)) {
                    this.Tables.Add(new Folders23DataTable(ds.Tables["Folders23"]));
                }
                if ((ds.Tables["Folders24"] != null)) {
                    this.Tables.Add(new Folders24DataTable(ds.Tables["Folders24"]));
                }
                if ((ds.Tables["DataItems25"] != null)) {
                    this.Tables.Add(new DataItems25DataTable(ds.Tables["DataItems25"]));
                }
                if ((ds.Tables["DataItems24"] != null)) {
                    this.Tables.Add(new DataItems24DataTable(ds.Tables["DataItems24"]));
                }
                if ((ds.Tables["DataItems23"] != null)) {
                    this.Tables.Add(new DataItems23DataTable(ds.Tables["DataItems23"]));
                }
                if ((ds.Tables["DataItems22"] != null)) {
                    this.Tables.Add(new DataItems22DataTable(ds.Tables["DataItems22"]));
                }
                if ((ds.Tables["DataItems21"] != null)) {
                    this.Tables.Add(new DataItems21DataTable(ds.Tables["DataItems21"]));
                }
                if ((ds.Tables["UnsMsgFilterGroup2"] != null)) {
                    this.Tables.Add(new UnsMsgFilterGroup2DataTable(ds.Tables["UnsMsgFilterGroup2"]));
                }
                if ((ds.Tables["UnsMsgFilter2"] != null)) {
                    this.Tables.Add(new UnsMsgFilter2DataTable(ds.Tables["UnsMsgFilter2"]));
                }
                if ((ds.Tables["Devices1"] != null)) {
                    this.Tables.Add(new Devices1DataTable(ds.Tables["Devices1"]));
                }
                if ((ds.Tables["AccessPath1"] != null)) {
                    this.Tables.Add(new AccessPath1DataTable(ds.Tables["AccessPath1"]));
                }
                if ((ds.Tables["Folders11"] != null)) {
                    this.Tables.Add(new Folders11DataTable(ds.Tables["Folders11"]));
                }
                if ((ds.Tables["Folders12"] != null)) {
                    this.Tables.Add(new Folders12DataTable(ds.Tables["Folders12"]));
                }
                if ((ds.Tables["Folders13"] != null)) {
                    this.Tables.Add(new Folders13DataTable(ds.Tables["Folders13"]));
                }
                if ((ds.Tables["Folders14"] != null)) {
                    this.Tables.Add(new Folders14DataTable(ds.Tables["Folders14"]));
                }
                if ((ds.Tables["DataItems15"] != null)) {
                    this.Tables.Add(new DataItems15DataTable(ds.Tables["DataItems15"]));
                }
                if ((ds.Tables["DataItems14"] != null)) {
                    this.Tables.Add(new DataItems14DataTable(ds.Tables["DataItems14"]));
                }
                if ((ds.Tables["DataItems13"] != null)) {
                    this.Tables.Add(new DataItems13DataTable(ds.Tables["DataItems13"]));
                }
                if ((ds.Tables["DataItems12"] != null)) {
                    this.Tables.Add(new DataItems12DataTable(ds.Tables["DataItems12"]));
                }
                if ((ds.Tables["DataItems11"] != null)) {
                    this.Tables.Add(new DataItems11DataTable(ds.Tables["DataItems11"]));
                }
                if ((ds.Tables["UnsMsgFilterGroup1"] != null)) {
                    this.Tables.Add(new UnsMsgFilterGroup1DataTable(ds.Tables["UnsMsgFilterGroup1"]));
                }
                if ((ds.Tables["UnsMsgFilter1"] != null)) {
                    this.Tables.Add(new UnsMsgFilter1DataTable(ds.Tables["UnsMsgFilter1"]));
                }
                if ((ds.Tables["ConversionsRoot"] != null)) {
                    this.Tables.Add(new ConversionsRootDataTable(ds.Tables["ConversionsRoot"]));
                }
                if ((ds.Tables["Conversions"] != null)) {
                    this.Tables.Add(new ConversionsDataTable(ds.Tables["Conversions"]));
                }
                if ((ds.Tables["DataTypesRoot"] != null)) {
                    this.Tables.Add(new DataTypesRootDataTable(ds.Tables["DataTypesRoot"]));
                }
                if ((ds.Tables["DataTypesFolders1"] != null)) {
                    this.Tables.Add(new DataTypesFolders1DataTable(ds.Tables["DataTypesFolders1"]));
                }
                if ((ds.Tables["DataTypesFolders2"] != null)) {
                    this.Tables.Add(new DataTypesFolders2DataTable(ds.Tables["DataTypesFolders2"]));
                }
                if ((ds.Tables["DataTypes"] != null)) {
                    this.Tables.Add(new DataTypesDataTable(ds.Tables["DataTypes"]));
                }
                if ((ds.Tables["DataTypeElements"] != null)) {
                    this.Tables.Add(new DataTypeElementsDataTable(ds.Tables["DataTypeElements"]));
                }
                if ((ds.Tables["SimulationSignalsRoot"] != null)) {
                    this.Tables.Add(new SimulationSignalsRootDataTable(ds.Tables["SimulationSignalsRoot"]));
                }
                if ((ds.Tables["SimulationSignals"] != null)) {
                    this.Tables.Add(new SimulationSignalsDataTable(ds.Tables["SimulationSignals"]));
                }
                if ((ds.Tables["AlarmDefinitionsRoot"] != null)) {
                    this.Tables.Add(new AlarmDefinitionsRootDataTable(ds.Tables["AlarmDefinitionsRoot"]));
                }
                if ((ds.Tables["DigitalAlarmDefinitions"] != null)) {
                    this.Tables.Add(new DigitalAlarmDefinitionsDataTable(ds.Tables["DigitalAlarmDefinitions"]));
                }
                if ((ds.Tables["LimitAlarmDefinitions"] != null)) {
                    this.Tables.Add(new LimitAlarmDefinitionsDataTable(ds.Tables["LimitAlarmDefinitions"]));
                }
                if ((ds.Tables["DriverClassesRoot"] != null)) {
                    this.Tables.Add(new DriverClassesRootDataTable(ds.Tables["DriverClassesRoot"]));
                }
                if ((ds.Tables["DriverClasses"] != null)) {
                    this.Tables.Add(new DriverClassesDataTable(ds.Tables["DriverClasses"]));
                }
                if ((ds.Tables["NetworkConnections"] != null)) {
                    this.Tables.Add(new NetworkConnectionsDataTable(ds.Tables["NetworkConnections"]));
                }
                if ((ds.Tables["NetworkNodes"] != null)) {
                    this.Tables.Add(new NetworkNodesDataTable(ds.Tables["NetworkNodes"]));
                }
                if ((ds.Tables["DataSetVersion"] != null)) {
                    this.Tables.Add(new DataSetVersionDataTable(ds.Tables["DataSetVersion"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.InitClass();
            }
            this.GetSerializationData(info, context);
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            this.Tables.CollectionChanged += schemaChangedHandler1;
            this.Relations.CollectionChanged += schemaChangedHandler1;
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public AddressSpaceRootDataTable AddressSpaceRoot {
            get {
                return this.tableAddressSpaceRoot;
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public DeviceFolders1DataTable DeviceFolders1 {
            get {
                return this.tableDeviceFolders1;
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public DeviceFolders2DataTable DeviceFolders2 {
            get {
                return this.tableDeviceFolders2;
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public DeviceFolders3DataTable DeviceFolders3 {
            get {
                return this.tableDeviceFolders3;
            }
        }
    }
}

#pragma warning restore 1591
