/*
 * Exercises TorveNia.CsvDataAccess by writing CSV text to temporary files, loading it into a
 * DataSet and comparing rows rendered as column=value strings. Two formats are read: the #Section
 * form, where each #Name line starts a table followed by a header row, and a quoted legacy form
 * opening with a '$ version line, which is converted into the current tables. A round trip saves
 * and then loads afresh, so loaded data is compared with loaded data. Other tests watch the
 * TelbeRix Progress forms a load shows, and cover cancelling and a malformed row.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CybOpc;
using Xunit;

public class CsvTests
{
	/// <summary>
	/// The config DLL identifier is used only as a value that must come through unchanged in both
	/// formats.
	/// </summary>
	private const string Dhx = "{138A2433-0D07-4FE1-9224-49B8941D7BC9}";

	private static string Write(string text)
	{
		// GetTempFileName creates an empty file with a unique name, which is then overwritten with
		// the text.
		string path = Path.GetTempFileName();
		File.WriteAllText(path, text);
		return path;
	}

	private static DataSet Load(string path)
	{
		return ((ICybOpcDSAccess)new TorveNia.CsvDataAccess()).Load(path, null);
	}

	private static DataSet SaveAndLoad(DataSet ds, int maxConfigDataColumns)
	{
		// The save goes to a new temp file and is read back by a separate CsvDataAccess instance,
		// so nothing carries over in memory.
		string path = Path.GetTempFileName();
		((ICybOpcDSAccess)new TorveNia.CsvDataAccess()).Save(path, ds, null, maxConfigDataColumns);
		return Load(path);
	}

	private static int OpenProgress()
	{
		// OpenForms can change while another thread enumerates it, which throws
		// InvalidOperationException; the count is retried until one pass completes. Only visible
		// forms are counted.
		for (;;)
			try { return Application.OpenForms.OfType<TelbeRix.Progress>().Count(f => f.Visible); }
			catch (InvalidOperationException) { }
	}

	private static string[] Cells(DataTable table)
	{
		// Each row becomes its columns joined in table order, e.g. ID=1|ParentID=0|Name=Address
		// Space|Sequence=0, so column order matters as much as the values.
		return table.Rows.Cast<DataRow>().Select(r => string.Join("|", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName + "=" + r[c]))).ToArray();
	}

	[Fact]
	public void SectionCsvLoadsIntoTheTablesSavesAndLoadsBackEqual()
	{
		// DataAddress, not in the schema, stands before the known columns.
		DataSet ds = Load(Write(
			"#AddressSpaceRoot\nID,ParentID,Name,Sequence\n1,0,Address Space,0\n" +
			"#DriverClasses\nID,ParentID,Name,Sequence,ConfigDll,DisableWrites\n1,1,DHX,0," + Dhx + ",0\n" +
			"#Devices1\nID,ParentID,Name,Sequence,DriverClass,DeviceType,DisableWrites\n1,1,PLC1,0,1,\"\"\"PLC-5 Family\"\"\",1\n" +
			"#DataItems11\nDataAddress,ID,ParentID,Name,Sequence\n400001,1,1,Tag1,0\n"));

		// Tables come back in name order, not file order: DataItems11 sorts before Devices1.
		Assert.Equal(new[] { "AddressSpaceRoot", "DataItems11", "Devices1", "DriverClasses" }, ds.Tables.Cast<DataTable>().Select(t => t.TableName));
		Assert.Equal(new[] { "ID=1|ParentID=0|Name=Address Space|Sequence=0" }, Cells(ds.Tables["AddressSpaceRoot"]));
		// Columns outside the known set are folded into ConfigData as key=value; entries, and the
		// tripled quotes around PLC-5 Family unescape to a single pair.
		Assert.Equal(new[] { "ID=1|ParentID=1|Name=DHX|Sequence=0|ConfigDll=" + Dhx + "|ConfigData=DisableWrites=0;" }, Cells(ds.Tables["DriverClasses"]));
		Assert.Equal(new[] { "ID=1|ParentID=1|Name=PLC1|Sequence=0|DriverClass=1|ConfigData=DeviceType=\"PLC-5 Family\";DisableWrites=1;" }, Cells(ds.Tables["Devices1"]));
		Assert.Equal(new[] { "ID=1|ParentID=1|Name=Tag1|Sequence=0|ConfigData=DataAddress=400001;" }, Cells(ds.Tables["DataItems11"]));

		// A MaxConfigDataColumns of 2 is passed to the save; after reloading, each table must
		// render exactly as before.
		DataSet back = SaveAndLoad(ds, 2);
		foreach (DataTable table in ds.Tables)
			Assert.Equal(Cells(table), Cells(back.Tables[table.TableName]));
	}

	[Fact]
	public void EachLoadClosesItsProgress()
	{
		// Closed before it is shown, the progress would stay open for good.
		string path = Write("#AddressSpaceRoot\nID,ParentID,Name,Sequence\n1,0,Address Space,0\n");
		// The baseline is taken before the load, so forms left open by other tests are not
		// counted.
		int open = OpenProgress();
		Load(path);
		// This polls for up to five seconds, because the progress may close shortly after Load
		// returns.
		for (DateTime end = DateTime.Now.AddSeconds(5); OpenProgress() > open && DateTime.Now < end; )
			Thread.Sleep(100);
		Assert.Equal(open, OpenProgress());
	}

	[Fact]
	public void SaveWritesEachValueUnderItsColumnForAnyColumnCount()
	{
		// ConfigData is not last, and the table has more columns than MaxConfigDataColumns and the table count.
		DataSet ds = new DataSet();
		DataTable items = ds.Tables.Add("DataItems11");
		foreach (string column in new[] { "ID", "ParentID", "ConfigData", "Name", "Sequence" })
			items.Columns.Add(column);
		items.Rows.Add("1", "1", "DataAddress=400001;", "Tag1", "0");

		// With ConfigData in the middle and one config data column allowed, the reload still puts
		// Name and Sequence in their own columns and ConfigData last.
		Assert.Equal(new[] { "ID=1|ParentID=1|Name=Tag1|Sequence=0|ConfigData=DataAddress=400001;" }, Cells(SaveAndLoad(ds, 1).Tables["DataItems11"]));
	}

	[Fact]
	public void LegacyFileLoadsConvertedIntoTheCurrentTables()
	{
		DataSet ds = Load(Write(
			"'$ 0.7\n" +
			"'#DriverClass'\n'Item Location','Name','ConfigData'\n'\\\\Network Connections','" + Dhx + "','DisableWrites=0;;EnableDirectAccess=1;'\n" +
			"'#Device'\n'Item Location','Name','DriverAgent','ConfigData'\n'\\\\Address Space','PLC1','" + Dhx + "','DeviceType=\"PLC-5 Family\";'\n" +
			"'#DataItem'\n'Item Location','Name','Simple Data Type','Conversion','ConfigData'\n'\\\\Address Space\\PLC1','Tag1','Signed 16-Bit','NoSuch','DataAddress=400001;'\n"));

		Assert.Equal("1.0.0.0", ds.Tables["DataSetVersion"].Rows[0]["Version"]);
		DataRow driver = ds.Tables["DriverClasses"].Rows[0];
		// An empty entry in the config data is passed over.
		Assert.Equal(new object[] { Dhx, "DisableWrites=0;;EnableDirectAccess=1;" }, new[] { driver["ConfigDll"], driver["ConfigData"] });
		DataRow device = ds.Tables["Devices1"].Rows[0];
		// The device's DriverClass holds the ID given to the converted driver row, so the link is
		// by generated ID.
		Assert.Equal(new object[] { "PLC1", driver["ID"], "DeviceType=\"PLC-5 Family\";" }, new[] { device["Name"], device["DriverClass"], device["ConfigData"] });
		// The conversion the file does not hold is left out, and the fields after it keep their places.
		DataRow item = ds.Tables["DataItems11"].Rows[0];
		// Signed 16-Bit maps to SimpleDataType 4, and ParentID links the item to the device row
		// named in its location.
		Assert.Equal(new object[] { "Tag1", device["ID"], "4", "DataAddress=400001;" }, new[] { item["Name"], item["ParentID"], item["SimpleDataType"], item["ConfigData"] });

		// Saved as #Section CSV, the key keeps its value.
		Assert.Contains("DataAddress=400001;", SaveAndLoad(ds, 10).Tables["DataItems11"].Rows[0]["ConfigData"].ToString());
	}

	[Fact]
	public void LegacyV05FileLoadsEachRowWithItsOwnValues()
	{
		// Two devices with an unsolicited priority in one location, a filter on the second network node,
		// a bit field of two bits, and a data item with no address after one with an address.
		Dialogs.Answer<TelbeRix.Protocol>(f => Dialogs.Controls(f).OfType<Button>().First().PerformClick());
		DataSet ds = Load(Write(
			"'$ 0.5\n" +
			"'#NetworkConnection'\n'Item Location','Name'\n'\\\\Network Connections','NC1'\n" +
			"'#NetworkNode'\n'Item Location','Name'\n'\\\\Network Connections\\NC1','Node1'\n'\\\\Network Connections\\NC1','Node2'\n" +
			"'#Device'\n'Item Location','Name','Unsolicited Priority'\n'\\\\Address Space','PLC1','Yes'\n'\\\\Address Space','PLC2','Yes'\n" +
			"'#DataItem'\n'Item Location','Name','Location Type','Starting Address','Bit Field','Bit Number','Bit Count','Device Data Type'\n" +
			"'\\\\Address Space\\PLC1','Tag1','Holding Register (Word, R/W)',100,'Yes',3,2,'INT'\n'\\\\Address Space\\PLC1','Tag2',,,,,,'INT'\n" +
			"'#UnsolicitedMessageFilter'\n'Item Location','Priority','Network Node','RoutingFilter'\n'\\\\Address Space\\PLC1',1,'NC1.Node2','7'\n"));

		Assert.Equal(new[] { "PLC1", "PLC2" }, ds.Tables["Devices1"].Rows.Cast<DataRow>().Select(r => r["Name"]));
		// The filter's Network Node NC1.Node2 lands on the Node2 row as UnsRoutingFilter.
		Assert.Contains("UnsRoutingFilter=\"7\";", ds.Tables["NetworkNodes"].Select("Name = 'Node2'")[0]["ConfigData"].ToString());
		// Holding Register at starting address 100 becomes 400100, and the bit field appends /3,2
		// from Bit Number 3 and Bit Count 2; this row's SimpleDataType is 0.
		Assert.Equal(new object[] { "0", "DataAddress=\"400100/3,2\";" }, new[] { ds.Tables["DataItems11"].Rows[0]["SimpleDataType"], ds.Tables["DataItems11"].Rows[0]["ConfigData"] });
		// The second item, with empty location and address fields, must not inherit the first
		// row's values: it gets DataAddress 00000 and type 4.
		Assert.Equal(new object[] { "4", "DataAddress=\"00000\";" }, new[] { ds.Tables["DataItems11"].Rows[1]["SimpleDataType"], ds.Tables["DataItems11"].Rows[1]["ConfigData"] });
	}

	[Fact]
	public void CancelWhileTheFileIsReadGivesLoadWasCanceled()
	{
		// The file is a pipe that ends only after the user has pressed Cancel on the progress: a slow file.
		string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		// mkfifo and sh are run as external commands, so this test needs a system that has both.
		Process.Start("mkfifo", path).WaitForExit();
		// The writer holds the pipe open through its standard input, so reading the file blocks
		// until that input is closed.
		Process writer = Process.Start(new ProcessStartInfo("sh", "-c \"cat > " + path + "\"") { UseShellExecute = false, RedirectStandardInput = true });
		// The progress is matched by a control showing this path, so Cancel lands on this load's
		// form; the pipe is closed only after the click, so the read ends after the cancel.
		Dialogs.Answer(f => f is TelbeRix.Progress && Dialogs.Controls(f).Any(c => c.Text == path), f =>
		{
			Dialogs.Controls(f).OfType<Button>().First(b => b.Text == "Cancel").PerformClick();
			writer.StandardInput.Close();
		});

		Assert.Equal("Load was canceled", Assert.Throws<Exception>(() => Load(path)).Message);
		// Waiting for the writer keeps its process from outliving the test.
		writer.WaitForExit();
		File.Delete(path);
	}

	[Fact]
	public void ARowThatCanNotBeReadFailsTheLoad()
	{
		// More values than the header has columns.
		Assert.ThrowsAny<Exception>(() => Load(Write("#DataItems11\nID,ParentID,Name,Sequence,DataAddress\n1,1,Tag1,0,400001,5\n")));
	}
}
