/*
 * Saves data sets to Access databases through a Jet OLE DB connection string and loads them back.
 * The tests cover a typed round trip, the upgrade of an old MBX layout answered through the
 * Protocol dialog, and the browser binding the data access to a chosen .mdb file. The upgraded set
 * is built once and shared by every test that inspects it.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CybOpc;
using Xunit;

public class TelbeRixTests
{
	private static string Jet(string path)
	{
		// FriendlyConnectionString gives back only the path part of this string.
		return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path;
	}

	private static DataTable Table(DataSet ds, string name, params object[] columns)
	{
		DataTable t = ds.Tables.Add(name);
		// Columns come in name and type pairs. String columns get length 50 and other types get
		// -1, which means no limit. ID becomes the primary key, so every table built here needs an
		// ID column.
		for (int i = 0; i < columns.Length; i += 2)
			t.Columns.Add((string)columns[i], (Type)columns[i + 1]).MaxLength = (Type)columns[i + 1] == typeof(string) ? 50 : -1;
		t.PrimaryKey = new[] { t.Columns["ID"] };
		return t;
	}

	[Fact]
	public void SavesADataSetAndLoadsItBack()
	{
		DataSet ds = new DataSet();
		Table(ds, "AddressSpaceRoot", "ID", typeof(int), "ParentID", typeof(int), "Name", typeof(string)).Rows.Add(1, 0, "Root");
		Table(ds, "DataSetVersion", "ID", typeof(int), "ParentID", typeof(int), "Version", typeof(string)).Rows.Add(1, 0, "1.0.0.0");
		DataTable devices = Table(ds, "Devices1", "ID", typeof(int), "ParentID", typeof(int), "Name", typeof(string), "Simulate", typeof(bool), "Rate", typeof(double), "ConfigData", typeof(string));
		devices.Constraints.Add(new UniqueConstraint("Name", devices.Columns["Name"]));
		ds.Relations.Add(ds.Tables["AddressSpaceRoot"].Columns["ID"], devices.Columns["ParentID"]);
		devices.Rows.Add(2, 1, "PLC1", true, 2.5, "DeviceNumber=1;");
		devices.Rows.Add(3, 1, "PLC2", false, 0.0, "123");
		// Copied before saving, so the comparison is against the values as built, whatever Save
		// does to ds.
		DataSet expected = ds.Copy();
		string path = Path.GetTempFileName();

		((ICybOpcDSAccess)new TelbeRix.AccessDataAccess()).Save(Jet(path), ds, null, 0);
		ICybOpcDSAccess access = new TelbeRix.AccessDataAccess();
		DataSet loaded = access.Load(Jet(path), null);

		Assert.Equal(path, access.FriendlyConnectionString);
		// Names are sorted so the order in which Load adds tables does not matter.
		Assert.Equal(new[] { "AddressSpaceRoot", "DataSetVersion", "Devices1" }, loaded.Tables.Cast<DataTable>().Select(t => t.TableName).OrderBy(n => n));
		foreach (DataTable t in expected.Tables)
		{
			Assert.Equal(t.Columns.Cast<DataColumn>().Select(c => c.ColumnName + " " + c.DataType), loaded.Tables[t.TableName].Columns.Cast<DataColumn>().Select(c => c.ColumnName + " " + c.DataType));
			// Rows are compared in order, value by value, including the bool and double columns.
			Assert.Equal(t.Rows.Cast<DataRow>().Select(r => r.ItemArray), loaded.Tables[t.TableName].Rows.Cast<DataRow>().Select(r => r.ItemArray));
		}
	}

	private static void Old(DataSet ds, string name, string columns, params string[] rows)
	{
		// Builds a table as an old database held it. Every column is a string of up to 50
		// characters, and an empty field becomes DBNull; for example "4,2,Pump,0," leaves
		// StartingAddress null.
		DataTable t = ds.Tables.Add(name);
		foreach (string c in columns.Split(','))
			t.Columns.Add(c).MaxLength = 50;
		foreach (string r in rows)
			t.Rows.Add(r.Split(',').Select(v => v.Length == 0 ? (object)DBNull.Value : v).ToArray());
	}

	/// <summary>Saves a database of the old MBX format (no DataSetVersion) and loads it once, answering the Protocol question.</summary>
	private static readonly Lazy<DataSet> Mbx = new Lazy<DataSet>(UpgradeMbx);

	private static DataSet UpgradeMbx()
	{
		DataSet ds = new DataSet();
		Old(ds, "AddressSpaceRoot", "ID,ParentID,Name", "1,0,Root");
		Old(ds, "NetworkConnections", "ID,ParentID,Name", "10,1,Net");
		Old(ds, "NetworkNodes", "ID,ParentID,Name,NodeAddress", "11,10,Node1,1", "12,10,Node2,2");
		Old(ds, "Devices1", "ID,ParentID,Name,PriorityUnsolicited", "2,1,PLC,Yes");
		// Level has register type 4 and address 100, which is read back as 400100. Pump has type 0
		// and no address, which is read back as 000000.
		Old(ds, "DataItems11", "ID,ParentID,Name,RegisterType,StartingAddress", "3,2,Level,4,100", "4,2,Pump,0,");
		// The filter row points at node 12, the second node, with routing filter 7, which the
		// theory case finds on Node2.
		Old(ds, "UnsolicitedMessageFilter1", "ID,ParentID,Priority,Enable,NetworkNode,RoutingFilter", "5,2,1,Yes,12,7");
		string path = Path.GetTempFileName();
		((ICybOpcDSAccess)new TelbeRix.AccessDataAccess()).Save(Jet(path), ds, null, 0);

		// The third entry in the list is chosen, and it shows up as NetworkProtocol=2 on the
		// connection.
		Dialogs.Answer<TelbeRix.Protocol>(f =>
		{
			Dialogs.Controls(f).OfType<ComboBox>().First().SelectedIndex = 2;
			Dialogs.Controls(f).OfType<Button>().First().PerformClick();
		});
		return ((ICybOpcDSAccess)new TelbeRix.AccessDataAccess()).Load(Jet(path), null);
	}

	[Fact]
	public void UpgradesAnOldMbxDatabase()
	{
		DataSet ds = Mbx.Value;
		Assert.Equal("1.0.0.0", ds.Tables["DataSetVersion"].Rows[0]["Version"]);
		Assert.Equal("PLC", ds.Tables["Devices1"].Rows[0]["Name"]);
		Assert.Equal("DisableWrites=0;EnableDirectAccess=1;DisableDirectAccessWrites=1;NetworkProtocol=2;", ds.Tables["NetworkConnections"].Rows[0]["ConfigData"]);
		Assert.Contains("DataAddress=\"400100\";", ds.Tables["DataItems11"].Rows[0]["ConfigData"].ToString());

		// In the editor's configuration the filter group, PriorityUnsolicited Yes, keeps its filter.
		ImportExport.Program.Register(AppDomain.CurrentDomain.BaseDirectory);
		// Open gets a copy so the shared upgraded set stays unchanged for the theory cases.
		DataSet opened = new ImportExport.Program().Open(ds.Copy());
		Assert.Equal(true, opened.Tables["UnsMsgFilterGroup1"].Rows[0]["PriorityUnsolicited"]);
		Assert.Single(opened.Tables["UnsMsgFilter1"].Rows);
	}

	// Slips of the upgrade: a data item without StartingAddress took the previous row's address;
	// a network node after the first got no unsolicited filters; the group's PriorityUnsolicited
	// was always No.
	[Theory]
	[InlineData("DataItems11", "Name = 'Pump'", "ConfigData", "DataAddress=\"000000\";")]
	[InlineData("NetworkNodes", "Name = 'Node2'", "ConfigData", "UnsRoutingFilter=\"7\";")]
	[InlineData("UnsMsgFilterGroup1", "ID = '2'", "PriorityUnsolicited", "true")]
	public void UpgradeCarriesEachRowsOwnValues(string table, string row, string column, string expected)
	{
		// Each case picks one row with a Select filter and checks that its own value, not a
		// neighbour's, reached the column.
		Assert.Contains(expected, Mbx.Value.Tables[table].Select(row)[0][column].ToString());
	}

	private static OpcDataAccess Browse(bool saving, string path)
	{
		// Queues the type and file answers that the browser's dialogs use; the saving flag picks
		// the save side.
		Dialogs.ChooseType("Access Database", saving);
		Dialogs.ChooseFile(path);
		return ((BribeLio.IBribeLio)new BribeLio.DSBrowser()).Browse(saving, null, "");
	}

	[Fact]
	public void TheStartExportsAndImportsTheAccessTypeThroughItsBrowser()
	{
		ImportExport.Program.Register(AppDomain.CurrentDomain.BaseDirectory);
		// A fresh file name, so the save creates a new database instead of meeting an old one.
		string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mdb");
		DataSet ds = new DataSet();
		Old(ds, "DataSetVersion", "ID,ParentID,Version", "1,0,1.0.0.0");

		OpcDataAccess dest = Browse(true, path);
		Assert.Equal(Jet(path), dest.ConnectionString);
		// Saved through the access the browser returned, then browsed again on the load side.
		dest.DSAccess.Save(dest.ConnectionString, ds, null, 0);
		OpcDataAccess source = Browse(false, path);
		Assert.Equal(Jet(path), source.ConnectionString);
		Assert.Equal(path, source.FriendlyConnectionString);
		Assert.Equal("1.0.0.0", source.DSAccess.Load(source.ConnectionString, null).Tables["DataSetVersion"].Rows[0]["Version"]);
	}
}
