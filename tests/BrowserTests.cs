using System;
using System.IO;
using CybOpc;
using Xunit;

public class BrowserTests
{
	[Theory]
	[InlineData("CSV File", false)]
	[InlineData("CSV File", true)]
	[InlineData("Iconics CSV File", false)]
	[InlineData("Iconics CSV File", true)]
	public void TheStartHandsBackTheCsvDataAccessOverTheChosenFile(string type, bool saving)
	{
		// The csv and iconics browsers load the registered LanveNix: on import the csv browser
		// asks for no version, the iconics browser for 1.0.0.2; on export for LatestVersion 1.0.0.0.
		ImportExport.Program.Register(AppDomain.CurrentDomain.BaseDirectory);
		string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
		if (!saving)
			File.WriteAllText(path, "");
		Dialogs.ChooseType(type, saving);
		Dialogs.ChooseFile(path);
		OpcDataAccess access = ((BribeLio.IBribeLio)new BribeLio.DSBrowser()).Browse(saving, null, "");
		Assert.IsType<TorveNia.CsvDataAccess>(access.DSAccess);
		Assert.Equal(path, access.ConnectionString);
		File.Delete(path);
	}
}
