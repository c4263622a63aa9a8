using System;
using System.IO;
using System.Data;
using System.Threading;
using CybOpc;
using ImportInGear;

namespace ImportMatrikon
{
	public partial class ImportMatrikon : ICybOpcDSAccess
	{
		// My private data members
		private string FileName = String.Empty;
		private string ShortFileName = String.Empty;
		private string[][] ParsedData = new string[5][];
		private string MyConnectionString;
		private ManualResetEvent cancelLoadSaveEvent;
		private Progress progress;
		private bool ProgressFormIsActive;
		private string MyWarningText = String.Empty;
		private System.Collections.ArrayList ListOfWarnings;
		private ModuleProperties ThisModule;

		private const int WarningTypeInformational = 3;
		private const int EventAddFilter = 30005;
		private const int EventFixText = 30006;

		public ImportMatrikon()
		{
			//The code below creates a generic, empty list of things.
			ListOfWarnings = new System.Collections.ArrayList();
		}

		private void FixExcelProblems(ref string line)
		{
			// Excel gets very confused by this.  Remove quite a bit.
			line = line.Replace("=\"\"", "=\"");  // Catch 1
			line = line.Replace("\"\";", "\";");  // Catch 2
			line = line.Replace("\"\"'", "\"'");  // Catch 3
			line = line.Replace(",\"'", ",'"); // Catch 4
			line = line.Replace("'\",", "',"); // Catch 5
			line = line.TrimEnd('\"');    // Catch 6
			line = line.TrimEnd(',');		//Catch 7
			line = line.TrimEnd('\t');		//Catch 8
		}

		private string[] ParseLine(string line)
		{
			bool CommaFound = false;
			int start = 0;
			int nextStart = 0;
			int end = 0;
			string quoted = String.Empty;

			string[] newparsedline;
			string[] parts;

			line = line + "\",";
			while (line.IndexOf(",\"", start) != -1)
			{
				start = line.IndexOf(",\"", start) + 1;
				nextStart = line.IndexOf(",\"", start) + 1;		// Find the next carraige return
				end = line.IndexOf("\",", end) + 1;		// Find the next valid "
				if (end < start)
				{
					end = line.IndexOf("\",", start) + 1;
				}
				if (end != 0)
				{
					if ((end < nextStart) || (nextStart == 0))		// If the next quotation mark is approx. on the same line
					{
						if(line.IndexOf(',', start, end - start) != -1)		// A comma in a string must be bracketted by "
						{
							quoted = line.Substring(start, end-start);
							parts = quoted.Split(',');	// Find the carriage returns
							quoted = String.Empty;

							for(int i = 0; i < parts.Length-1; i++)
							{
								quoted = quoted + parts[i] + "Temporary_Separator";
							}
							quoted +=parts[parts.Length - 1];
							line = line.Remove(start, end-start);
							line = line.Insert(start, quoted);
							CommaFound = true;
							end = end + (18 * (parts.Length - 1));	// each comma became the 19 characters of Temporary_Separator
						}
						else
						{
							start = start + 1;
						}
					}
					else
					{
						MyWarningText = "invalid use of \" character.";
						throw new Exception("Invalid Line");
					}
				}
				else									// Notepad gets confused here
				{
					MyWarningText = "invalid use of \" character.";
					throw new Exception("Invalid Line");
				}
			}
			line = line.Replace(",\"", ",");
			line = line.Replace("\",", ",");
		
			// Use this incase the user didn't end the line with a carriage return
			line = line.TrimEnd(',');
			newparsedline = line.Split(',');
			if (CommaFound)
			{
				for (int i = 0; i < newparsedline.Length; i++)
				{
					newparsedline[i] = newparsedline[i].Replace("Temporary_Separator" , ",");
				}	
			}			
			return newparsedline;
		}

		private void FixDataItems(ref string[] Folders, ref string[] DataItem, ref string[] Device, ref string[] ConfData)
		{
		/// This code basically fixes the line that was just read in.  We also have to make sure
		/// none of our fields went over there maximums.
			if (Folders[0] != null)
			{
				if (Folders[0].IndexOf('"') != -1)
				{
					Folders[0] = Folders[0].Replace("\"" , "");
				}
				string[] nameParts = Folders[0].Split('.');
				if (nameParts.Length > 1)
				{
					for (int i = 0; i < nameParts.Length - 1; i++)
					{
						if (i <= 3)   
						{
							Folders[i] = nameParts[i];
							if (Folders[i].Length > 50)
							{
								Folders[i] = Folders[i].Substring(0,50);
							}
						}
						else
						{
							Folders[3] = Folders[3] + nameParts[i];
							if (Folders[3].Length > 50)
							{
								Folders[3] = Folders[3].Substring(0, 50);
							}
						}
					}
				}
			}
			if (DataItem[0].Length > 50)
			{
				DataItem[0] = DataItem[0].Substring(0,50);
			}

            // Next we Fix the first part of the DAS
			object loadedFilter = LoadFilter();
			string newDeviceNameTemp = string.Empty;
			string newDataItemAddressTemp = string.Empty;

			if(loadedFilter is IFixMatrikonDataSet)
			{
				IFixMatrikonDataSet filter = (IFixMatrikonDataSet)loadedFilter;
				if(filter.ParseAliasName(ConfData[0], ref newDeviceNameTemp, ref newDataItemAddressTemp) == true)
				{
					Device[0] = newDeviceNameTemp.ToString();
					if (Device[0].StartsWith("\"")) {Device[0] = Device[0].TrimStart('"');}
					if(Device[0].Length > 50) { Device[0] = Device[0].Substring(0,50);}
									
					if (newDataItemAddressTemp.EndsWith("\"")) {newDataItemAddressTemp = newDataItemAddressTemp.TrimEnd('\"');}
					if (newDataItemAddressTemp.IndexOf("\"") != -1)
						newDataItemAddressTemp = newDataItemAddressTemp.Replace("\"", "\"\"");

					ConfData[0] = "DataAddress=\"" + newDataItemAddressTemp + "\";";
				}
				else
				{
					MyWarningText = "Failed to parse \"Item Path\" field.";
					throw new Exception("Invalid Line");
				}
			}
			else
			{
				throw new Exception("Failed to load filter module");
			}

			// Fix the canonical datatype

			if(int.Parse(ConfData[2]) > 100)
			{
				CreateWarning(WarningTypeInformational, EventFixText, "Canonical datatype not supported.", "Canonical datatype VT_ARRAY was converted to its native canonical datatype.");
			}

			switch(ConfData[2])
			{
				case "0":
				case "8192":
					ConfData[2] = "CanonicalDataType=0;";
					break;
				case "2":
				case "8194":
					ConfData[2] = "CanonicalDataType=2;";
					break;
				case "3":
				case "8195":
					ConfData[2] = "CanonicalDataType=3;";
					break;
				case "4":
				case "8196":
					ConfData[2] = "CanonicalDataType=4;";
					break;
				case "5":
				case "8197":
					ConfData[2] = "CanonicalDataType=5;";
					break;
				case "6":
				case "8198":
					ConfData[2] = "CanonicalDataType=6;";
					break;
				case "7":
				case "8199":
					ConfData[2] = "CanonicalDataType=7;";
					break;
				case "8":
				case "8200":
					ConfData[2] = "CanonicalDataType=8;";
					break;
				case "10":
				case "8202":
					ConfData[2] = "CanonicalDataType=19;";
					CreateWarning(WarningTypeInformational, EventFixText, "Canonical datatype not supported.", "Canonical datatype VT_ERROR was converted to VT_UI4.");
					break;
				case "11":
				case "8203":
					ConfData[2] = "CanonicalDataType=11;";
					break;
				case "17":
				case "8209":
					ConfData[2] = "CanonicalDataType=16;";
					break;
				case "18":
				case "8210":
					ConfData[2] = "CanonicalDataType=17;";
					break;
				case "19":
				case "8211":
					ConfData[2] = "CanonicalDataType=18;";
					break;
				case "20":
				case "8212":
					ConfData[2] = "CanonicalDataType=19;";
					break;
				default:
					MyWarningText = "Unknown canonical data type.";
					throw new Exception("Invalid Line");
			}
						
			// Next we Fix the coversion type.
			switch(DataItem[2])
			{
				case "1":
				case "2":
				case "3":
					DataItem[2] = "1";
					break;
				case "0":
				case "4":
					DataItem[2] = "0";
					break;
				default:
					MyWarningText = "Unknown conversion type.";
					throw new Exception("Invalid Line");
			}

			if (ConfData[1].IndexOf("\"") != -1)
			{
				ConfData[1] = ConfData[1].Replace("\"" , "\"\"");
			}

			if(ConfData[1] == "1")
			{		
				ConfData[1] = "DisableWrites=1;";
			}
			else
			{
				ConfData[1] = "DisableWrites=0;";
			}
			DataItem[1] = ConfData[0] + ConfData[1] + ConfData[2];
		}

		private void FixConversions(ref string[] Conv)
		{
			/// This problem fixes conversions into a form that the DBMS will accept. Conv[0] is
			/// low raw, conv[1] is high raw, conv[2] is high scaled, conv[3] is low scaled,
			/// conv[4] is conv type (0 = bypassed, 1 = linear, 2 = sqrt, 3 = gain/offset), conv[5] is
			/// clamp (0 = none, 1 = CLIP, 2 =)

			if (Conv[4] == "3")		// gain/offset worked with a different set of equations
			{
				float temp = float.Parse(Conv[1]) + float.Parse(Conv[0]);
				Conv[3] = temp.ToString();
				Conv[2] = Conv[0];
				Conv[0] = "0";
				Conv[1] = "1";
				Conv[4] = "1";
				Conv[5] = "0";
				CreateWarning(WarningTypeInformational, EventAddFilter, "Converted filter.", "Gain/Offset filter was converted to a linear conversion.");
			}
			else
			{
				if ((Conv[5] != "0"))
				{
					Conv[5] = "1";
				}
			}
			if (Conv[0] == Conv[1])
			{
				MyWarningText = "Invalid conversion : \"high raw\" and \"low raw\" can't be equal.";
				throw new Exception("Invalid Line");
			}
			if ((Conv[5] != "0") && (float.Parse(Conv[3]) > float.Parse(Conv[2])))
			{
				MyWarningText = "Invalid conversion : If \"clamp\" is selected then \"high scaled\" must be superior to \"low scaled\".";
				throw new Exception("Invalid Line");
			}
		}

		private void AddTables(DataSet ds, System.Collections.SortedList Tables)
		{
			string[] Columns;    //for arrays of arrays
			string[,] ColumnsAndValues;     //for the weird ConfigData

			foreach(string TableName in Tables.Keys)
			{
				ds.Tables.Add(TableName);
				if(Tables[TableName].GetType().GetArrayRank() == 1)
				{
					Columns = (string[])Tables[TableName];
					for(int i = 0; i < Columns.Length; i++)
					{
						ds.Tables[TableName].Columns.Add(Columns[i]);
					}
				}
				else
				{
					ColumnsAndValues = (string[,])Tables[TableName];
					for(int i = 0; i < ColumnsAndValues.GetLength(0); i++)
					{
						ds.Tables[TableName].Columns.Add(ColumnsAndValues[i,0]);
					}
					DataRow NewRow = ds.Tables[TableName].NewRow();
					for (int i = 0; i < ColumnsAndValues.GetLength(0); i++)
					{
						NewRow[i] = ColumnsAndValues[i,1];
					}
					ds.Tables[TableName].Rows.Add(NewRow);
				}
			}		
		}

		private void AddRow(DataSet ds, string NameOfTable, string[] Items)
		{
			/// This function takes the raw data and puts it in the dataset...  The fields are added 
			/// in the order they are given.

			DataRow Row = ds.Tables[NameOfTable].NewRow();
			for (int i = 0; i < Items.Length; i++)
			{
				Row[i] = Items[i];
			}

			ds.Tables[NameOfTable].Rows.Add(Row);
		}

		private bool Exist(DataSet ds, string TableName, System.Collections.SortedList items)
		{
			// This function checks to see hashtable if the table with name TableName
			// exists with parentid = ParentID and field = Field
			bool ItemIn = false;
			foreach(DataRow Row in ds.Tables[TableName].Rows){
				foreach(string ThisField in items.Keys){
					if(Row[ThisField].ToString() == items[ThisField].ToString())
					{
						ItemIn = true;
					}
					else
					{
						ItemIn = false;
						break;
					}
				}
				if (ItemIn)
				{
					return true;
				}
			}
			return false;
		}

		private System.Collections.ArrayList IndexFound(DataSet ds, string TableName, System.Collections.SortedList Items)
		{
			System.Collections.ArrayList ReturnedArray = new System.Collections.ArrayList();
			bool ItemIn = false;

			int NextIndex = 0;
			foreach(DataRow Row in ds.Tables[TableName].Rows)
			{
				foreach(string ThisField in Items.Keys)
				{
					if (Row[ThisField].ToString() != Items[ThisField].ToString())
					{
						ItemIn = false;
						break;
					}
					else
					{
						ItemIn = true;
					}
				}
				if(ItemIn == true)                   
				{												 
					ReturnedArray.Insert(NextIndex, Row["ParentID"].ToString());
					NextIndex++;
				}
				ItemIn = false;
			}
			return ReturnedArray;
		}
		
		private string GetParentID(DataSet ds, string ChildID, string ParentTable)
		{
			// For instance : get the id in the folder table did the Folders[0] field have? ParentTable is
			// "Folders11", child id is the id we are looking for (Folders[0], in this case)
			bool IDFound = false;
			int i = 0;

			string[] IDPair;
			string ReturnedID = String.Empty;
			string ThisID = String.Empty;

			System.Collections.SortedList ArrayOfIndices = new System.Collections.SortedList();
	
			while (!IDFound)
			{
				System.Collections.ArrayList IndicesFound = new System.Collections.ArrayList();

				foreach(DataRow Row in ds.Tables[ParentTable].Rows)
				{
					if (Row["Name"].ToString() == ChildID)
					{
						IndicesFound.Add(Row["ID"].ToString() + "," + Row["ParentID"].ToString());
					}
				}
				switch (IndicesFound.Count)
				{   
					case 0:
						throw new Exception("ParentID missing");
					case 1:
						IDFound = true;
						IDPair = IndicesFound[0].ToString().Split(',');
						ThisID = IDPair[0];
						while (i > 0)
						{
							i--;
							foreach (string ParentRelatedIndex in (System.Collections.ArrayList)ArrayOfIndices[i])
							{
								IDPair = ParentRelatedIndex.Split(',');
								if (ThisID == IDPair[1])
								{
									ThisID = IDPair[0];
									break;
								}
							}
						}
						ReturnedID = ThisID;
						ArrayOfIndices.Clear();
						break;
					default:
						ArrayOfIndices.Add(i, IndicesFound);
						i++;
						switch (ParentTable)
						{
							case "Folders11":
							case "DataItems11":		// Then DataItem15 is set to the parent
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
			return ReturnedID;
		}

		private string GetID(DataSet ds, string TableName, System.Collections.SortedList items)
		{
			// Returns the id of the table with name TableName
			// exists with parentid = ParentID and field = Field
			// Assumptions : Field = Name is the only instance of this kind of query
			string ReturnedID = string.Empty;
			bool ItemIn = false;
			foreach(DataRow Row in ds.Tables[TableName].Rows){
			{
				foreach(string ThisField in items.Keys){
					if(Row[ThisField].ToString() == items[ThisField].ToString())
					{
						ItemIn = true;
					}
					else
					{
						ItemIn = false;
						break;
					}
				}
			}
				if (ItemIn)
				{
					ReturnedID = Row["ID"].ToString();
					break;
				}
			}
			return ReturnedID;
		}

		private void CheckDSConsistency(DataSet ds)
		{
			if (ds.Tables["Devices1"].Rows.Count <= 0)
				throw new Exception("Missing Device Name");

			System.Collections.ArrayList TableNames = new System.Collections.ArrayList();
			int NoDataItems = 0;
			foreach(DataTable thisdatatable in ds.Tables)
			{
				if (thisdatatable.TableName.StartsWith("DataItems"))
				{
					TableNames.Add(thisdatatable.TableName);
				}
			}
			foreach(string TableName in TableNames)
			{
				if(ds.Tables[TableName].Rows.Count <= 0)
				{
					NoDataItems++;
				}
			}
			if (NoDataItems == TableNames.Count)
			{
				throw new Exception("Missing DataItems");
			}
		}

		private void AddWarnings(ref DataSet ds)
		{
			/*This function builds a table out of all the warnings that was picked
			 *up during the import.
			 */
		    System.Collections.SortedList Tables = new System.Collections.SortedList();
			string[] WarningColumns = {"Type","TimeStamp","Source","Category",
				"Event","Description","Details"};

			Tables.Add("Renrarel_Warning", WarningColumns);
			AddTables(ds, Tables);

			foreach (MyWarning ThisWarning in ListOfWarnings)
			{
				DataRow MyRow = ds.Tables["Renrarel_Warning"].NewRow();
                MyRow[0] = ThisWarning.Type;
				MyRow[1] = ThisWarning.TimeStamp;
				MyRow[2] = ThisWarning.Source;
				MyRow[3] = ThisWarning.Category;
				MyRow[4] = ThisWarning.Event;
				MyRow[5] = ThisWarning.Description;
				MyRow[6] = ThisWarning.Details;
				ds.Tables["Renrarel_Warning"].Rows.Add(MyRow);
			}
		}

		public struct MyWarning
		{
			public int Type;
			public long TimeStamp;
			public string Source;
			public string Category;
			public int Event;
			public string Description;
			public string Details;
		}

		private void CreateWarning(int ThisType, int ThisEvent, string ThisDescription, string ThisDetails)
		{
			/*The code below creates a new warning and adds it to the
			  ListOfWarnings array.
			*/

			ImportMatrikon.MyWarning NewWarning = new ImportMatrikon.MyWarning();
			NewWarning.Type = ThisType;
			NewWarning.TimeStamp = DateTime.Now.ToFileTime();
			NewWarning.Source = "Matrikon Import";
			
			NewWarning.Category = "Import";

			NewWarning.Event = ThisEvent;
			NewWarning.Description = ThisDescription;
			NewWarning.Details = ThisDetails;

			ListOfWarnings.Add(NewWarning);
		}

		private string[] InstalledProduct()
		{
			Microsoft.Win32.RegistryKey cybkey = null;
			Microsoft.Win32.RegistryKey LMkey = Microsoft.Win32.Registry.LocalMachine;
			cybkey = LMkey.OpenSubKey(@"software\renrarel\opc data sources\types\Matrikon");
			// No key: no brand to offer.
			return cybkey == null ? new string[0] : cybkey.GetSubKeyNames();
		}

		private object LoadFilter()
		{
			/*This function loads the Matrikon filter assembly and returns it.
			*/
			Object LoadedFilter = new Object();
			System.Reflection.Assembly FilterAssembly = System.Reflection.Assembly.LoadWithPartialName(ThisModule.Filter + "," +
															"version=" + ThisModule.LatestVersion);
			Type[] Types = FilterAssembly.GetTypes();
			foreach (Type ThisType in Types) 
			{
				if(ThisType.GetInterface("IFixMatrikonDataSet") != null)
				{
					LoadedFilter = FilterAssembly.CreateInstance(ThisType.ToString());
					if(LoadedFilter is IFixMatrikonDataSet)
					{
						break;
					}
				}
			}
			
			return LoadedFilter;
		}
	
			
		private void UpdateProgress()
		{	
			progress.Begin();
			progress.ShowDialog();
		}

		private void progress_Activated(object sender, EventArgs e)
		{

		/*This method is called when the progress dialog comes up.
		 */
			ProgressFormIsActive = true;
		}

        protected void Save(string connectionString, DataSet ds, object parentObj, int MaxConfigDataColumns)
        {
        }

		protected DataSet Load(string connectionString, object parentObj)
		{
			StreamReader myinput = new StreamReader(connectionString);
			try
			{
				cancelLoadSaveEvent = new ManualResetEvent(false);
				progress= new Progress(cancelLoadSaveEvent);
				ProgressFormIsActive = false;
				progress.Activated += new System.EventHandler (this.progress_Activated);
				progress.SetStatusText("Loading " + connectionString, string.Empty);
				Thread MyProgressThread = new Thread(new ThreadStart(UpdateProgress));

				MyConnectionString = connectionString;

				// Ok, let's go...
				string[] InstalledBrands = InstalledProduct();
				DataSet myds = new DataSet();  // Create a new dataset for the imported data
				// Next we choose what device we want to match
				using (frmDeviceBrand BrandForm = new frmDeviceBrand(InstalledBrands))
				{
					if (BrandForm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
					{
						throw new Exception("Load was canceled");
					}
					ThisModule = new ModuleProperties(BrandForm.DeviceBrandSelected.ToString());
				}

				MyProgressThread.Start();		// In clase somewhere we need to sense for cancel... and we do it here!
				while (!ProgressFormIsActive)
				{
					System.Threading.Thread.Sleep(100);
				}
				if (true == cancelLoadSaveEvent.WaitOne(0,false))
				{
					throw new Exception("Load was canceled");
				}

                // Process the file and take all the information from the file and put it into 
				// a dataset
				ProcessFile(myinput, ref myds);
				progress.Invoke(new System.Windows.Forms.MethodInvoker(progress.Close));
				MyProgressThread.Join();
				progress = null;
								
				//Here we use polymorphism to call the FixDS function in the DataBase filter.
				Object loadedFilter = LoadFilter();

				if(loadedFilter is IFixMatrikonDataSet)
				{
					IFixMatrikonDataSet filter = (IFixMatrikonDataSet)loadedFilter;
					filter.FixDS(ref myds, parentObj);
				}
				else
				{
					throw new Exception("Failed to load filter module.");
				}
				
				//return DS or throw error
				return(myds);

			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally
			{
				if (progress != null) {progress.Close();}
				if (myinput != null) {myinput.Close();}
			}
		}
		protected string ConnectionString
		{
			get
			{
				//get variable
				return(MyConnectionString);
			}
		}

	#region "ICybOpcDSAccess"
		
		#region "ICybOpcDSAccess ConnectionString"
		string ICybOpcDSAccess.ConnectionString 
		{
			get	{return	 ConnectionString;}
		}
		#endregion
		#region "ICybOpcDSAccess FriendlyConnectionString"
		string ICybOpcDSAccess.FriendlyConnectionString
		{
			get	{return	 ConnectionString;}
		}
		#endregion
		#region "ICybOpcDSAccess Load"
		DataSet ICybOpcDSAccess.Load(string connectionString, object parentObj) 
		{
			return Load(connectionString, parentObj);
		}
		#endregion
		#region "ICybOpcDSAccess Save"
		void ICybOpcDSAccess.Save(string connectionString, DataSet ds, object parentObj, int MaxConfigDataColumns) 
		{
			Save(connectionString, ds, parentObj, 0);
		}
		#endregion

	#endregion


	}
}
