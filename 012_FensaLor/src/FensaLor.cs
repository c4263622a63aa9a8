/*
 * Builds a configuration DataSet from a line-based declaration file for the ICybOpcDSAccess
 * interface. Load creates fixed root, driver-class, device and device-type tables, then
 * ProcessFile turns each usable "N" line into a row of DataItems11. While loading, a Progress
 * dialog runs on its own thread. Load waits for that dialog to activate before filling tables, and
 * the dialog's cancel event is polled once per file line. Save has an empty body, so only the load
 * direction does any work.
 */
namespace FensaLor
{
	#region Using Directives
	using System;
	using System.IO;
	using System.Threading;
	using System.Text;
	using System.Data;
	using System.Collections;
	using System.Windows.Forms;
	using CybOpc;
	#endregion

	/// <summary>
	/// FensaLor is a Data Source Access object that
	/// reads variable declarations from an export file into a DataSet.
	/// Realize that this class is created inside the client thread, no user interface frames
	/// and pTimeoutKillerClient are passed through from the client.
	/// </summary>
	public class FensaLor : ICybOpcDSAccess
	{
		#region Private Constants
		/// <summary>
		/// Appended after the DataAddress and optional Description prefixes that ProcessFile builds
		/// for each data item, so those two keys always come first in the ConfigData string.
		/// </summary>
		private const string DefaultConfigData = "ManualValue=\"0\";StrLength=1;CanonicalDataType=0;FgColor=0;BkColor=0;Blink=0;UpdateFlags=1;UnsUpdateLateInterval=0;DisableWrites=0;SpanMessages=1;BitOrder=0;";
		#endregion

		#region Private Variables

		/// <summary>
		/// A new instance is made on each Load and handed to the Progress dialog; ProcessFile polls
		/// it without blocking, and Load reports cancellation once parsing ends.
		/// </summary>
		private System.Threading.ManualResetEvent cancelLoadSaveEvent = null;
		private Progress progress = null;
		/// <summary>
		/// Reset by Load before the dialog thread starts and set from the dialog's Activated event,
		/// so Load does not build tables until the dialog is on screen.
		/// </summary>
		private System.Threading.ManualResetEvent ProgressStartedEvent = new System.Threading.ManualResetEvent(false);
		/// <summary>
		/// Both connection strings are set by Load and stay null until the first Load call.
		/// </summary>
		private string friendlyConnectionString = null;
		private string connectionString = null;


		#endregion

		/// <summary>
		/// Creates a FensaLor.
		/// </summary>
		public FensaLor()
		{
		}

		/// <summary>
		/// Runs on the thread started by Load; ShowDialog blocks this thread until Load's finally
		/// block closes the dialog through Invoke.
		/// </summary>
		private void UpdateProgress()
		{
			progress.Begin();
			progress.Activated += new EventHandler(progress_Activated);
			progress.ShowDialog();
		}

		private void progress_Activated(object sender, EventArgs e)
		{
			ProgressStartedEvent.Set();
		}

		/// <summary>
		/// Adds one DataItems11 row per accepted declaration line, numbering IDs from 0 in the
		/// order accepted. Parsing stops at end of file or as soon as the cancel event is set.
		/// </summary>
		private void ProcessFile(StreamReader file, ref DataSet ds)
		{
			string ItemId = string.Empty, DataType = string.Empty, Address = string.Empty, Comment = string.Empty;
			string[] dataItemArray;
			
			//Read variable declarations into dataset
			string s = file.ReadLine(); 

			int NativeDataType=0, index=0;

			string DelimiterString = string.Empty, ConfigData = string.Empty;


			// The line read just above is never parsed, because each pass reads the next line
			// before handling it; that first read only has to be non-null for the loop to start.
			while(s!=null && !cancelLoadSaveEvent.WaitOne(0,false))
			{
				// Any exception while handling a line is swallowed, so that line is skipped and
				// parsing continues with the next one.
				try 
				{
					s = file.ReadLine(); 
					if(s==null) 
					{
						break;
					}

					// Leading whitespace is trimmed so that indented declarations still match the
					// "N" prefix test.
					s = s.TrimStart();

					if(s.StartsWith("N")) 
					{
						if(DelimiterString==string.Empty) 
						{
							// The character after "N" on the first matching line becomes the
							// delimiter for every later line; a line of just "N" throws here, and
							// the catch skips it without setting a delimiter.
							DelimiterString = s.Substring(1,1);
						}

						// The limit of 6 keeps any further delimiters inside the last field:
						// "N;M1;BOOL;%MX0.0;x;a;b" gives ItemId "M1", DataType "BOOL", Address
						// "%MX0.0" and Comment "a;b", while field 4 is not read.
						dataItemArray = s.Split(DelimiterString.ToCharArray(), 6);

						if(dataItemArray.Length ==6) 
						{
							ItemId = dataItemArray[1];
							DataType = dataItemArray[2];
							Address = dataItemArray[3];
							Comment = dataItemArray[5];

							// Lines with an empty name, type or address are dropped, but an empty
							// comment is allowed.
							if(ItemId.Length!= 0 && DataType.Length != 0 && Address.Length != 0) 
							{
								// Matching ignores case, and DINT and TIME map to the same code.
								// Unknown types give -1, so the line is skipped and index does not
								// advance, which keeps IDs consecutive.
								switch(DataType.ToUpper()) 
								{
									case "BOOL":
										NativeDataType = 1;
										break;
									case "BYTE":
										NativeDataType = 3;
										break;
									case "DINT":
										NativeDataType = 6;
										break;
									case "INT":
										NativeDataType = 4;
										break;
									case "REAL":
										NativeDataType = 10;
										break;
									case "TIME":
										NativeDataType = 6;
										break;
									case "UDINT":
										NativeDataType = 7;
										break;
									case "UINT":
										NativeDataType = 5;
										break;
									case "WORD":
										NativeDataType = 2;
										break;
									default:
										NativeDataType = -1;
										break;
								}
								if(NativeDataType!=-1) 
								{
									ConfigData = FensaLor.DefaultConfigData;

									// For address "%MX0.0" and comment "Start", the result is
									// Description="Start";DataAddress="%MX0.0"; followed by the
									// defaults.
									ConfigData = "DataAddress=\"" + dataItemArray[3] + "\";" + ConfigData;

									if(dataItemArray[5].Length != 0) 
									{
										ConfigData = "Description=\"" + dataItemArray[5] + "\";" + ConfigData;
									}

									// Values are positional and must stay in the same order as the
									// 16 DataItems11 columns defined in Load; ParentID "1" matches
									// the ID of the single Devices1 row.
									string[] items = {index.ToString(),
														 "1",//DataItemmParent Object ID
														 dataItemArray[1],
														 "0",//Sequence
														 NativeDataType.ToString(),//simple data type(native)
														 "",//Saved data type
														 "false",//monitor
														 "false",//simulate
														 "",//Simulation signal DataItem ID
														 "false",//manual
														 "",//conversion ID
														 "",//alarm definition
														 "false",//use DDB
														 "",//DigitalAlarmDefinition
														 "",//LimitAlarmDefinition
														 ConfigData//config data
													 };
							
									AddRow(ref ds, "DataItems11", items);
									index++;
								}
							}
						}
					}
				}
				catch 
				{
					
				}
			}
		}

		/// <summary>
		/// A string[] value yields a table with those columns and no rows. A string[,] value yields
		/// one column per first-dimension entry, named by element 0, plus a single row holding the
		/// element 1 values.
		/// </summary>
		private void AddTables( ref DataSet ds,SortedList Tables)
		{
			string[,] columnValues;
			string[] columnNames;
			foreach(string tableName in Tables.Keys)
			{
				ds.Tables.Add(tableName);
				// The test is true only when the stored value is exactly a string[]; any other
				// value is cast to string[,], and the cast throws for other types.
				if(Tables[tableName].GetType().IsAssignableFrom(typeof(String[])))
				{
					columnNames = (string[]) Tables[tableName];
					for(int i=0;i < columnNames.Length;i++)
					{
						ds.Tables[tableName].Columns.Add(columnNames[i]);
					}
				}
				else
				{
					columnValues = (string[,]) Tables[tableName];
					for(int i=0;i < columnValues.GetLength(0);i++)
					{	
						ds.Tables[tableName].Columns.Add(columnValues[i,0]);
					}
					DataRow dr = ds.Tables[tableName].NewRow();

					for(int i = 0; i< columnValues.GetLength(0); i++)
					{
						dr[i]=columnValues[i,1];
					}
					ds.Tables[tableName].Rows.Add(dr);
				}
			}
		}
		/// <summary>
		/// Defines typed columns for device types. Every integer column defaults to 0, and
		/// ConfigData defaults to DBNull, so AddNewMBXDeviceType can leave Sequence unset.
		/// </summary>
		private void CheckMBXDeviceTypesColumns(DataTable dt)
		{
			dt.Columns.Add("ID",Type.GetType("System.Int32"));
			dt.Columns["ID"].DefaultValue = 0;
			dt.Columns["ID"].AllowDBNull = false;
			dt.Columns.Add("ParentID", Type.GetType("System.Int32"));
			dt.Columns["ParentID"].DefaultValue = 0;
			dt.Columns["ParentID"].AllowDBNull= false;
			dt.Columns.Add("Name", Type.GetType("System.String"));
			dt.Columns["Name"].DefaultValue = "NewDeviceType";
			dt.Columns["Name"].AllowDBNull=false;
			dt.Columns["Name"].MaxLength = 50;
			dt.Columns.Add("Sequence", Type.GetType("System.Int32"));
			dt.Columns["Sequence"].DefaultValue = 0;
			dt.Columns["Sequence"].AllowDBNull = true;
			dt.Columns.Add("MaxRead0x",Type.GetType("System.Int32"));
			dt.Columns["MaxRead0x"].DefaultValue = 0;
			dt.Columns["MaxRead0x"].AllowDBNull=false;
			dt.Columns.Add("MaxRead1x",Type.GetType("System.Int32"));
			dt.Columns["MaxRead1x"].DefaultValue = 0;
			dt.Columns["MaxRead1x"].AllowDBNull=false;
			dt.Columns.Add("MaxRead4x",Type.GetType("System.Int32"));
			dt.Columns["MaxRead4x"].DefaultValue = 0;
			dt.Columns["MaxRead4x"].AllowDBNull=false;
			dt.Columns.Add("MaxRead3x",Type.GetType("System.Int32"));
			dt.Columns["MaxRead3x"].DefaultValue = 0;
			dt.Columns["MaxRead3x"].AllowDBNull=false;
			dt.Columns.Add("MaxWrite0x",Type.GetType("System.Int32"));
			dt.Columns["MaxWrite0x"].DefaultValue = 0;
			dt.Columns["MaxWrite0x"].AllowDBNull=false;
			dt.Columns.Add("MaxWrite4x",Type.GetType("System.Int32"));
			dt.Columns["MaxWrite4x"].DefaultValue = 0;
			dt.Columns["MaxWrite4x"].AllowDBNull=false;
			dt.Columns.Add("ConfigData",Type.GetType("System.String"));
			dt.Columns["ConfigData"].DefaultValue = System.DBNull.Value;
			dt.Columns["ConfigData"].AllowDBNull=true; 
		}
		/// <summary>
		/// The description is filled in before the row is added to the table, so it is part of the
		/// row from the start.
		/// </summary>
		private void AddNewMBXDeviceType(DataTable dt, int ParentID, string Name,
			int MaxRead0x, int MaxRead1x, int MaxRead4x, int MaxRead3x, 
			int MaxWrite0x, int MaxWrite4x, int ID)
		{
			DataRow dr = dt.NewRow();
			dr["ID"] = ID;
			dr["ParentID"] = ParentID;
			dr["Name"] = Name;
			dr["MaxRead0x"] = MaxRead0x;
			dr["MaxRead1x"] = MaxRead1x;
			dr["MaxRead4x"] = MaxRead4x;
			dr["MaxRead3x"] = MaxRead3x;
			dr["MaxWrite0x"] = MaxWrite0x;
			dr["MaxWrite4x"] = MaxWrite4x;
			CheckDeviceTypeDescription(dr);
			dt.Rows.Add(dr);
		}

		/// <summary>
		/// Writes a ConfigData value of the form Description="..."; chosen by the row's Name. It
		/// does nothing when the Name column is missing and ignores any exception.
		/// </summary>
		private void CheckDeviceTypeDescription(DataRow dr)
		{
			try
			{
				string desc=string.Empty;
				if(dr.Table.Columns.Contains("Name"))
				{
					string typeName = dr["Name"].ToString();
					switch (string.IsInterned(typeName))
					{
						case "Safe Settings":
							desc = "To optimize solicited communications, these values specify the maximum " +
								"message size for each register type. These conservative values will work for any device, " +
								"but not with particularly high performance.";
							break;
						case "ModCell":
							desc = "To optimize solicited communications, these values specify the maximum " +
								"message size for each register type. These values are recommended for ModCell controllers.";
							break;
						case "Micro84":
							desc = "To optimize solicited communications, these values specify the maximum " +
								"message size for each register type. These values are recommended for Micro84 controllers.";
							break;
						case "584/884/984":
							desc = "To optimize solicited communications, these values specify the maximum " +
								"message size for each register type. These values are recommended for 584/884/984 controllers.";
							break;
						case "484":
							desc = "To optimize solicited communications, these values specify the maximum " +
								"message size for each register type. These values are recommended for 484 controllers.";
							break;
						case "184/384":
							desc = "To optimize solicited communications, these values specify the maximum " +
								"message size for each register type. These values are recommended for 184/384 controllers.";
							break;
						case "Max Settings":
							desc = "To optimize solicited communications, these values specify the maximum " +
								"message size for each register type. These values are the maximum that can be specified.";
							break;
						case "Momentum":
							desc = "To optimize solicited communications, these values specify the maximum " +
								"message size for each register type. These values are recommended for Momentum controllers.";
							break;
						case "Quantum":
							desc = "To optimize solicited communications, these values specify the maximum " +
								"message size for each register type. These values are recommended for Quantum controllers.";
							break;
					}
					// When no case matches, desc stays empty and the stored value is
					// Description="";.
					if (dr.Table.Columns.Contains("ConfigData"))
					{
						dr["ConfigData"] = "Description=\"" + desc + "\";";
					}
				}
			}
			catch(Exception)
			{
				//this is so that we don't die if this column doesn't exist
			}
		}

		#region ICybOpcDSAccess Members
		/// <summary>
		/// Fills columns by position, so Items must not have more entries than the table has
		/// columns; extra entries throw.
		/// </summary>
		private void AddRow(ref DataSet ds,string NameOfTable, string[] Items)
		{
			DataRow dr = ds.Tables[NameOfTable].NewRow();
			for(int i=0; i< Items.Length; i++)
			{
				dr[i] = Items[i];
			}
			ds.Tables[NameOfTable].Rows.Add(dr);
		}
		/// <summary>
		/// Fills the fixed tables first, then the data items from the file. The dialog is closed
		/// and the file released on every exit path, including cancel and failure.
		/// </summary>
		protected DataSet Load(string connectionString, object parentObj)
		{
			DataSet ds = new DataSet();

			// The reader is opened before the try block, so if the file cannot be opened, no
			// dialog is created and there is nothing to clean up.
			StreamReader file = new StreamReader( connectionString, Encoding.UTF8);

			try
			{
				this.connectionString = connectionString;
				friendlyConnectionString = connectionString;
				cancelLoadSaveEvent = new ManualResetEvent(false);
				progress = new Progress(cancelLoadSaveEvent);
				progress.SetStatusText("Loading:", friendlyConnectionString);
				// Clears any signal left by an earlier Load, so the wait below blocks until this
				// call's dialog activates.
				ProgressStartedEvent.Reset();
				Thread t = new Thread(new ThreadStart(UpdateProgress));
				t.Start();

				string dataSourceName = Path.GetFileNameWithoutExtension(connectionString);

				//dataSourceName with a max of 50 characters
				if (dataSourceName.Length > 50)
				{
					// For example, a 60-character file name keeps only its first 50 characters as
					// the device name.
					dataSourceName = dataSourceName.Substring(0,50);
				}

				ProgressStartedEvent.WaitOne();

				string[,] tableRow;
				// A SortedList is used, so AddTables creates the tables in key order rather than
				// in the order they are added here.
				SortedList tables = new SortedList();
				tableRow = new string[4,2]
									{
										{"ID","1"},
										{"ParentID","0"},
										{"Name","%RESOURCE_ID%=40508"},
										{"Sequence","0"}
									};
				tables.Add("AddressSpaceRoot",tableRow);
				tableRow = new string[4,2]
									{
										{"ID","1"},
										{"ParentID","0"},
										{"Name","%RESOURCE_ID%=40505"},
										{"Sequence","0"}
									};
				tables.Add("ConversionsRoot",tableRow);
				tableRow = new string[4,2]
									{
										{"ID","1"},
										{"ParentID","0"},
										{"Name","%RESOURCE_ID%=40506"},
										{"Sequence","0"}
									};
				tables.Add("SimulationSignalsRoot",tableRow);
				tableRow = new string[4,2]
									{
										{"ID","1"},
										{"ParentID","0"},
										{"Name","%RESOURCE_ID%=40507"},
										{"Sequence","0"}
									};
				tables.Add("AlarmDefinitionsRoot",tableRow);
				tableRow = new string[4,2]
									{
										{"ID","1"},
										{"ParentID","0"},
										{"Name","%RESOURCE_ID%=40509"},
										{"Sequence","0"}
									};
				tables.Add("DriverClassesRoot",tableRow);
				tableRow = new string[6,2]
									{
										{"ID","1"},
										{"ParentID","1"},
										{"Sequence","0"},
										{"ConfigDll","{21373F9E-AA59-4033-8FBD-D81CBC0E6813}"},
										{"ServerCLSID","{01F5ED7C-0BCB-11D4-A02A-00E0290C8B76}"},
										{"ConfigData","DisableWrites=0;DisableDirectAccessWrites=0;EnableDirectAccess=0;SSBAliveData=\"1234\";"}
									};
				tables.Add("DriverClasses",tableRow);
				tableRow = new string[7,2]
									{
										{"ID","1"},
										{"ParentID","1"},
										{"Name",dataSourceName},
										{"Sequence","0"},
										{"Simulate","false"},
										{"DriverClass","1"},
										{"ConfigData","AcceptAllUnsolicited=0;DisableWrites=0;INT16BitOrder=0;INT32BitOrder=0;INT64BitOrder=0;FLOAT32BitOrder=0;FLOAT64BitOrder=0;BCD16BitOrder=0;BCD32BitOrder=-2147483640;STRINGBitOrder=-2147483644;WSTRINGBitOrder=0;"}
									};
				tables.Add("Devices1",tableRow);
				// The order of these 16 names fixes the positions that ProcessFile uses when it
				// builds each data item row.
				string [] dataItemsColumns = new string[16]
											 {"ID","ParentID","Name",
												 "Sequence","SimpleDataType",
												 "DataType","Monitor","Simulate",
												 "SimulationSignal","Manual",
												 "UseConversion","Conversion","GenerateAlarms",
												 "DigitalAlarmDefinition","LimitAlarmDefinition","ConfigData"}; 
				tables.Add("DataItems11",dataItemsColumns);
				


				AddTables(ref ds,tables);
				tables.Clear();

				DataTable dt;

				//read MBX device types

				
				ds.Tables.Add("MBXDeviceTypes");
				// The table has just been created and is empty, so these clears leave it unchanged
				// before its columns are defined.
				dt = ds.Tables["MBXDeviceTypes"];
				dt.Rows.Clear();
				dt.Columns.Clear();
				dt.Clear();
				CheckMBXDeviceTypesColumns(dt);

				// Argument order is parent, name, the four MaxRead limits (0x, 1x, 4x, 3x), the
				// two MaxWrite limits (0x, 4x), then ID; IDs run from 1 to 9.
				AddNewMBXDeviceType(dt, 1, "Quantum", 2000, 2000, 125, 125, 800, 100, 1);
				AddNewMBXDeviceType(dt, 1, "Momentum", 2000 , 2000, 125, 125, 800, 100, 2);
				AddNewMBXDeviceType(dt, 1, "Max Settings", 2008, 2008, 125, 125, 1976, 123, 3);
				AddNewMBXDeviceType(dt, 1, "184/384", 800, 800, 100, 100, 800, 100, 4);
				AddNewMBXDeviceType(dt, 1, "484", 512, 512, 125, 125, 800, 60, 5);
				AddNewMBXDeviceType(dt, 1, "584/884/984", 2000, 2000, 125, 125, 800, 100, 6);
				AddNewMBXDeviceType(dt, 1, "Micro84", 64, 64, 32, 4, 64, 32, 7);
				AddNewMBXDeviceType(dt, 1, "ModCell", 99,99, 32, 32, 99, 32, 8);
				AddNewMBXDeviceType(dt, 1, "Safe Settings", 64, 64, 4, 32, 64, 32, 9);
				ProcessFile(file, ref ds);
				// A cancel that arrives while parsing stops the loop early; it surfaces here as an
				// exception, so no partial DataSet is returned.
				if(cancelLoadSaveEvent.WaitOne(0,false))
					throw new Exception("Load was canceled");

				return ds;
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				if(progress != null)
					progress.Invoke(new System.Windows.Forms.MethodInvoker(progress.Close));
				if(file != null)
					file.Close();
			}
		}
		protected string FriendlyConnectionString
		{
			get {return friendlyConnectionString; }
		}
		protected string ConnectionString
		{
			get {return connectionString; }
		}


		/// <summary>
		/// The explicit interface members forward to the protected members, so the values seen
		/// through the interface are the ones Load last stored.
		/// </summary>
		string ICybOpcDSAccess.ConnectionString
		{
			get
			{
				return ConnectionString;
			}
		}

		string ICybOpcDSAccess.FriendlyConnectionString
		{
			get
			{
				return FriendlyConnectionString;
			}
		}

		DataSet ICybOpcDSAccess.Load(string connectionString, object parentObj)
		{
			return Load(connectionString, parentObj);
		}

		public void Save(string connectionString, DataSet ds, object parentObj, int MaxConfigDataColumns)
		{
		}
		#endregion
	}
}
