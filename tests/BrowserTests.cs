using System.IO;
using CybOpc;
using Xunit;

public class BrowserTests
{
	[Fact]
	public void CsvBrowserAsksForTheChosenFilesDataAccess()
	{
		string path = Path.GetTempFileName();
		Dialogs.ChooseFile(path);
		ICybOpcDataBrowser browser = new CybOpcCsvDataBrowser.CsvDataBrowser();
		var e = Assert.Throws<FileNotFoundException>(() => browser.Browse("NoSuchAccess", "1.0.0.0", false, Path.GetTempPath(), "", null));
		Assert.StartsWith("NoSuchAccess", e.FileName);
	}
}
