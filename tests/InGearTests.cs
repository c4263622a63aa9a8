/*
 * Feeds one InGear export through ImportInGear.ParseInGear with the dhx and mbx brand filters and
 * compares the resulting data items, devices, driver classes and warnings. Each Load first asks
 * for a brand in frmDeviceBrand and then shows that brand's device dialog, so every test queues
 * both answers before calling Import. Items are placed in DataItems tables by folder depth, and
 * each item's address is read back from the first quoted value in its ConfigData. Warnings are
 * rows of Renrarel_Warning, each with an event number and details.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CybOpc;
using Xunit;

public class InGearTests
{
	// Two devices, folders up to two deep, several types; PLC1 has SLC 500 addresses and one Modbus
	// address, PLC2 Modbus addresses. The line without a type and the one without an address are invalid.
	const string Export =
		"Name,Data Type,Address,Description,Units,Length,Simulation\n" +
		"PLC1.Level,VT_I2,N7:0,'Tank level, high',%\n" +
		"PLC1.Line1.Motor,VT_Bool,B3:0/1,,,,Ramp\n" +
		"PLC1.Line1.Recipe,VT_BSTR,ST9:0,,,20\n" +
		"PLC1.Line1.Cell.Temps,VT_R4|VT_ARRAY,F8:0,,degC,5\n" +
		"PLC1.Line1.Cell.Count,VT_I4,40001\n" +
		"PLC2.Run,VT_Bool,00001.3,,,,Ramp\n" +
		"PLC2.Pump.Speeds,VT_UI2|VT_ARRAY,40010,,rpm,4\n" +
		"PLC2.Pump.Label,VT_BSTR,40020,,,8\n" +
		"PLC2.Spare,VT_I2,,Unused\n" +
		"JUNK\n";

	/// <summary>
	/// Registration runs once for the class, before any test in it.
	/// </summary>
	static InGearTests()
	{
		ImportExport.Program.Register(AppDomain.CurrentDomain.BaseDirectory);
	}

	/// <summary>Loads text through the brand's filter; a Load that does not end fails the test.</summary>
	static DataSet Import(string text, string brand)
	{
		string path = Path.GetTempFileName();
		File.WriteAllText(path, text);
		Dialogs.Answer<ImportInGear.frmDeviceBrand>(f =>
		{
			Dialogs.Controls(f).OfType<ComboBox>().First().SelectedItem = brand;
			Dialogs.Controls(f).OfType<Button>().First(b => b.Text == "OK").PerformClick();
		});
		DataSet ds = null;
		Exception error = null;
		// The load runs on its own thread so the test can time out instead of hanging on an
		// unanswered dialog; an exception there is stored and rethrown on the test thread.
		Thread load = new Thread(() =>
		{
			try { ds = ((ICybOpcDSAccess)new ImportInGear.ParseInGear()).Load(path, null); }
			catch (Exception e) { error = e; }
		}) { IsBackground = true };
		// STA is set because the load shows Windows Forms dialogs.
		load.SetApartmentState(ApartmentState.STA);
		load.Start();
		Assert.True(load.Join(TimeSpan.FromSeconds(120)), "Load did not end");
		File.Delete(path);
		if (error != null)
			throw error;
		return ds;
	}

	/// <summary>table:name=address of every data item, in table order.</summary>
	static string Addresses(DataSet ds)
	{
		// Only tables named DataItems* are counted; Split('"')[1] takes the text between the first
		// pair of quotes, so every item's ConfigData must start with a quoted value.
		return string.Join(" ", ds.Tables.Cast<DataTable>().Where(t => t.TableName.StartsWith("DataItems")).SelectMany(t =>
			t.Rows.Cast<DataRow>().Select(r => t.TableName + ":" + r["Name"] + "=" + r["ConfigData"].ToString().Split('"')[1])));
	}

	static string Warnings(DataSet ds)
	{
		return string.Join("\n", ds.Tables["Renrarel_Warning"].Rows.Cast<DataRow>().Select(r => r["Event"] + " " + r["Details"]));
	}

	static DataRow Row(DataSet ds, string table, string name)
	{
		return ds.Tables[table].Rows.Cast<DataRow>().Single(r => r["Name"].ToString() == name);
	}

	[Fact]
	public void DhxBrandConvertsEachDeviceByItsFamily()
	{
		// PLC1 gets SLC 500, PLC2 gets ControlLogix, and the second check box is ticked.
		Dialogs.Answer<DHXFilterForInGear.frmDeviceInfo>(f =>
		{
			ComboBox[] family = Dialogs.Controls(f).OfType<ComboBox>().ToArray();
			family[0].SelectedItem = "SLC 500";
			family[1].SelectedItem = "ControlLogix";
			Dialogs.Controls(f).OfType<CheckBox>().ElementAt(1).Checked = true;
			Dialogs.Controls(f).OfType<Button>().First(b => b.Text == "OK").PerformClick();
		});
		DataSet ds = Import(Export, "dhx");

		// Items sit by depth: PLC1.Level and PLC2.Run one level down, Motor, Recipe, Speeds and
		// Label two, Temps three; the length is appended to an array, e.g. 40010[4] for Length 4.
		Assert.Equal("DataItems11:Level=N7:0 DataItems11:Run=00001.3 DataItems12:Motor=B3:0/1 DataItems12:Recipe=ST9:0 " +
			"DataItems12:Speeds=40010[4] DataItems12:Label=40020 DataItems13:Temps=F8:0[5]", Addresses(ds));
		Assert.Equal("DataAddress=\"N7:0\";Description=\"Tank level, high\";EUUnits=\"%\";UpdateFlags=1;CanonicalDataType=0;UnsUpdateLateInterval=0;SpanMessages=1;DisableWrites=0;",
			Row(ds, "DataItems11", "Level")["ConfigData"]);
		// Recipe gets Size=20 from its Length column.
		Assert.Equal("DataAddress=\"ST9:0\";Size=20;UpdateFlags=1;CanonicalDataType=0;UnsUpdateLateInterval=0;SpanMessages=1;DisableWrites=0;",
			Row(ds, "DataItems12", "Recipe")["ConfigData"]);
		// VT_BSTR gives SimpleDataType 14 and leaves DataType empty.
		Assert.Equal(new object[] { "14", DBNull.Value }, new[] { Row(ds, "DataItems12", "Recipe")["SimpleDataType"], Row(ds, "DataItems12", "Recipe")["DataType"] });
		// The Ramp simulation marks Motor as simulated, with signal 3.
		Assert.Equal(new object[] { "true", "3" }, new[] { Row(ds, "DataItems12", "Motor")["Simulate"], Row(ds, "DataItems12", "Motor")["SimulationSignal"] });
		// The editor keeps a simulated item only beside the signal it names, written once.
		DataSet opened = new ImportExport.Program().Open(ds.Copy());
		Assert.Equal("3 1 Ramp 3", string.Join("|", opened.Tables["SimulationSignals"].Rows.Cast<DataRow>().Select(r => r["ID"] + " " + r["ParentID"] + " " + r["Name"] + " " + r["Type"])));
		Assert.Equal("3 3", Row(opened, "DataItems12", "Motor")["SimulationSignal"] + " " + Row(opened, "DataItems11", "Run")["SimulationSignal"]);
		Assert.Equal("DisableWrites=0;AcceptAllUnsolicited=0;DeviceType=\"SLC 500 Family\";", Row(ds, "Devices1", "PLC1")["ConfigData"]);
		// PLC1 uses driver class 2 and is not simulated; PLC2 uses driver class 1 and is.
		Assert.Equal(new object[] { "2", "false", "1", "true" }, new[] { Row(ds, "Devices1", "PLC1")["DriverClass"], Row(ds, "Devices1", "PLC1")["Simulate"],
			Row(ds, "Devices1", "PLC2")["DriverClass"], Row(ds, "Devices1", "PLC2")["Simulate"] });
		Assert.Equal("DHX Driver Class CLX Driver Class", string.Join(" ", ds.Tables["DriverClasses"].Rows.Cast<DataRow>().Select(r => r["Name"])));
		// Folders11 holds Line1 and Pump, and Folders12 holds Cell.
		Assert.Equal("Line1 Pump Cell", string.Join(" ", new[] { "Folders11", "Folders12" }.SelectMany(t => ds.Tables[t].Rows.Cast<DataRow>().Select(r => r["Name"]))));
		// Spare has no address and JUNK has no type, so both lines are ignored; Count, PLC1's one
		// Modbus address, is removed, and warning 20004 ends the list.
		Assert.Equal("20005 Line ignored : PLC2.Spare,VT_I2,,Unused\n20005 Line ignored : JUNK\n20002 Item removed : PLC1/Line1/Cell/Count at address : 40001\n" +
			"20004 When importing from InGear you must configure the \"Network Connection\" and restore the \"Access Paths\".", Warnings(ds));
	}

	[Fact]
	public void MbxBrandConvertsModbusAddresses()
	{
		Dialogs.Answer<MBXFilterForInGear.frmDeviceInfo>(f =>
		{
			// Only the first entry of the device list is ticked before OK.
			Dialogs.Controls(f).OfType<CheckedListBox>().Single().SetItemChecked(0, true);
			Dialogs.Controls(f).OfType<Button>().First(b => b.Text == "OK").PerformClick();
		});
		DataSet ds = Import(Export, "mbx");

		// Only Modbus addresses remain: Run's 00001.3 becomes 00001/2, and Count, three levels
		// down, lands in DataItems13.
		Assert.Equal("DataItems11:Run=00001/2 DataItems12:Speeds=40010[4] DataItems12:Label=40020 DataItems13:Count=40001", Addresses(ds));
		// Length 8 becomes StrLength=8 for the mbx string item.
		Assert.Equal("DataAddress=\"40020\";StrLength=8;BitOrder=0;UpdateFlags=1;CanonicalDataType=0;UnsUpdateLateInterval=0;SpanMessages=1;DisableWrites=0;",
			Row(ds, "DataItems12", "Label")["ConfigData"]);
		Assert.Equal(new object[] { "true", "false" }, new[] { Row(ds, "Devices1", "PLC1")["Simulate"], Row(ds, "Devices1", "PLC2")["Simulate"] });
		Assert.Equal("DisableWrites=0;SSBAliveData=\"1234\";EnableDirectAccess=1;DisableDirectAccessWrites=1;", ds.Tables["DriverClasses"].Rows[0]["ConfigData"]);
		// Under mbx each of PLC1's SLC 500 addresses is removed, Run gets a conversion warning,
		// and the closing warning is 20003 rather than 20004.
		Assert.Equal("20005 Line ignored : PLC2.Spare,VT_I2,,Unused\n20005 Line ignored : JUNK\n" +
			"20002 Item removed : PLC1/Level at address : N7:0\n30004 Item converted : PLC2/Run at address : 00001.3\n" +
			"20002 Item removed : PLC1/Line1/Motor at address : B3:0/1\n20002 Item removed : PLC1/Line1/Recipe at address : ST9:0\n" +
			"20002 Item removed : PLC1/Line1/Cell/Temps at address : F8:0\n" +
			"20003 When importing from InGear you must configure the \"Network Connection\" and restore the \"Access Paths\".", Warnings(ds));
	}

	[Fact]
	public void RepeatedItemTakesTheLaterLine()
	{
		Dialogs.Press<MBXFilterForInGear.frmDeviceInfo>("OK");
		DataSet ds = Import("Name,Data Type,Address\nPLC1.Level,VT_I2,40001\nPLC2.Level,VT_I2,40002\nPLC1.Level,VT_I2,40003\n", "mbx");

		// PLC1.Level at 40003 replaces the earlier line and keeps its place ahead of PLC2's Level.
		Assert.Equal("DataItems11:Level=40003 DataItems11:Level=40002", Addresses(ds));
		Assert.Contains("30001 Item replaced by the later line : PLC1.Level", Warnings(ds));
	}

	[Fact]
	public void CancelInTheBrandDialogCancelsTheLoad()
	{
		string path = Path.GetTempFileName();
		// Cancel in the brand dialog makes Load throw, so the empty temp file is never parsed.
		Dialogs.Press<ImportInGear.frmDeviceBrand>("Cancel");
		Exception e = Assert.Throws<Exception>(() => ((ICybOpcDSAccess)new ImportInGear.ParseInGear()).Load(path, null));
		Assert.Equal("Load was canceled", e.Message);
	}
}
