/*
 * Converts a loaded configuration DataSet in place for the target driver and records what it
 * dropped. FixDS first shows a progress window on its own thread. FixedDS then runs three passes
 * in a fixed order: FixDriverClassAndDevice writes each device's chosen family into its ConfigData
 * as DeviceType, FixDataItem reads that value back to pick the address rules for every tag, and
 * FixFolders appends folder attributes. Warnings gather in ListOfWarnings through CreateWarning
 * and are copied into a table of the DataSet at the end. Cancelling anywhere surfaces as an
 * exception whose message is exactly "Load was canceled".
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data ;
using DHXFilterForMatrikon;
using System.Threading;

namespace DHXFilterForMatrikon
{
	/// <summary>
	/// Summary description for Matrikon2DHX.
	/// </summary>
	public class Matrikon2DHX:ImportMatrikon.IFixMatrikonDataSet
	{
		
		//Declarations
		DataSet ModuleDataSet;
		/// <summary>
		/// Holds MyWarning values appended by CreateWarning; AddWarnings copies each one into a row
		/// of the warning table.
		/// </summary>
		ArrayList ListOfWarnings;
		/// <summary>
		/// Handed to each Progress window when it is built and polled once per tag by FixDataItem;
		/// FixDriverClassAndDevice replaces it together with the window.
		/// </summary>
		System.Threading.ManualResetEvent cancelLoadSaveEvent;
		Progress progress;
		/// <summary>
		/// Runs UpdateProgress, so the dialog's modal loop blocks this thread and not the
		/// conversion.
		/// </summary>
		System.Threading.Thread progressThread;
		/// <summary>
		/// Set to true by progress_Activated on the progress thread. The starting code sleeps in
		/// 100 ms steps until it turns true, so work begins only once the window is active.
		/// </summary>
		private bool ProgressFormIsActive;

		public Matrikon2DHX()
		{
			ModuleDataSet = new DataSet();
			ListOfWarnings = new ArrayList();
		}

		/// <summary>
		/// Order matters: FixDataItem reads the DeviceType that FixDriverClassAndDevice appends to
		/// each device, so the family chosen in the dialog only drives the address rules while this
		/// order is kept.
		/// </summary>
		private void FixedDS()
		{
			FixDriverClassAndDevice();
			FixDataItem();
			FixFolders();

			// This warning is added on every run, so the count below is always at least one and
			// the warning table is always written.
			CreateWarning(2,20003,"Incomplete configuration",
			              "When importing from Matrikon you must configure the \"Network Connection\" and restore the \"Access Paths\".");
               
			if (ListOfWarnings.Count > 0) {AddWarnings();}

		}

		/// <summary>
		/// Rewrites every row of each DataItems table. It cuts the address out of ConfigData,
		/// builds a path for warnings by walking parent folders up to the device, and converts the
		/// address by that device's family. It then puts the address back. Rows whose conversion
		/// returns false are deleted after the whole table has been scanned. The other rows get
		/// fixed attributes and the SimpleDataType the conversion left.
		/// </summary>
		private void FixDataItem()
		{
			//this will loop on all Data items. 

			bool DataItemRelevant = true ;  //pour la suppression du tag si le ConvertMatrikonAddress2DHX retourne false. 
			string DataItemAddress = string.Empty ; //Pour l'avertissement de tag supprime
			ArrayList listofdataitemstables = new ArrayList() ; //List of Tables containing DataItems Fields
			ArrayList listofdataitemstoremove = new ArrayList() ; //List of DataItems MemberID to remove from their Tables
			int WarningDetailIndex = 0 ;
			string DeviceName = string.Empty;

			//build a list of DataItems tables
			foreach(DataTable DT in ModuleDataSet.Tables)
			{
				// Any table whose name begins with DataItems is taken; the depth step below then
				// expects a number from the eleventh character on.
				if (DT.TableName.StartsWith("DataItems"))
				{
					listofdataitemstables.Add(DT.TableName);
				}
			}

			// Dropping the first ten characters and subtracting one gives the folder depth:
			// "DataItems13" gives "3", then 2, so the parent walk looks in Folders12 and then
			// Folders11. A remainder that is not a number makes int.Parse throw.
			foreach(string dataitemtablename in listofdataitemstables)
			{
				//This will set the index of the warning window details as it enables to know where the tags are stored. 
				//the case of root folder is not handled here as it is a Table named Folder (instead of Folders.._i end for other
				//folders)
				WarningDetailIndex = (int.Parse(dataitemtablename.Remove(0,10))-1) ;

				//this will loop on Tag Fields
				for(int i=0; i<ModuleDataSet.Tables[dataitemtablename].Rows.Count; i++)
				{
					//Matrikon2DHX will allow to cancel even if it is not threaded
					if(cancelLoadSaveEvent.WaitOne(0, false))
					{
						// WaitOne with a zero timeout only polls the event. FixDS recognises this
						// exact message, so the text must stay the same for cancelling to be
						// reported as a cancel.
						throw new Exception("Load was canceled");
					}

					DataRow ThisTagRow = ModuleDataSet.Tables[dataitemtablename].Rows[i] ;
					int IndexOfConfigData = 0;
					string MyConfigData = ThisTagRow["ConfigData"].ToString() ;   //configuration data of Tag        
					// A value that is not a number throws out of the whole run through FixDS.
					int MySimpleDataType = int.Parse(ThisTagRow["SimpleDataType"].ToString());  	//SimpleDatatype taken from the tag

					//init
					string FolderTableName ;
					string FolderName ;
					string MyAddress = string.Empty ;  //Tag address
					string CompleteConfigData = string.Empty ;		//Configuration data of parentsdevice
					string WarningDetails = string.Empty ;
					string MyParentID = ThisTagRow["ParentID"].ToString() ;  //Id of the Device containing the tag
      
					int FolderLevel;
					// Copy of the depth that the parent walk counts down to 1.
					FolderLevel = int.Parse((WarningDetailIndex).ToString());

					//extract DataAddress and save to separate string.
					MyAddress = ExtractString(ref MyConfigData, "DataAddress=\"","\"", ref IndexOfConfigData) ;

					// The address has already been cut out: from DataAddress="N7:0"; ExtractString
					// returns "N7:0", leaves DataAddress=""; and sets IndexOfConfigData to 13,
					// where InsertString later puts the converted address back.
					DataItemAddress = MyAddress.ToString();
					// The second status line shows the address of the tag being converted.
					progress.SetStatusText("Converting:",DataItemAddress.ToString());
          
					// Find Tag's parent device
					if(WarningDetailIndex > 0)
					{
						FolderTableName = string.Empty ;
						// Each step looks up the current parent ID in one folder table, prepends
						// "Name/" and moves to that folder's parent. A tag in folder B inside
						// folder A therefore gets "A/B/", and afterwards MyParentID holds the ID
						// of the device above the top folder.
						while(FolderLevel != 0)
						{	
							FolderTableName = "Folders1" + FolderLevel.ToString();
							//Search table named Folders...1+ it contains the parent id

							foreach(DataRow DR in ModuleDataSet.Tables[FolderTableName.ToString()].Rows)
							{
								if(DR["ID"].ToString() == MyParentID.ToString())
								{
									FolderName = DR["Name"].ToString();
									FolderName = FolderName + "/";
									WarningDetails = WarningDetails.Insert(0,FolderName.ToString());
									MyParentID = DR["ParentID"].ToString();
									break;
								}
							}
							FolderLevel -- ;
						}      
						WarningDetails = WarningDetails.ToString() + ThisTagRow["Name"].ToString() + " at address : "
                        + DataItemAddress.ToString();
					}
					else
					{
						// Tags directly under a device, at depth zero, get only their name and
						// address.
						WarningDetails = ThisTagRow["Name"].ToString() + " at address : "
						                + DataItemAddress.ToString();
					}

					//Going to the root folder (handling the case of the root folder) 
					foreach(DataRow DeviceRow in ModuleDataSet.Tables["Devices1"].Rows)
					{
						// Every device row is scanned without stopping at the first match, so if
						// two rows shared an ID the last one would win.
						if(DeviceRow["ID"].ToString() == MyParentID.ToString())
						{
							//found the device holding the tag
							CompleteConfigData = DeviceRow["ConfigData"].ToString(); //saving configuration data for device
							DeviceName = DeviceRow["Name"].ToString();  //Saving the device name for Server warning window
						}
					}
					// Result reads like "Dev/A/B/Tag1 at address : N7:0".
					WarningDetails = DeviceName.ToString() + "/" + WarningDetails.ToString() ;  //Adding Device name for Server warning window.

					int IndexOfCompleteConfigData = 0 ;
					//search in CompleteConfigData to find devicetype. 
					//by doing this way, we process matrikon address before writing the
					//configdata other make convert matrikonaddress external also I don't know why
					CompleteConfigData = ExtractString(ref CompleteConfigData, "DeviceType=\"","\"", ref IndexOfCompleteConfigData) ;

					// May change the address, ConfigData and data type. False means a warning has
					// already been logged and the row is to be removed.
					DataItemRelevant = ConvertMatrikonAddress2DHX(ref  MyAddress, ref MyConfigData, ref MySimpleDataType, WarningDetails,CompleteConfigData) ;
             
					// Puts the address back between the quotes it came from, at the index
					// ExtractString reported.
					InsertString(ref MyConfigData, MyAddress, IndexOfConfigData) ;					

					//filling the config string
					if(DataItemRelevant)
					{
						// The DHX driver's own CanonicalDataType takes the place of the imported VT number.
						MyConfigData = System.Text.RegularExpressions.Regex.Replace(MyConfigData, "CanonicalDataType=[^;]*;", "") + "UpdateFlags=1;CanonicalDataType=0;UnsUpdateLateInterval=0;SpanMessages=1;";
						// IndexOf gives -1 when the key is missing.
						if(MyConfigData.IndexOf("DisableWrites") == -1)
						{
							MyConfigData = MyConfigData + "DisableWrites=0;" ;
						}
						
						ThisTagRow["ConfigData"] = MyConfigData.ToString() ;
						ThisTagRow["SimpleDataType"] = MySimpleDataType.ToString();
					}
					else
					{
						// Row indexes are stored in ascending order and deleted only after the
						// scan, so the loop's row count stays fixed while it runs.
						listofdataitemstoremove.Add(i);
					}

					FolderName = string.Empty ;
				}
          
				if (listofdataitemstoremove.Count > 0)//then delete the tags from this table
				{
					// Deleting from the highest index down keeps each stored index on its own row
					// even when a deletion takes the row out of the collection.
					for(int i=listofdataitemstoremove.Count-1; i>=0 ; i--)
					{
						ModuleDataSet.Tables[dataitemtablename].Rows[(int)listofdataitemstoremove[i]].Delete() ;
					}
					// The same list is reused for the next table, so it must be emptied here.
					listofdataitemstoremove.Clear() ;
				}
			}
		}

		/// <summary>
		/// Points the single driver-class row at the target driver and asks the user for each
		/// device's family. It then appends DeviceType="&lt;family&gt; Family" to each device's
		/// ConfigData. The progress window is closed while the modal dialog runs, and a new window
		/// and cancel event are built afterwards.
		/// </summary>
		private void FixDriverClassAndDevice()
		{
			//Fix DriverClass
			ModuleDataSet.Tables["DriverClasses"].Rows[0]["ConfigDll"] = "{138A2433-0D07-4FE1-9224-49B8941D7BC9}";
			// Both identifiers are fixed values written over whatever the import held in row 0.
			ModuleDataSet.Tables["DriverClasses"].Rows[0]["ServerCLSID"] = "{01F5ED72-0BCB-11D4-A02A-00E0290C8B76}";
			DataRow DRC = ModuleDataSet.Tables["DriverClasses"].Rows[0];
      
			//Adding attributes to configuration data
			ModuleDataSet.Tables["DriverClasses"].Rows[0]["ConfigData"] =
				DRC["ConfigData"] +
				"DisableWrites=0;SSBAliveData=\"1234\";EnableDirectAccess=1;DisableDirectAccessWrites=1;";

			//following two blocs extract device names and types
			//and prompt user to enter a device family
			//filling the array of devices
			ArrayList DeviceList = new ArrayList();

			// Build array list of devices
			foreach(DataRow DR in ModuleDataSet.Tables["Devices1"].Rows)
			{
				MyDevice MyDev = new MyDevice();
				MyDev.name = DR["Name"].ToString();

				// Placeholder family. MyDevice is a class, so the dialog gets references through
				// the list, and whatever type each entry holds once it closes is what gets
				// written.
				MyDev.type = "<controller family>";

				//adding this device to device array
				DeviceList.Add(MyDev);
			}
			//call the form which prompt to enter device families
			progress.Invoke(new MethodInvoker(progress.Close));  //be sure that the progress client form is closed
			progressThread.Join();
			frmDeviceInfo devinfo = new frmDeviceInfo(ref DeviceList);
			DialogResult ResultDlg = devinfo.ShowDialog();
			devinfo.Dispose();  //release form memory
			// Cancelling the dialog raises the cancel message, which FixDS passes on to its
			// caller.
			if(ResultDlg == DialogResult.Cancel)
			{
				//exception will be captured by the catch block of FixDS()
				throw new Exception("Load was canceled");
			}

			// recreate new instances of cancelLoadSave and progress as be closed above
			//Indeed it seems to don't work like this, Windows desktop goes into pink background, so following lines have been split in to two separated thread
			cancelLoadSaveEvent = new System.Threading.ManualResetEvent(false);
			// A new event is needed because the window receives it when it is built. The cancel
			// polls in FixDataItem read this field, so from now on they watch the new window.
			progress = new Progress(cancelLoadSaveEvent);
			ProgressFormIsActive = false;
			progress.Activated +=new EventHandler(progress_Activated);
			progress.SetStatusText("Updating device configuration...", string.Empty);
			// Create the thread.
			progressThread = new Thread(new ThreadStart(this.UpdateProgress));
			// Start progress thread.
			progressThread.Start();
			// Same activation wait as in FixDS.
			while (ProgressFormIsActive == false) 
			{
				Thread.Sleep(100);
			}

			//adding the setting to each device to reference its family
    
			foreach(MyDevice MyDevice in DeviceList)
			{
				for(int i=0; i<ModuleDataSet.Tables["Devices1"].Rows.Count; i++)
				{
					DataRow DR = ModuleDataSet.Tables["Devices1"].Rows[i];
					// Devices are matched by name, so two device rows with the same name each
					// receive the family suffix once for every entry of that name.
					if(DR["Name"].ToString() == MyDevice.name.ToString())
					{
						ModuleDataSet.Tables["Devices1"].Rows[i]["ConfigData"] =
							DR["ConfigData"] +
							"DisableWrites=0;AcceptAllUnsolicited=0;DeviceType=\"" +
							MyDevice.type + " Family\";";
					}
				}
			}
			DeviceList.Clear();
		}

		/// <summary>
		/// Appends DisableWrites=0; to every row of any table whose name begins with Folders,
		/// including the numbered level tables used by the parent walk.
		/// </summary>
		private void FixFolders()
		{
			// Add attributes for folders
			foreach(DataTable ModTable in ModuleDataSet.Tables)
			{
				if (ModTable.TableName.StartsWith("Folders"))
				{
					foreach(DataRow DR in ModTable.Rows)
					{
						DR["ConfigData"] = DR["ConfigData"] + "DisableWrites=0;";
					}
				}
			}
		}

		// Extract a string between two strings.
		// Use end string
		private string  ExtractString(ref string InThisString, string Beginning, string End, ref int Index)
		{
			// Finds Beginning, then the first End after it, cuts the text between them out of
			// InThisString and returns it, reporting the cut's start through Index. With A="x";
			// and the marks A=" and " it returns x, leaves A=""; and sets Index to 3. If End is
			// not found, the length goes negative and Substring throws.
			string result;

			int IndexBegin ;
			int IndexEnd ;
			int Len ;

			IndexBegin = InThisString.IndexOf(Beginning) + Beginning.Length ;
			IndexEnd = InThisString.IndexOf(End, IndexBegin) ;

			Len = IndexEnd - IndexBegin  ;

			result = InThisString.Substring(IndexBegin, Len) ;
			InThisString = InThisString.Remove(IndexBegin, Len) ;
			Index = IndexBegin ;

			return result;
		}

		// Extract a string between two strings.
		// Use index
		private string  ExtractString(ref string InThisString, string Beginning, int End, ref int Index)
		{
			// The cut runs from just after Beginning up to position End, not included. For "ab:cd"
			// with ":" and 5 it returns "cd".
			string result;

			int IndexBegin ;
			int Len ;

			IndexBegin = InThisString.IndexOf(Beginning) + Beginning.Length ;
			Len = End - IndexBegin  ;

			result = InThisString.Substring(IndexBegin, Len) ;
			InThisString = InThisString.Remove(IndexBegin, Len) ;
			Index = IndexBegin ;

			return result;
		}

		private string  ExtractString(ref string inThisString, string beginning, ref int index)
		{
			// Passing the string's length cuts everything after the first Beginning up to the end.
			int len = inThisString.Length;
			return ExtractString(ref inThisString, beginning, len, ref index);
		}

		private string  ExtractString(ref string inthisString, string Thisbeginning)
		{ 
			// The index is discarded; only the returned text and the shortened string reach the
			// caller.
			int index = 0 ;
			return ExtractString(ref inthisString, Thisbeginning, ref index);
		}

		// Insert a string in another string at a specified position
		private void InsertString(ref string InThatString, string InsertThisString, int Index)
		{
			InThatString = InThatString.Insert(Index, InsertThisString) ;
		}

		/// <summary>
		/// Checks and adjusts one address by its first letter under the rules of the device's
		/// family. The two switches name different families, so at most one runs, and a family
		/// matching neither returns true with the address unchanged. False always comes after a
		/// warning is logged. Any exception is caught and reported as an unknown format, for
		/// example an empty address or a one-letter address read at index 1.
		/// </summary>
		private bool ConvertMatrikonAddress2DHX(ref string MyAddress, ref string configData, ref int DataType, string WarningDetails, string devicetype)
		{
			//extracting configuration data
			try
			{
				switch(devicetype)
				{
					case "PLC-5 Family":
						char[] Matrikon_Char = MyAddress.ToCharArray() ;
						switch(Matrikon_Char[0])
						{
							case 'I' :
							case 'O' :
							case 'N' :
							case 'D' :
							case 'F' :
								break;
							case 'S' :
								// For addresses starting "ST", Size=1; is appended unless "Size"
								// already appears in ConfigData.
								if(Matrikon_Char[1] == 'T' & configData.IndexOf("Size") == -1)
								{
									configData = configData + "Size=1;";
								}
								break;

							case 'B' :
								if(Matrikon_Char[1] == 'T' && ! CheckForMnemonic(MyAddress, WarningDetails))
								{ return (false) ;	}
								break;

							case 'T' :
								if(! CheckForMnemonic(MyAddress, WarningDetails))
								{ return (false) ;	}
								break;
              	
							case 'C' :
								if(! CheckForMnemonic(MyAddress, WarningDetails))
								{ return (false) ;	}
         	
								// "C5:0.UA" is removed with warning 20001, while "C5:0.ACC" is
								// kept.
								if (MyAddress.IndexOf(".UA") == -1)
								{
									break; //go back to pass to true
								}
								else
								{
									CreateWarning(2,20001,"Not supported.","Item removed : " + WarningDetails.ToString());
									return (false);
								}
							case 'R' :
								if(! CheckForMnemonic(MyAddress, WarningDetails))
								{ return (false) ;	}
								break;
							case 'A' :
								if(configData.IndexOf("Size") == -1)
								{
									configData = configData + "Size=1;";
								}
								break;

							// Of the addresses starting with P only "PD" is accepted, and it still
							// needs a mnemonic. The M case below accepts only "MG" in the same
							// way.
							case 'P' :
								if(Matrikon_Char[1] == 'D')
								{
									if(! CheckForMnemonic(MyAddress, WarningDetails))
									{ return (false) ;	}
								}
								else
								{
									CreateWarning(2,20001,"Not supported.","Item removed : " + WarningDetails.ToString());
									return(false);
								}
								break;
							case 'M' :
								if(Matrikon_Char[1] == 'G')
								{
									if(! CheckForMnemonic(MyAddress, WarningDetails))
									{ return (false) ;	}
								}
								else
								{
									CreateWarning(2,20001,"Not supported.","Item removed : " + WarningDetails.ToString());
									return(false);
								}
								break;
							// Any first letter not listed, including digits and lower case, is
							// removed as an unknown format.
							default:
								CreateWarning(2,20002,"Unknown address format.","Item removed : " + WarningDetails.ToString());
								return(false);
						}
						break;
				}
				
				//if PLC5 device type is not found,THEN USE SLC500 FAMILY rules 
				switch(devicetype)
				{
					case "SLC 500 Family":
						char[] Matrikon_Char = MyAddress.ToCharArray() ;
				      
						switch(Matrikon_Char[0])
						{
							case 'I' :
							case 'O' :
								if(devicetype.ToString() == "SLC 500 Family")
								{
									if(MyAddress.IndexOf('.') == -1 && MyAddress.IndexOf('/') == -1)
									{
										MyAddress = MyAddress + ".0" ;
									}
								}
								break;
							case 'S' :
								if(Matrikon_Char[1] == 'T')
								{
									if(configData.IndexOf("Size") == -1)
									{
										configData = configData + "Size=1;";
									}
								}
								break;
							case 'N' :
							case 'D' :
							case 'F' :
							case 'B' :
								break;

							case 'T' :
								if(! CheckForMnemonic(MyAddress, WarningDetails))
								{ return (false) ;	}
								break;

							case 'C' :
								if(! CheckForMnemonic(MyAddress, WarningDetails))
								{ return (false) ;	}
								break;

							case 'A' :
								if(configData.IndexOf("Size") == -1)
								{
									configData = configData + "Size=1;";
								}
								break;
							case 'R' :
								if(! CheckForMnemonic(MyAddress, WarningDetails))
								{ return (false) ;	}
								break;

							default:
								CreateWarning(2,20002,"Unknown address format.","Item removed : " + WarningDetails.ToString());
								return(false);

						}
						break;
				}		
			}
			catch
			{
				// Reached, for example, when an address is empty or too short for the character
				// index read above.
				CreateWarning(2,20002,"Unknown address format.","Item removed : " + WarningDetails.ToString());
				return(false);
			}
			// Reached when no rule rejected the address.
			return (true);
		}

		/// <summary>
		/// An address is kept only if it has a '/' or '.': "T4:0.ACC" and "B3/5" pass, while "T4:0"
		/// is rejected with warning 20001 and the tag's path.
		/// </summary>
		private bool CheckForMnemonic(string myaddress, string RemovedItem)
		{
			if(myaddress.IndexOf('/') == -1 & myaddress.IndexOf('.') == -1)
			{
				CreateWarning(2, 20001,"Not supported",
				              "Missing mnemonic - Item removed : " 
				              + RemovedItem.ToString());
				return (false) ;
			}
			return (true) ;
		}

		/// <summary>
		/// Creates the warning table with seven columns if it is missing, then adds one row per
		/// collected warning. Values are placed by position, so the column order here must match
		/// the field order below, and an existing table must follow it too.
		/// </summary>
		private void AddWarnings()
		{
			//Checking if Warning table already exists
			if(! ModuleDataSet.Tables.Contains("Renrarel_Warning"))
			{
				//Name is Renrarel_Warning 'coz server will recognize his
				ModuleDataSet.Tables.Add("Renrarel_Warning");
				//Declare columns.
				ModuleDataSet.Tables["Renrarel_Warning"].Columns.Add("Type");
				ModuleDataSet.Tables["Renrarel_Warning"].Columns.Add("TimeStamp");
				ModuleDataSet.Tables["Renrarel_Warning"].Columns.Add("Source");
				ModuleDataSet.Tables["Renrarel_Warning"].Columns.Add("Category");
				ModuleDataSet.Tables["Renrarel_Warning"].Columns.Add("Event");
				ModuleDataSet.Tables["Renrarel_Warning"].Columns.Add("Description");
				ModuleDataSet.Tables["Renrarel_Warning"].Columns.Add("Details");
			}

			//Parsing collection of warning an adding them to the warning table 
			foreach(MyWarning Item in ListOfWarnings)
			{
				DataRow DR = ModuleDataSet.Tables["Renrarel_Warning"].NewRow();
				DR[0] = Item.Type;
				DR[1] = Item.TimeStamp;
				DR[2] = Item.Source;
				DR[3] = Item.Category;
				DR[4] = Item.Event;
				DR[5] = Item.Description;
				DR[6] = Item.Details;
				ModuleDataSet.Tables["Renrarel_Warning"].Rows.Add(DR);
			}
		}

		/// <summary>
		/// Each warning gets the same source and category. Its timestamp comes from
		/// DateTime.ToFileTime, a count of 100-nanosecond intervals since 1601 in UTC. Events used
		/// here are 20001 not supported, 20002 unknown format and 20003 incomplete configuration.
		/// </summary>
		private void CreateWarning(int ThisType, int ThisEvent, string ThisDescription, string ThisDetails)
		{
			//Create the warning and add it to the collection
			MyWarning MyWarning = new MyWarning();
			MyWarning.Type = ThisType;
			MyWarning.TimeStamp =  System.DateTime.Now.ToFileTime() ;
			MyWarning.Source = "Matrikon Import";
			MyWarning.Category="Import";
			MyWarning.Event = ThisEvent;
			MyWarning.Description = ThisDescription;
			//we can write complete path
			MyWarning.Details = ThisDetails;

			ListOfWarnings.Add(MyWarning);
		}
		#region public structures
		/// <summary>
		/// A device row's name and the family chosen for it.
		/// </summary>
		public class MyDevice
		{
			//device name at the lowest level
			public string name ;
			//for example PLC-5 for Matrikon
			public string type ;
		}

		/// <summary>
		/// One warning row. Being a struct, each ArrayList entry is a boxed copy.
		/// </summary>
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

		#endregion


		/// <summary>
		/// The thread procedure prompting the progress bar.
		/// </summary>
		private void UpdateProgress()
		{
			// This command actually starts the progress bar
			progress.Begin();

			// This shows the progress dialog
			// It will close when the progress.Close() command is executed
			progress.ShowDialog();
		}


		private void progress_Activated(object sender, EventArgs e)
		{
			// Runs on the progress thread and ends the waiting loop of the thread that started it.
			ProgressFormIsActive = true;
		}

		/// <summary>
		/// Shows the progress window before any work, then converts the caller's DataSet, which is
		/// the same object, so every change is visible to the caller. On success the window is
		/// closed and the field set to null so the finally block does not close it twice. On any
		/// exception the finally block closes whichever window is current.
		/// </summary>
		protected void FixDS(ref DataSet MatrikonDataSet, object parentobj)
		{
			//prompt the user for canceling the load/save.
			//is equivalent to an event-polling routine.
			try
			{
				cancelLoadSaveEvent = new System.Threading.ManualResetEvent(false);
				progress = new Progress(cancelLoadSaveEvent);
				ProgressFormIsActive = false;
				progress.Activated +=new EventHandler(progress_Activated);
				progress.SetStatusText("Importing DataSet to DHX conversion module...", string.Empty);
				// Create the thread.
				progressThread = new Thread(new ThreadStart(this.UpdateProgress));
				// Start progress thread.
				progressThread.Start();
				while (ProgressFormIsActive == false) 
				{
					Thread.Sleep(100);
				}

				ModuleDataSet = MatrikonDataSet ;
				FixedDS();
				progress.Invoke(new MethodInvoker(progress.Close));
				progressThread.Join();
				progress = null;
			}
			catch(Exception E)
			{
				// Only the exact cancel message is raised again as a new exception with that
				// message; any other exception is rethrown unchanged by throw, keeping its stack.
				if(E.Message.ToString() == "Load was canceled")
				{
					//throw this exception recognized by monitor form
					throw new Exception ("Load was canceled");
				}
				else
				{
					throw ;
				}
			}
			finally
			{
				if(progress != null)
				{
					progress.Close();
				}
			}
		}

		#region Matrikon2DHX

		// With Matrikon, the dataitem address is embedded in the alias name.
		// The device address and the dataitem address are after the @.
		// The device address can be embedded with a / or a :.
		// The dataitem address is preceeded by a .
		/*
		 * Example : MyDevice@MyItem
		 * 		MyDevice has aliasname PLC@PLC-5/A1/48
		 * 		MyItem has aliasname .B3:10
		 * will create a dataitem called MyDevice@MyItem linked
		 * to a device called MyDevice and with 
		 * a dataitem address B3:10
		 */

		protected bool ParseAliasName(string fieldtoparse, ref string devicename, ref string dataitemaddress)
		{
			// Name of the job is made of <device>@<dataitemaddress>
			// we have to separate the fields.
			bool ParsingSucceeded = false;

			// Fails unless there is exactly one '@' with a ':' or '/' after it: "Dev@B3:10" passes
			// these checks, while "Dev@B3" and "a@b@c:1" return false.
			string [] fields;

			try
			{
				//initial conditions Something to parse + no more than 1 @ in field
				if ((fieldtoparse.LastIndexOf('@') == -1)||(fieldtoparse.Split('@').Length>2))
				{
					return(ParsingSucceeded);
				}

				//either / or : in the filed
				if((fieldtoparse.IndexOf(':', fieldtoparse.LastIndexOf('@')) == -1) &
				   (fieldtoparse.IndexOf('/',fieldtoparse.LastIndexOf('@')) == -1))
				{
					return(ParsingSucceeded);
				}
				//Now, parsing may be started. 
				//Case where there's no . in the string
				if(fieldtoparse.IndexOf('.', fieldtoparse.LastIndexOf('@')) == -1)
				{
					//separate device and tag name
					fields = fieldtoparse.Split('@');
					// With no '.' after the '@', the text is split at '@': "Dev@B3:10" gives
					// device "Dev" and address "B3:10".
					devicename = fields[0].ToString() ;
					dataitemaddress = fields[1].ToString() ;
				}
					//Case where the device name contains the .
				else if(fieldtoparse.LastIndexOf('.', fieldtoparse.IndexOf('@'))
				         < fieldtoparse.LastIndexOf(':', fieldtoparse.IndexOf('@')) |
				        fieldtoparse.LastIndexOf('.', fieldtoparse.IndexOf('@'))
				         < fieldtoparse.LastIndexOf('/', fieldtoparse.IndexOf('@')))
				{
					devicename = fieldtoparse.Substring(0, fieldtoparse.IndexOf('@')) ;
					dataitemaddress = fieldtoparse.Substring(fieldtoparse.IndexOf('@') + 1) ; 
				}
					//Case where the device name contains no .
				else if (fieldtoparse.LastIndexOf('.', fieldtoparse.IndexOf('@')) == -1)
				{
					fields = fieldtoparse.Split('@');
					devicename = fields[0].ToString() ;
					dataitemaddress = fields[1].ToString() ;
					ParsingSucceeded = true;
				}
					//Since this is not the previous cases, the device name holds a . after
					//any / or :.
				else
				{
					devicename = fieldtoparse.Substring(0, fieldtoparse.IndexOf('@')) ;
					dataitemaddress = fieldtoparse.Substring(fieldtoparse.IndexOf('@') + 1) ;
				}
				//Hey, we made it
				ParsingSucceeded = true;
				return(ParsingSucceeded);
			}
			//... :( We don't
			catch
			{
				// Any exception while slicing the text returns false.
				ParsingSucceeded = false;
				return(ParsingSucceeded);
			}
		}

		#endregion

		#region implementation of IFixMatrikonDataSet interface
		/// <summary>
		/// Both interface members only forward, so callers holding the interface reach the
		/// protected methods.
		/// </summary>
		void ImportMatrikon.IFixMatrikonDataSet.FixDS(ref DataSet ms, object parentobj)
		{
			FixDS(ref ms, parentobj);
		}

		bool ImportMatrikon.IFixMatrikonDataSet.ParseAliasName(string fieldtoparse, ref string devicename, ref string dataitemaddress)
		{
			return ParseAliasName(fieldtoparse, ref devicename, ref dataitemaddress);
		}
		#endregion
	}
}
