using System;
using System.IO;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Threading;
using CybOpc;
using Microsoft.Win32;
using System.Reflection;

namespace ImportInGear {
  /// <summary>
  /// Summary description for ParseInGear.
  /// </summary>
  public partial class ParseInGear : ICybOpcDSAccess {
    private string FileName = string.Empty;
    private string ShortFileName = string.Empty;
    private string MyWarningText = string.Empty;
    private string MyConnectionString;
    private ManualResetEvent cancelLoadSaveEvent;
    private Progress progress;
    private bool ProgressFormIsActive;
    private ArrayList ListOfWarnings;
    public ParseInGear() {
      ListOfWarnings = new ArrayList();
    }

    private string[][] ParsedData = new string[6][];

    /// <summary>
    /// Remove ", ' and \t characters in the end of a string. Needed for Export to excel.
    /// </summary>
    /// <param name="line"></param>
    private void FixExcelProblems(ref string line) {
      line = line.TrimEnd('\"');
      line = line.TrimEnd(',');
      line = line.TrimEnd('\t');
    }

    /// <summary>
    /// Protects commas inside a quoted description from being taken as separators.
    /// </summary>
    /// <param name="line"></param>
    /// <returns>True if a string with illegal comma has been fixed</returns>
    //When we use export to excel
    //descriptions with a comma are inserted between ' ' --> ':Description', 'File Item Attribute Description のリスト'
    //to be able to identify it like a illegal comma
    private bool FindIllegalComma(ref string line) {
      bool ret = false;   
      int start = 0;
      int end = 0;
      string quoted = string.Empty;
      start = line.IndexOf(",'");
      end = line.IndexOf("',");
      if (start > 0 & end > start) {
        start++;
        quoted = line.Substring(start, end - start);
        if (quoted.IndexOf(",") != -1) {
          line = line.Remove(start, end - start);
          quoted = quoted.Replace(",", "Renrarel_Comma2Replace");
          line = line.Insert(start, quoted);
          ret = true;
        }
      }
      return ret;
    }

    private void ReplaceIllegalComma(ref string[] LineParsed) {
      for (int i = 0; i <= LineParsed.Length - 1; i++) {
        if (LineParsed[i].IndexOf("Renrarel_Comma2Replace") != -1) {
          LineParsed[i] = LineParsed[i].Replace("Renrarel_Comma2Replace", ",");
        }
      }
    }

    /// <summary>
    /// Perform a number of classifications of data read in from the file
    /// </summary>
    private void FixDataItems(ref string[] Folders, ref string[] DataItem, ref string[] Device, ref string[] ConfData) {
      StringBuilder MyAttributes = new StringBuilder("");
      string[] nameParts = DataItem[0].Split('.');

      Device[0] = nameParts[0];
      if (Device[0].Length > 50) {
        Device[0] = Device[0].Substring(0, 50);
      }

      if (nameParts.Length > 2) {
        for (int i = 0; i < nameParts.Length - 2; i++) {
          if (i <= 3) //26-2-2009 We are limited to four levels
          {
            Folders[i] = nameParts[i + 1];
            //Folder name max 50 character
            if (Folders[i].Length > 50) {
              Folders[i] = Folders[i].Substring(0, 50);
            }
          } else {
            Folders[3] = Folders[3] + nameParts[i + 1];
            //Folder name max 50 character
            if (Folders[3].Length > 50) {
              Folders[3] = Folders[3].Substring(0, 50);
            }
          }
        }
      }

      DataItem[0] = nameParts[nameParts.Length - 1];
      //DataItem name max 50 character
      if (DataItem[0].Length > 50) {
        DataItem[0] = DataItem[0].Substring(0, 50);
      }

      if (DataItem[1].IndexOf("VT_ARRAY") != -1) {
        MyAttributes.Append("VT_ARRAY");
      }

      switch (DataItem[1]) {
        case "VT_Bool":
        case "VT_Bool|VT_ARRAY":
          DataItem[1] = "1"; break;  //BOOLEAN

        case "VT_I2":
        case "VT_I2|VT_ARRAY":
          DataItem[1] = "4"; break;	//SHORT

        case "VT_I4":
        case "VT_I4|VT_ARRAY":
          DataItem[1] = "6"; break;	//LONG

        case "VT_R4":
        case "VT_R4|VT_ARRAY":
          DataItem[1] = "10"; break;//SINGLE

        case "VT_BSTR":
          DataItem[1] = "14"; break;//STRING

        case "VT_UI2":
        case "VT_UI2|VT_ARRAY":
          DataItem[1] = "5"; break;	//WORD

        case "VT_UI4":
        case "VT_UI4|VT_ARRAY":
          DataItem[1] = "7"; break;	//DWORD

        case "VT_I1":
        case "VT_I1|VT_ARRAY":
          DataItem[1] = "2"; break;	//CHAR

        case "VT_UI1":
        case "VT_UI1|VT_ARRAY":
          DataItem[1] = "3"; break;	//BYTE

        default:
          DataItem[1] = "0"; break; //"VT_EMPTY";
      }

      if (DataItem[3] != null) {
        DataItem[3] = "-1";
      }

      //Put this data in Attributes field
      if (ConfData[0] != null) {
        //Fixes " in the text field
        if (ConfData[0].IndexOf("\"") != -1) {
          ConfData[0] = ConfData[0].Replace("\"", "\"\"");
        }
        //' are not valid parameters
        if (ConfData[0].IndexOf("'") != -1) {
          ConfData[0] = ConfData[0].Replace("'", "");
        }
        MyAttributes.Append("DataAddress=\"" + ConfData[0] + "\";");
      }

      if (ConfData[1] != null) {
        //Fixes " in the text field
        if (ConfData[1].IndexOf("\"") != -1) {
          ConfData[1] = ConfData[1].Replace("\"", "\"\"");
        }
        //Description name max 255 characters
        if (ConfData[1].Length > 255) {
          ConfData[1] = ConfData[1].Substring(0, 255);
        }
        MyAttributes.Append("Description=\"" + ConfData[1] + "\";");
      }

      if (ConfData[2] != null) {
        //Fixes " in the text field
        if (ConfData[2].IndexOf("\"") != -1) {
          ConfData[2] = ConfData[2].Replace("\"", "\"\"");
        }
        //EUUnits name max 50 characters
        if (ConfData[2].Length > 50) {
          ConfData[2] = ConfData[2].Substring(0, 50);
        }
        MyAttributes.Append("EUUnits=\"" + ConfData[2] + "\";");
      }

      //Fixes " in the text field
      if (ConfData[3] != null && ConfData[3].IndexOf("\"") != -1) {
        ConfData[3] = ConfData[3].Replace("\"", "\"\"");
      }

      //Add the string length to Attributes
      if (ConfData[3] != null) {
        MyAttributes.Append("StrLength=" + ConfData[3] + ";");
      } else {
        MyAttributes.Append("StrLength=0;");
      }

      DataItem[2] = MyAttributes.ToString();
    }

    //"Simulation":  An array of strings of the form: '"xxx"', where each string describes the simulation behavior
    //for one data item listed in the "DataItem" structure. If supplied, the OPC server will include the 'simulation' property for the
    //given data item. By convention, this property is used primarily for testing and debugging, allowing the OPC tags to simulate signals
    //for commissioning and debugging without having the associated I/O available. See the S7-300 driver for an example of how
    //simulated data items can be created, such that they can provide simple digital and analog wave forms. Simulation support for any
    //particular driver/server is not a requirement.
    private void FixSimulation(ref string[] Sim) {
      if (Sim[0] != string.Empty) {
        if (Sim[0] == "Sine") {
          Sim[0] = "4";
        }
        if (Sim[0] == "Ramp") {
          Sim[0] = "3";
        }
        if (Sim[0] == "Random") {
          Sim[0] = "2";
        }
        //Adding this value, this means that the client can read-write values. So we delete this value.
        if (Sim[0] == "UserReadWrite") {
          Sim[0] = "";
        }
      }
    }

    /// <summary>
    /// Create a table for every block of information
    /// </summary>
    private void AddTables(DataSet ds, SortedList Tables) {
      foreach (string Table in Tables.Keys) {
        string[] Columns;
        string[,] ColumnAndValues;
        ds.Tables.Add(Table);
        if (((Array)Tables[Table]).Rank == 1) {
          Columns = (string[])Tables[Table];
          for (int i = 0; i < Columns.Length; i++) {
            ds.Tables[Table].Columns.Add(Columns[i]);
          }
        } else {
          ColumnAndValues = (string[,])Tables[Table];
          for (int j = 0; j < ColumnAndValues.GetLength(0); j++) {
            ds.Tables[Table].Columns.Add(ColumnAndValues[j, 0]);
          }
          DataRow Row = ds.Tables[Table].NewRow();
          for (int k = 0; k < ColumnAndValues.GetLength(0); k++) {
            Row[k] = ColumnAndValues[k, 1];
          }
          ds.Tables[Table].Rows.Add(Row);
        }
      }
    }

    /// <summary>
    /// Add rows to tables
    /// </summary>
    private void AddRow(DataSet ds, string NameOfTable, string[] Items) {
      DataRow MyRow = ds.Tables[NameOfTable].NewRow();
      for (int i = 0; i < Items.Length; i++) {
        MyRow[i] = Items[i];
      }
      ds.Tables[NameOfTable].Rows.Add(MyRow);
    }

    /// <summary>
    /// We have noticed that trend chart have the same name in every file.
    /// It would be better if we don't create new folders in those cases.
    /// </summary>
    /// <param name="ds">DataSet</param>
    /// <param name="TableName">Folders or Device</param>
    /// <param name="items">Column names and values to match</param>
    private bool Exist(DataSet ds, string TableName, SortedList items) {
      bool ret = false;
      foreach (DataRow MyRow in ds.Tables[TableName].Rows) {
        foreach (string column in items.Keys) {
          if (MyRow[column].ToString() == items[column].ToString()) {
            ret = true;
          } else {
            ret = false;
            break;
          }
        }
        if (ret) {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Find indexes
    /// </summary>
    /// <param name="ds">DataSet</param>
    /// <param name="TableName">Folders or Device</param>
    /// <param name="Items">Column names and values to match</param>
    /// <returns>ParentID of every matching row</returns>
    private ArrayList IndexFound(DataSet ds, string TableName, SortedList Items) {
      ArrayList IndexList = new ArrayList();
      bool matches = false;
      int i = 0;

      foreach (DataRow MyRow in ds.Tables[TableName].Rows) {
        foreach (string column in Items.Keys) {
          if (MyRow[column].ToString() != Items[column].ToString()) {
            matches = false;
            break;
          }
          matches = true;
        }
        //Trend has been converted in folder in Exported excel file.
        if (matches) {
          IndexList.Insert(i, MyRow["ParentID"].ToString());
          i++;
        }
        matches = false;
      }
      return IndexList;
    }

    /// <summary>
    /// Create the (Parent) ID of the previous tables
    /// </summary>
    private string GetParentID(DataSet ds, string ChildID, string ParentTable) {
      bool exit = false;
      int level = 0;
      string[] idPair;
      string id = string.Empty;
      string result = string.Empty;
      SortedList candidates = new SortedList();
      while (!exit) {
        //Example scenario:
        // Look for Name = ChildID in table and get Id and ParentId (if I find more than one, go up one level)
        // Next, look for ParentId = Id in parent table
        //Continue until root level has been reached
        ArrayList found = new ArrayList();
        foreach (DataRow MyRow in ds.Tables[ParentTable].Rows) {
          if (MyRow["Name"].ToString() == ChildID) {
            found.Add(MyRow["ID"].ToString() + "," + MyRow["ParentID"].ToString());
          }
        }
        switch (found.Count) {
          case 0:
            throw new Exception("ParentID missing");
          case 1:
            exit = true;
            idPair = found[0].ToString().Split(',');
            id = idPair[0];
            while (level > 0) {
              level--;
              foreach (string candidate in (ArrayList)candidates[level]) {
                idPair = candidate.Split(',');
                if (id == idPair[1]) {
                  id = idPair[0];
                  break;
                }
              }
            }
            result = id;
            candidates.Clear();
            break;
          default:
            candidates.Add(level, found);
            level++;
            switch (ParentTable) {
              case "Folders11":
              case "DataItems11":
                ParentTable = "Devices1";
                ChildID = ParsedData[4][0];
                break;
              case "Folders12":
              case "DataItems12":
                ParentTable = "Folders11";
                ChildID = ParsedData[0][0];
                break;
              case "Folders13":
              case "DataItems13":
                ParentTable = "Folders12";
                ChildID = ParsedData[0][1];
                break;
              case "Folders14":
              case "DataItems14":
                ParentTable = "Folders13";
                ChildID = ParsedData[0][2];
                break;
              case "DataItems15":
                ParentTable = "Folders14";
                ChildID = ParsedData[0][3];
                break;
            }
            break;
        }
      }
      return result;
    }

    private string GetID(DataSet ds, string TableName, SortedList items) {
      string MyID = string.Empty;
      bool matches = false;
      foreach (DataRow MyRow in ds.Tables[TableName].Rows) {
        foreach (string column in items.Keys) {
          if (MyRow[column].ToString() == items[column].ToString()) {
            matches = true;
          } else {
            matches = false;
            break;
          }
        }

        if (matches) {
          MyID = MyRow["ID"].ToString();
          break;
        }
      }
      return MyID;
    }

    private void CheckDSConsistency(DataSet ds) {
      if (ds.Tables["Devices1"].Rows.Count <= 0) {
        throw new Exception("Missing Device Name");
      }
      ArrayList DataItemTables = new ArrayList();
      int count = 0;
      foreach (DataTable MyTable in ds.Tables) {
        if (MyTable.TableName.StartsWith("DataItems") == true) {
          DataItemTables.Add(MyTable.TableName);
        }
      }
      foreach (string dataItemTable in DataItemTables) {
        if (ds.Tables[dataItemTable].Rows.Count <= 0) {
          count++;
        }
      }
      if (count == DataItemTables.Count) {
        throw new Exception("Missing DataItems");
      }
    }

    public struct MyWarning {
      public int Type;
      public long TimeStamp;
      public string Source;
      public string Category;
      public int Event;
      public string Description;
      public string Details;
    }

    private void AddWarnings(ref DataSet ds) {
      SortedList WarningTables = new SortedList();
      string[] WarningColumns = { "Type", "TimeStamp", "Source", "Category", "Event", "Description", "Details" };
      WarningTables.Add("Renrarel_Warning", WarningColumns);
      AddTables(ds, WarningTables);
      foreach (MyWarning warning in ListOfWarnings) {
        DataRow MyRow = ds.Tables["Renrarel_Warning"].NewRow();
        MyRow[0] = warning.Type;
        MyRow[1] = warning.TimeStamp;
        MyRow[2] = warning.Source;
        MyRow[3] = warning.Category;
        MyRow[4] = warning.Event;
        MyRow[5] = warning.Description;
        MyRow[6] = warning.Details;
        ds.Tables["Renrarel_Warning"].Rows.Add(MyRow);
      }

    }

    private void CreateWarning(int ThisType, int ThisEvent, string ThisDescription, string ThisDetails) {
      MyWarning warning;
      warning = new MyWarning();
      warning.Type = ThisType; //Warning
      warning.TimeStamp = DateTime.Now.ToFileTime();
      warning.Source = "InGear Import";
      warning.Category = "Import";
      warning.Event = ThisEvent;
      warning.Description = ThisDescription;
      warning.Details = ThisDetails;
      ListOfWarnings.Add(warning);
    }

    private string[] InstalledProduct() {
      RegistryKey key = null;

      RegistryKey OurBaseKey = Registry.LocalMachine;

      key = OurBaseKey.OpenSubKey(@"software\renrarel\opc data sources\types\ingear");
      // No key: no brand to offer.
      return key == null ? new string[0] : key.GetSubKeyNames();
    }

    private void UpdateProgress() {
      progress.Begin();
      progress.ShowDialog();
    }

    private void progress_Activated(object sender, EventArgs e) {
      ProgressFormIsActive = true;
    }

    //
    // ICybOpcDSAccess implementation
    //
    // For the Load() method we need a thread to allow
    // the progress display to be updated.
    //
    protected void Save(string connectionString, DataSet ds, object parentObj, int MaxConfigDataColumns) {
    }



    protected DataSet Load(string connectionString, object parentObj) {
      StreamReader sr = new StreamReader(connectionString);
      try {
        cancelLoadSaveEvent = new ManualResetEvent(false);
        progress = new Progress(cancelLoadSaveEvent);
        ProgressFormIsActive = false;
        progress.Activated += new EventHandler(progress_Activated);
        progress.SetStatusText("Loading " + connectionString, string.Empty);

        Thread th = new Thread(UpdateProgress);
        MyConnectionString = connectionString;
        //We have to find the string the brand selected for accessing its folder in the register.
        string[] brands;
        brands = InstalledProduct();
        DataSet ds = new DataSet();
        //I do like this to make sure this part of code is made first
        frmDeviceBrand fr = new frmDeviceBrand(brands);
        if (fr.ShowDialog() == DialogResult.Cancel) {
          throw new Exception("Load was canceled");
        }

        th.Start();

        while (!this.ProgressFormIsActive) {
          Thread.Sleep(100);
        }

        if (cancelLoadSaveEvent.WaitOne(0, false)) {
          throw new Exception("Load was canceled");
        }
        //Make the file format modifications with csv file
        ProcessFile(sr, ref ds);
        progress.Invoke(new MethodInvoker(progress.Close));
        th.Join();
        progress = null;

        //Start using the dll of every brand
        string brand = fr.DeviceBrandSelected.ToString();
        ModuleProperties modProp = new ModuleProperties(brand);
        Assembly asm = Assembly.LoadWithPartialName(modProp.Filter + ",version=" + modProp.LatestVersion);
        Type[] allTypes = asm.GetTypes();
        //FixInGearDS is created in order to make that only in_gear classes that implement the interface
        //could be used
        foreach (Type t in allTypes) {
          if (t.GetInterface("IFixInGearDataSet") != null) {
            object instance = asm.CreateInstance(t.ToString());
            if (instance is IFixInGearDataSet) {
              var fixInGearDataSetClass = (IFixInGearDataSet)instance;
              fixInGearDataSetClass.FixDS(ref ds, parentObj);
            }
          }
        }
        return ds;
      } catch (Exception ex) {
        throw ex;
      } finally {
        if (progress != null) {
          progress.Close();
        }
        if (sr != null) {
          sr.Close();
        }
      }
    }

    protected string ConnectionString {
      get {
        return MyConnectionString;
      }
    }

    string ICybOpcDSAccess.ConnectionString {
      get {
        return ConnectionString;
      }
    }

    string ICybOpcDSAccess.FriendlyConnectionString {
      get {
        return ConnectionString;
      }
    }

    DataSet ICybOpcDSAccess.Load(string connectionString, object parentObj) {
      return Load(connectionString, parentObj);
    }

    void ICybOpcDSAccess.Save(string connectionString, DataSet ds, object parentObj, int MaxConfigDataColumns) {
      Save(connectionString, ds, parentObj, 0);
    }
  }
}
