/*
 * Runs the whole editor start against queued dialog answers. A hand-made XML file is opened, its
 * validation messages are written to the console, and the data is saved as CSV. Console output is
 * captured for the run and checked, along with the saved file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

public class StartTests
{
	[Fact]
	public void AnXmlFileMadeByHandImportsAndExportsAsCsv()
	{
		ImportExport.Program.Register(AppDomain.CurrentDomain.BaseDirectory);
		string xml = Path.Combine(Path.GetTempPath(), "start.xml"), csv = Path.ChangeExtension(xml, ".csv");
		// Deleted first so the CSV asserts can only pass on a file written by this run.
		File.Delete(csv);
		// No roots and a driver class without a name, as the Concept import writes it: the editor supplies both.
		File.WriteAllText(xml, "<OpcDataSet>" +
			"<DriverClasses><ID>1</ID><ParentID>1</ParentID><Sequence>0</Sequence><ConfigDll>{138A2433-0D07-4FE1-9224-49B8941D7BC9}</ConfigDll><ConfigData></ConfigData></DriverClasses>" +
			"<Devices1><ID>1</ID><ParentID>1</ParentID><Name>PLC1</Name><Sequence>0</Sequence><DriverClass>1</DriverClass><ConfigData>DeviceType=\"PLC-5 Family\";DisableWrites=1;</ConfigData></Devices1>" +
			"<DataItems11><ID>1</ID><ParentID>1</ParentID><Name>Count</Name><Sequence>0</Sequence><ConfigData>DataAddress=\"N7:0\";</ConfigData></DataItems11>" +
			"<DataItems11><ID>2</ID><ParentID>1</ParentID><Name>Bad</Name><Sequence>1</Sequence><ConfigData>DataAddress=\"Q9:9\";</ConfigData></DataItems11>" +
			"</OpcDataSet>");
		// The four answers are used in order: the open type and file, then the save type and file.
		Dialogs.ChooseType("XML File");
		Dialogs.ChooseFile(xml, "Open");
		Dialogs.ChooseType("CSV File", true);
		Dialogs.ChooseFile(csv, "Save");
		StringWriter console = new StringWriter();
		TextWriter was = Console.Out;
		Console.SetOut(console);
		try { new ImportExport.Program().Run(new Form()); }
		finally { Console.SetOut(was); }
		// Keys are printed with spaces, and DisableWrites=1 is shown as Yes. The unknown address
		// Q9:9 is reported as invalid.
		Assert.Contains("Devices1 1: Device Type=\"PLC-5 Family\";Disable Writes=Yes;", console.ToString());
		Assert.Contains("Data item 'Bad' has an invalid address.", console.ToString());
		Assert.Contains("Devices1: 1 rows", console.ToString());
		string saved = File.ReadAllText(csv);
		Assert.Contains("PLC1", saved);
		Assert.Contains("N7:0", saved);
	}
}
