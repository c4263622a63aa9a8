/*
 * Rewrites an imported configuration DataSet in place so its devices, folders and data items carry
 * the driver settings the target expects. The interface call starts a progress form on its own
 * thread, then fixes devices, converts data items and fixes folders in that order. The order
 * matters because item conversion reads the DeviceType entry that device fixing appends. Device
 * fixing pauses progress to ask the user for each device's family, then restarts it. Unconvertible
 * items are deleted with a queued warning, all warnings end up as rows of an added table, and
 * cancellation travels as an exception with the message "Load was canceled".
 */
using System;
using System.Collections;
using System.Threading;
using System.Data;
using System.Windows.Forms;
using ImportInGear;


namespace DHXFilterForInGear
{
	/// <summary>
	/// Holds the DataSet being rewritten, the queued warnings and the progress state that every
	/// step shares.
	/// </summary>
	public class InGear2DHX: ImportInGear.IFixInGearDataSet
	{
		//Local variable to hold the imported InGear data
		private DataSet	ModuleDataSet;
		/// <summary>
		/// MyWarning values queued by CreateWarning and copied into the DataSet by AddWarnings at
		/// the end of FixedDS.
		/// </summary>
		private ArrayList	ListOfWarnings;
		/// <summary>
		/// Handed to each Progress form. FixDataItem polls it once per row and aborts when it is
		/// signaled; it is replaced together with the form whenever progress is restarted.
		/// </summary>
		private ManualResetEvent cancelLoadSaveEvent ;
		private Progress progress;
		/// <summary>
		/// Runs UpdateProgress, so the progress dialog's modal loop does not block the conversion
		/// thread.
		/// </summary>
		private Thread progressThread;
		/// <summary>
		/// Set by the Activated handler. The starting thread polls it every 100 ms so conversion
		/// only begins once the form is on screen.
		/// </summary>
		private bool ProgressFormIsActive;
			
		public InGear2DHX()
		{
			ModuleDataSet		= new DataSet();
			ListOfWarnings		= new ArrayList();
		}

		private void FixedDS()
		{
			this.FixDriverClassAndDevice();
			this.FixDataItem();
			this.FixFolders();
			// This warning is always queued, so the count check below is always true when reached
			// from here.
			this.CreateWarning(4, 20004, "Incomplete configuration", "When importing from InGear you must configure the \"Network Connection\" and restore the \"Access Paths\".");
			if (ListOfWarnings.Count > 0)
			{this.AddWarnings();}
		}

		/// <summary>
		/// Converts the address of every row in each DataItems table using the rules of the row's
		/// owning device, and deletes rows that fail. For each row it rebuilds the folder path to
		/// name the item in warnings, follows the parent chain to the device, reads the device's
		/// family, converts the address and writes it back into ConfigData where it was cut out.
		/// </summary>
		private void FixDataItem()
		{
			bool		Result				= true;
			string		MyAddress			= string.Empty;
			ArrayList	ListOfTables		= new ArrayList();
			ArrayList	ListOfRowsToDelete	= new ArrayList();

			int			OldDepth			= 0;
			int			NewDepth;
			string		DeviceName			= string.Empty;

			foreach (DataTable MyTable in ModuleDataSet.Tables)
			{
				if (MyTable.TableName.StartsWith("DataItems"))
				{
					ListOfTables.Add(MyTable.TableName);
				}
			}
			foreach (string TableName in ListOfTables)
			{
				// The depth follows the ten characters of "DataItems1": "DataItems13" leaves "3",
				// giving OldDepth 2, meaning two folder levels above these items.
				OldDepth	= int.Parse(TableName.Remove(0, 10)) - 1; // removed initial "DataItems1"
				
				for (int i=0; i<ModuleDataSet.Tables[TableName].Rows.Count; i++)
				{
					// This is a non-blocking check. The thrown message is the one FixDS recognises
					// as a cancellation.
					if (cancelLoadSaveEvent.WaitOne(0, false))
					{//Cancel Load or Save
						throw new Exception("Load was canceled");
					}
					DataRow MyRow		= ModuleDataSet.Tables[TableName].Rows[i];
					int		Index		= 0;
					string	ConfigData	= MyRow["ConfigData"].ToString();
					int		DataType	= int.Parse(MyRow["SimpleDataType"].ToString());
					string	Folders		= string.Empty;

					// Array markers are stripped before the address is cut out, so they do not
					// remain in the rewritten ConfigData.
					if (ConfigData.IndexOf("VT_ARRAY") != -1)
					{
						ConfigData = ConfigData.Replace("VT_ARRAY" ,"");
					}
					// Cuts the quoted address out and records where it was. For
					// DataAddress="N7:0";... it returns N7:0, leaves DataAddress="";... and sets
					// Index just after the opening quote.
					MyAddress		= this.ExtractString(ref ConfigData, "DataAddress=\"", "\"", ref Index);
					string DataItemOnlyInfo = MyAddress.ToString();

					progress.SetStatusText("Converting:", DataItemOnlyInfo.ToString());
					string DeviceConfigData	= string.Empty;
					string DataItemName		= string.Empty;
					string ParentID			= MyRow["ParentID"].ToString();
					NewDepth = int.Parse(OldDepth.ToString());

					// Walks from the deepest folder table down to Folders11, finding the folder
					// whose ID is the current ParentID, prefixing its name and moving to its
					// parent. With OldDepth 2 it checks Folders12 then Folders11, building
					// "Outer/Inner/", and leaves ParentID as the device's ID.
					if (OldDepth > 0)
					{
						string FolderTable = string.Empty;
						for (; NewDepth != 0 ; NewDepth-- )
						{
							FolderTable = "Folders1"+ NewDepth.ToString();
							foreach (DataRow FoldersRow in ModuleDataSet.Tables[FolderTable.ToString()].Rows)
							{
								if (FoldersRow["ID"].ToString() == ParentID.ToString())
								{
									Folders = Folders.Insert(0, FoldersRow["Name"].ToString()+"/");
									ParentID = FoldersRow["ParentID"].ToString();
									break;
								}
							}
						}
						DataItemName = Folders.ToString()+MyRow["Name"].ToString()+" at address : "+DataItemOnlyInfo.ToString();
					}
					else
					{
						DataItemName = MyRow["Name"].ToString()+" at address : "+DataItemOnlyInfo.ToString();
					}
					// Find the device ID
					foreach (DataRow DevicesRow in ModuleDataSet.Tables["Devices1"].Rows)
					{
						// The matching device's ConfigData supplies the family, and its Name, kept
						// in DeviceName, prefixes the item name used in warnings.
						if (DevicesRow["ID"].ToString() == ParentID.ToString())
						{	// Get the device.cfg file
							DeviceConfigData	= DevicesRow["ConfigData"].ToString();
							DeviceName			= DevicesRow["Name"].ToString();
						}
					}
					DataItemName = DeviceName.ToString()+"/"+DataItemName.ToString();

					int DeviceIndex		= 0;
					// Devices given the first family get no DeviceType entry, so a missing entry
					// selects that case. Other families arrive as the chosen name followed by "
					// Family", matching the cases in ConvertInGearAddress2DHX.
					if (DeviceConfigData.IndexOf("DeviceType") == -1)
					{
						DeviceConfigData	= "ControlLogix";
					}
					else
					{
						DeviceConfigData	= this.ExtractString(ref DeviceConfigData, "DeviceType=\"", "\"", ref DeviceIndex);
					}
					Result				= this.ConvertInGearAddress2DHX(ref MyAddress, ref ConfigData, ref DataType, DataItemName, DeviceConfigData);
					// Puts the converted address into the gap left by ExtractString; a row whose
					// conversion failed is deleted below anyway.
					this.InsertString(ref ConfigData, MyAddress, Index);
					if (Result)
					{
						// Successful rows get family-specific settings, and the possibly changed
						// data type is stored back.
						if (DeviceConfigData == "ControlLogix")
						{
							ConfigData	+= "TagType=\"<USER DEFINED>\";SpanMessages=1;CanonicalDataType=0;";
						}
						else
						{
							ConfigData	+= "UpdateFlags=1;CanonicalDataType=0;UnsUpdateLateInterval=0;SpanMessages=1;";
						}
						if (ConfigData.IndexOf("DisableWrites") == -1)
						{
							ConfigData	+= "DisableWrites=0;";
						}

						MyRow["ConfigData"]			= ConfigData.ToString();
						MyRow["SimpleDataType"]		= DataType.ToString();
					}
					else
					{	//Remove this row from the dataset because
						//InGear2DHX cannot import the data
						ListOfRowsToDelete.Add(i);
					}
				}
				if (ListOfRowsToDelete.Count != 0)
				{
					// Deleting from the highest stored index down keeps the lower indices valid
					// even if Delete removes a newly added row outright.
					for (int i = ListOfRowsToDelete.Count-1; i >= 0; i--)
					{
						ModuleDataSet.Tables[TableName].Rows[(int)ListOfRowsToDelete[i]].Delete();
					}
					ListOfRowsToDelete.Clear();
				}
			}
		}
		/// <summary>
		/// Carries one device's name, family and simulate choice to and from frmDeviceInfo. The
		/// name links it back to its Devices1 row.
		/// </summary>
		public	class MyDevice
		{
			public	string	name;
			public	string	type;
			public	bool	simulated;
			public MyDevice()
			{
			}
		}
		/// <summary>
		/// Rebuilds the driver class table from the families the user picks. Every device starts
		/// with a placeholder family and the list is given to the dialog. Afterwards each row
		/// matched by name gets DisableWrites, its simulate flag, a driver class ID and, for the
		/// second group, a DeviceType entry.
		/// </summary>
		private void FixDriverClassAndDevice()
		{
			bool[]		DriverExist			= new bool[2]{false, false};
			ArrayList	MyControllers		= new ArrayList();
			MyDevice	MyDev;

			ModuleDataSet.Tables["DriverClasses"].Clear();	//No longer needed

			foreach (DataRow MyRow in ModuleDataSet.Tables["Devices1"].Rows)
			{
				MyDev		= new MyDevice();
				MyDev.name	= MyRow["Name"].ToString();
				MyDev.type	= "<controller family>";
				MyDev.simulated = false;
				MyControllers.Add(MyDev);
			}
			// The progress form is closed before the modal dialog opens. On confirm, a new event,
			// form and thread are built and activation is awaited, the same setup FixDS performs.
			progress.Invoke(new MethodInvoker(progress.Close));
			progressThread.Join();
			frmDeviceInfo MyForm		= new frmDeviceInfo(ref MyControllers);
			DialogResult Result			= MyForm.ShowDialog();
			MyForm.Dispose();
			if (Result == DialogResult.Cancel)
			{//Cancel import
				throw new Exception("Load was canceled");
			}
			else
			{// Reset progress to update on import of devices
				cancelLoadSaveEvent = new System.Threading.ManualResetEvent(false);
				progress = new Progress(cancelLoadSaveEvent);
				ProgressFormIsActive = false;
				progress.Activated += new EventHandler(progress_Activated);
				progress.SetStatusText("Updating device configuration...", "");
				progressThread = new Thread(new ThreadStart(this.UpdateProgress));
				progressThread.Start();
				while (ProgressFormIsActive == false)
				{
					System.Threading.Thread.Sleep(100);
				}
			}

			// A device left with the placeholder family matches no case, so it gets only
			// DisableWrites and no driver class. Rows sharing a name all receive the same choice.
			foreach (MyDevice Controller in MyControllers)
			{
				for (int i = 0;i < ModuleDataSet.Tables["Devices1"].Rows.Count;i++)
				{
					DataRow DevicesRow	= ModuleDataSet.Tables["Devices1"].Rows[i];
					if (DevicesRow["Name"].ToString() == Controller.name.ToString())
					{	//Add the new fields
						if (Controller.simulated)
						{
							DevicesRow["Simulate"]	= "true";
						}
						DevicesRow["ConfigData"]			= DevicesRow["ConfigData"]+"DisableWrites=0;";

						switch (Controller.type)
						{//There is 4 diffrent Controller Families we can use when importing
							case "ControlLogix":
								// DriverExist ensures each driver class row is added only once,
								// however many devices use it. The row ID, 1 or 2, is what the
								// device's DriverClass refers to.
								if (DriverExist[0]==false)
								{
									DataRow CLXrow					= ModuleDataSet.Tables["DriverClasses"].NewRow();
									CLXrow["ID"]					= "1";
									CLXrow["ParentID"]				= "1";
									CLXrow["Name"]					= "CLX Driver Class";
									CLXrow["Sequence"]				= "0";
									CLXrow["ConfigDll"]				= "{81566CDE-D1D1-4B0C-8630-F5E44B8FC41C}";
									CLXrow["ServerCLSID"]			= "{01F5ED77-0BCB-11D4-A02A-00E0290C8B76}";
									CLXrow["ConfigData"]			= "DisableWrites=0;EnableDirectAccess=1;DisableDirectAccessWrites=1;";
	
									ModuleDataSet.Tables["DriverClasses"].Rows.Add(CLXrow);
									DriverExist[0]					= true;
								}
								DevicesRow["DriverClass"]	= 1;
								break;
							case "MicroLogix":
							case "PLC-5":
							case "SLC 500":
								if (DriverExist[1] == false)
								{
									DataRow DHXrow					= ModuleDataSet.Tables["DriverClasses"].NewRow();
									DHXrow["ID"]					= "2";
									DHXrow["ParentID"]				= "1";
									DHXrow["Name"]					= "DHX Driver Class";
									DHXrow["Sequence"]				= "0";
									DHXrow["ConfigDll"]				= "{138A2433-0D07-4FE1-9224-49B8941D7BC9}";
									DHXrow["ServerCLSID"]			= "{01F5ED72-0BCB-11D4-A02A-00E0290C8B76}";
									DHXrow["ConfigData"]			= "DisableWrites=0;SSBAliveData=\"1234\";EnableDirectAccess=1;DisableDirectAccessWrites=1;";
	
									ModuleDataSet.Tables["DriverClasses"].Rows.Add(DHXrow);
									DriverExist[1]					= true;
								}
								DevicesRow["DriverClass"]	= 2;
								// The DeviceType value written here is what FixDataItem later
								// extracts to choose address rules.
								DevicesRow["ConfigData"]			= DevicesRow["ConfigData"]+"AcceptAllUnsolicited=0;DeviceType=\""+Controller.type+" Family\";";
								break;
						}
					}
				}
			}
			MyControllers.Clear();
		}
		/// <summary>
		/// Appends DisableWrites=0; to every row of every Folders table, as devices and items also
		/// receive.
		/// </summary>
		private void FixFolders()
		{
			foreach (DataTable MyTable in ModuleDataSet.Tables)
			{
				if (MyTable.TableName.StartsWith("Folders"))
				{
					foreach(DataRow FolderRow in MyTable.Rows)
					{
						FolderRow["ConfigData"] = FolderRow["ConfigData"]+"DisableWrites=0;";
					}
				}
			}
		}
		/// <summary>
		/// Extract string between Beginning and End and return string extracted. Index points where InThisString was cut.
		/// </summary>
		private string ExtractString(ref string InThisString, string Beginning, string End, ref int Index)
		{
			string ReturnString;
			// Begin is just past the first Beginning, and End is searched from there. For
			// "StrLength=5;Size=1;" with "StrLength=" and ";", it returns "5", leaves
			// "StrLength=;Size=1;" and sets Index to 10.
			int Begin	= InThisString.IndexOf(Beginning) + Beginning.Length;
			int Stop	= InThisString.IndexOf(End, Begin);
			int Length	= Stop - Begin;
			ReturnString= InThisString.Substring(Begin, Length);
			InThisString= InThisString.Remove(Begin, Length);
			Index		= Begin;
			return ReturnString;
		}
		
		/// <summary>
		/// Extract string between Beginning and End and return string extracted.
		/// Index indicates where InThisString was cut.
		/// </summary>
		private string ExtractString(ref string InThisString, string Beginning, int End, ref int Index)
		{
			string ReturnString;
			int Begin	= InThisString.IndexOf(Beginning) + Beginning.Length;
			// Here End is an absolute position rather than a marker, so the cut runs from Begin up
			// to it.
			int Length	= End - Begin;
			ReturnString= InThisString.Substring(Begin, Length);
			InThisString= InThisString.Remove(Begin, Length);
			Index		= Begin;
			return ReturnString;
		}
		
		/// <summary>
		/// Extract string from the end of this beginning and return the string extracted.
		/// Index indicates where InThisString was cut.
		/// </summary>
		private string ExtractString(ref string inThisString, string beginning, ref int index)
		{
			// Takes everything after beginning to the end: "Type=abc" with "Type=" returns "abc"
			// and leaves "Type=".
			int end = inThisString.Length;
			return this.ExtractString(ref inThisString, beginning, end, ref index);
		}
		
		/// <summary>
		/// Extarct string from the end of this beginning and return the string extracted.
		/// </summary>
		private string ExtractString(ref string inthisString, string Thisbeginning)
		{
			int Index=0;
			return this.ExtractString(ref inthisString, Thisbeginning, ref Index);
		}

		/// <summary>
		/// Insert string InThatString at Index.
		/// </summary>
		private void InsertString(ref string InThatString, string InsertThisString, int Index)
		{
			// Used with the Index that ExtractString returned, so the new text lands where the old
			// text was removed.
			InThatString = InThatString.Insert(Index, InsertThisString);
		}

		/// <summary>
		/// Converts a InGear Str Address to a DHX Address and return true else retunr false and warning.
		/// </summary>
		private bool ConvertInGearAddress2DHX(ref string MyAddress, ref string configData, ref int DataType, string WarningDetails, string devicetype)
		{
			// Any exception here, such as an empty address indexing MyCharArray[0] or a StrLength
			// that does not parse, is caught below and turns into a removal.
			try
			{
				MyAddress		= MyAddress.Trim();
				// Spaces are removed everywhere, so "N7 : 0" becomes "N7:0".
				MyAddress		= MyAddress.Replace(" ", "");
				// For type 14 the string length is renamed to Size first, so the checks below
				// see it and add no second Size.
				if (DataType == 14)
				{
					configData	= configData.Replace("StrLength", "Size");
				}

				switch (devicetype)
				{
					// The first letter decides. Listed letters pass unchanged, ST and A addresses
					// gain Size=1; unless a Size exists, and C with .UA, P not followed by D and M
					// not followed by G are removed with event 20001. Any other letter is removed
					// with 20002.
					case "PLC-5 Family" :
					{
						char[] MyCharArray	= MyAddress.ToCharArray();
						switch (MyCharArray[0])
						{
							case 'B':
								break;
							case 'D':
								break;
							case 'F':
								break;
							case 'I':
								break;
							case 'N':
								break;
							case 'O':
								break;
							case 'R':
								break;
							case 'T':
								break;
							case 'S': //May need to insert size
								if ((MyCharArray[1] == 'T') && (configData.IndexOf("Size") == -1))
								{
									configData	= configData + "Size=1;";
								}
								break;
							case 'C':
								if (MyAddress.IndexOf(".UA") != -1)
								{
									this.CreateWarning(2, 20001, "Not supported.", "Item removed : " + WarningDetails.ToString());
									return false;
								}
								break;
							case 'A':
								if (configData.IndexOf("Size") == -1) //May need to insert size
								{
									configData	= configData + "Size=1;";
								}
								break;
							case 'P':
								if (MyCharArray[1] != 'D')
								{
									this.CreateWarning(2, 20001, "Not supported.", "Item removed : " + WarningDetails.ToString());
									return false;
								}
								break;
							case 'M':
								if (MyCharArray[1] != 'G')
								{
									this.CreateWarning(2, 20001, "Not supported.", "Item removed : " + WarningDetails.ToString());
									return false;
								}
								break;
							default:
								this.CreateWarning(2, 20002, "Unknown address format.", "Item removed : " + WarningDetails.ToString());
								return false;
						}
						break;
					}
					case "MicroLogix Family" :
					case "SLC 500 Family" :
					{
						char[] MyCharArray	= MyAddress.ToCharArray();
						switch (MyCharArray[0])	
						{
							case 'B':
								break;
							case 'C':
								break;
							case 'D':
								break;
							case 'N':
								break;
							case 'R':
								break;
							case 'T':
								break;
							case 'O':
								if ((devicetype == "SLC 500 Family") && ( (MyAddress.IndexOf('.') == -1) && (MyAddress.IndexOf('/') == -1)))
								{
									MyAddress = MyAddress + ".0";
								}
								break;
							case 'I':
								if ((devicetype == "SLC 500 Family") && ( (MyAddress.IndexOf('.') == -1) && (MyAddress.IndexOf('/') == -1)))
								{
									MyAddress = MyAddress + ".0";
								}
								break;
							case 'S': //May need to insert size
								if ((MyCharArray[1] == 'T') && (configData.IndexOf("Size") == -1))
								{
									configData	= configData + "Size=1;";
								}
								break;
							case 'F':
								if ((devicetype=="MicroLogix Family"))
								{
									this.CreateWarning(2, 20001, "Not supported.", "Item removed : " + WarningDetails.ToString());
									return false;
								}
								break;
							case 'A':
								if ((devicetype=="MicroLogix Family"))
								{
									this.CreateWarning(2, 20001, "Not supported.", "Item removed : " + WarningDetails.ToString());
									return false;
								}
								if (configData.IndexOf("Size") == -1) //May need to insert size
								{
									configData	= configData + "Size=1;";
								}
								break;
							case 'L':
								if ((devicetype=="SLC 500 Family"))
								{
									this.CreateWarning(2, 20001, "Not supported.", "Item removed : " + WarningDetails.ToString());
									return false;
								}
								break;
							case 'P':
								if ((devicetype=="SLC 500 Family"))
								{
									this.CreateWarning(2, 20001, "Not supported.", "Item removed : " + WarningDetails.ToString());
									return false;
								}
								if (MyCharArray[1] != 'D')
								{
									this.CreateWarning(2, 20001, "Not supported.", "Item removed : " + WarningDetails.ToString());
									return false;
								}
								break;
							case 'M':
								if ((devicetype=="SLC 500 Family"))
								{
									this.CreateWarning(2, 20001, "Not supported.", "Item removed : " + WarningDetails.ToString());
									return false;
								}
								if (MyCharArray[1] != 'G')
								{
									this.CreateWarning(2, 20001, "Not supported.", "Item removed : " + WarningDetails.ToString());
									return false;
								}
								break;
							default:
								this.CreateWarning(2, 20002, "Unknown address format.", "Item removed : " + WarningDetails.ToString());
								return false;
						}
						break;
					}
					case "ControlLogix":
					{
						// Turns bracketed subscripts into parentheses: "Tag[1,2]/3" becomes
						// "Tag(1)(2).3". Slashes change only when a bracket is present, and a
						// devicetype matching no case leaves the address as trimmed.
						if (MyAddress.IndexOf('[') != -1)
						{
							MyAddress = MyAddress.Replace("[","(");
							MyAddress = MyAddress.Replace("]",")");
							MyAddress = MyAddress.Replace(",",")(");
							if (MyAddress.IndexOf('/') != -1)
							{
								MyAddress = MyAddress.Replace("/",".");
							}
						}
						break;
					}
				}

				// For types other than 14, StrLength becomes an element count. StrLength=5; turns
				// "N7:0" into "N7:0[5]", a length of 1 adds nothing, and the emptied "StrLength=;"
				// is dropped. For type 14 the key was renamed to Size above, its value kept.
				if (DataType != 14)
				{
					int Index		= 0;
					string StrLength	= this.ExtractString(ref configData, "StrLength=", ";", ref Index);

					int Length	= int.Parse(StrLength.ToString());
					if (Length > 1)
					{
						MyAddress	= MyAddress+"["+Length.ToString()+"]";
					}
					configData	= configData.Replace("StrLength=;", "");
				}
				return true;
			}
			catch
			{//Remove with a warning
				// Returning false makes FixDataItem delete the row.
				this.CreateWarning(2, 20001, "Unknown address format.", "Item removed : " + WarningDetails.ToString());
			}
			return false;
		}
		
		/// <summary>
		/// Add all the new warnings in ListOfWarnings to the ModuleDataSet
		/// </summary>
		private void AddWarnings()
		{
			// The table is created once with seven untyped columns. Rows are filled by position,
			// so the column order must match the MyWarning field order.
			if (!ModuleDataSet.Tables.Contains("Renrarel_Warning"))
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
			
			foreach (MyWarning Warning in ListOfWarnings)
			{
				DataRow	AddRow		= ModuleDataSet.Tables["Renrarel_Warning"].NewRow();
				AddRow[0]			= Warning.Type;
				AddRow[1]			= Warning.TimeStamp;
				AddRow[2]			= Warning.Source;
				AddRow[3]			= Warning.Category;
				AddRow[4]			= Warning.Event;
				AddRow[5]			= Warning.Description;
				AddRow[6]			= Warning.Details;

				ModuleDataSet.Tables["Renrarel_Warning"].Rows.Add(AddRow);
			}
		}
		public struct MyWarning
		{
			public int		Type;
			/// <summary>
			/// A Windows file time, in 100-nanosecond ticks since 1601 UTC, from
			/// DateTime.Now.ToFileTime.
			/// </summary>
			public long		TimeStamp;
			public string	Source;
			public string	Category;
			public int		Event;
			public string	Description;
			public string	Details;
		}
		/// <summary>
		/// Type 2 marks removed items and type 4 the closing configuration notice. Source and
		/// Category are fixed for every warning.
		/// </summary>
		private void CreateWarning(int ThisType, int ThisEvent, string ThisDescription, string ThisDetails)
		{
			MyWarning Warning;
			Warning=new MyWarning();
			Warning.Type			= ThisType;
			Warning.TimeStamp		= System.DateTime.Now.ToFileTime();
			Warning.Source			= "InGear Import";
			Warning.Category		= "Import";
			Warning.Event			= ThisEvent;
			Warning.Description		= ThisDescription;
			Warning.Details			= ThisDetails;		
			ListOfWarnings.Add(Warning);
		}
		private void UpdateProgress()
		{
			this.progress.Begin();
			// ShowDialog blocks this thread until the form closes, giving the form its own message
			// loop.
			this.progress.ShowDialog();
		}
		private void progress_Activated(object sender, EventArgs e)
		{
			// Raised on the progress thread; it releases the spin waits that follow each form
			// start.
			ProgressFormIsActive = true;
		}

		#region IFixInGearDataSet Members
		/// <summary>
		/// Adopts the caller's DataSet object, so every edit is made on the caller's data. Setting
		/// progress to null after a normal close keeps the finally block from closing it again;
		/// after an exception, finally closes whichever form is current.
		/// </summary>
		protected void FixDS(ref DataSet InGearDataSet, object parentobj)
		{
			try
			{
				cancelLoadSaveEvent = new System.Threading.ManualResetEvent(false);

				progress				= new Progress(cancelLoadSaveEvent);
				ProgressFormIsActive	= false;
				progress.Activated		+= new EventHandler(progress_Activated);
				progress.SetStatusText("Importing DataSet to DHX conversion module. This may take a few minutes.", "");
				progressThread			= new Thread(new ThreadStart(UpdateProgress));
				progressThread.Start();
				while (ProgressFormIsActive == false)
				{
					System.Threading.Thread.Sleep(100);
				}

				ModuleDataSet = InGearDataSet;

				this.FixedDS();
				progress.Invoke(new MethodInvoker(progress.Close));
				progressThread.Join();
				progress				= null;
			}
			catch (Exception MyException)
			{
				// Cancellation is rethrown as a new exception with the same message, while other
				// exceptions are rethrown unchanged.
				if (MyException.Message.ToString() == "Load was canceled")
				{
					throw new Exception("Load was canceled");
				}
				else
				{
					throw;
				}
			}
			finally
			{	if (progress != null)
				{progress.Close();}
			}
		}
		#endregion
		/// <summary>
		/// Explicit interface implementation that forwards to the protected FixDS.
		/// </summary>
		void ImportInGear.IFixInGearDataSet.FixDS(ref DataSet ms, object parentobj)
		{
			this.FixDS(ref ms, parentobj);
		}
	}
}
