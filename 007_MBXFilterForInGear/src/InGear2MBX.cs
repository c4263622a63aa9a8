/*
 * Rewrites an imported PLC tool data set in place so a Modbus driver can load it, while a
 * cancellable progress window runs on a second thread. FixDS stores the caller's data set in
 * ModuleDataSet, starts the progress window and calls FixedDS. FixedDS patches the driver class
 * and devices first; that step closes the progress window, asks in a modal dialog which devices to
 * simulate, then reopens it. It then converts every data item address, deletes the items that
 * fail, and patches the folders. Each step queues MyWarning entries in ListOfWarnings, which are
 * finally copied into a warnings table.
 */
using System;
using System.Threading;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Win32;
using ImportInGear;

namespace MBXFilterForInGear
{
	/// <summary>
	/// Implements the import interface explicitly; the interface method only forwards to the
	/// protected FixDS, which does the work.
	/// </summary>
	public class InGear2MBX : ImportInGear.IFixInGearDataSet
	{
		#region Constructor

		public InGear2MBX()
		{
			ModuleDataSet = new DataSet();
			ListOfWarnings = new ArrayList();

		}
		#endregion

		#region Private Declarations
		/// <summary>
		/// FixDS assigns the caller's data set here, so every Fix method below edits the caller's
		/// object directly.
		/// </summary>
		private DataSet ModuleDataSet;
		//Warnings
		private ArrayList ListOfWarnings;
		/// <summary>
		/// One queued warning; its seven fields go by position into the seven columns that
		/// AddWarnings creates.
		/// </summary>
		public struct MyWarning
		{
			public Int32 Type;
			public Int64 TimeStamp;
			public string Source;
			public string Category;
			public Int32 Event;
			public string Description;
			public string Details;
		};
		//Progress Bar
		private ManualResetEvent cancelLoadSaveEvent;
		private Progress progress; 
		private Thread progressThread;
		/// <summary>
		/// Set to true by progress_Activated on the progress thread; the importing thread sleeps in
		/// 100 ms steps until it flips, so work starts only once the window has been activated.
		/// </summary>
		private bool ProgressFormIsActive;
		// InGear Access Paths
		public class MyDevice
		{
			public string name;
			public string type;
			/// <summary>
			/// Starts false for every device; the list goes to the device dialog by ref, and
			/// afterwards each entry still true sets Simulate on the matching Devices1 row.
			/// </summary>
			public bool simulated;
		};
		#endregion

		#region Functions
		/// <summary>
		/// The order matters: the device step replaces the progress window and its cancel event,
		/// and FixDataItem then polls that new event. The network warning is always added, so a
		/// warnings table is always written.
		/// </summary>
		private void FixedDS()
		{

			FixDriverClassAndDevice();
			FixDataItem();
			FixFolders();
			
			//Network Connection
			CreateWarning(4,20003,"Incomplete configuration.","When importing from InGear you must configure the \"Network Connection\" and restore the \"Access Paths\".");
								
			//Add Warnings
			if(ListOfWarnings.Count > 0)
			{
				AddWarnings();
			}
		}
		private void FixDataItem()
		{
			bool IsSuccessfull = true;
			//look for the table names
			ArrayList TableNames = new ArrayList();
			
			foreach(DataTable ThisTable in ModuleDataSet.Tables)
			{
				// Names are collected first, and the loop below indexes the tables by name.
				if(ThisTable.TableName.StartsWith("DataItems"))
				{
					TableNames.Add(ThisTable.TableName);
				}
			}
		
			//Convert addresses form InGear format to MBX format
			//converts the list of tables that start with DataItems
			ArrayList rowsToDelete = new ArrayList(); //keeps track of data items to be removed from the data set
			int LeftDots = 0;
			string DevicesName = string.Empty;
			// Each name carries its nesting depth after the first ten characters: for DataItems13,
			// Remove(0,10) leaves 3, so LeftDots is 2 and the parent walk visits Folders12 and
			// then Folders11.
			foreach(string TableName in TableNames)
			{
				//number of folder levels above the data items of this table
				LeftDots = (int.Parse(TableName.Remove(0,10)))-1;
				
				// Rows are walked by index so the indices of failed rows can be recorded. Each
				// pass first polls the cancel event without waiting and throws the cancel message
				// if it is set.
				for (int rows = 0; rows < ModuleDataSet.Tables[TableName].Rows.Count; rows++)
				{
					// cancel the data set fix with an error 
					if(cancelLoadSaveEvent.WaitOne(0,false))
						throw new System.Exception("Load was canceled");

					
					DataRow ThisRow = ModuleDataSet.Tables[TableName].Rows[rows]; 

					//reset index to 0
					int Index = 0;

					//extract the config data items
					string MyConfigData = ThisRow["ConfigData"].ToString();

					//Extract the Data Type
					int MyDataType = int.Parse(ThisRow["SimpleDataType"].ToString());					
					

					//initialize parents for the new dataitem
					string FullPath = string.Empty;

					//Extract the Address from the ConfigData
					string MyAddress = string.Empty;
					// Cuts the text between DataAddress=" and the next quote out of MyConfigData,
					// leaving empty quotes behind; Index marks where the converted address is
					// inserted again. For example, DataAddress="40001"; yields 40001 and leaves
					// DataAddress="";.
					MyAddress = ExtractString(ref MyConfigData,"DataAddress=\"","\"",ref Index);

					//this is to refresh the progress bar
					string Address = MyAddress.ToString();
					progress.SetStatusText("Converting:",Address.ToString());
					
					//initialize the important variables
					string MyFullName = string.Empty;
					// Starts as the item's ParentID; each matched folder replaces it with that
					// folder's ParentID, so after the walk it holds the ID looked up in Devices1.
					string ParentID = ThisRow["ParentID"].ToString();
					int MyDots = int.Parse(LeftDots.ToString());

					//Find all the parents of the data item
					if(LeftDots > 0)
					{
						//go up as long as there are parents
						string FolderTable = string.Empty;
						while(MyDots!=0)
						{
							//recreate the names fron the other tables
							FolderTable = "Folders1"+MyDots.ToString();

							foreach(DataRow FoldersRow in ModuleDataSet.Tables[FolderTable.ToString()].Rows)
							{
								//Find the name and then look for the next parent
								if(FoldersRow["ID"].ToString() == ParentID.ToString())
								{
									// Prepends, so the walk from the innermost folder outward
									// builds outer/inner/.
									MyFullName = MyFullName.Insert(0,FoldersRow["Name"].ToString() + "/");
									ParentID = FoldersRow["ParentID"].ToString();
									break;
								}
							}

							// Decrements even when no folder matched, so the walk always ends
							// after LeftDots tables.
							MyDots--;
						}


						FullPath = MyFullName.ToString() + ThisRow["Name"].ToString() + " at address : " + Address.ToString();
					}
					else
					{
						
						FullPath = ThisRow["Name"].ToString() + " at address : " + Address.ToString();
					}

					//Attach the device Name
					DevicesName = string.Empty;
					foreach(DataRow DeviceRow in ModuleDataSet.Tables["Devices1"].Rows)
					{
						//Find the device name
						if(DeviceRow["ID"].ToString() == ParentID.ToString())
						{
							// When no device ID matches, DevicesName stays empty.
							DevicesName = DeviceRow["Name"].ToString();
						}
					}

					// Serves only as warning detail text, e.g. PLC1/Tank/Level at address : 40001.
					FullPath = DevicesName.ToString() +"/" + FullPath.ToString();

					//Actual Changes
					IsSuccessfull = ConvertInGearAddress2MBX(ref MyAddress, ref MyConfigData, ref MyDataType,FullPath);

					//Update Values
					InsertString(ref MyConfigData,MyAddress,Index);
					
					// Runs for failed rows too, but only successful rows write MyConfigData back.
					if(MyConfigData.IndexOf("VT_ARRAY") != -1)
					{
						MyConfigData = MyConfigData.Replace("VT_ARRAY","");
					}
					
					if(IsSuccessfull == true)
					{
						//Add more properties to make up for the ones in InGear without part of the optimized configuration
						MyConfigData = MyConfigData + "UpdateFlags=1;CanonicalDataType=0;UnsUpdateLateInterval=0;SpanMessages=1;";
						// Appends DisableWrites=0; unless DisableWrites already occurs.
						if(MyConfigData.IndexOf("DisableWrites") == -1)
						{
							MyConfigData = MyConfigData + "DisableWrites=0;";
						}
						ThisRow["ConfigData"] = MyConfigData.ToString();
						ThisRow["SimpleDataType"] = MyDataType.ToString();
					}
					else
					{
						// Only the index is recorded here; deleting now would change the row count
						// the loop depends on.
						rowsToDelete.Add(rows);
					}
					
				}

				// delete the unsuccessfully translated data items
				if(rowsToDelete.Count != 0)
				{
					// Deletes from the highest recorded index down.
					for(int r = rowsToDelete.Count - 1; r >= 0; r--)
					{
						ModuleDataSet.Tables[TableName].Rows[(int)rowsToDelete[r]].Delete();
					}
					rowsToDelete.Clear();
				}
			}
		}
		private void FixDriverClassAndDevice()
		{
			//Fix Driver Class
			DataRow MyRow = ModuleDataSet.Tables["DriverClasses"].Rows[0];
			ArrayList listOfDevices;
			MyDevice ThisDevice;
			frmDeviceInfo DeviceForm;
			DialogResult result;
			
			//this makes a shortcut and makes the configdata readable to tEXT
			string ConfigData = MyRow["ConfigData"].ToString();
			// Appends fixed driver-class settings after the existing text.
			ConfigData = ConfigData + "DisableWrites=0;SSBAliveData=\"1234\";EnableDirectAccess=1;DisableDirectAccessWrites=1;";
			MyRow["ConfigData"] = ConfigData.ToString();

			listOfDevices = new ArrayList();

			foreach( DataRow DeviceRow in ModuleDataSet.Tables["Devices1"].Rows)
			{
				ThisDevice = new MyDevice();
				ThisDevice.name = DeviceRow["Name"].ToString();
				ThisDevice.type = "<Modicon device>";
				ThisDevice.simulated = false;
				listOfDevices.Add(ThisDevice);
			}

			//close the progress progress
			progress.Invoke(new MethodInvoker(progress.Close));
			progressThread.Join();

			//Device Information

			DeviceForm = new frmDeviceInfo(ref listOfDevices);

			// The progress window was closed just before this. The dialog gets listOfDevices by
			// ref, and Cancel throws the cancel message, which FixDS passes on to the caller.
			result = DeviceForm.ShowDialog();
			DeviceForm.Dispose();
				
			if(result == DialogResult.Cancel)
				throw new System.Exception( "Load was canceled" );



			//reopen the progress
			cancelLoadSaveEvent.Close();
			cancelLoadSaveEvent = new ManualResetEvent(false);
			// A new cancel event, window and thread replace the closed ones and are started the
			// same way as in FixDS.
			progress = new Progress(cancelLoadSaveEvent);
			ProgressFormIsActive = false;
			progress.Activated += new System.EventHandler(progress_Activated);
			progress.SetStatusText("Updating device configuration...","");

			progressThread = new Thread(new System.Threading.ThreadStart(UpdateProgress));
			progressThread.Start();
			while(!ProgressFormIsActive)
			{
				System.Threading.Thread.Sleep(100);
			}

			
			
			
			//Write SIM/OFF into the simulated column of the current device
			foreach(MyDevice Device in listOfDevices)
			{
				// Matches by name and stops at the first hit, so later rows with the same name are
				// left unchanged.
				for (int y = 0; y < ModuleDataSet.Tables["Devices1"].Rows.Count; y++)
				{
					DataRow DeviceRow = ModuleDataSet.Tables["Devices1"].Rows[y];

					if(DeviceRow["Name"].ToString() == Device.name.ToString())
					{ 						
						if(Device.simulated==true)
						{
							// Only ever sets true; rows for devices not chosen keep their existing
							// Simulate value.
							DeviceRow["Simulate"] = "true";
						}
						DeviceRow["ConfigData"] = DeviceRow["ConfigData"] + "AcceptAllUnsolicited=0;DisableWrites=0;";
						break;
					}
				}
			}

			listOfDevices.Clear();
		}
		private void FixFolders()
		{
			foreach(DataTable FoldersTable in ModuleDataSet.Tables)
			{
				if(FoldersTable.TableName.StartsWith("Folders"))
				{
					foreach (DataRow MyDataRow in FoldersTable.Rows)
					{
						// Applies to every table whose name starts with Folders, at every depth.
						MyDataRow["ConfigData"] = MyDataRow["ConfigData"]+ "DisableWrites=0;";
					}
				}
			}

		}
		/// <summary>
		/// Cuts the text between the first Beginning and the next End out of InThisString and
		/// returns it. It sets Index to the cut position so InsertString can put a replacement
		/// there. If End is missing the length is negative and Substring throws.
		/// </summary>
		private string ExtractString(ref string InThisString,string Beginning, string End,ref int Index)
		{
			string ExtractedString;

			//set the starting position
			int StartingPosition = InThisString.IndexOf(Beginning) + Beginning.Length;
			
			//set the end position
			int EndPosition = InThisString.IndexOf(End,StartingPosition);

			//Substring's length argument is the position of the last character minus the position of the first character
			int Length = EndPosition - StartingPosition;

			//get string
			ExtractedString = InThisString.Substring(StartingPosition,Length);
			
			//Remove Extracted string when calling the function
			InThisString = InThisString.Remove(StartingPosition,Length);

			//Easy way to find where to insert a string back
			Index = StartingPosition;

			return ExtractedString;
		}
		/// <summary>
		/// Same as above, but End is an absolute position in the string.
		/// </summary>
		private string ExtractString(ref string InThisString, string Beginning, int End, ref int Index)
		{
			string ExtractedString;

			//set the starting position
			int StartingPosition = InThisString.IndexOf(Beginning) + Beginning.Length;

			//Substring's length argument is the position of the last character minus the position of the first character
			int Length = End - StartingPosition;

			//get string
			ExtractedString = InThisString.Substring(StartingPosition,Length);
			
			//Remove Extracted string when calling the function
			InThisString = InThisString.Remove(StartingPosition,Length);

			//Easy way to find where to insert a string back
			Index = StartingPosition;

			return ExtractedString;
		}
		private string ExtractString(ref string inThisString, string beginning, ref int index)
		{
			// Passes the string's length as the end, so everything after Beginning is cut.
			return ExtractString(ref inThisString,beginning,inThisString.Length,ref index);
		}
		private string ExtractString(ref string inthisString, string Thisbeginning)
		{
			int MyIndex = 0;
			return ExtractString(ref inthisString,Thisbeginning,ref MyIndex);
		}
		private void InsertString(ref string InThatString, string InsertThisString,int Index)
		{
			InThatString = InThatString.Insert(Index,InsertThisString);
		}
		private bool ConvertInGearAddress2MBX(ref string MyAddress, ref string configData, ref Int32 DataType, string WarningDetails)
		{
			try
			{
				//take out the spaces
				MyAddress = MyAddress.Trim();
				MyAddress = MyAddress.Replace(" ","");

				//InGear uses dot notation to refer to bit numbers. Replace dots with "/" and adjust bit number by 1
				if (MyAddress.IndexOf('.') != -1)
				{
					MyAddress = MyAddress.Replace('.','/');
					// For 40001.3, the dots become slashes to give 40001/3. The tail after the
					// slash is cut, leaving 40001/, and then 3 - 1 = 2 is appended, giving
					// 40001/2.
					Int32 BitOffset = Int32.Parse(ExtractString(ref MyAddress, "/"));
					BitOffset -= 1;
					MyAddress = MyAddress + BitOffset;
					CreateWarning(3,30004,"Bit offset : InGear references bit from 1-16;  Renrarel uses 0-15.",("Item converted : " + WarningDetails.ToString()));
				}
			
				
				//Test for a valid address
				char[] Addchars = MyAddress.ToCharArray();
				
				// Only addresses starting with 0, 1, 3 or 4 pass. An empty address throws on
				// Addchars[0] and is removed by the catch with the same warning.
				switch (Addchars[0])
				{
					case '0':
						break;
					case '1':
						break;
					case '3':
						break;
					case '4':
						break;
					default:
						CreateWarning(2,20002,"Unknown address format.",("Item removed : " + WarningDetails.ToString()));
						return false;
				}
			
				//Adjust strings
				if (configData.IndexOf("VT_ARRAY") != -1 && DataType !=14)
				{
			
					
					int StartIndex = 0;
					// Cuts the number out of StrLength=n;, which leaves StrLength=; to be removed
					// below. For example, StrLength=20; with address 40010 gives 40010[20]; a
					// length of 0 adds no suffix.
					string Length = ExtractString(ref configData,"StrLength=",";",ref StartIndex);

					int MyLength = int.Parse(Length.ToString());

					if(MyLength != 0)
					{
						MyAddress = MyAddress + "[" + MyLength.ToString() + "]" ;
					}
				
					configData = configData.Replace("StrLength=;",""); 

				}
				if (DataType == 14)
				{
					configData = configData + "BitOrder=0;";
				}
			
				return true;
			}
			catch
			{
				// Any parse, index or substring failure above ends here, so that one item is
				// reported and deleted without stopping the import.
				CreateWarning(2,20002,"Unknown address format.",("Item removed : " + WarningDetails.ToString()));
				return false;
			}
		}
		private void AddWarnings()
		{
			// The table is created once with untyped columns, and warnings are appended in the
			// order they were raised.
			if(!ModuleDataSet.Tables.Contains("Renrarel_Warning"))
			{
				ModuleDataSet.Tables.Add("Renrarel_Warning");
				ModuleDataSet.Tables["Renrarel_Warning"].Columns.Add("Type");
				ModuleDataSet.Tables["Renrarel_Warning"].Columns.Add("TimeStamp");
				ModuleDataSet.Tables["Renrarel_Warning"].Columns.Add("Source");
				ModuleDataSet.Tables["Renrarel_Warning"].Columns.Add("Category");
				ModuleDataSet.Tables["Renrarel_Warning"].Columns.Add("Event");
				ModuleDataSet.Tables["Renrarel_Warning"].Columns.Add("Description");
				ModuleDataSet.Tables["Renrarel_Warning"].Columns.Add("Details");
			}
			foreach(MyWarning MyWarningRow in ListOfWarnings)
			{
				
				DataRow newRow = ModuleDataSet.Tables["Renrarel_Warning"].NewRow();
				
				newRow[0] = MyWarningRow.Type;
				newRow[1] = MyWarningRow.TimeStamp;
				newRow[2] = MyWarningRow.Source;
				newRow[3] = MyWarningRow.Category;
				newRow[4] = MyWarningRow.Event;
				newRow[5] = MyWarningRow.Description;
				newRow[6] = MyWarningRow.Details;

				ModuleDataSet.Tables["Renrarel_Warning"].Rows.Add(newRow);
				
			}		
		}
		private void CreateWarning(int ThisType, int ThisEvent,string ThisDescription,string ThisDetails)
		{
			MyWarning NewWarning = new MyWarning();
			NewWarning.Type = ThisType;
			// Windows file time from the local clock, stored as a 64-bit count.
			NewWarning.TimeStamp = System.DateTime.Now.ToFileTime();
			NewWarning.Source = "InGear Import";
			NewWarning.Category = "Import";
			NewWarning.Event = ThisEvent;
			NewWarning.Description = ThisDescription;
			NewWarning.Details = ThisDetails;

			ListOfWarnings.Add(NewWarning);
		}
		/// <summary>
		/// Runs on progressThread, so the window's ShowDialog keeps that thread, not the importing
		/// thread, busy.
		/// </summary>
		private void UpdateProgress()
		{
			progress.Begin();
			progress.ShowDialog();
		}
		private void progress_Activated(object sender, System.EventArgs e)
		{
			ProgressFormIsActive = true;
		}
		#endregion

		#region Interface : IFixInGearDataSet

		/// <summary>
		/// The whole conversion runs on the caller's thread. On success the window is closed and
		/// progress set to null, so the finally block closes it only after an exception.
		/// </summary>
		protected void FixDS(ref DataSet InGearDataSet, object parentobj )
		{
			try
			{
				//Progress FORM

				cancelLoadSaveEvent = new ManualResetEvent(false);
				progress = new Progress(cancelLoadSaveEvent);
				ProgressFormIsActive = false;
				progress.Activated += new EventHandler(progress_Activated);
				progress.SetStatusText("Importing DataSet to MBX conversion module. This may take a few minutes.","");

				progressThread = new Thread( new ThreadStart( UpdateProgress ) );
				progressThread.Start();
				while(!ProgressFormIsActive)
				{
					Thread.Sleep(100);
				}

				//EZSoft Module Data Set
				ModuleDataSet = InGearDataSet;

				FixedDS();

				progress.Invoke(new MethodInvoker(progress.Close));
				progressThread.Join();
				progress = null;
			}
			catch(Exception ex)
			{
				// Cancellation is rethrown with its fixed message so callers can recognise it;
				// every other exception is rethrown as is.
				if(ex.Message.ToString() == "Load was canceled")
				{	
					throw new System.Exception("Load was canceled");
				}
				else
				{
					throw;
				}
			}
			finally
			{
				if(progress!=null)
				{
					progress.Close();
				}
			}
		}

		void ImportInGear.IFixInGearDataSet.FixDS(ref DataSet ms, object parentobj)
		{
			this.FixDS(ref ms, parentobj);
		}
		#endregion
	}
}
