/*
 * Drives the Matrikon importer end to end. Each load writes a CSV text to a temporary file,
 * answers the brand dialog with "dhx" or "mbx", and reads the data set that Load returns. Two
 * helpers flatten that data set into item paths and warning text for the asserts. Every dialog
 * answer must be arranged before Load is called, because the dialogs open during it. Two further
 * tests call the DHX filter's ParseAliasName directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CybOpc;
using Xunit;

public class MatrikonTests
{
	// Alias name, item path, data type, read only, poll always, update rate, scaling type
	// [, low raw, high raw, high scaled, low scaled, clamp].
	const string DhxFile =
		"Area1.Line1.Tag1,P1@N7:0,2,0,0,1000,0\n" +
		"Area1.Bits,P1@B3:0,11,1,0,1000,0\n" +
		"Area1.Timer,P1@T4:0,2,0,0,1000,0\n" +
		"Acc,P1@T4:0.ACC,3,0,0,1000,1,0,4095,100,0,0\n" +
		"a.b.c.d.e.f.Deep,P1@N7:1,2,0,0,1000,0\n" +
		"Area1.Input,P2@I:0,2,0,0,1000,0\n" +
		"Bad,P2@X9:0,2,0,0,1000,0\n";

	/// <summary>
	/// There are three Tag lines, two on COM1.P1 and one on P2. The Flow address carries an F
	/// suffix and the Text address an A:8 suffix. The Out address 70001 is expected to be removed
	/// with a warning.
	/// </summary>
	const string MbxFile =
		"Tag,COM1.P1.40001,2,0,0,1000,0\n" +
		"Area1.Flow,COM1.P1.40003F,4,0,0,1000,0\n" +
		"Area1.Text,P2.40010A:8,8,1,0,1000,0\n" +
		"Tag,P2.40002,2,0,0,1000,0\n" +
		"Area1.Out,P2.70001,2,0,0,1000,0\n" +
		"Tag,COM1.P1.40005,2,0,0,1000,0\n";

	/// <summary>
	/// Returns the importer's data set for the text, read as the given brand; the temporary file is
	/// left in place.
	/// </summary>
	static DataSet Load(string brand, string text)
	{
		ImportExport.Program.Register(AppDomain.CurrentDomain.BaseDirectory);
		string path = Path.GetTempFileName();
		File.WriteAllText(path, text);
		// The brand form is answered by picking the brand in its first combo box and clicking its
		// OK button.
		Dialogs.Answer<ImportInGear.frmDeviceBrand>(f =>
		{
			Dialogs.Controls(f).OfType<ComboBox>().First().SelectedItem = brand;
			Dialogs.Controls(f).OfType<Button>().First(b => b.Text == "OK").PerformClick();
		});
		return ((ICybOpcDSAccess)new ImportMatrikon.ImportMatrikon()).Load(path, null);
	}

	// Device/Folder.../Item=address of every data item.
	static string Items(DataSet ds)
	{
		var list = new List<string>();
		// d is both the table suffix and the depth: rows of DataItems1d sit under d-1 folder
		// levels below a device. All five tables must exist, or reading Rows on a missing one
		// throws.
		for (int d = 1; d <= 5; d++)
			foreach (DataRow r in ds.Tables["DataItems1" + d].Rows)
			{
				string path = r["Name"].ToString(), parent = r["ParentID"].ToString();
				// Climbs one level per pass, reading Folders1f while f is 1 or more and Devices1
				// at f = 0. For example, Tag1 in DataItems13 takes Line1 from Folders12, Area1
				// from Folders11 and P1 from Devices1, giving P1/Area1/Line1/Tag1.
				for (int f = d - 1; f >= 0; f--)
				{
					DataRow p = ds.Tables[f == 0 ? "Devices1" : "Folders1" + f].Select("ID = '" + parent + "'").Single();
					path = p["Name"] + "/" + path;
					parent = p["ParentID"].ToString();
				}
				// Only the DataAddress value is kept; when there is none, the match fails and the
				// entry ends in a bare "=".
				list.Add(path + "=" + Regex.Match(r["ConfigData"].ToString(), "DataAddress=\"([^\"]*)\"").Groups[1].Value);
			}
		// The order follows the tables, shallowest first, then row order within each table.
		return string.Join(" ", list);
	}

	static string Warnings(DataSet ds)
	{
		// Joins the Details of every warning row with "|" so tests can search the result for
		// substrings.
		return string.Join("|", ds.Tables["Renrarel_Warning"].Rows.Cast<DataRow>().Select(r => r["Details"]));
	}

	[Fact]
	public void DhxBrandImportsWithTheChosenFamilies()
	{
		// The two combo boxes give the families of devices P1 and P2 in that order, as the
		// Devices1 asserts below check.
		Dialogs.Answer<DHXFilterForMatrikon.frmDeviceInfo>(f =>
		{
			ComboBox[] families = Dialogs.Controls(f).OfType<ComboBox>().ToArray();
			families[0].SelectedItem = "PLC-5";
			families[1].SelectedItem = "SLC 500";
			Dialogs.Controls(f).OfType<Button>().First(b => b.Text == "OK").PerformClick();
		});
		DataSet ds = Load("dhx", DhxFile);

		// Acc sits directly under P1, Input gains the bit suffix .0, and Timer and Bad are absent.
		// The six-part alias a.b.c.d.e.f.Deep keeps folders a, b and c and joins d, e and f into
		// one folder, def.
		Assert.Equal("P1/Acc=T4:0.ACC P1/Area1/Bits=B3:0 P2/Area1/Input=I:0.0 P1/Area1/Line1/Tag1=N7:0 P1/a/b/c/def/Deep=N7:1", Items(ds));
		Assert.Equal("{138A2433-0D07-4FE1-9224-49B8941D7BC9}", ds.Tables["DriverClasses"].Rows[0]["ConfigDll"]);
		// The driver class name is read from a copy passed through Open, not from the imported
		// set.
		Assert.Equal("DHX", new ImportExport.Program().Open(ds.Copy()).Tables["DriverClasses"].Rows[0]["Name"]);
		Assert.EndsWith("DeviceType=\"PLC-5 Family\";", ds.Tables["Devices1"].Rows[0]["ConfigData"].ToString());
		Assert.EndsWith("DeviceType=\"SLC 500 Family\";", ds.Tables["Devices1"].Rows[1]["ConfigData"].ToString());
		// The VT number gives way to the DHX driver's CanonicalDataType: each key once.
		Assert.Equal("DataAddress=\"B3:0\";DisableWrites=1;UpdateFlags=1;CanonicalDataType=0;UnsUpdateLateInterval=0;SpanMessages=1;", ds.Tables["DataItems12"].Rows[0]["ConfigData"]);
		DataRow acc = ds.Tables["DataItems11"].Rows[0];
		// Scaling type 1 turns conversion on. The line gives low raw 0, high raw 4095, high scaled
		// 100 and low scaled 0, which land as LowIR 0, HighIR 4095, LowEU 0 and HighEU 100.
		Assert.Equal("true|1", acc["UseConversion"] + "|" + acc["Conversion"]);
		Assert.Equal("0|4095|0|100", string.Join("|", new[] { "LowIR", "HighIR", "LowEU", "HighEU" }.Select(c => ds.Tables["Conversions"].Rows[0][c])));
		string warnings = Warnings(ds);
		Assert.Contains("Missing mnemonic - Item removed : P1/Area1/Timer at address : T4:0", warnings);
		Assert.Contains("Item removed : P2/Bad at address : X9:0", warnings);
		// Bits imports without trouble, so its address must appear in no warning.
		Assert.DoesNotContain("B3:0", warnings);
	}

	[Fact]
	public void MbxBrandImportsModbusAddressesAndTheLaterOfTwoEqualItems()
	{
		DataSet ds;
		// The progress forms are updated and closed on their own threads, as Windows Forms checks under a debugger.
		Control.CheckForIllegalCrossThreadCalls = true;
		// Reset in finally so a failing load does not leave the check switched on for later tests.
		try { ds = Load("mbx", MbxFile); }
		finally { Control.CheckForIllegalCrossThreadCalls = false; }

		// COM1.P1.40001 gives way to the later COM1.P1.40005, while P2.40002 belongs to another
		// device and stays. The COM1 prefix and the F and A:8 suffixes are gone from device names
		// and addresses.
		Assert.Equal("P1/Tag=40005 P2/Tag=40002 P1/Area1/Flow=40003 P2/Area1/Text=40010", Items(ds));
		Assert.Equal("MBX Driver Class", new ImportExport.Program().Open(ds.Copy()).Tables["DriverClasses"].Rows[0]["Name"]);
		// Row 0 of DataItems12 is Flow and row 1 is Text; Text's StrLength of 8 comes from the :8
		// suffix.
		Assert.Equal("10", ds.Tables["DataItems12"].Rows[0]["SimpleDataType"]);
		Assert.Equal("14", ds.Tables["DataItems12"].Rows[1]["SimpleDataType"]);
		Assert.Contains("StrLength=8;", ds.Tables["DataItems12"].Rows[1]["ConfigData"].ToString());
		string warnings = Warnings(ds);
		Assert.Contains("Item removed : P2/Area1/Out at address : 70001", warnings);
		Assert.Contains("Item replaced by the later line : Tag", warnings);
	}

	[Fact]
	public void AQuotedFieldWithCommasBeforeAShortQuotedFieldKeepsTheLine()
	{
		// The second field is quoted and holds four commas, and it is followed by a short quoted
		// data type field.
		DataSet ds = Load("mbx", "Tank,\"COM1.Boiler 1, North, East, Unit 2, Line 3.40001\",\"2\",0,0,1000,0\n");

		// The device name keeps its commas and spaces.
		Assert.Equal("Boiler 1, North, East, Unit 2, Line 3/Tank=40001", Items(ds));
	}

	[Fact]
	public void CancelInTheBrandDialogCancelsTheLoad()
	{
		ImportExport.Program.Register(AppDomain.CurrentDomain.BaseDirectory);
		string path = Path.GetTempFileName();
		// Only the Cancel press is arranged, and the temporary file stays empty.
		Dialogs.Press<ImportInGear.frmDeviceBrand>("Cancel");
		// Assert.Throws requires exactly the Exception type, not a subclass of it.
		Exception e = Assert.Throws<Exception>(() => ((ICybOpcDSAccess)new ImportMatrikon.ImportMatrikon()).Load(path, null));
		Assert.Equal("Load was canceled", e.Message);
	}

	[Fact]
	public void DhxParsesTheAliasOfItsOwnComment()
	{
		string device = null, address = null;
		// Everything before the at sign becomes the device, even though the address after it holds
		// slashes and a dot.
		Assert.True(((ImportMatrikon.IFixMatrikonDataSet)new DHXFilterForMatrikon.Matrikon2DHX()).ParseAliasName("PLC@PLC-5/A1/48.B3:10", ref device, ref address));
		Assert.Equal("PLC", device);
	}

	[Fact]
	public void DhxParsesTheDeviceBeforeTheAtSignWhenTheAddressHasADot()
	{
		ImportMatrikon.IFixMatrikonDataSet filter = new DHXFilterForMatrikon.Matrikon2DHX();
		string device = null, address = null;
		// A slash in the device name before the at sign.
		Assert.True(filter.ParseAliasName("PLC-5/A1@T4:0.ACC", ref device, ref address));
		// The device keeps its slash, and the address keeps its dot after the at sign.
		Assert.Equal("PLC-5/A1|T4:0.ACC", device + "|" + address);
		// A dot in the device name before the at sign.
		Assert.True(filter.ParseAliasName("Line.PLC1@T4:0.ACC", ref device, ref address));
		Assert.Equal("Line.PLC1|T4:0.ACC", device + "|" + address);
	}
}
