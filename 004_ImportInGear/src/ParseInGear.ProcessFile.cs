/*
 * Builds the import tables for an InGear tag export and fills them one line at a time. ProcessFile
 * declares the table layout through AddTables and then passes each non-blank line after the title
 * line to ProcessLine. A line that throws is skipped with a warning that shows the text in
 * MyWarningText, which is set to the line before parsing. ProcessLine splits and trims the fields,
 * lets FixDataItems and FixSimulation shape them, keeps them in the shared ParsedData, and adds
 * the rows. It looks rows up by name, so it adds devices, folders and signals only when they are
 * missing. After the last line the data set is checked and the collected warnings are added to it.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;

namespace ImportInGear {
  public partial class ParseInGear {
    /// <summary>
    /// Reads the InGear tag export into the tables. The first line holds the column titles; every
    /// other line is one data item: Name (Device.Folder1..Folder4.Item), Data type (VT_*), Address,
    /// Description, Units, String length or array count, Simulation. Trailing fields may be left out.
    /// </summary>
    private void ProcessFile(StreamReader sr, ref DataSet ds) {
      // Maps each table name to its layout: DriverClasses is given as column/value pairs, the
      // other tables as column names only.
      SortedList Tables = new SortedList();
      string[,] DriverClass = { { "ID", "1" }, { "ParentID", "1" }, { "Name", "MBX Driver Class" }, { "Sequence", "0" },
        { "ConfigDll", "{21373F9E-AA59-4033-8FBD-D81CBC0E6813}" }, { "ServerCLSID", "{01F5ED7C-0BCB-11D4-A02A-00E0290C8B76}" }, { "ConfigData", "" } };
      string[] DeviceColumns = { "ID", "ParentID", "Name", "Sequence", "Simulate", "DriverClass", "ConfigData" };
      string[] FolderColumns = { "ID", "ParentID", "Name", "Sequence", "ConfigData" };
      string[] DataItemColumns = { "ID", "ParentID", "Name", "Sequence", "SimpleDataType", "DataType", "Monitor", "Simulate",
        "SimulationSignal", "Manual", "UseConversion", "Conversion", "GenerateAlarms", "DigitalAlarmDefinition", "LimitAlarmDefinition", "ConfigData" };
      string[] SimulationColumns = { "ID", "ParentID", "Name", "Sequence", "Type" };
      Tables.Add("DriverClasses", DriverClass);
      Tables.Add("Devices1", DeviceColumns);
      Tables.Add("SimulationSignals", SimulationColumns);
      // Creates Folders11..Folders14 and DataItems11..DataItems15; ProcessLine puts an item with n
      // folders into DataItems1(n+1), so DataItems15 holds the items under four folders.
      for (int i = 1; i <= 5; i++) {
        if (i <= 4) {
          Tables.Add("Folders1" + i, FolderColumns);
        }
        Tables.Add("DataItems1" + i, DataItemColumns);
      }
      AddTables(ds, Tables);

      // The first ReadLine drops the title line; on an empty file the loop below ends at once.
      string line = sr.ReadLine(); //Column titles
      while ((line = sr.ReadLine()) != null) {
        // The cancel event is polled with a zero wait once per line, so a cancel is noticed
        // between lines and ends the whole load with an exception.
        if (cancelLoadSaveEvent.WaitOne(0, false)) {
          throw new Exception("Load was canceled");
        }
        if (line.Trim() == string.Empty) {
          continue;
        }
        MyWarningText = line;
        try {
          ProcessLine(ds, line);
        } catch (Exception) {
          CreateWarning(2, 20005, "Invalid line.", "Line ignored : " + MyWarningText);
        }
      }
      CheckDSConsistency(ds);
      AddWarnings(ref ds);
    }

    /// <summary>
    /// Adds the device and the folders of one line where they are missing, then its data item.
    /// A data item repeated at the same place takes the values of the later line.
    /// </summary>
    private void ProcessLine(DataSet ds, string line) {
      // FixDataItems fills these arrays; the first null entry in Folders ends the folder path.
      string[] Folders = new string[4];
      string[] DataItem = new string[4];
      string[] Device = new string[1];
      string[] ConfData = new string[4];
      // An empty signal means the item is not simulated.
      string[] Sim = { string.Empty };

      FixExcelProblems(ref line);
      // FindIllegalComma may rewrite the line, since it is passed by ref, and its result decides
      // whether the fields after Split go through ReplaceIllegalComma.
      bool IllegalComma = FindIllegalComma(ref line);
      string[] LineParsed = line.Split(',');
      if (IllegalComma) {
        ReplaceIllegalComma(ref LineParsed);
      }
      for (int i = 0; i < LineParsed.Length; i++) {
        // Blanks are trimmed first and then single quotes, so " 'Tank1' " becomes Tank1.
        LineParsed[i] = LineParsed[i].Trim().Trim('\'');
      }
      // A line with fewer than three fields throws IndexOutOfRangeException at the address check,
      // and ProcessFile skips it with a warning.
      DataItem[0] = LineParsed[0];
      DataItem[1] = LineParsed[1];
      // The filters convert each item's address: a line without one can't be read.
      if (LineParsed[2] == string.Empty) {
        throw new FormatException("No address");
      }
      // Copies Address, Description, Units and length/count (fields 2 to 5) into ConfData; fields
      // that are missing or empty stay null.
      for (int i = 0; i < 4 && i + 2 < LineParsed.Length; i++) {
        if (LineParsed[i + 2] != string.Empty) {
          ConfData[i] = LineParsed[i + 2];
        }
      }
      // Field 6 is Simulation; its raw text stays in LineParsed[6] for the signal name, while
      // FixSimulation rewrites Sim[0].
      if (LineParsed.Length > 6) {
        Sim[0] = LineParsed[6];
      }
      FixDataItems(ref Folders, ref DataItem, ref Device, ref ConfData);
      FixSimulation(ref Sim);
      SortedList Signal = new SortedList();
      Signal.Add("ID", Sim[0]);
      // Each signal ID is added once; the row uses Sim[0] as both ID and Type and the raw field as
      // its Name.
      if (Sim[0] != string.Empty && !Exist(ds, "SimulationSignals", Signal)) {
        AddRow(ds, "SimulationSignals", new string[] { Sim[0], "1", LineParsed[6], "0", Sim[0] });
      }
      ParsedData[0] = Folders;
      ParsedData[1] = DataItem;
      ParsedData[2] = Sim;
      ParsedData[3] = ConfData;
      ParsedData[4] = Device;
      ParsedData[5] = LineParsed;

      SortedList Items = new SortedList();
      Items.Add("Name", Device[0]);
      // A new device gets the next row number as its ID, Simulate false and DriverClass 1, which
      // is the one DriverClasses row.
      if (!Exist(ds, "Devices1", Items)) {
        AddRow(ds, "Devices1", new string[] { (ds.Tables["Devices1"].Rows.Count + 1).ToString(), "1", Device[0], "0", "false", "1", "" });
      }
      string ParentID = GetID(ds, "Devices1", Items);
      int Depth = 0;
      // After each folder level, ParentID becomes that folder's ID; a line with two folders ends
      // with Depth 2, so its item goes into DataItems13.
      for (; Depth < 4 && Folders[Depth] != null; Depth++) {
        string FolderTable = "Folders1" + (Depth + 1);
        Items["Name"] = Folders[Depth];
        // Checking IndexFound for the current ParentID gives a folder name that repeats under
        // another parent its own row.
        if (!IndexFound(ds, FolderTable, Items).Contains(ParentID)) {
          AddRow(ds, FolderTable, new string[] { (ds.Tables[FolderTable].Rows.Count + 1).ToString(), ParentID, Folders[Depth], "0", "" });
        }
        ParentID = GetParentID(ds, Folders[Depth], FolderTable);
      }

      string TableName = "DataItems1" + (Depth + 1);
      // The values follow the order of DataItemColumns: DataItem[1] is SimpleDataType, DataItem[3]
      // DataType and DataItem[2] ConfigData; Monitor, Manual, conversion and alarms start off.
      string[] Row = { (ds.Tables[TableName].Rows.Count + 1).ToString(), ParentID, DataItem[0], "0", DataItem[1], DataItem[3], "false",
        Sim[0] != string.Empty ? "true" : "false", Sim[0], "false", "false", "", "false", "", "", DataItem[2] };
      Items["Name"] = DataItem[0];
      // A repeat keeps the existing row's ID and overwrites all its columns through ItemArray, so
      // the later line wins.
      if (IndexFound(ds, TableName, Items).Contains(ParentID)) {
        Row[0] = GetParentID(ds, DataItem[0], TableName);
        foreach (DataRow MyRow in ds.Tables[TableName].Rows) {
          if (MyRow["ID"].ToString() == Row[0]) {
            MyRow.ItemArray = Row;
          }
        }
        CreateWarning(3, 30001, "Duplicate data item.", "Item replaced by the later line : " + LineParsed[0]);
      } else {
        AddRow(ds, TableName, Row);
      }
    }
  }
}
