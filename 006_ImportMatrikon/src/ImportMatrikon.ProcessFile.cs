/*
 * Builds the import tables for a Matrikon alias configuration and fills them line by line.
 * ProcessFile declares the tables, hands each non-blank line to ProcessLine, and turns an
 * exception from a line into a warning with its line number; a cancel request ends the load.
 * ProcessLine separates the alias into folder text and item name, and FixDataItems fills in the
 * device. For a scaled alias it adds the conversion. It adds the device and folders where they are
 * missing, then the data item, which replaces an earlier one at the same place.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;

namespace ImportMatrikon
{
	public partial class ImportMatrikon
	{
		/// <summary>
		/// Reads the Matrikon alias configuration into the tables. Every line is one alias: Alias name
		/// (Folder1..Folder4.Item), Item path, Data type (VT_* number), Read only, Poll always, Update
		/// rate, Scaling type, then for scaling Low raw, High raw, High scaled, Low scaled, Clamp. The
		/// brand filter's ParseAliasName splits the item path into device name and data item address.
		/// </summary>
		private void ProcessFile(StreamReader sr, ref DataSet ds)
		{
			SortedList Tables = new SortedList();
			// DriverClasses is given as column/value pairs; the other tables are given as column
			// names only.
			string[,] DriverClass = {{"ID", "1"}, {"ParentID", "1"}, {"Sequence", "0"},
				{"ConfigDll", "{21373F9E-AA59-4033-8FBD-D81CBC0E6813}"}, {"ServerCLSID", "{01F5ED7C-0BCB-11D4-A02A-00E0290C8B76}"}, {"ConfigData", ""}};
			string[] DeviceColumns = {"ID", "ParentID", "Name", "Sequence", "Simulate", "DriverClass", "ConfigData"};
			string[] FolderColumns = {"ID", "ParentID", "Name", "Sequence", "ConfigData"};
			string[] DataItemColumns = {"ID", "ParentID", "Name", "Sequence", "SimpleDataType", "DataType", "Monitor", "Simulate",
				"SimulationSignal", "Manual", "UseConversion", "Conversion", "GenerateAlarms", "DigitalAlarmDefinition", "LimitAlarmDefinition", "ConfigData"};
			string[] ConversionColumns = {"ID", "ParentID", "Name", "Sequence", "Private", "Type", "LowEU", "HighEU", "LowIR", "HighIR",
				"Clamping", "LowClamp", "HighClamp", "ConfigData"};
			Tables.Add("DriverClasses", DriverClass);
			Tables.Add("Devices1", DeviceColumns);
			Tables.Add("Conversions", ConversionColumns);
			// Folders11..Folders14 and DataItems11..DataItems15; ProcessLine puts an item with n
			// folders into DataItems1(n+1).
			for (int i = 1; i <= 5; i++)
			{
				if (i <= 4)
				{
					Tables.Add("Folders1" + i, FolderColumns);
				}
				Tables.Add("DataItems1" + i, DataItemColumns);
			}
			AddTables(ds, Tables);

			string line;
			// The file has no title line, so LineNumber counts from the first line; blank lines
			// are counted too, so warnings give each line's place in the file.
			int LineNumber = 0;
			while ((line = sr.ReadLine()) != null)
			{
				LineNumber++;
				if (cancelLoadSaveEvent.WaitOne(0, false))
				{
					throw new Exception("Load was canceled");
				}
				if (line.Trim() == String.Empty)
				{
					continue;
				}
				try
				{
					ProcessLine(ds, line);
				}
				catch (Exception e)
				{
					// For "Invalid Line" ProcessLine has already put the reason in MyWarningText;
					// for any other exception its message replaces it.
					if (e.Message != "Invalid Line")
					{
						MyWarningText = e.Message;
					}
					CreateWarning(2, 20005, "Invalid line.", "Line " + LineNumber + " ignored : " + MyWarningText);
				}
			}
			CheckDSConsistency(ds);
			AddWarnings(ref ds);
		}

		/// <summary>
		/// Adds the device, the folders and the conversion of one line where they are missing, then its
		/// data item. A data item repeated at the same place takes the values of the later line.
		/// </summary>
		private void ProcessLine(DataSet ds, string line)
		{
			string[] Folders = new string[4];
			string[] DataItem = new string[3];
			string[] Device = new string[1];
			string[] ConfData = new string[3];
			string[] Conv = new string[6];
			string ConversionID = String.Empty;

			FixExcelProblems(ref line);
			string[] Fields = ParseLine(line);
			// Alias name through Scaling type (fields 0 to 6) are required, so a line with fewer
			// than seven fields is skipped.
			if (Fields.Length < 7)
			{
				MyWarningText = "missing fields.";
				throw new Exception("Invalid Line");
			}
			// The whole alias name goes to Folders[0] only when it holds a dot, for FixDataItems
			// to work on; otherwise Folders[0] is passed as null.
			if (Fields[0].IndexOf('.') != -1)
			{
				Folders[0] = Fields[0];
			}
			// Keeps the part after the last dot, so "Area.Tank.Level" gives "Level"; a name
			// without a dot stays whole because LastIndexOf returns -1.
			DataItem[0] = Fields[0].Substring(Fields[0].LastIndexOf('.') + 1);
			DataItem[2] = Fields[6];
			// Item path, Read only and Data type, in that order.
			ConfData[0] = Fields[1];
			ConfData[1] = Fields[3];
			ConfData[2] = Fields[2];
			FixDataItems(ref Folders, ref DataItem, ref Device, ref ConfData);
			ParsedData[0] = Folders;
			ParsedData[1] = DataItem;
			ParsedData[2] = ConfData;
			ParsedData[3] = Conv;
			ParsedData[4] = Device;

			SortedList Items = new SortedList();
			// Scaling type "1" needs the scaling fields up to Clamp, so a line with fewer than
			// twelve fields is skipped.
			if (DataItem[2] == "1")
			{
				if (Fields.Length < 12)
				{
					MyWarningText = "missing scaling fields.";
					throw new Exception("Invalid Line");
				}
				// Conv holds Low raw, High raw, High scaled and Low scaled, then the scaling type
				// and the Clamp field.
				Array.Copy(Fields, 7, Conv, 0, 4);
				Conv[4] = Fields[6];
				Conv[5] = Fields[11];
				FixConversions(ref Conv);
				// These keys mirror the columns written below, so an alias with identical scaling
				// finds the existing row and shares it.
				Items.Add("Type", Conv[4]);
				Items.Add("LowIR", Conv[0]);
				Items.Add("HighIR", Conv[1]);
				Items.Add("HighEU", Conv[2]);
				Items.Add("LowEU", Conv[3]);
				Items.Add("Clamping", Conv[5]);
				if (!Exist(ds, "Conversions", Items))
				{
					string ID = (ds.Tables["Conversions"].Rows.Count + 1).ToString();
					// LowClamp and HighClamp take the scaled low and high values.
					AddRow(ds, "Conversions", new string[] {ID, "1", "Conversion" + ID, "0", "false", Conv[4], Conv[3], Conv[2], Conv[0], Conv[1],
						Conv[5], Conv[3], Conv[2], ""});
				}
				ConversionID = GetID(ds, "Conversions", Items);
				// Cleared so that the device lookup below matches on Name alone.
				Items.Clear();
			}

			Items.Add("Name", Device[0]);
			if (!Exist(ds, "Devices1", Items))
			{
				AddRow(ds, "Devices1", new string[] {(ds.Tables["Devices1"].Rows.Count + 1).ToString(), "1", Device[0], "0", "false", "1", ""});
			}
			string ParentID = GetID(ds, "Devices1", Items);
			int Depth = 0;
			for (; Depth < 4 && Folders[Depth] != null; Depth++)
			{
				string FolderTable = "Folders1" + (Depth + 1);
				Items["Name"] = Folders[Depth];
				// Folders are matched per parent, so the same name under another parent gets its
				// own row.
				if (!IndexFound(ds, FolderTable, Items).Contains(ParentID))
				{
					AddRow(ds, FolderTable, new string[] {(ds.Tables[FolderTable].Rows.Count + 1).ToString(), ParentID, Folders[Depth], "0", ""});
				}
				ParentID = GetParentID(ds, Folders[Depth], FolderTable);
			}

			string TableName = "DataItems1" + (Depth + 1);
			// SimpleDataType is written as "0", UseConversion is true only for scaling type "1",
			// and ConfigData takes DataItem[1].
			string[] Row = {(ds.Tables[TableName].Rows.Count + 1).ToString(), ParentID, DataItem[0], "0", "0", "", "false", "false", "",
				"false", DataItem[2] == "1" ? "true" : "false", ConversionID, "false", "", "", DataItem[1]};
			Items["Name"] = DataItem[0];
			// A repeat keeps the existing row's ID and overwrites all its columns, so the later
			// line wins.
			if (IndexFound(ds, TableName, Items).Contains(ParentID))
			{
				Row[0] = GetParentID(ds, DataItem[0], TableName);
				foreach (DataRow MyRow in ds.Tables[TableName].Rows)
				{
					if (MyRow["ID"].ToString() == Row[0])
					{
						MyRow.ItemArray = Row;
					}
				}
				CreateWarning(WarningTypeInformational, EventFixText, "Duplicate data item.", "Item replaced by the later line : " + Fields[0]);
			}
			else
			{
				AddRow(ds, TableName, Row);
			}
		}
	}
}
