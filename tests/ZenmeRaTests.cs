/*
 * Calls the common driver agent's validation directly, passing the test class itself as the error
 * logger and the status sink. Each logged Details and each first status text goes into a list that
 * the asserts read. Tables are built with untyped string columns, and the asserts check what
 * validation removed, retyped or asked about through its dialog.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CybOpc;
using CybOpcLoadable;
using Xunit;

public class ZenmeRaTests : ICybOPCLogValidationError, ISetStatusText
{
	private List<string> log = new List<string>();
	private List<string> status = new List<string>();

	void ICybOPCLogValidationError.LogValidationError(int Type, long TimeStamp, string Source, string Category, int Event, string Description, string Details, SortedList Parameters)
	{
		log.Add(Details);
	}

	void ISetStatusText.SetStatusText(string Text1, string Text2)
	{
		status.Add(Text1);
	}

	/// <summary>
	/// Columns are named in one space-separated string, and each is added as a string column.
	/// </summary>
	private static DataTable Table(DataSet ds, string name, string columns, params object[][] rows)
	{
		DataTable dt = ds.Tables.Add(name);
		foreach (string column in columns.Split(' '))
		{
			dt.Columns.Add(column);
		}
		foreach (object[] row in rows)
		{
			dt.Rows.Add(row);
		}
		return dt;
	}

	[Fact]
	public void ValidateDataSetDropsDuplicateIdsAndOrphansIntoTheTypedSchema()
	{
		DataSet ds = new DataSet();
		Table(ds, "AddressSpaceRoot", "ID ParentID Name", new object[] { "1", "0", "%RESOURCE_ID%=40508" });
		// Two devices share ID 1 and neither survives, leaving only Pump; the folder's parent 9
		// matches no row.
		Table(ds, "Devices1", "ID ParentID Name Simulate", new object[] { "1", "1", "PLC A", "false" }, new object[] { "1", "1", "PLC B", "false" }, new object[] { "2", "1", "Pump", "true" });
		Table(ds, "DeviceFolders1", "ID ParentID Name", new object[] { "1", "9", "Lost" });
		Table(ds, "Renrarel_Warning", "Type Details", new object[] { "1", "kept" });

		ICybOpcLoadable common = new ZenmeRa.OPCCommon();
		// ds is passed by ref and read afterwards, when ID is an int column and Simulate "true"
		// has become a bool.
		common.ValidateDataSet(ref ds, this, new ManualResetEvent(false), this);

		Assert.Equal(3, log.Count);
		Assert.Contains(log, l => l.Contains("removed from Devices1"));
		Assert.Contains(log, l => l.Contains("(Lost) was removed from DeviceFolders1"));
		DataTable devices = ds.Tables["Devices1"];
		Assert.Equal(typeof(int), devices.Columns["ID"].DataType);
		Assert.Equal("Pump", devices.Rows.Cast<DataRow>().Single()["Name"]);
		Assert.Equal(true, devices.Rows[0]["Simulate"]);
		Assert.Empty(ds.Tables["DeviceFolders1"].Rows);
		// The result holds the full set of schema tables, not only the four given; it also keeps
		// the warning row and gains a version row.
		Assert.Equal(88, ds.Tables.Count);
		Assert.Equal("kept", ds.Tables["Renrarel_Warning"].Rows[0]["Details"]);
		Assert.Equal("1.0.0.0", ds.Tables["DataSetVersion"].Rows[0]["Version"]);
	}

	[Fact]
	public void ValidateImportItemsLogsDuplicateDeviceNamesAndFixesAnEmptyInstrumentRange()
	{
		DataSet ds = new DataSet();
		Table(ds, "DeviceFolders1", "ID ParentID Name", new object[] { "1", "1", "Line" });
		// The folder and the device both named Line under parent 1 clash; Press does not.
		Table(ds, "Devices1", "ID ParentID Name", new object[] { "4", "1", "Line" }, new object[] { "5", "1", "Press" });
		Table(ds, "Conversions", "ID ParentID Name LowIR HighIR LowEU HighEU LowClamp HighClamp Clamping",
			new object[] { "1", "1", "Scale", "5", "5", "0", "100", "0", "100", "0" });
		Dialogs.Answer<ZenmeRa.ConversionIRFix>(f =>
		{
			// The last text box gets 20, which becomes HighIR while LowIR stays 5.
			Dialogs.Controls(f).OfType<TextBox>().Last().Text = "20";
			Dialogs.Controls(f).OfType<Button>().First(b => b.Text == "OK").PerformClick();
		});

		ICybOpcLoadable common = new ZenmeRa.OPCCommon();
		common.ValidateImportItems(ref ds, this, new ManualResetEvent(false), this, null);

		Assert.Equal(new[] { "Device 'Line' has the same name as another item at this level." }, log);
		Assert.Equal("5", ds.Tables["Conversions"].Rows[0]["LowIR"]);
		Assert.Equal("20", ds.Tables["Conversions"].Rows[0]["HighIR"]);
		Assert.Equal("Validating Common OPC Driver Agent items...", status[0]);
	}
}
