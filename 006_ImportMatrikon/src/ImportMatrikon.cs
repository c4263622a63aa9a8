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
			bool ContainedCarriageReturn = false;
			int j = 0;
			int k = 0;
			int m = 0;
			string s = String.Empty;

			string[] newparsedline;
			string[] temp;

			line = line + "\",";
			while (line.IndexOf(",\"", j) != -1)
			{
				j = line.IndexOf(",\"", j) + 1;
				k = line.IndexOf(",\"", j) + 1;		// Find the next carraige return
				m = line.IndexOf("\",", m) + 1;		// Find the next valid "
				if (m < j)
				{
					m = line.IndexOf("\",", j) + 1;
				}
				if (m != 0)
				{
					if ((m < k) || (k == 0))		// If the next quotation mark is approx. on the same line
					{
						if(line.IndexOf(',', j, m - j) != -1)		// A comma in a string must be bracketted by "
						{
							s = line.Substring(j, m-j).ToString();
							temp = s.Split(',');	// Find the carriage returns
							s = String.Empty;

							for(int hurr = 0; hurr < temp.Length-1; hurr++)
							{
								s = s + temp[hurr].ToString() + "Temporary_Separator";
							}
							s +=temp[temp.Length - 1].ToString();
							line = line.Remove(j, m-j);
							line = line.Insert(j, s);
							ContainedCarriageReturn = true;
							m = m + (18 * (temp.Length - 1));	// each comma became the 19 characters of Temporary_Separator
						}
						else
						{
							j = j + 1;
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
			if (ContainedCarriageReturn)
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
				string[] temp = Folders[0].Split('.');
				if (temp.Length > 1)
				{
					for (int i = 0; i < temp.Length - 1; i++)
					{
						if (i <= 3)   
						{
							Folders[i] = temp[i];
							if (Folders[i].Length > 50)
							{
								Folders[i] = Folders[i].Substring(0,50);
							}
						}
						else
						{
							Folders[3] = Folders[3] + temp[i];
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
			object thisassembly = LoadFilter();
			string newDeviceNameTemp = string.Empty;
			string newDataItemAddressTemp = string.Empty;

			if(thisassembly is IFixMatrikonDataSet)
			{
				IFixMatrikonDataSet filter = (IFixMatrikonDataSet)thisassembly;
				if(filter.ParseAliasName(ConfData[0].ToString(), ref newDeviceNameTemp, ref newDataItemAddressTemp) == true)
				{
					Device[0] = newDeviceNameTemp.ToString();
					if (Device[0].StartsWith("\"")) {Device[0] = Device[0].TrimStart('"');}
					if(Device[0].Length > 50) { Device[0] = Device[0].Substring(0,50);}
									
					if (newDataItemAddressTemp.EndsWith("\"")) {newDataItemAddressTemp = newDataItemAddressTemp.TrimEnd('\"');}
					if (newDataItemAddressTemp.IndexOf("\"") != -1)
						newDataItemAddressTemp = newDataItemAddressTemp.Replace("\"", "\"\"");

					ConfData[0] = "DataAddress=\"" + newDataItemAddressTemp.ToString() + "\";";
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

			if(int.Parse(ConfData[2].ToString()) > 100)
			{
				CreateWarning(WarningTypeInformational, EventFixText, "Canonical datatype not supported.", "Canonical datatype VT_ARRAY was converted to its native canonical datatype.");
			}

			switch(ConfData[2].ToString())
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
			switch(DataItem[2].ToString())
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

			if(ConfData[1].ToString() == "1")
			{		
				ConfData[1] = "DisableWrites=1;";
			}
			else
			{
				ConfData[1] = "DisableWrites=0;";
			}
			DataItem[1] = ConfData[0].ToString() + ConfData[1].ToString() + ConfData[2].ToString();
		}

		private void FixConversions(ref string[] Conv)
		{
			/// This problem fixes conversions into a form that the DBMS will accept. Conv[0] is
			/// low raw, conv[1] is high raw, conv[2] is high scaled, conv[3] is low scaled,
			/// conv[4] is conv type (0 = bypassed, 1 = linear, 2 = sqrt, 3 = gain/offset), conv[5] is
			/// clamp (0 = none, 1 = CLIP, 2 =)

			if (Conv[4].ToString() == "3")		// gain/offset worked with a different set of equations
			{
				float temp = float.Parse(Conv[1].ToString()) + float.Parse(Conv[0].ToString());
				Conv[3] = temp.ToString();
				Conv[2] = Conv[0].ToString();
				Conv[0] = "0";
				Conv[1] = "1";
				Conv[4] = "1";
				Conv[5] = "0";
				CreateWarning(WarningTypeInformational, EventAddFilter, "Converted filter.", "Gain/Offset filter was converted to a linear conversion.");
			}
			else
			{
				if ((Conv[5].ToString() != "0"))
				{
					Conv[5] = "1";
				}
			}
			if (Conv[0].ToString() == Conv[1].ToString())
			{
				MyWarningText = "Invalid conversion : \"high raw\" and \"low raw\" can't be equal.";
				throw new Exception("Invalid Line");
			}
			if ((Conv[5].ToString() != "0") && (float.Parse(Conv[3].ToString()) > float.Parse(Conv[2].ToString())))
			{
				MyWarningText = "Invalid conversion : If \"clamp\" is selected then \"high scaled\" must be superior to \"low scaled\".";
				throw new Exception("Invalid Line");
			}
		}

		private void AddTables(DataSet ds, System.Collections.SortedList Tables)
		{
			string[] MyStringArray;    //for arrays of arrays
			string[,] TwoDeeArray;     //for the weird ConfigData

			foreach(string SLKey in Tables.Keys)
			{
				ds.Tables.Add(SLKey);
				if(Tables[SLKey].GetType().GetArrayRank() == 1)
				{
					MyStringArray = (string[])Tables[SLKey];
					for(int i = 0; i < MyStringArray.Length; i++)
					{
						ds.Tables[SLKey].Columns.Add(MyStringArray[i]);
					}
				}
				else
				{
					TwoDeeArray = (string[,])Tables[SLKey];
					for(int i = 0; i < TwoDeeArray.GetLength(0); i++)
					{
						ds.Tables[SLKey].Columns.Add(TwoDeeArray[i,0]);
					}
					DataRow NewRow = ds.Tables[SLKey].NewRow();
					for (int i = 0; i < TwoDeeArray.GetLength(0); i++)
					{
						NewRow[i] = TwoDeeArray[i,1];
					}
					ds.Tables[SLKey].Rows.Add(NewRow);
				}
			}		
		}

		private void AddRow(DataSet ds, string NameOfTable, string[] Items)
		{
			/// This function takes the raw data and puts it in the dataset...  The fields are added 
			/// in the order they are given.

			DataRow temp = ds.Tables[NameOfTable].NewRow();
			for (int i = 0; i < Items.Length; i++)
			{
				temp[i] = Items[i];
			}

			ds.Tables[NameOfTable].Rows.Add(temp);
		}

		private bool Exist(DataSet ds, string TableName, System.Collections.SortedList items)
		{
			// This function checks to see hashtable if the table with name TableName
			// exists with parentid = ParentID and field = Field
			bool ItemIn = false;
			foreach(DataRow RAM in ds.Tables[TableName].Rows){
				foreach(string ThisField in items.Keys){
					if(RAM[ThisField].ToString() == items[ThisField].ToString())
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

			int myvar = 0;
			foreach(DataRow ThisIndex in ds.Tables[TableName].Rows)
			{
				foreach(string ThisField in Items.Keys)
				{
					if (ThisIndex[ThisField].ToString() != Items[ThisField].ToString())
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
					ReturnedArray.Insert(myvar, ThisIndex["ParentID"].ToString());
					myvar++;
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

			string[] s;
			string ReturnedID = String.Empty;
			string ThisID = String.Empty;

			System.Collections.SortedList ArrayOfIndices = new System.Collections.SortedList();
	
			while (!IDFound)
			{
				System.Collections.ArrayList IndicesFound = new System.Collections.ArrayList();

				foreach(DataRow ThisDevice in ds.Tables[ParentTable].Rows)
				{
					if (ThisDevice["Name"].ToString() == ChildID.ToString())
					{
						IndicesFound.Add(ThisDevice["ID"].ToString() + "," + ThisDevice["ParentID"].ToString());
					}
				}
				switch (IndicesFound.Count)
				{   
					case 0:
						throw new Exception("ParentID missing");
					case 1:
						IDFound = true;
						s = IndicesFound[0].ToString().Split(',');
						ThisID = s[0];
						while (i > 0)
						{
							i--;
							foreach (string ParentRelatedIndex in (System.Collections.ArrayList)ArrayOfIndices[i])
							{
								s = ParentRelatedIndex.ToString().Split(',');
								if (ThisID.ToString() == s[1].ToString())
								{
									ThisID = s[0];
									break;
								}
							}
						}
						ReturnedID = ThisID.ToString();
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
								ChildID = ParsedData[4][0].ToString();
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
			foreach(DataRow RAM in ds.Tables[TableName].Rows){
			{
				foreach(string ThisField in items.Keys){
					if(RAM[ThisField].ToString() == items[ThisField].ToString())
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
					ReturnedID = RAM["ID"].ToString();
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
			foreach(string s in TableNames)
			{
				if(ds.Tables[s.ToString()].Rows.Count <= 0)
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
			string[] Renrarel_Warnings = {"Type","TimeStamp","Source","Category",
				"Event","Description","Details"};

			Tables.Add("Renrarel_Warning", Renrarel_Warnings);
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

			ImportMatrikon.MyWarning Oops = new ImportMatrikon.MyWarning();
			Oops.Type = ThisType;
			Oops.TimeStamp = DateTime.Now.ToFileTime();
			Oops.Source = "Matrikon Import";
			
			Oops.Category = "Import";

			Oops.Event = ThisEvent;
			Oops.Description = ThisDescription;
			Oops.Details = ThisDetails;

			ListOfWarnings.Add(Oops);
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
			Object MyLoadedObject = new Object();
			System.Reflection.Assembly Load = System.Reflection.Assembly.LoadWithPartialName(ThisModule.Filter.ToString() + "," +
															"version=" + ThisModule.LatestVersion.ToString());
			Type[] Types = Load.GetTypes();
			foreach (Type T in Types) 
			{
				if(T.GetInterface("IFixMatrikonDataSet") != null)
				{
					MyLoadedObject = Load.CreateInstance(T.ToString());
					if(MyLoadedObject is IFixMatrikonDataSet)
					{
						break;
					}
				}
			}
			
			return MyLoadedObject;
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

        protected void Save(string connectionString, DataSet ds, object parentObj, int SomeInteger)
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
				string[] InstalledDevices = InstalledProduct();
				DataSet myds = new DataSet();  // Create a new dataset for the imported data
				// Next we choose what device we want to match
				using (frmDeviceBrand test = new frmDeviceBrand(InstalledDevices))
				{
					System.Windows.Forms.DialogResult cancelled = test.ShowDialog();
					if (cancelled == System.Windows.Forms.DialogResult.Cancel)
					{
						throw new Exception("Load was canceled");
					}
					string DeviceType = test.DeviceBrandSelected.ToString();
					ThisModule = new ModuleProperties(DeviceType);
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
				Object thisassembly = LoadFilter();

				if(thisassembly is IFixMatrikonDataSet)
				{
					IFixMatrikonDataSet filter = (IFixMatrikonDataSet)thisassembly;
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
