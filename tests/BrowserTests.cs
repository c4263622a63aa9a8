/*
 * Drives the data source browsers end to end. Each test registers the types and queues answers for
 * the dialogs through Dialogs, then calls Browse on its own thread, which blocks until those
 * answers have closed each dialog. The answers must be queued before Browse, because Dialogs polls
 * in the background and acts on the first visible form that matches. The tests check the access
 * object and connection string Browse returns, that a cancelled browser can browse again, that a
 * missing default type stays unwritten, and that a dotted folder name is kept on save.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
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
		// A fresh name per run keeps repeated runs apart; only the import case writes the file, so
		// there is an existing file to choose, while the export case names one not yet on disk.
		string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
		if (!saving)
			File.WriteAllText(path, "");
		Dialogs.ChooseType(type, saving);
		Dialogs.ChooseFile(path);
		// Both answers are queued first; Browse then shows the type dialog and then the file
		// dialog, and returns once both have been answered.
		OpcDataAccess access = ((BribeLio.IBribeLio)new BribeLio.DSBrowser()).Browse(saving, null, "");
		Assert.IsType<TorveNia.CsvDataAccess>(access.DSAccess);
		Assert.Equal(path, access.ConnectionString);
		File.Delete(path);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void WithoutADefaultTypeTheTypeDialogOpensAndNextWritesNone(bool saving)
	{
		// The load or save key holds the types but no default value yet, so no type is selected;
		// the user ticks "Use as default" and presses Next without choosing one.
		ImportExport.Program.Register(AppDomain.CurrentDomain.BaseDirectory);
		// The key is opened writable because the test deletes its default value, and the finally
		// block puts the saved value back so later tests still find a default type.
		RegistryKey key = Registry.LocalMachine.OpenSubKey(@"software\renrarel\opc data sources\" + (saving ? "save" : "load"), true);
		object was = key.GetValue("");
		key.DeleteValue("");
		try
		{
			Form dialog = saving ? (Form)new BribeLio.DataDestSelection { Saving = true } : new BribeLio.DataSourceSelection();
			Exception error = null;
			// The match waits until the combo box is filled, so the click lands on a loaded list
			// with nothing selected; an exception from the click is stored and the form closed, so
			// ShowDialog returns instead of hanging.
			Dialogs.Answer(f => f == dialog && Dialogs.Controls(f).OfType<ComboBox>().First().Items.Count > 0, f =>
			{
				Dialogs.Controls(f).OfType<CheckBox>().First().Checked = true;
				try { Dialogs.Controls(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "Next >").PerformClick(); }
				catch (Exception e) { error = e; f.Close(); }
			});
			dialog.ShowDialog();
			Assert.Null(error);
			Assert.Null(key.GetValue(""));
		}
		finally
		{
			key.SetValue("", was);
			key.Close();
		}
	}

	[Fact]
	public void ABrowserCancelledOnceBrowsesAgain()
	{
		ImportExport.Program.Register(AppDomain.CurrentDomain.BaseDirectory);
		string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
		File.WriteAllText(path, "<CybOpc />");
		BribeLio.IBribeLio browser = new BribeLio.DSBrowser();
		// The first Browse is cancelled in the type dialog and returns null; the second, with a
		// type and file answered, must still return the chosen path.
		Dialogs.Press<BribeLio.DataSourceSelection>("Cancel");
		Assert.Null(browser.Browse(false, null, ""));
		Dialogs.ChooseType("XML File");
		Dialogs.ChooseFile(path);
		Assert.Equal(path, browser.Browse(false, null, "").ConnectionString);
		File.Delete(path);
	}

	[Fact]
	public void TheAccessBrowserSavesIntoAFolderWithADotInItsName()
	{
		// A name without extension, saved with the All Files filter.
		string dir = Path.Combine(Path.GetTempPath(), "plant.v2-" + Guid.NewGuid());
		Directory.CreateDirectory(dir);
		Dialogs.Answer(f => Dialogs.Controls(f).OfType<Button>().Any(b => b.Text == "Save"), f =>
		{
			// The filter box is found by its All Files entry, and the name box as the only combo
			// box styled DropDown.
			ComboBox filter = Dialogs.Controls(f).OfType<ComboBox>().First(c => c.Items.Contains("All Files (*.*)"));
			filter.SelectedItem = "All Files (*.*)";
			Dialogs.Controls(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = Path.Combine(dir, "plant");
			Dialogs.Controls(f).OfType<Button>().First(b => b.Text == "Save").PerformClick();
		});
		OpcDataAccess access = ((ICybOpcDataBrowser)new CybOpcAccessDataBrowser.AccessDataBrowser()).Browse("TelbeRix", "1.0.0.0", true, dir, "", null);
		// Only the folder part of the returned path is compared, and it must keep the whole dotted
		// folder name.
		Assert.Equal(dir, Path.GetDirectoryName(access.FriendlyConnectionString));
	}
}
