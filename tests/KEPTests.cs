/*
 * Imports a KEPServer tag export of one device through ImportKEP.ParseKEP, answering the brand
 * dialog it shows first. The test checks the devices, folders, data items, conversions and
 * warnings the import builds. The export is written as PLC1.csv in a fresh folder, and the device
 * takes that name. A second pass runs ZenmeRa.OPCCommon's ValidateDataSet with an
 * ImportExport.Program host, checking that every imported row is kept.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using CybOpc;
using CybOpcLoadable;
using Xunit;

public class KEPTests
{
	// A KEPServer tag export of one device; its quoted Tag Name and Address fields need ParseLine's resync.
	const string Export =
		"Tag Name,Address,Data Type,Respect Data Type,Client Access,Scan Rate,Scaling,Raw Low,Raw High,Scaled Low,Scaled High,Scaled Data Type,Clamp Low,Clamp High,Eng Units,Description,Negate Value\n" +
		"\"Run\",\"00001\",\"Boolean\",1,R/W,100,,,,,,,,,,\"Motor, running\",\n" +
		"\"Tank.Level\",\"40001\",\"Word\",1,RO,100,Linear,0,4095,0,100,Float,1,1,\"%\",\"Tank level\",0\n" +
		"\"Tank.Name\",\"40010\",\"String\",1,R/W,100,,,,,,,,,,\"\",\n" +
		"\"Tank.Pump.Speed\",\"40002\",\"Float\",1,R/W,100,Linear,0,4095,0,100,Float,1,1,\"rpm\",\"\",0\n" +
		"\"Line1.Tank.Temp\",\"30001\",\"Short\",1,RO,100,,,,,,,,,,\"\",\n" +
		"\"Tank.Stamp\",\"40020\",\"Date\",1,RO,100,,,,,,,,,,\"\",\n";

	/// <summary>
	/// The answer action must queue the dialog answer before Load, which blocks on the brand
	/// dialog.
	/// </summary>
	static DataSet Load(Action answer)
	{
		ImportExport.Program.Register(AppDomain.CurrentDomain.BaseDirectory);
		string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		Directory.CreateDirectory(dir);
		// The device in Devices1 is named PLC1, after this file.
		string path = Path.Combine(dir, "PLC1.csv");
		File.WriteAllText(path, Export);
		answer();
		return ((ICybOpcDSAccess)new ImportKEP.ParseKEP()).Load(path, null);
	}

	static string[] Rows(DataSet ds, string table, params string[] columns)
	{
		// Each row renders the chosen columns joined with |, so a DBNull shows as an empty field.
		return ds.Tables[table].Rows.Cast<DataRow>().Select(r => string.Join("|", columns.Select(c => r[c].ToString()))).ToArray();
	}

	[Fact]
	public void ExportImportsIntoTheDevicesFoldersItemsAndConversionsThatPassValidation()
	{
		DataSet ds = Load(() => Dialogs.Press<ImportInGear.frmDeviceBrand>("OK"));
		Assert.Equal(new[] { "1|PLC1|1" }, Rows(ds, "Devices1", "ID", "Name", "DriverClass"));
		// The dotted prefixes of tag names become folders: Tank and Line1 under the device, then
		// Pump under Tank and Tank under Line1.
		Assert.Equal(new[] { "1|1|Tank", "2|1|Line1" }, Rows(ds, "Folders11", "ID", "ParentID", "Name"));
		Assert.Equal(new[] { "1|1|Pump", "2|2|Tank" }, Rows(ds, "Folders12", "ID", "ParentID", "Name"));
		// Run has no prefix, so it sits directly in DataItems11; Boolean gives type 1, and R/W
		// gives DisableWrites=0.
		Assert.Equal(new[] { "1|Run|1|false||DataAddress=\"00001\";DisableWrites=0;Description=\"Motor, running\";" },
			Rows(ds, "DataItems11", "ParentID", "Name", "SimpleDataType", "UseConversion", "Conversion", "ConfigData"));
		// Level is RO, so it gets DisableWrites=1, and its Linear scaling sets conversion 1; the
		// empty description on Name is not written.
		Assert.Equal(new[] { "1|Level|5|true|1|DataAddress=\"40001\";DisableWrites=1;Description=\"Tank level\";EUUnits=\"%\";",
				"1|Name|14|false||DataAddress=\"40010\";DisableWrites=0;" },
			Rows(ds, "DataItems12", "ParentID", "Name", "SimpleDataType", "UseConversion", "Conversion", "ConfigData"));
		// Speed, a Float, gets type 10 and conversion 1; Temp, a Short, gets type 4 and no
		// conversion.
		Assert.Equal(new[] { "1|Speed|10|true|1", "2|Temp|4|false|" },
			Rows(ds, "DataItems13", "ParentID", "Name", "SimpleDataType", "UseConversion", "Conversion"));
		// The single Conversions row holds the scaling that Level and Speed share: 0 to 100 as
		// LowEU and HighEU, and raw 0 to 4095 as LowIR and HighIR.
		Assert.Equal(new[] { "1|1|0|100|0|4095|1" }, Rows(ds, "Conversions", "ID", "Type", "LowEU", "HighEU", "LowIR", "HighIR", "Clamping"));
		Assert.Equal(new[] { "Data type not supported.|Line 7 ignored : \"Tank.Stamp\",\"40020\",\"Date\",1,RO,100,,,,,,,,,,\"\"," },
			Rows(ds, "Renrarel_Warning", "Description", "Details"));

		// The editor's common validation keeps every row: the roots they hang from are there.
		ImportExport.Program host = new ImportExport.Program();
		((ICybOpcLoadable)new ZenmeRa.OPCCommon()).ValidateDataSet(ref ds, host, new ManualResetEvent(false), host);
		// The row counts after validation match what the import built, including one DriverClasses
		// row.
		Assert.Equal(new[] { 1, 2, 2, 1, 2, 2, 1, 1 }, new[] { "Devices1", "Folders11", "Folders12", "DataItems11", "DataItems12", "DataItems13",
			"Conversions", "DriverClasses" }.Select(t => ds.Tables[t].Rows.Count));
	}

	[Fact]
	public void CancelInTheBrandDialogCancelsTheLoad()
	{
		var e = Assert.Throws<Exception>(() => Load(() => Dialogs.Press<ImportInGear.frmDeviceBrand>("Cancel")));
		Assert.Equal("Load was canceled", e.Message);
	}
}
