/*
 * Checks a FensaLor import: a semicolon-delimited text export is chosen through the RalraLix
 * browser and loaded, and the test compares the resulting device and data item rows. A second test
 * loads repeatedly and checks that the Progress forms do not pile up.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CybOpc;
using Xunit;

public class ConceptTests
{
	[Fact]
	public void ConceptExportImportsIntoDataItemsThroughTheBrowser()
	{
		string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(dir);
		string path = Path.Combine(dir, "Press.txt");
		File.WriteAllLines(path, new[]
		{
			"Variables: Text delimited",
			"N;Start;BOOL;000001;-;start button",
			"N;Count;INT;400010;-;",
			"N;Total;UDINT;400012;-;",
			"N;Delay;TIME;400014;-;",
			"N;Label;STRING;400020;-;not imported",
			"N;Speed;REAL;400030;-;motor speed",
			"C;a comment line",
		});
		// The file answer is queued before Browse, which opens the file dialog and blocks until it
		// is answered.
		Dialogs.ChooseFile(path);

		ICybOpcDataBrowser browser = new RalraLix.RalraLix();
		OpcDataAccess access = browser.Browse("FensaLor", "1.0.0.0", false, dir, "", null);
		DataSet ds = access.DSAccess.Load(access.ConnectionString, null);

		Assert.IsType<FensaLor.FensaLor>(access.DSAccess);
		// The device takes the file name without its extension, here Press.
		Assert.Equal("Press", ds.Tables["Devices1"].Rows[0]["Name"]);
		// Each expected line is name, SimpleDataType and the ConfigData cut just before
		// ManualValue; neither the STRING line nor the C line yields a row, so five rows come
		// back.
		Assert.Equal(new[]
		{
			"Start 1 Description=\"start button\";DataAddress=\"000001\";",
			"Count 4 DataAddress=\"400010\";",
			"Total 7 DataAddress=\"400012\";",
			"Delay 6 DataAddress=\"400014\";",
			"Speed 10 Description=\"motor speed\";DataAddress=\"400030\";",
		}, ds.Tables["DataItems11"].Rows.Cast<DataRow>().Select(r => r["Name"] + " " + r["SimpleDataType"] + " "
			+ r["ConfigData"].ToString().Substring(0, r["ConfigData"].ToString().IndexOf("ManualValue"))));
	}

	[Fact]
	public void QuickLoadsCloseTheirProgressForms()
	{
		// Progress forms already open are the baseline, so leftovers from earlier tests do not
		// fail this one.
		int open = Application.OpenForms.OfType<FensaLor.Progress>().Count();
		string path = Path.GetTempFileName();
		File.WriteAllLines(path, new[] { "Variables: Text delimited", "N;Start;BOOL;000001;-;" });
		for (int i = 0; i < 6; i++)
		{
			((ICybOpcDSAccess)new FensaLor.FensaLor()).Load(path, null);
			Thread.Sleep(300);
		}
		// After six loads with pauses between them, no more Progress forms may be open than
		// before.
		Assert.InRange(Application.OpenForms.OfType<FensaLor.Progress>().Count(), 0, open);
	}
}
