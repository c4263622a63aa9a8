using System;
using System.Windows.Forms;
using System.Collections;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Threading;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using System.Data.SqlClient;
using CybOpc;
using ImportInGear;
namespace ImportKEP
{
	public partial class ParseKEP:ICybOpcDSAccess
	{
        private string FileName = String.Empty;
        private string DeviceName = String.Empty;
        private string MyConnectionString;
        private ManualResetEvent cancelLoadSaveEvent;
        private Progress progress;
        private string MyWarningText = String.Empty;
        public struct MyWarning
        {
            public int Type;
            public System.Int64 TimeStamp;
            public string Source;
            public string Category;
            public int Event;
            public string Description;
            public string Details;
        }
        ArrayList ListOfWarnings;

        public ParseKEP()
        {
            ListOfWarnings = new ArrayList();
        }

        //FixExcelProblems Removes the comma, quote and tab left when opening a csv file in Excel.
        private void FixExcelProblems(ref string line)
        {
            line = line.TrimEnd('\x0022');
            line = line.TrimEnd(',');
            line = line.TrimEnd('\x0009');
        }

        //ParseLine is used to take a string and parse it into an array of substrings executing  the Split(chars[]) method
        // from the String object.  The char[] contains a comma as its first element. Commas inside quoted fields are
        // temporarily replaced so that they survive the split, and the quotation marks are removed. The string that 
        // ParseLine receives is a  comma separated string from a csv file. 
        private string[] ParseLine(string line)
        {
            string[] ParsedFields;
            bool CommaFound = false;
            int IndexToMovingComma = 0;
            int IndexOfClosingQuote = 0;
            int IndexToFollowingQuote = 0;
            string TempString = String.Empty;       

            line += "\",";

            while(line.IndexOf(",\"", IndexToMovingComma) != -1)
            {
                IndexToMovingComma = line.IndexOf(",\"", IndexToMovingComma)+1;
                IndexToFollowingQuote = line.IndexOf(",\"", IndexToMovingComma) +1;
                IndexOfClosingQuote = line.IndexOf("\",", IndexOfClosingQuote) + 1;
                if (IndexOfClosingQuote < IndexToMovingComma)
                {
                    IndexOfClosingQuote = line.IndexOf("\",", IndexToMovingComma) + 1;
                }
                if(IndexOfClosingQuote != 0)
                {
                    if ((IndexOfClosingQuote < IndexToFollowingQuote)||(IndexToFollowingQuote == 0))
                    {
                        if(line.IndexOf(',', IndexToMovingComma, IndexOfClosingQuote-IndexToMovingComma) == -1)  //If there is not a comma
                        {
                            continue;
                        }
                        else
                        {
                            TempString = line.Substring(IndexToMovingComma, IndexOfClosingQuote - IndexToMovingComma);
                            string[] TempArray = TempString.Split(new char[1]{','});
                            TempString = String.Empty;
                            for(int i = 0; i < TempArray.Length - 1; i++)
                            {
                                TempString = TempString + TempArray[i] + "Temporary_Separator";
                            }
                            TempString = TempString + TempArray[TempArray.Length - 1];   // don't want the last comma
                            line = line.Remove(IndexToMovingComma, IndexOfClosingQuote - IndexToMovingComma);
                            line = line.Insert(IndexToMovingComma, TempString);
                            TempString = String.Empty;
                            CommaFound = true;
                            IndexOfClosingQuote += 18*(TempArray.Length-1) ;  // Temporary_Separator is 19 chars in place of the 1 comma, 18 more.	
                        }
                    }
                    else
                    {
                        MyWarningText = "Invalid use of \" character.";
                        throw new Exception("Invalid Line");
                    }
                }
                else
                {
                    MyWarningText = "Invalid use of \" character.";
                    throw new Exception("Invalid Line");
                }
            }
            line = line.Replace(",\"", ",");
            line = line.Replace("\",", ",");
            line = line.TrimEnd(',');
            ParsedFields = line.Split(new char[1] {','});// replace string at the end
            if(CommaFound )
            {
                for(int i = 0; i < ParsedFields.Length; i ++)
                {
                    ParsedFields[i] = ParsedFields[i].Replace("Temporary_Separator", ",");
                }
            }
            return ParsedFields;
        }

        // FixDataItems fixes the configuration data item to be compatable with CybOPCServer by changing the Data
        // Type column and the access column to the required values and building the configuration data.  It also checks for a dot in the 
        // item name, which would indicate that this is a folder item that needs to be split with the remaining items added to 
        // the folder columns.
        private void FixDataItems(ref string[] Folders, ref string[] DataItem, ref string[] DataItemConfigData)
        {   
            StringBuilder SALConfigData = new StringBuilder("");

            //If the line doesn't include a tag name then throw exception, otherwise fix it.
            if(DataItem[0] == String.Empty)
            {
                MyWarningText = "Empty tag name.";
                throw new Exception("Invalid Line");
            }
			if(DataItem[0].IndexOf(".") != -1)
			{
				string[] ItemNameParts = DataItem[0].Split('.');
				for(int i = 0; i <= ItemNameParts.Length - 2; i ++)
				{
					if(i <= 3)
					{
						Folders[i] = ItemNameParts[i];
						if(Folders[i].Length > 50)
						{
							Folders[i] = Folders[i].Substring(0, 50);
						}
					}
					else
					{
						Folders[3] = Folders[3] + ItemNameParts[i];
						if(Folders[3].Length > 50)
						{
							Folders[3] = Folders[3].Substring(0,50);
						}
					}
				}
				DataItem[0] = ItemNameParts[ItemNameParts.Length-1];
			}

            if (DataItem[0].Length > 50)
            {
                DataItem[0] = DataItem[0].Substring(0, 50);
            }
            
            switch(DataItem[1])
            {
                case "Default":
                    DataItem[1] = "0";
                    break;
                case "Boolean":
                    DataItem[1] = "1";
                    break;
                case "Char":
                    DataItem[1] = "2";
                    break;
                case "Byte":
                    DataItem[1] = "3";
                    break;
                case "Short":
                    DataItem[1] = "4";
                    break;
                case "Word":
                    DataItem[1] = "5";
                    break;
                case "Long":
                    DataItem[1] = "6";
                    break;
                case "DWord":
                    DataItem[1] = "7";
                    break;
                case "Float":
                    DataItem[1] = "10";
                    break;
                case "Double":
                    DataItem[1] = "11";
                    break;
                case "String":
                    DataItem[1] = "14";
                    break;
                case "BCD":
                    DataItem[1] = "12";
                    break;
                case "LBCD":
                    DataItem[1] = "13";
                    break;
                default:
                    break;
            }

            switch(DataItemConfigData[1])
            {
                case "RO":
                    DataItemConfigData[1] = "1";
                    break;
                case "R/W":
                case "WO":
                    DataItemConfigData[1] = "0";
                    break;
                default:
                    break;
            }

            if(DataItemConfigData[0] != null)
            {
                if (DataItemConfigData[0].IndexOf("\"") != -1) 
                {
                    DataItemConfigData[0] = DataItemConfigData[0].Replace("\"", "\"\"");
                }
                SALConfigData.Append("DataAddress=\"" + DataItemConfigData[0] + "\";");
            }
            if(DataItemConfigData[1] != null)
            {
                if (DataItemConfigData[1].IndexOf("\"") != -1) 
                {
                    DataItemConfigData[1] = DataItemConfigData[1].Replace("\"", "\"\"");
                }
                SALConfigData.Append("DisableWrites=" + DataItemConfigData[1] + ";");
            }
            if(DataItemConfigData[2] != null)
            {
                if (DataItemConfigData[2].IndexOf("\"") != -1) 
                {
                    DataItemConfigData[2] = DataItemConfigData[2].Replace("\"", "\"\"");
                }
                SALConfigData.Append("Description=\"" + DataItemConfigData[2] + "\";");
            }
            if(DataItemConfigData[3] != null)
            {
                if (DataItemConfigData[3].IndexOf("\"") != -1) 
                {
                    DataItemConfigData[3] = DataItemConfigData[3].Replace("\"", "\"\"");
                }
                SALConfigData.Append("EUUnits=\"" + DataItemConfigData[3] + "\";");
            }
            DataItem[2] = SALConfigData.ToString();
        }

        // FixConversions fixes the scaling data to be compatable with CybOPCServer by changing the Scaling code, the PreScaleMultiply
        // column  and the PreScaleMultiplyFormat column to the required values.
        private void FixConversions(ref string[] Conv)
        {
            switch (Conv[0])
            {
                case "":
                    Conv[0] = "0";
                    break;
                case "Linear":
                    Conv[0] = "1";
                    break;
                case "Square Root":
                    Conv[0] = "2";
                    break;
            }

            string[] Fraction;
            if(Conv[5] != String.Empty)
            {
                if(Conv[5].IndexOf('/') != -1)
                {
                    Fraction = Conv[5].Split('/');  //if one is a 1 and the other 1 then it must be Boolean
                    if(Fraction[0] == "1" && Fraction[1] == "1")
                    {
                        Conv[5] = "1";
                    }
                    else
                    {
                        Conv[5] = "0";
                    }
                }
                else
                {
                    Conv[5] = "0";
                }
            }
            else
            {
                Conv[5] = "0";
            }
        }

        // AddTables is used to take a Data set and add the Tables in the Sorted list.  The
        //sorted lists keys are the table names and the values are arrays of columns describing the tables.  A one dimensional array holds
        //only the column names.  A two dimensional array also holds, for each column, the value of a row that AddTables adds to the table.
        private void AddTables(DataSet ds, SortedList Tables)
        {
            foreach(string TableName in Tables.Keys)
            {
                ds.Tables.Add(TableName);
                if(((Array)Tables[TableName]).Rank == 1)   //Is this a simple table as opposed to a table with important data.
                {
                    string[] TableColumns = (string[])Tables[TableName];
                    for(int j = 0; j < TableColumns.Length; j ++)    //add each colunm to the table
                    {
                        ds.Tables[TableName].Columns.Add(TableColumns[j]);
                    }
                }
                else
                {
                    string[,] TableColumns = (string[,])Tables[TableName];                  
                    for(int j = 0; j < TableColumns.GetLength(0); j ++)    //add each colunm to the table
                    {
                        ds.Tables[TableName].Columns.Add(TableColumns[j,0]);
                    }
                    DataRow addRow = ds.Tables[TableName].NewRow();                    
                    for(int j = 0; j < TableColumns.GetLength(0); j ++)
                    {// Add the important row to this table.
                        addRow[j] = TableColumns[j,1];
                    }
                    ds.Tables[TableName].Rows.Add(addRow);
                }                
            }
        }

        //AddRow() is uses to add data items to the DataSet
        private void AddRow(DataSet ds, string NameOfTable, string[] Items)
        {
            DataRow NewRow = ds.Tables[NameOfTable].NewRow();
            for(int i = 0; i < Items.Length; i++)
            {
                NewRow[i] = Items[i];
            }
            ds.Tables[NameOfTable].Rows.Add(NewRow);
        }

        // Exist is used to parse rows in a table to find a row that contains all of the Items in the Sorted lists Values.
        private bool Exist(DataSet ds, string TableName, SortedList items)
        {
            bool Found = false;
            foreach(DataRow dr in ds.Tables[TableName].Rows)
            {
                foreach(string KeyColumn in items.Keys)
                {
                    if(dr[KeyColumn].ToString() == items[KeyColumn].ToString())
                    {
                        Found = true;                                                               
                    }
                    else
                    {
                        Found = false;
                        break;
                    }
                }
                if(Found)
                {
                    return true;
                }
            }
            return false;
        }

        // IndexFound is used to parse rows in a table to find a row that contains all of the Items in the Sorted lists Values.
        private ArrayList IndexFound(DataSet ds, string TableName, SortedList Items)
        {
            ArrayList IndexToFolder = new ArrayList();
            bool Found = false;
            int NextLocation = 0;
            foreach(DataRow dr in ds.Tables[TableName].Rows)
            {
                foreach(string KeyColumn in Items.Keys)
                {
                    if(dr[KeyColumn].ToString() != Items[KeyColumn].ToString()) //Items are not the same
                    {
                        Found = false;
                        break;
                    }
                    else
                    {
                        Found = true;
                    }
                }
                if(Found)
                {
                    IndexToFolder.Insert(NextLocation, dr["ParentID"].ToString());
                    NextLocation ++;
                }
                Found = false;
            }
            return IndexToFolder;
        }

        //GetParentID is used to find the Original Parental ID of a folder when all the Folders with the same name are merged during Load()
        private string GetParentID(DataSet ds, string ChildID, string ParentTable)
        {
            bool FoundID = false;
            int Level = 0; 
            string[] IDSplit;
            string ParentIDofChild = String.Empty;
            string ParentID = String.Empty;
            SortedList Candidates = new SortedList();
            while(!FoundID)
            {
                ArrayList Matches = new ArrayList();
                foreach(DataRow dr in ds.Tables[ParentTable].Rows)
                {
                    if(dr["Name"].ToString() == ChildID)
                    {
                        Matches.Add(dr["ID"].ToString() + "," + dr["ParentID"].ToString()); 
                    }
                }

                switch(Matches.Count)
                {
                    case 0:  //without all eleven table hierarchy levels it is impossible to track down a necessary ParentID.
                        throw new Exception("ParentID missing");
                    case 1:  //unique, successful
                        FoundID = true;
                        IDSplit = Matches[0].ToString().Split(new char[1]{','});
                        ParentIDofChild = IDSplit[0];                   
                        while(Level > 0)
                        {
                            Level --;
                            foreach(string Candidate in (ArrayList)Candidates[Level])
                            {
                                IDSplit = Candidate.Split(new char[1]{','});
                                if(ParentIDofChild == IDSplit[1])
                                {
                                    ParentIDofChild = IDSplit[0];
                                    break;
                                }
                            }                            
                        }
                        ParentID = ParentIDofChild;
                        Candidates.Clear();
                        break;
                    default:                       
                        Candidates.Add(Level, Matches);
                        Level ++;
                        switch (ParentTable)
                        {
                            case "Folders11":
                                ParentTable = "Devices1";
                                ChildID = DeviceName;
                                break;
                            case "DataItem11":
                                ParentTable = "Devices1";
                                ChildID = DeviceName;
                                break;
                            case "Folders12":
                                ParentTable = "Folders11";
                                ChildID = ParsedData[0][0];
                                break;
                            case "DataItem12":
                                ParentTable = "Folders11";
                                ChildID = ParsedData[0][0];
                                break;
                            case "Folders13":
                                ParentTable = "Folders12";
                                ChildID = ParsedData[0][1];
                                break;
                            case "DataItem13":
                                ParentTable = "Folders12";
                                ChildID = ParsedData[0][1];
                                break;
                            case "Folders14":
                                ParentTable = "Folders13";
                                ChildID = ParsedData[0][2];
                                break;
                            case "DataItem14":
                                ParentTable = "Folders13";
                                ChildID = ParsedData[0][2];
                                break;
                            case "DataItem15":
                                ParentTable = "Folders14";
                                ChildID = ParsedData[0][3];
                                break;
                            default:
                                break;
                        }
                        break;
                }
            }
            return ParentID;
        }

        // GetID is used to find the ID of a row from within a table when the other items are known, which follows automatically because
        // the table names are static, and so are the column names.
        private string GetID(DataSet ds, string TableName, SortedList items)
        {
            string ReturnValue = String.Empty;
            bool Found = false;
            foreach(DataRow dr in ds.Tables[TableName].Rows)
            {
                foreach(string KeyColumn in items.Keys)
                {
                    if(dr[KeyColumn].ToString() == items[KeyColumn].ToString())
                    {
                        Found = true;                                                               
                    }
                    else
                    {
                        Found = false;
                        break;
                    }
                }
                if(Found)
                {
                    ReturnValue = dr["ID"].ToString();
                    break;
                }
            }            
            return ReturnValue;
        }

        //CheckDSConsistency is used to check if there are any Data Items in this file, and will throw exception if none are
        // present.
        private void CheckDSConsistency(DataSet ds)
        {
            ArrayList DataItemsArray = new ArrayList();
            int EmptyTableCount = 0;
            foreach(DataTable dt in ds.Tables)
            {
                if(dt.TableName.StartsWith("DataItems"))
                {
                    DataItemsArray.Add(dt.TableName);
                }
            }
            
            foreach(string TName in DataItemsArray)
            {
                if(ds.Tables[TName].Rows.Count <= 0)
                {
                    EmptyTableCount ++;
                }
            }
            if(EmptyTableCount == DataItemsArray.Count)
            {
                throw new Exception("Missing DataItems");
            }
        }

        //AddWarnings will add the warning generated during this import process to the existing dataset.
        private void AddWarnings(ref DataSet ds)
        {
            SortedList Tables = new SortedList();
            string[] TableColumns = new string[7]{"Type","TimeStamp","Source","Category","Event","Description","Details"};
            Tables.Add("Renrarel_Warning", TableColumns);
            AddTables(ds, Tables);
            foreach(MyWarning Warn in ListOfWarnings)  //add warnings
            {
                DataRow NewRow = ds.Tables["Renrarel_Warning"].NewRow();
                NewRow[0] = Warn.Type;
                NewRow[1] = Warn.TimeStamp;
                NewRow[2] = Warn.Source;
                NewRow[3] = Warn.Category;
                NewRow[4] = Warn.Event;
                NewRow[5] = Warn.Description;
                NewRow[6] = Warn.Details;
                ds.Tables["Renrarel_Warning"].Rows.Add(NewRow);
            }
        }

        //CreateWarning adds a warning to the list of warnings of this import.
        private void CreateWarning(int ThisType, int ThisEvent, string ThisDescription, string ThisDetails)
        {
            MyWarning AWarning = new MyWarning();
            AWarning.Type = ThisType;
            AWarning.TimeStamp = System.DateTime.Now.ToFileTime();
            AWarning.Source = "Kepware Import";
            AWarning.Category = "Import";
            AWarning.Event = ThisEvent;
            AWarning.Description = ThisDescription;
            AWarning.Details = ThisDetails;
            ListOfWarnings.Add(AWarning);
        }

        private string[][] ParsedData = new string[4][];
        private string[] InstalledProduct()
        {
            RegistryKey CybRegKey = null;
            CybRegKey = Registry.LocalMachine;
            CybRegKey = CybRegKey.OpenSubKey("software\\renrarel\\opc data sources\\types\\kepware");
            // No key: no brand to offer.
            return CybRegKey == null ? new string[0] : CybRegKey.GetSubKeyNames();
        }

        // UpdateProgress invokes the Progress dialog box for the Load and Save methods.
        private void UpdateProgress()
        {
            progress.Begin();
            progress.ShowDialog();
        }

        private bool ProgressFormIsActive;
        private void progress_Activated(object sender, System.EventArgs e)
        {
            ProgressFormIsActive = true;
        }

        protected void Save(string connectionString, DataSet ds, object parentObj, int MaxConfigDataColumns)
        {
        }

        protected DataSet Load(string connectionString, object parentObj)
        {
            StreamReader sr = new StreamReader(connectionString);

            try
            {
                cancelLoadSaveEvent = new ManualResetEvent(false);
                progress = new Progress(cancelLoadSaveEvent);
                ProgressFormIsActive = false;
                progress.Activated += new EventHandler(progress_Activated);
                progress.SetStatusText("Loading " + connectionString, "");
                Thread loadThread = new Thread(new ThreadStart(UpdateProgress));
                MyConnectionString = connectionString;
                string[] RegistryProductName = InstalledProduct();
                DataSet LoadDS = new DataSet();
                frmDeviceBrand DeviceBrand = new frmDeviceBrand(RegistryProductName);
                if (DeviceBrand.ShowDialog() == DialogResult.Cancel)
                {
                    throw new Exception("Load was canceled");
                }
                loadThread.Start();
                while (!ProgressFormIsActive)
                {
                    Thread.Sleep(100);
                }

                // Check for cancel after all the closing dialog boxes have been closed.
                if (cancelLoadSaveEvent.WaitOne(0, false))   // Canceled during waiting for progress box to come up
                {
                    throw new Exception("Load was canceled");
                }
                ProcessFile(sr, ref LoadDS);
                // Check for cancel after the file has been processed.
                if (cancelLoadSaveEvent.WaitOne(0, false))
                {
                    throw new Exception("Load was canceled");
                }
                progress.Invoke(new MethodInvoker(progress.Close));
                loadThread.Join();
                progress = null;

                #region FixKEPDataSet Classes
                string ModuleName = DeviceBrand.DeviceBrandSelected.ToString();
                ModuleProperties CybModProp = new ModuleProperties(ModuleName);
                Assembly FilterAssembly = Assembly.LoadWithPartialName(CybModProp.Filter
                                             + ",version=" + CybModProp.LatestVersion);
                System.Type[] types = FilterAssembly.GetTypes();
                foreach (Type t in types)
                {
                    // Check to see if this type supports the interface       
                    if (t.GetInterface("IFixKEPDataSet") != null)
                    {
                        // It does, so create it.   
                        object instance = FilterAssembly.CreateInstance(t.ToString());
                        if (instance is IFixKEPDataSet)
                        {
                            IFixKEPDataSet fixDSInstance = (IFixKEPDataSet)instance;

                            // Now call a method on the interface to do the load.
                            fixDSInstance.FixDS(ref LoadDS, parentObj);
                        }
                    }
                 }
                #endregion
                return LoadDS;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                if (progress != null)
                {
                    progress.Close();
                }
                if (sr != null)
                {
                    sr.Close();
                }
            }
        }

        #region ICybOpcDSAccess Members

        protected string ConnectionString
        {
            get
            {
                return MyConnectionString;
            }
        }
        string ICybOpcDSAccess.ConnectionString
        {
            get
            {
                return this.ConnectionString;
            }
        }

        string ICybOpcDSAccess.FriendlyConnectionString
        {
            get
            {
                return this.ConnectionString;
            }
        }

        DataSet ICybOpcDSAccess.Load(string connectionString, object parentObj)
        {
            return Load(connectionString, parentObj);
        }

        void ICybOpcDSAccess.Save(string connectionString, DataSet ds, object parentObj, int MaxConfigDataColumns)
        {
            Save(connectionString, ds, parentObj, 0);
        }

        #endregion
    }
}
