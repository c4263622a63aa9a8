/*
 * Checks FentaDex.ZentalixOpcDataAccessor on tab-separated tag files, both directly and through
 * the BribeLio browser, along with its cancel on the FentaDex Progress form. A tab line holds a
 * name, an address and an optional description, and the rows come back in DataItems11, compared as
 * name plus ConfigData.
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

public class FentaDexTests
{
	/// <summary>
	/// Three tag lines with a blank line between, CRLF endings, a trailing semicolon on the first
	/// description, leading spaces on the second name and no description on the third.
	/// </summary>
	private const string TabFile = "Motor.Speed\tN7:0\tMotor speed;\r\n\r\n  Tank.Level[4]\tN7:10\tTank levels\r\nValve\tB3:0/1\r\n";

	private static string[] Items(DataSet ds)
	{
		return ds.Tables["DataItems11"].Rows.Cast<DataRow>().Select(r => r["Name"] + " " + r["ConfigData"]).ToArray();
	}

	[Fact]
	public void TabFileImportsIntoTheDataItemsOfTheDevice()
	{
		string path = Path.Combine(Path.GetTempPath(), "plant.tab");
		File.WriteAllText(path, TabFile);
		ICybOpcDSAccess access = new FentaDex.ZentalixOpcDataAccessor();
		DataSet ds = access.Load(path, null);
		Assert.Equal(path, access.ConnectionString);
		// The device is named after the file without its .tab extension.
		Assert.Equal("plant", ds.Tables["Devices1"].Rows[0]["Name"]);
		// Dots in names become underscores while the index stays; leading spaces and the trailing
		// semicolon are dropped, and a missing description gives an empty Description.
		Assert.Equal(new[] {
			"Motor_Speed DataAddress=\"N7:0\";Description=\"Motor speed\";",
			"Tank_Level[4] DataAddress=\"N7:10\";Description=\"Tank levels\";",
			"Valve DataAddress=\"B3:0/1\";Description=\"\";" }, Items(ds));
		File.Delete(path);
	}

	[Fact]
	public void CancelOnTheProgressFormGivesLoadWasCanceled()
	{
		// The file is a pipe that another process opens only after Cancel is pressed, so the load
		// cannot end before the cancel.
		string path = Path.GetTempFileName();
		// Only the unique name is kept; the file is deleted so mkfifo can create a pipe under it.
		File.Delete(path);
		Process.Start("mkfifo", path).WaitForExit();
		Process writer = null;
		ManualResetEvent started = new ManualResetEvent(false);
		Dialogs.Answer<FentaDex.Progress>(f =>
		{
			Dialogs.Controls(f).OfType<Button>().First(b => b.Text == "Cancel").PerformClick();
			// The writer opens the pipe for writing and closes it at once, which lets a blocked
			// open or read finish after the cancel.
			writer = Process.Start("sh", "-c ': > \"$0\"' " + path);
			started.Set();
		});
		ICybOpcDSAccess access = new FentaDex.ZentalixOpcDataAccessor();
		Assert.Equal("Load was canceled", Assert.Throws<Exception>(() => access.Load(path, null)).Message);
		started.WaitOne();
		// The writer can block if nothing has the pipe open for reading any more, so it is killed
		// after one second.
		if (!writer.WaitForExit(1000))
			writer.Kill();
		File.Delete(path);
	}

	[Fact]
	public void TheStartImportsTheTabType()
	{
		ImportExport.Program.Register(AppDomain.CurrentDomain.BaseDirectory);
		string path = Path.Combine(Path.GetTempPath(), "line.tab");
		File.WriteAllText(path, "Pump.Run\tB3:0/0\tPump running\n");
		Dialogs.ChooseType("Tab Tag File");
		Dialogs.ChooseFile(path);
		OpcDataAccess source = ((BribeLio.IBribeLio)new BribeLio.DSBrowser()).Browse(false, null, "");
		DataSet ds = source.DSAccess.Load(source.ConnectionString, null);
		Assert.Equal(new[] { "Pump_Run DataAddress=\"B3:0/0\";Description=\"Pump running\";" }, Items(ds));
		// Browse records the chosen file's folder as InitalDir under the tab type's key.
		Assert.Equal(Path.GetDirectoryName(path), Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"software\renrarel\opc data sources\types\tab").GetValue("InitalDir"));
		File.Delete(path);
	}
}
