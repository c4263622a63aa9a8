/*
 * Checks the XML data access and its browser. A round trip must keep every string value, markup
 * characters included, and repeated quick saves and loads must not leave progress forms open. The
 * browser must bind the chosen file to an XmlDataAccess.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CybOpc;
using Xunit;

public class XmlTests
{
	[Fact]
	public void SavedDataSetLoadsBackWithTheSameValues()
	{
		DataSet ds = new DataSet("CybOpc");
		DataTable root = ds.Tables.Add("AddressSpaceRoot");
		foreach (string c in new[] { "ID", "ParentID", "Name", "Sequence" })
			root.Columns.Add(c);
		root.Rows.Add("1", "0", "%RESOURCE_ID%=40508", "0");
		DataTable devices = ds.Tables.Add("Devices1");
		foreach (string c in new[] { "ID", "ParentID", "Name", "ConfigData" })
			devices.Columns.Add(c);
		devices.Rows.Add("1", "1", "PLC 1", "DisableWrites=1;DeviceType=\"PLC-5 Family\";");
		// Angle brackets, an ampersand and a quoted comma must all come back unchanged.
		devices.Rows.Add("2", "1", "PLC <2> & 3", "Description=\"1,5\";");
		string path = Path.GetTempFileName();

		ICybOpcDSAccess access = new GarlaTia.XmlDataAccess();
		access.Save(path, ds, null, 0);
		DataSet loaded = access.Load(path, null);

		Assert.Equal(path, access.ConnectionString);
		foreach (string table in new[] { "AddressSpaceRoot", "Devices1" })
		{
			Assert.Equal(ds.Tables[table].Rows.Count, loaded.Tables[table].Rows.Count);
			for (int r = 0; r < ds.Tables[table].Rows.Count; r++)
				Assert.Equal(ds.Tables[table].Rows[r].ItemArray, loaded.Tables[table].Rows[r].ItemArray);
		}
	}

	[Fact]
	public void QuickSavesAndLoadsCloseTheirProgressForms()
	{
		// Progress forms already open before the loop are allowed to remain.
		int open = Application.OpenForms.OfType<FensaLor.Progress>().Count();
		string path = Path.GetTempFileName();
		// Each form is closed on its own thread, as Windows Forms checks under a debugger.
		Control.CheckForIllegalCrossThreadCalls = true;
		try
		{
			for (int i = 0; i < 6; i++)
			{
				ICybOpcDSAccess access = new GarlaTia.XmlDataAccess();
				access.Save(path, new DataSet("CybOpc"), null, 0);
				Thread.Sleep(300);
				access.Load(path, null);
				Thread.Sleep(300);
			}
		}
		finally { Control.CheckForIllegalCrossThreadCalls = false; }
		// Afterwards, no more Progress forms may be open than were open before the loop.
		Assert.InRange(Application.OpenForms.OfType<FensaLor.Progress>().Count(), 0, open);
	}

	[Theory]
	[InlineData(false, "plant.xml", "plant.xml")]
	[InlineData(true, "plant.txt", "plant.xml")]
	public void BrowserBindsTheDataAccessToTheChosenFile(bool saving, string chosen, string bound)
	{
		string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(dir);
		// Only the load case needs an existing file; its content is a bare root element.
		if (!saving)
			File.WriteAllText(Path.Combine(dir, chosen), "<CybOpc />");
		Dialogs.ChooseFile(Path.Combine(dir, chosen));

		ICybOpcDataBrowser browser = new JalbeNix.XmlDataBrowser();
		// When saving, the chosen plant.txt is bound as plant.xml in the same folder.
		OpcDataAccess access = browser.Browse("GarlaTia", "1.0.0.0", saving, dir, "", null);

		Assert.IsType<GarlaTia.XmlDataAccess>(access.DSAccess);
		Assert.Equal(Path.Combine(dir, bound), access.ConnectionString);
	}
}
