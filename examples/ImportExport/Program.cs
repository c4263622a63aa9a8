/*
 * The start: the host's part and no more. Registers the parts as the installer would, then runs one
 * import/export round trip through them as the configuration editor does.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using BribeLio;
using CybOpc;
using CybOpcLoadable;

namespace ImportExport
{
	public class Program : ICybOPCLogValidationError, ISetStatusText, ICybOpcDataSetLookup
	{
		private const string Sources = @"software\renrarel\opc data sources\";
		private const string Dhx = "{138A2433-0D07-4FE1-9224-49B8941D7BC9}";

		// Short name, Name, browser, data access, saves too.
		private static readonly string[,] Types =
		{
			{ "csv", "CSV File", "CybOpcCsvDataBrowser", "LanveNix", "save" },
			{ "xml", "XML File", "JalbeNix", "GarlaTia", "save" },
			{ "access", "Access Database", "CybOpcAccessDataBrowser", "TelbeRix", "save" },
			{ "iconics", "Iconics CSV File", "CybOpcIconicsDataBrowser", "LanveNix", "save" },
			{ "ingear", "InGear Tag Export", "CybOpcCsvDataBrowser", "ImportInGear", "" },
			{ "Matrikon", "Matrikon Alias Configuration", "CybOpcCsvDataBrowser", "ImportMatrikon", "" },
			{ "kepware", "KEPServer Tag Export", "CybOpcCsvDataBrowser", "ImportKEP", "" },
			{ "concept", "Concept Variables", "RalraLix", "FensaLor", "" },
			{ "tab", "Tab Tag File", "CybOpcIconicsDataBrowser", "FentaDex", "" },
		};

		// Type, brand, filter assembly.
		private static readonly string[,] Brands =
		{
			{ "ingear", "dhx", "DHXFilterForInGear" },
			{ "ingear", "mbx", "MBXFilterForInGear" },
			{ "Matrikon", "dhx", "DHXFilterForMatrikon" },
			{ "Matrikon", "mbx", "MBXFilterForMatrikon" },
			{ "kepware", "mbx", "ImportKEP" },
		};

		// The roots of a new configuration: table, resource ID of its name.
		private static readonly string[,] Roots =
		{
			{ "AddressSpaceRoot", "40508" },
			{ "ConversionsRoot", "40505" },
			{ "SimulationSignalsRoot", "40506" },
			{ "AlarmDefinitionsRoot", "40507" },
			{ "DriverClassesRoot", "40509" },
		};

		/// <summary>
		/// Writes the registry entries of the installer (HKLM, which Mono keeps under MONO_REGISTRY_PATH)
		/// for the parts in folder, with the CSV type as the default where none is chosen.
		/// </summary>
		public static void Register(string folder)
		{
			RegistryKey load = Registry.LocalMachine.CreateSubKey(Sources + "load");
			RegistryKey save = Registry.LocalMachine.CreateSubKey(Sources + "save");
			if (load.GetValue("") == null)
				load.SetValue("", "csv");
			if (save.GetValue("") == null)
				save.SetValue("", "csv");
			for (int i = 0; i < Types.GetLength(0); i++)
			{
				load.SetValue(Types[i, 0], "");
				if (Types[i, 4].Length > 0)
					save.SetValue(Types[i, 0], "");
				RegistryKey type = Registry.LocalMachine.CreateSubKey(Sources + @"types\" + Types[i, 0]);
				type.SetValue("Name", Types[i, 1]);
				type.SetValue("Description", Types[i, 1]);
				if (type.GetValue("InitalDir") == null)
					type.SetValue("InitalDir", Environment.CurrentDirectory);
				type.SetValue("DataBrowser", Path.Combine(folder, Types[i, 2] + ".dll"));
				type.SetValue("DataAccess", Types[i, 3]);
				type.SetValue("LatestVersion", "1.0.0.0");
				type.Close();
			}
			for (int i = 0; i < Brands.GetLength(0); i++)
			{
				RegistryKey brand = Registry.LocalMachine.CreateSubKey(Sources + @"types\" + Brands[i, 0] + @"\" + Brands[i, 1]);
				brand.SetValue("Filter", Brands[i, 2]);
				brand.SetValue("LatestVersion", "1.0.0.0");
				brand.Close();
			}
			load.Close();
			save.Close();
			RegistryKey dhx = Registry.LocalMachine.CreateSubKey(@"software\classes\clsid\" + Dhx);
			dhx.SetValue("Name", "DHX");
			dhx.Close();
			RegistryKey mbx = Registry.LocalMachine.CreateSubKey(@"software\classes\clsid\{21373F9E-AA59-4033-8FBD-D81CBC0E6813}");
			mbx.SetValue("Name", "MBX Driver Class");
			mbx.Close();
		}

		private DataSet ds;
		private ManualResetEvent cancel = new ManualResetEvent(false);
		private ICybOpcLoadable[] drivers = { new ZenmeRa.OPCCommon(), new BranoLio.DHXDriverClass() };

		[STAThread]
		public static void Main()
		{
			Register(AppDomain.CurrentDomain.BaseDirectory);
			new Program().Run(new Form());
		}

		/// <summary>
		/// Import, the driver classes' processing and validation, export: as the editor does.
		/// </summary>
		public void Run(Form form)
		{
			try
			{
				IBribeLio browser = new DSBrowser();
				OpcDataAccess source = browser.Browse(false, form, "");
				if (source == null)
					return;
				Open(source.DSAccess.Load(source.ConnectionString, form));
				// The DHX driver has a say only where the configuration holds its driver class.
				ArrayList parts = new ArrayList(drivers);
				if (ds.Tables["DriverClasses"].Select("ConfigDll = '" + Dhx + "'").Length == 0)
					parts.Remove(drivers[1]);
				foreach (ICybOpcLoadable driver in parts)
				{
					foreach (DataTable table in ds.Tables)
						if (table.Columns.Contains("ConfigData") && table.Columns.Contains("ParentID"))
							foreach (DataRow row in table.Rows)
								if (!row.IsNull("ConfigData"))
									Console.WriteLine(table.TableName + " " + row["ID"] + ": " + driver.ProcessConfigData(table.TableName, row["ConfigData"].ToString(), Convert.ToInt32(row["ParentID"]), this));
					driver.ValidateImportItems(ref ds, this, cancel, this, form);
				}
				foreach (DataTable table in ds.Tables)
					if (table.Rows.Count > 0)
						Console.WriteLine(table.TableName + ": " + table.Rows.Count + " rows");

				OpcDataAccess dest = browser.Browse(true, form, Path.GetFileName(source.ConnectionString));
				if (dest == null)
					return;
				foreach (ICybOpcLoadable driver in parts)
					driver.ValidateDataSet(ref ds, this, cancel, this);
				int columns = 0;
				foreach (ICybOpcLoadable driver in drivers)
					columns = Math.Max(columns, driver.GetMaxConfigDataColumns());
				dest.DSAccess.Save(dest.ConnectionString, ds, form, columns);
				Console.WriteLine("Saved " + dest.ConnectionString);
			}
			catch (Exception e)
			{
				if (!e.Message.EndsWith("was canceled"))
					Console.WriteLine(e.Message);
			}
		}

		/// <summary>
		/// Takes a loaded DataSet into the editor's configuration: the roots of a new configuration where
		/// it has none, each driver class without a name named by its registered class, then the typed
		/// schema through the common driver's ValidateDataSet.
		/// </summary>
		public DataSet Open(DataSet loaded)
		{
			ds = loaded;
			for (int i = 0; i < Roots.GetLength(0); i++)
			{
				DataTable root = ds.Tables[Roots[i, 0]];
				if (root == null)
				{
					root = ds.Tables.Add(Roots[i, 0]);
					root.Columns.Add("ID");
					root.Columns.Add("ParentID");
					root.Columns.Add("Name");
				}
				if (root.Rows.Count == 0)
				{
					DataRow row = root.NewRow();
					row["ID"] = 1;
					row["ParentID"] = 0;
					row["Name"] = "%RESOURCE_ID%=" + Roots[i, 1];
					root.Rows.Add(row);
				}
			}
			DataTable classes = ds.Tables["DriverClasses"];
			if (classes != null)
			{
				if (!classes.Columns.Contains("Name"))
					classes.Columns.Add("Name");
				foreach (DataRow row in classes.Rows)
				{
					RegistryKey key = Registry.LocalMachine.OpenSubKey(@"software\classes\clsid\" + row["ConfigDll"]);
					if (row["Name"].ToString().Length == 0 && key != null)
						row["Name"] = key.GetValue("Name");
				}
			}
			drivers[0].ValidateDataSet(ref ds, this, cancel, this);
			return ds;
		}

		void ICybOPCLogValidationError.LogValidationError(int Type, long TimeStamp, string Source, string Category, int Event, string Description, string Details, SortedList Parameters)
		{
			Console.WriteLine("[" + Type + "] " + Source + ": " + Description + ": " + Details);
		}

		void ISetStatusText.SetStatusText(string Text1, string Text2)
		{
			Console.WriteLine(Text1 + " " + Text2);
		}

		/// <summary>The columns of the parent row: the row of TableName whose ID is ParentID.</summary>
		Hashtable ICybOpcDataSetLookup.Lookup(int ParentID, string TableName)
		{
			Hashtable columns = new Hashtable();
			if (ds.Tables.Contains(TableName))
				foreach (DataRow row in ds.Tables[TableName].Select("ID = " + ParentID))
					foreach (DataColumn column in ds.Tables[TableName].Columns)
						columns[column.ColumnName] = row[column];
			return columns;
		}
	}
}
