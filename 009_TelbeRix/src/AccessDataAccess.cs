/*
 * Reads and writes a configuration DataSet to an .mdb database through OLE DB, and converts older
 * databases into the current layout when loading them. Save copies an embedded template file to
 * the path taken from the connection string, issues CREATE TABLE for every source table, inserts
 * the rows through per-table adapters and adds unique and foreign-key constraints last. Load fills
 * a DataSet from every table except IDSequences. When reading DataSetVersion fails, it turns each
 * table into a DataSection, rewrites the rows with the Process* methods, nests them into an XML
 * document with ProcessSection, and returns the DataSet read back from that XML. Load and Save
 * both show a Progress dialog on a separate thread and poll a shared cancel event between steps.
 * The upgrade keeps state in instance lists (NodeLocationList, DeviceLocationToUnsPriority), so
 * the order of its calls matters.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Xml;
using System.Text;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;
using System.Collections;


using CybOpc;

namespace TelbeRix
{
	/// <summary>
	/// Implements ICybOpcDSAccess by forwarding the explicit interface members to the protected
	/// Load, Save and property members below. An instance remembers the connection strings of its
	/// last Load or Save.
	/// </summary>
	public class AccessDataAccess : ICybOpcDSAccess
	{
		/// <summary>
		/// Cancels the load or save operation
		/// </summary>
		private System.Threading.ManualResetEvent cancelLoadSaveEvent;

		/// <summary>
		/// Set by the dialog's Activated handler in UpdateProgress. Load and Save reset it and then
		/// block on it, so they only continue once the Progress form is showing on its own thread
		/// and its window exists for the later Invoke.
		/// </summary>
		private System.Threading.ManualResetEvent ProgressStartedEvent = new System.Threading.ManualResetEvent(false);

		/// <summary>
		/// The dialog of the current Load or Save. It is shown on the worker thread that call
		/// starts, so the finally blocks close it through Invoke rather than directly.
		/// </summary>
		private Progress progress;

		/// <summary>
		/// Maps a device ID to its PriorityUnsolicited value. ProcessDevice fills it and
		/// GetTheGroupName reads it when it creates a group row for that device. Devices are
		/// converted first because UpgradeMBX walks sections in sorted key order, and "Devices…"
		/// sorts before "UnsolicitedMessageFilter…".
		/// </summary>
		private SortedList DeviceLocationToUnsPriority = new SortedList();
		private SortedList TypeLocationList = new SortedList();
		/// <summary>
		/// Maps "&lt;ID&gt;_&lt;element name&gt;" (for example "12_Devices1") to the XML element
		/// already created for that row. ProcessSection looks parents up here and registers every
		/// node it makes, so a section can only attach to sections processed before it.
		/// </summary>
		private SortedList NodeLocationList = new SortedList();
		/// <summary>
		/// Maps a table name to the OleDbDataAdapter created for it during Save. The create loop
		/// fills it, the insert loop reads it back, and the finally block clears it.
		/// </summary>
		private SortedList dataAdapters = new SortedList();


		/// <summary>
		/// Trailing characters stripped to reduce a numbered section name to its base name. For
		/// example, "DataItems23" becomes "DataItems" and "Folders11" becomes "Folders". A trailing
		/// 0 or 6–9 is kept.
		/// </summary>
		private static char[] trimChars = new char[]{'1', '2', '3', '4', '5'};
		/// <summary>
		/// Separator between key=value pairs in ConfigData strings. ParseV5ConfigData splits on it,
		/// except where it falls between the first two double quotes of the remaining text.
		/// </summary>
		private static string ConfigDataSep = ";";
		/// <summary>
		/// The file path part of the connection string (the text after its last '='), set by Load
		/// and Save and returned through FriendlyConnectionString.
		/// </summary>
		private string friendlyConnectionString;
		/// <summary>
		/// The full connection string of the last Load or Save. It is null until one of them has
		/// run.
		/// </summary>
		private string connectionString;

		/// <summary>
		/// Writes the template database embedded as a manifest resource to fileName. File.Create
		/// replaces any existing file, so a save never updates an old database in place. It starts
		/// again from the template, and the CREATE TABLE statements that follow need the template
		/// not to hold tables of the same names.
		/// </summary>
		private void CreateTheDatabase(string fileName)
		{
			Assembly myAssembly = Assembly.GetExecutingAssembly();
			Stream myStream = myAssembly.GetManifestResourceStream("TelbeRix.ZentalixOpcConfigurator.mdb");
			FileStream fs = File.Create(fileName);
			BinaryWriter fsw = new BinaryWriter(fs);
			// The buffer is sized to the whole resource, so the file is produced by a single
			// write.
			byte[] bytes = new byte[myStream.Length];
			myStream.Read(bytes, 0, (int)myStream.Length);
			fsw.Write(bytes);
			fsw.Close();
			fs.Close();
			myStream.Close();
		}

		/// <summary>
		/// Writes dsSource into a newly created database. The file at the path after the last '='
		/// of connectionString is replaced by the template, and each source table is created with
		/// CreateTable and given an adapter over "SELECT * FROM name". Source rows are copied as
		/// added rows into a DataSet shaped by those adapters and then inserted. Constraints are
		/// added only after all inserts, so the table order does not matter. Side effect: every
		/// table of dsSource ends up with no rows and EnforceConstraints false. Failures and
		/// cancels are rethrown after the dialog and connection are closed.
		/// </summary>
		protected void Save(string connectionString, DataSet dsSource, object parentObj)
		{
			DataSet ds = null;
			OleDbConnection myConnection = null;

			try
			{
				// friendlyPath starts as the whole connection string, so the first status line
				// shows it in full. It is cut down to the file path below.
				string friendlyPath = connectionString;

				// A fresh event per call, handed to the Progress form. The loops below poll it
				// with WaitOne(0,false), which returns at once. Once it is signalled, the next
				// poll throws and the finally block cleans up.
				cancelLoadSaveEvent = new ManualResetEvent(false);
				progress = new Progress(cancelLoadSaveEvent);
				progress.SetStatusText("Saving:",friendlyPath);

				// Reset before the dialog thread starts, so a Set left over from an earlier call
				// cannot let the WaitOne below return before this dialog is shown.
				ProgressStartedEvent.Reset();
				// UpdateProgress runs ShowDialog on this worker thread, so the dialog's message
				// loop keeps running while the save occupies the calling thread.
				Thread workerThread = new Thread(new ThreadStart(UpdateProgress));
				workerThread.Start();            
				// Blocks until the dialog has been activated. From then on the form's window
				// exists, which progress.Invoke in the finally block requires.
				ProgressStartedEvent.WaitOne();

				// Keeps the text after the last '='. For example, "Provider=…;Data
				// Source=C:\cfg\a.mdb" gives "C:\cfg\a.mdb". If there is no '=', LastIndexOf
				// returns -1 and Substring(0) keeps the whole string.
				friendlyPath = friendlyPath.Substring(friendlyPath.LastIndexOf("=")+1);

				//create the database
				progress.SetStatusText("Creating new database","");
				// Any file already at friendlyPath is replaced by the template before the
				// connection is opened.
				CreateTheDatabase(friendlyPath);

				//check for cancel
				if(cancelLoadSaveEvent.WaitOne(0,false) == true) throw new Exception("Save was canceled");

				// Emptied before use because Add throws on a table name already present as a key.
				dataAdapters.Clear();

				friendlyConnectionString = friendlyPath;
				this.connectionString = connectionString;

				//make a DataAdapter to save the datasets and create the tables
				myConnection = new OleDbConnection(connectionString);
				// The connection is opened on the file just written, so connectionString must name
				// the same file that friendlyPath was cut from.
				myConnection.Open();

				//check for cancel
				if(cancelLoadSaveEvent.WaitOne(0,false) == true) throw new Exception("Save was canceled");

				// Target DataSet. Its tables get their schema from the new database through each
				// adapter's Fill, not from dsSource.
				ds = new DataSet();

				//check for cancel
				if(cancelLoadSaveEvent.WaitOne(0,false) == true) throw new Exception("Save was canceled");

				// Tables are created in dsSource order without foreign keys, so parents need not
				// be created before children.
				foreach(DataTable dt in dsSource.Tables)
				{
					//create the table
					CreateTable(dt,dsSource,myConnection);

					// The adapter's SELECT * is what OleDbCommandBuilder later derives the INSERT
					// from, so the insert column list follows the table just created.
					OleDbDataAdapter myAdapter = new OleDbDataAdapter("SELECT * FROM "+ dt.TableName.ToString(), myConnection);
					// Stored under the table name so the insert loop further down can reuse the
					// same adapter and command text.
					dataAdapters.Add(dt.TableName.ToString(), myAdapter);

					// Fill on the empty new table reads no rows. It only creates the matching
					// DataTable in ds, ready to receive copied rows.
					myAdapter.Fill(ds,dt.TableName.ToString());

					//check for cancel
					if(cancelLoadSaveEvent.WaitOne(0,false) == true) throw new Exception("Save was canceled");

					// Thread.Sleep(0) gives up the rest of the time slice, letting the dialog
					// thread run between tables.
					Thread.Sleep(0);

					progress.SetStatusText("Creating Table '" + dt.TableName + "'","");
				}

				progress.SetStatusText("Merging datasets...","");
				// Turned off on the source because its tables are emptied one at a time below.
				// With constraints enforced, clearing a parent table while a related child table
				// still holds rows can throw an InvalidConstraintException.
				dsSource.EnforceConstraints = false;

				// j is the row counter shown in the status text, and y is the row total of the
				// current table.
				int j = 0;
				int y = 0;
				foreach(DataTable dt in dsSource.Tables)
				{
					progress.SetStatusText("Merging table '" + dt.TableName + "'","");

					y = dt.Rows.Count;
					j = 0;
					foreach(DataRow dtRow in dt.Rows)
					{
						// LoadDataRow with fAcceptChanges false leaves each copied row in the
						// Added state, which is what makes the later Update issue an INSERT for
						// it. With true the rows would be Unchanged and Update would write
						// nothing.
						ds.Tables[dt.TableName].LoadDataRow(dtRow.ItemArray,false);

						//check for cancel
						if(cancelLoadSaveEvent.WaitOne(0,false) == true) throw new Exception("Save was canceled");

						Thread.Sleep(0);

						// j counts from 0, so a table of 3 rows shows "Record 0 of 3", "Record 1
						// of 3" and then "Record 2 of 3".
						progress.SetStatusText("Merging table '" + dt.TableName + "'","Record " + j.ToString() + " of " + y);
						j++;
					}

					//remove the rows from the datatable to free memory
					dt.Rows.Clear();
				}

				//check for cancel
				if(cancelLoadSaveEvent.WaitOne(0,false) == true) throw new Exception("Save was canceled");

				// Third pass: one Update per table sends the added rows of ds to the database.
				progress.SetStatusText("Updating database...","");
				foreach(DataTable dt in dsSource.Tables)
				{
					string strName = dt.TableName.ToString();
					
					// IndexOfKey and GetByIndex together look up the adapter that the create loop
					// stored under this table name.
					OleDbDataAdapter myAdapter = (OleDbDataAdapter)dataAdapters.GetByIndex(dataAdapters.IndexOfKey(strName));

					// The builder derives an INSERT from the adapter's SELECT * schema. The
					// bracket quote characters wrap column names that are reserved words or
					// contain spaces, matching the [column] form CreateTable used.
					OleDbCommandBuilder cb = new OleDbCommandBuilder(myAdapter);
					cb.QuotePrefix = "[";
					cb.QuoteSuffix = "]";
					// Only an insert command is set, since every row of ds is in the Added state.
					OleDbCommand c = cb.GetInsertCommand();

					myAdapter.InsertCommand = c;

					// Sends one INSERT per added row of this table. Tables go in dsSource order;
					// no foreign key exists yet to reject a child row whose parent arrives later.
					myAdapter.Update(ds,strName);

					//check for cancel
					if(cancelLoadSaveEvent.WaitOne(0,false) == true) throw new Exception("Save was canceled");

					// Yields to the dialog thread between tables, as in the other loops.
					Thread.Sleep(0);
				}

				//create constraints
				foreach(DataTable dt in dsSource.Tables)
				{
					//create the constraints of the table
					CreateConstraints(dt,myConnection);

					//check for cancel
					if(cancelLoadSaveEvent.WaitOne(0,false) == true) throw new Exception("Save was canceled");

					Thread.Sleep(0);

					progress.SetStatusText("Adding constraints to '"+dt.TableName+"'","");
				}

			}
			catch(Exception e)
			{
				throw e;	
			}
            finally
			{
				// Invoke runs Close on the dialog's own thread, which ends ShowDialog there and
				// lets the worker thread finish. This happens on success, failure and cancel
				// alike.
				if(progress != null) progress.Invoke(new System.Windows.Forms.MethodInvoker(progress.Close));

				// Closing the connection releases the .mdb file.
				if(myConnection != null) myConnection.Close();

				// Clears the adapters, which still reference the closed connection, so the next
				// Save starts with an empty list.
				dataAdapters.Clear();
			}
		}

		/// <summary>
		/// Issues one ALTER TABLE per unique or foreign-key constraint of dt, against the database
		/// table of the same name. Primary keys produce nothing here because CreateTable declares
		/// them inline. Foreign keys get ON DELETE CASCADE, except for the listed child/parent
		/// base-name pairs, which are added with no delete rule, so in the database those parents
		/// cannot be deleted while children remain.
		/// </summary>
		protected void CreateConstraints(DataTable dt, OleDbConnection db)
		{
			try
			{
				foreach(System.Data.Constraint c in dt.Constraints)
				{
					// Both strings are rebuilt for each constraint, so nothing carries over
					// between statements.
					string colNames = "";
					string strSQL = "ALTER TABLE " + dt.TableName.ToString() + " ADD";

					// Unique constraints and foreign keys are the only kinds handled; any other
					// Constraint type adds no statement.
					if(c is UniqueConstraint)
					{
						//get a list of columns that make up the key
						foreach(DataColumn dc in ((UniqueConstraint)c).Columns)
						{
							// A primary-key UniqueConstraint adds nothing to colNames, so the
							// length test below skips it.
							if(((UniqueConstraint)c).IsPrimaryKey == false)
							{
								if(colNames.Length == 0) 
								{
									// The constraint takes the name of its first column. For
									// example, a unique key over Name and ParentID builds "
									// CONSTRAINT Name UNIQUE(Name,ParentID, " before trimming.
									colNames = " CONSTRAINT ";
									colNames += dc.ColumnName;
									colNames += " UNIQUE(";
                                	colNames += dc.ColumnName;
									colNames += ",";
								}
								else 
								{
									colNames += dc.ColumnName;
									colNames += ", ";
								}
							}
						}

						if(colNames.Length != 0)
						{
							// Trailing whitespace goes first so the comma becomes the last
							// character. The comma is then trimmed and the list closed, turning
							// "UNIQUE(Name,ParentID, " into "UNIQUE(Name,ParentID)".
							colNames = colNames.TrimEnd(null);

							colNames = colNames.TrimEnd(",".ToCharArray());
							colNames += ")";

							// Gives, for example, "ALTER TABLE Devices1 ADD CONSTRAINT Name
							// UNIQUE(Name,ParentID)".
							strSQL += colNames;
							
							OleDbCommand command = new OleDbCommand(strSQL,db);
							command.CommandText = strSQL;
							command.ExecuteNonQuery();
						}
					}
					else if(c is ForeignKeyConstraint)
					{
						// Only the first column on each side is written, so a multi-column
						// relation becomes a single-column foreign key. Example: "ALTER TABLE
						// Child ADD FOREIGN KEY (ParentID) REFERENCES Parent (ID) ON DELETE
						// CASCADE".
						colNames = " FOREIGN KEY (" + ((ForeignKeyConstraint)c).Columns[0].ColumnName.ToString() + ") REFERENCES ";
						colNames += ((ForeignKeyConstraint)c).RelatedTable.TableName;
						colNames += " (" + ((ForeignKeyConstraint)c).RelatedColumns[0].ColumnName.ToString() + ")";
						colNames += " ON DELETE CASCADE";

						//check for a few extra problematic constraints that we have
						//devices -- drivers

						if(dt.TableName.TrimEnd(trimChars).Equals("Devices") && 
						   (((ForeignKeyConstraint)c).RelatedTable.TableName.TrimEnd(trimChars).Equals("DriverClasses")))
						{
							// Both table names are compared after trimChars, so "Devices3"
							// referencing "DriverClasses" matches this first pair. Every listed
							// pair gets its foreign key without ON DELETE CASCADE.
							colNames = colNames.Replace(" ON DELETE CASCADE","");	
						}
						else if(dt.TableName.TrimEnd(trimChars).Equals("AccessPath") && 
							(((ForeignKeyConstraint)c).RelatedTable.TableName.TrimEnd(trimChars).Equals("NetworkNodes")))
						{
							colNames = colNames.Replace(" ON DELETE CASCADE","");	
						}
						else if(dt.TableName.TrimEnd(trimChars).Equals("DataItems") && 
							(((ForeignKeyConstraint)c).RelatedTable.TableName.TrimEnd(trimChars).Equals("LimitAlarmDefinitions")))
						{
							colNames = colNames.Replace(" ON DELETE CASCADE","");	
						}
						else if(dt.TableName.TrimEnd(trimChars).Equals("DataItems") && 
							(((ForeignKeyConstraint)c).RelatedTable.TableName.TrimEnd(trimChars).Equals("DigitalAlarmDefinitions")))
						{
							colNames = colNames.Replace(" ON DELETE CASCADE","");	
						}
						else if(dt.TableName.TrimEnd(trimChars).Equals("DataItems") && 
							(((ForeignKeyConstraint)c).RelatedTable.TableName.TrimEnd(trimChars).Equals("SimulationSignals")))
						{
							colNames = colNames.Replace(" ON DELETE CASCADE","");	
						}
						else if(dt.TableName.TrimEnd(trimChars).Equals("DataItems") && 
							(((ForeignKeyConstraint)c).RelatedTable.TableName.TrimEnd(trimChars).Equals("Conversions")))
						{
							colNames = colNames.Replace(" ON DELETE CASCADE","");	
						}
						else if(dt.TableName.TrimEnd(trimChars).Equals("DataItems") && 
							(((ForeignKeyConstraint)c).RelatedTable.TableName.TrimEnd(trimChars).Equals("DataTypes")))
						{
							colNames = colNames.Replace(" ON DELETE CASCADE","");	
						}
						else if(dt.TableName.TrimEnd(trimChars).Equals("UnsMsgFilter") && 
							(((ForeignKeyConstraint)c).RelatedTable.TableName.TrimEnd(trimChars).Equals("NetworkNodes")))
						{
							colNames = colNames.Replace(" ON DELETE CASCADE","");	
						}
						else if(dt.TableName.TrimEnd(trimChars).Equals("UnsMsgFilter") && 
							(((ForeignKeyConstraint)c).RelatedTable.TableName.TrimEnd(trimChars).Equals("NetworkConnections")))
						{
							colNames = colNames.Replace(" ON DELETE CASCADE","");	
						}

						// Removes trailing whitespace before the clause is appended to "ALTER
						// TABLE name ADD" and executed.
						colNames = colNames.TrimEnd(null);
						strSQL += colNames;
						
						OleDbCommand command = new OleDbCommand(strSQL,db);
						command.CommandText = strSQL;
						command.ExecuteNonQuery();
					}
				}
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Builds and runs one CREATE TABLE for Table. Each column name is bracketed and typed from
		/// its .NET type: the ConfigData column is memo, Int32 is long, Double is Double, String is
		/// text(MaxLength) and Boolean is YESNO; other types get no type word. NOT NULL, DEFAULT
		/// and an inline primary key on the first key column follow.
		/// </summary>
		protected void CreateTable(DataTable Table, DataSet ds, OleDbConnection db)
		{
			try
			{
				string colName;
				string strSQL;
				string keyName = "";

				//get the name of the primary key for the table
				if(Table.PrimaryKey.Length > 0 && Table.PrimaryKey[0] != null)
				{
					// Only the first primary-key column is kept. A composite key is therefore
					// declared on its first column alone.
					keyName = Table.PrimaryKey[0].ColumnName.ToString();
				}

				//create the SQL statement for the table
				strSQL = "CREATE TABLE "+Table.TableName.ToString()+" (";

				// Each column adds "[name] type [NOT NULL] [DEFAULT v] [PRIMARY KEY], " and the
				// last separator is trimmed after the loop.
				foreach(DataColumn dc in Table.Columns) 
				{
					//get the column's name
					colName = dc.ColumnName.ToString();

					//start the SQL statement for adding the column
					strSQL += "[" + colName + "]";

					// Matched by column name before any type test, so a column named ConfigData
					// becomes memo whatever its DataType.
					if(dc.ColumnName.Equals("ConfigData"))
					{
						//check for memo fields and set the length
						strSQL += " memo WITH COMPRESSION ";
					}
					else if(dc.DataType.ToString() == "System.Int32")
					{
						//integer
						strSQL += " long ";
					}
					else if(dc.DataType.ToString() == "System.Double")
					{
						//double
						strSQL += " Double ";
					}
					else if(dc.DataType.ToString() == "System.String")
					{
						//string
						strSQL += " text(" ;
						// The DataColumn's MaxLength becomes the text size. For example, 50 gives
						// " text(50) WITH COMPRESSION ".
						strSQL += dc.MaxLength.ToString();
						strSQL += ") WITH COMPRESSION ";
					}
					else if(dc.DataType.ToString() == "System.Boolean")
					{
						//boolean
						strSQL += " YESNO ";
					}

					// Follows the DataColumn's AllowDBNull. A column in a DataTable primary key
					// has AllowDBNull false, so the key column always gets NOT NULL.
					if(dc.AllowDBNull == false) strSQL += "NOT NULL ";

					// DefaultValue is DBNull.Value unless one was set, so only explicit defaults
					// are written. The value is appended through ToString without quotes; for
					// example, a default of 0 gives "DEFAULT 0".
					if(dc.DefaultValue.GetType().ToString() != "System.DBNull")
					{
						strSQL += "DEFAULT ";
						strSQL += dc.DefaultValue.ToString();
					}

					//add the PK constraint if it is the PK
					if(colName.Equals(keyName))
					{
						// Every table's inline key constraint is named PrimaryKey.
						strSQL += " CONSTRAINT PrimaryKey PRIMARY KEY";
					}

					strSQL += ", ";
				}

				//erase the last ", "
				strSQL = strSQL.TrimEnd(null);
				// Example result for ID Int32 as key and Name String(50): "CREATE TABLE T ([ID]
				// long NOT NULL  CONSTRAINT PrimaryKey PRIMARY KEY, [Name] text(50) WITH
				// COMPRESSION )". The final ", " loses its space to the first trim and its comma
				// to this one.
				strSQL = strSQL.TrimEnd(",".ToCharArray());
				strSQL += ")";

				OleDbCommand command = new OleDbCommand(strSQL,db);
				command.CommandText = strSQL;
				command.ExecuteNonQuery();
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Opens the database at connectionString, lists its user tables, and fills a DataSet with
		/// every table except IDSequences. If reading DataSetVersion throws an OleDbException, the
		/// file is treated as an older layout: its tables go through UpgradeDataSet into XML, and
		/// the DataSet read from that XML is returned instead. The progress dialog, cancel polling
		/// and cleanup work as in Save.
		/// </summary>
		protected DataSet Load(string connectionString, object parentObj)
		{
			DataSet ds = null;
			OleDbConnection myConnection = null;
			string friendlyPath;
			try
			{
				// The connection string is kept whole in this.connectionString, while the cut-down
				// path below is what the dialog shows.
				friendlyPath = connectionString;

				//get the path to the MBDB
				friendlyPath = friendlyPath.Substring(friendlyPath.LastIndexOf("=")+1);

				// As in Save, the path is the text after the last '=' of the connection string.
				friendlyConnectionString = friendlyPath;
				this.connectionString = connectionString;

				// A new cancel event and dialog per call; the dialog is shown on its own thread as
				// in Save.
				cancelLoadSaveEvent = new ManualResetEvent(false);
				progress = new Progress(cancelLoadSaveEvent);
				progress.SetStatusText("Loading:",friendlyConnectionString);

				ProgressStartedEvent.Reset();
				Thread workerThread = new Thread(new ThreadStart(UpdateProgress));
				workerThread.Start();            
    
				// Waits until the dialog has been activated, so progress.Invoke in the finally
				// block has a window to post to.
				ProgressStartedEvent.WaitOne();

				//make a DataAdapter to get the schema
				myConnection = new OleDbConnection(connectionString);
				// The connection stays open until the finally block, and the adapters below share
				// it.
				myConnection.Open();
		
			
				//check for cancel
				if(cancelLoadSaveEvent.WaitOne(0,false) == true) throw new Exception("Load was canceled");


				// The restriction array is catalog, schema, table name and table type. "TABLE"
				// limits the result to user tables, leaving out system tables and views. Each
				// result row carries the name in its TABLE_NAME column.
				DataTable dt = myConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] {null, null, null, "TABLE" });
				ds = new DataSet();

		
				//check for cancel
				if(cancelLoadSaveEvent.WaitOne(0,false) == true) throw new Exception("Load was canceled");

				// Selects between returning the tables as read and running the upgrade.
				bool oldVersion = false;
				try
				{
					//check the dataset version to see if it is old and if it needs upgrading
					OleDbDataAdapter test = new OleDbDataAdapter("SELECT * FROM DataSetVersion",myConnection);
					DataSet ds1 = new DataSet();
					// Only whether this read succeeds matters; ds1 is discarded. Any
					// OleDbException marks the file as old, not only a missing table.
					test.Fill(ds1,"DataSetVersion");
				}
				catch(OleDbException)
				{
					oldVersion = true;
				}

				//check for cancel
				if(cancelLoadSaveEvent.WaitOne(0,false) == true) throw new Exception("Load was canceled");

				// Current-layout files are returned as read: one DataTable per database table,
				// with the schema the adapters infer.
				if(oldVersion == false)
				{
					//get each table using a data reader
					foreach(DataRow dr in dt.Rows)
					{
						// TABLE_NAME comes from the schema rows, so the names match the database.
						string tableName = dr["TABLE_NAME"].ToString();

						//we will not be able to read binary data... so will not read this junk
						if(!tableName.Equals("IDSequences"))
						{
							//build a sql statement to get the data from the table
							OleDbDataAdapter myAdapter = new OleDbDataAdapter("SELECT * FROM [" + tableName.Replace("]","]]") + "]",myConnection);
							// Fill creates one DataTable per database table, named after it.
							// Brackets with any "]" doubled let unusual names through; for
							// example, "My]Table" is queried as "[My]]Table]".
							myAdapter.Fill(ds,tableName);
						}

						//check for cancel
						if(cancelLoadSaveEvent.WaitOne(0,false) == true) throw new Exception("Load was canceled");
					}
				}
					//the the dataset is old -- upgrade to the latest
				else
				{
					//check for the marker that would indicate to us the the DS is from DX
					bool DXDS = false;

					//get each table using a data reader
					foreach(DataRow dr in dt.Rows)
					{
						// Old files are read the same way as current ones; only the marker check
						// below differs.
						string tableName = dr["TABLE_NAME"].ToString();

						// Whether a DriverClassesRoot table is present decides the upgrade below.
						// Without it, UpgradeDataSet runs the full UpgradeMBX conversion; with it,
						// only CheckDHXConfigDataForQuotes runs.
						if(tableName.Equals("DriverClassesRoot")) DXDS = true;

						//we will not be able to read binary data... so will not read this junk
						if(!tableName.Equals("IDSequences"))
						{
							//build a sql statement to get the data from the table
							OleDbDataAdapter myAdapter = new OleDbDataAdapter("SELECT * FROM [" + tableName.Replace("]","]]") + "]",myConnection);
							myAdapter.Fill(ds,tableName);
						}

						//check for cancel
						if(cancelLoadSaveEvent.WaitOne(0,false) == true) throw new Exception("Load was canceled");
					}

					//upgrade...
					MemoryStream ms = new MemoryStream();
					if(DXDS == false)
					{
						// No DriverClassesRoot table: converts the MBX columns and builds the
						// driver class row.
						UpgradeDataSet(ds,ref ms,true,progress);
					}
					else
					{
						// DriverClassesRoot present: only repairs quotes inside ConfigData values.
						UpgradeDataSet(ds,ref ms,false,progress);
					}

					// Rewound because writing left the position at the end of the XML; ReadXml
					// would otherwise find nothing to read.
					ms.Position = 0;

					//create a new DS in memory and read the upgraded schema and data into it
					ds = new DataSet();
					// ReadXml infers tables and columns from the elements, including nested ones.
					// The returned DataSet therefore takes its shape from the XML UpgradeDataSet
					// wrote, not from the database tables.
					ds.ReadXml(ms);

					//check for cancel
					if(cancelLoadSaveEvent.WaitOne(0,false) == true) throw new Exception("Load was canceled");
				}
			}
			catch(Exception e)
			{
				throw e;
			}
			finally
			{
				// As in Save, Close runs on the dialog's thread, and the connection is closed
				// after it.
				if(progress != null) progress.Invoke(new System.Windows.Forms.MethodInvoker(progress.Close));

				if(myConnection != null) myConnection.Close();

				// Load creates no adapters in dataAdapters; clearing it keeps the list empty for
				// the next call.
				dataAdapters.Clear();
			}

			// Reached only when no exception escaped the try block.
			return ds;
		}

		/// <summary>
		/// Updates the progress form
		/// </summary>
		private void UpdateProgress()
		{
			// Runs on the worker thread started by Load or Save. The Activated handler is attached
			// before ShowDialog, so the form's first activation releases the thread waiting on
			// ProgressStartedEvent. ShowDialog then blocks this thread until Close is invoked.
			progress.Begin();
			progress.Activated += delegate { ProgressStartedEvent.Set(); };
			progress.ShowDialog();
		}


		#region ICybOpcDSAccess Members
		/// <summary>
		/// Interface properties return the values set by the last Load or Save, or null before
		/// either has run.
		/// </summary>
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
				return this.FriendlyConnectionString;
			}
		}

		DataSet ICybOpcDSAccess.Load(string connectionString, object parentObj)
		{
			// Forwards to the protected Load.
			return this.Load(connectionString,parentObj);
		}

		void ICybOpcDSAccess.Save(string connectionString, System.Data.DataSet ds, object parentObj, int MaxConfigDataColumns)
		{
			// Forwards the connection string, DataSet and parent object to the protected Save.
			this.Save(connectionString,ds,parentObj);
		}

		#endregion

		protected string FriendlyConnectionString
		{
			get
			{
				return this.friendlyConnectionString;
			}
		}

		protected string ConnectionString
		{
			get
			{
				return this.connectionString;
			}
		
		}
	
		/// <summary>
		/// Doubles double quotes inside quoted ConfigData values of each row of each section. For
		/// example, a value "say "hi"" becomes "say ""hi""". An affected row's ConfigData is then
		/// rebuilt from the parsed pairs and written back with UpdateConfigData; rows with nothing
		/// to repair keep their original string.
		/// </summary>
		public void CheckDHXConfigDataForQuotes(SortedList Sections)
		{
			bool Found = false;
			string ListItem = string.Empty;
			SortedList configItems = new SortedList();
			DataSection Section = null;
			string newConfigData = string.Empty;

			// Holds one row's repaired values. They are copied into configItems, and the list is
			// cleared once that row has been written back.
			System.Collections.SortedList quotedItems = new SortedList();

			foreach(string strName in Sections.Keys)
			{
				// Sections lists key to DataSection; a null entry is passed over.
				Section = (DataSection)Sections[strName];
				if(Section != null)
				{
					// Starts at 1 because element 0 of each DataSection holds the column names
					// (UpgradeDataSet adds them first).
					for(int i=1; i<Section.Count; i++)
					{
						Found = false;
						newConfigData = Section.GetConfigData(i);
						// Rows with empty ConfigData are not parsed and stay unchanged.
						if(newConfigData != string.Empty)
						{
							// Clears configItems and refills it with this row's pairs, keyed by
							// name.
							ParseV5ConfigData(newConfigData,ref configItems);
							foreach(string SubListName in configItems.Keys)
							{
								ListItem = (string)configItems[SubListName];
								// Only values starting with a double quote are examined.
								// Substring(1, Length-2) drops the first and last characters,
								// which expects the value to end with a quote too.
								if(ListItem.StartsWith("\""))
								{
									ListItem = ListItem.Substring(1,ListItem.Length-2);
									if(ListItem.IndexOf("\"") != -1)
									{
										// Inner quotes are doubled and the outer pair put back.
										// For example, "a"b" gives inner a"b, then a""b, then
										// "a""b".
										ListItem = ListItem.Replace("\"","\"\"");
										quotedItems.Add(SubListName,"\"" + ListItem + "\"");
										Found = true;
									}
								}
							}
						}
						// Only rows where at least one value changed are rewritten.
						if(Found)
						{
							foreach(string strName1 in quotedItems.Keys)
							{
								configItems[strName1] = quotedItems[strName1];
							}
							newConfigData = string.Empty;
							// Rebuilds the string in the SortedList's key order, not the row's
							// original order, with ';' after each pair. For example, B=2;A="x"; is
							// written back as A="x";B=2;.
							foreach(string SubListName in configItems.Keys)
							{
								ListItem = (string)configItems[SubListName];
								newConfigData = newConfigData + SubListName + "=" + ListItem + ";";
							}
							
							Section.UpdateConfigData(i,newConfigData);
							// Emptied so the next row starts with no repaired values.
							quotedItems.Clear();
						}
					}
				}
			}
		}


		/// <summary>
		/// Splits configData into key/value pairs on ';' and adds them to sl. A ';' lying between
		/// the first two double quotes of the remaining text is treated as part of a value, and
		/// each pair splits at its first '='. Example: A=1;B="x;y";C=2; gives A→1, B→"x;y" (quotes
		/// kept) and C→2.
		/// </summary>
		public void ParseV5ConfigData(string configData, ref SortedList sl)
		{
			sl.Clear();

			char[] split1 = new char[] {'='};
			string[] subItem;
			int position = 0;
			int quote1 = -1;
			int quote2 = -1;
			bool QuotedText;
				
			// Each pass takes one pair off the front of configData, so the text shrinks until no
			// ';' is left.
			while(position != -1)
			{
				QuotedText = true;
				position = configData.IndexOf(ConfigDataSep, 0);

				//trim off the ; if it is the first character
				if (position == 0) configData = configData.Substring(1);
					
				// With no ';' left the method returns, so trailing text not ended by ';' is not
				// added unless it was reached through a quoted ';' below. For example, "A=1;B=2"
				// yields only A.
				if (position == -1) return;

				while(QuotedText)
				{
					//locate if the ; is between quotes, and if it is
					//find the next one
					quote1 = configData.IndexOf("\"", 0);
					if(quote1 != -1)
					{
						quote2 = configData.IndexOf("\"",quote1 + 1);
						if((quote1 < position) && (position < quote2))
						{
							position = configData.IndexOf(ConfigDataSep, position+1);
						}
						else
						{
							QuotedText = false;
						}
					}
					else
					{
						QuotedText = false;
					}
				}
					
				// If the quoted ';' was the last one, position is -1 and the whole remainder is
				// one pair. For example, B="x;y" with no trailing ';' gives B→"x;y".
				if (position == -1)
					subItem = configData.Split(split1, 2);
				else
					subItem = configData.Substring(0, position).Split(split1, 2);
					
				// With position -1 this is Substring(0, Length), the whole string, and the outer
				// loop then stops.
				configData = configData.Substring(position+1,configData.Length-(position+1));

				// A pair without '=' has no subItem[1] and throws IndexOutOfRangeException. A
				// repeated key throws ArgumentException from SortedList.Add.
				sl.Add(subItem[0], subItem[1]);
			}
		}


		/// <summary>
		/// Converts the tables of an older DataSet into the current XML layout and writes it to ms.
		/// Each table with rows becomes a DataSection keyed by table name, holding column names
		/// first and then one element per row; empty tables are left out. The sections are then
		/// rewritten by UpgradeMBX or only quote-repaired, CreateBaseDocument adds the root
		/// elements, and ProcessSection nests each section's rows under their parents in a fixed
		/// parent-first order.
		/// </summary>
		protected void UpgradeDataSet(DataSet newDS, ref MemoryStream ms,bool UpgradeMBXDataset, object parentObj)
		{
			SortedList Sections = new SortedList();

			//convert the dataset information into a more readable format
			foreach(DataTable dt in newDS.Tables)
			{
				// A table without rows gets no section, so ProcessSection later finds nothing for
				// it.
				if(dt.Rows.Count > 0)
				{
					DataSection currentItem = new DataSection(dt.TableName);

					//add the column names
					currentItem.AddElement(dt.Columns);

					foreach(DataRow dr in dt.Rows)
					{
						// ItemArray keeps the row's values in column order, matching the header
						// element added just before.
						currentItem.AddElement(dr.ItemArray);
					}

					//add the table to the collection of items to process
					Sections.Add(dt.TableName, currentItem);
				}
			}

			//create the new document
			XmlDataDocument doc = new XmlDataDocument();
			string Version = string.Empty;

			if(UpgradeMBXDataset) 
			{
				UpgradeMBX(Sections,parentObj);

				// Both version strings make CreateBaseDocument record DataSetVersion 1.0.0.0.
				Version = "0.5.0.0";
			}
			else
			{
				//check for quotes in configdata and fix them
				CheckDHXConfigDataForQuotes(Sections);

				Version = "0.7.0.0";
			}

			
			// Builds the empty roots first, since the sections processed below need their nodes in
			// NodeLocationList.
			CreateBaseDocument(ref doc,ref Sections,ref Version,parentObj);

			//write the upgraded document to the stream
			XmlTextWriter textWriter = new XmlTextWriter(ms, Encoding.Unicode);
			textWriter.Formatting = Formatting.Indented;


			//process the sections
			ProcessSection("DriverClasses",		"DriverClassesRoot",			Sections, doc);
			ProcessSection("NetworkConnections","DriverClasses",				Sections, doc);
			ProcessSection("NetworkNodes",		"NetworkConnections",			Sections, doc);
			ProcessSection("LimitAlarmDefinitions","AlarmDefinitionsRoot",		Sections, doc);
			ProcessSection("DigitalAlarmDefinitions","AlarmDefinitionsRoot",	Sections, doc);
			ProcessSection("SimulationSignals",	"SimulationSignalsRoot",		Sections, doc);
			ProcessSection("Conversions",		"ConversionsRoot",				Sections, doc);
			// Device type rows, renamed DeviceProperties, are nested under the driver class
			// elements.
			ProcessSection("MBXDeviceTypes",	 "DriverClasses",				Sections, doc);

			// The digit suffix is the nesting depth: DeviceFoldersN sits under DeviceFolders(N-1),
			// and DeviceFolders1 under the address space root.
			if(Sections.ContainsKey("DeviceFolders1")) ProcessSection("DeviceFolders1","AddressSpaceRoot",Sections, doc);
			if(Sections.ContainsKey("DeviceFolders2")) ProcessSection("DeviceFolders2","DeviceFolders1",Sections, doc);
			if(Sections.ContainsKey("DeviceFolders3")) ProcessSection("DeviceFolders3","DeviceFolders2",Sections, doc);
			if(Sections.ContainsKey("DeviceFolders4")) ProcessSection("DeviceFolders4","DeviceFolders3",Sections, doc);
			if(Sections.ContainsKey("DeviceFolders5")) ProcessSection("DeviceFolders5","DeviceFolders4",Sections, doc);

			// DevicesN attaches to DeviceFolders(N-1), and Devices1 to the root, so a device's
			// number matches the folder depth it sits at.
			if(Sections.ContainsKey("Devices1")) ProcessSection("Devices1","AddressSpaceRoot",Sections, doc);
			if(Sections.ContainsKey("Devices2")) ProcessSection("Devices2","DeviceFolders1",Sections, doc);
			if(Sections.ContainsKey("Devices3")) ProcessSection("Devices3","DeviceFolders2",Sections, doc);
			if(Sections.ContainsKey("Devices4")) ProcessSection("Devices4","DeviceFolders3",Sections, doc);
			if(Sections.ContainsKey("Devices5")) ProcessSection("Devices5","DeviceFolders4",Sections, doc);

			// In FoldersNM, N is the device level and M the folder depth below that device.
			// FoldersN1 sits under DevicesN and FoldersNM under FoldersN(M-1); for example,
			// Folders23 rows attach to Folders22 nodes.
			if(Sections.ContainsKey("Folders11")) ProcessSection("Folders11","Devices1",Sections, doc);
			if(Sections.ContainsKey("Folders12")) ProcessSection("Folders12","Folders11",Sections, doc);
			if(Sections.ContainsKey("Folders13")) ProcessSection("Folders13","Folders12",Sections, doc);
			if(Sections.ContainsKey("Folders14")) ProcessSection("Folders14","Folders13",Sections, doc);

			if(Sections.ContainsKey("Folders21")) ProcessSection("Folders21","Devices2",Sections, doc);
			if(Sections.ContainsKey("Folders22")) ProcessSection("Folders22","Folders21",Sections, doc);
			if(Sections.ContainsKey("Folders23")) ProcessSection("Folders23","Folders22",Sections, doc);
			if(Sections.ContainsKey("Folders24")) ProcessSection("Folders24","Folders23",Sections, doc);

			if(Sections.ContainsKey("Folders31")) ProcessSection("Folders31","Devices3",Sections, doc);
			if(Sections.ContainsKey("Folders32")) ProcessSection("Folders32","Folders31",Sections, doc);
			if(Sections.ContainsKey("Folders33")) ProcessSection("Folders33","Folders32",Sections, doc);
			if(Sections.ContainsKey("Folders34")) ProcessSection("Folders34","Folders33",Sections, doc);

			if(Sections.ContainsKey("Folders41")) ProcessSection("Folders41","Devices4",Sections, doc);
			if(Sections.ContainsKey("Folders42")) ProcessSection("Folders42","Folders41",Sections, doc);
			if(Sections.ContainsKey("Folders43")) ProcessSection("Folders43","Folders42",Sections, doc);
			if(Sections.ContainsKey("Folders44")) ProcessSection("Folders44","Folders43",Sections, doc);

			if(Sections.ContainsKey("Folders51")) ProcessSection("Folders51","Devices5",Sections, doc);
			if(Sections.ContainsKey("Folders52")) ProcessSection("Folders52","Folders51",Sections, doc);
			if(Sections.ContainsKey("Folders53")) ProcessSection("Folders53","Folders52",Sections, doc);
			if(Sections.ContainsKey("Folders54")) ProcessSection("Folders54","Folders53",Sections, doc);

			// DataItemsNM goes one step deeper: DataItemsN1 sits directly under DevicesN and
			// DataItemsNM under FoldersN(M-1). DataItems15 therefore lives in the fourth folder
			// level below Devices1.
			if(Sections.ContainsKey("DataItems11")) ProcessSection("DataItems11","Devices1",Sections, doc);
			if(Sections.ContainsKey("DataItems12")) ProcessSection("DataItems12","Folders11",Sections, doc);
			if(Sections.ContainsKey("DataItems13")) ProcessSection("DataItems13","Folders12",Sections, doc);
			if(Sections.ContainsKey("DataItems14")) ProcessSection("DataItems14","Folders13",Sections, doc);
			if(Sections.ContainsKey("DataItems15")) ProcessSection("DataItems15","Folders14",Sections, doc);

			if(Sections.ContainsKey("DataItems21")) ProcessSection("DataItems21","Devices2",Sections, doc);
			if(Sections.ContainsKey("DataItems22")) ProcessSection("DataItems22","Folders21",Sections, doc);
			if(Sections.ContainsKey("DataItems23")) ProcessSection("DataItems23","Folders22",Sections, doc);
			if(Sections.ContainsKey("DataItems24")) ProcessSection("DataItems24","Folders23",Sections, doc);
			if(Sections.ContainsKey("DataItems25")) ProcessSection("DataItems25","Folders24",Sections, doc);

			if(Sections.ContainsKey("DataItems31")) ProcessSection("DataItems31","Devices3",Sections, doc);
			if(Sections.ContainsKey("DataItems32")) ProcessSection("DataItems32","Folders31",Sections, doc);
			if(Sections.ContainsKey("DataItems33")) ProcessSection("DataItems33","Folders32",Sections, doc);
			if(Sections.ContainsKey("DataItems34")) ProcessSection("DataItems34","Folders33",Sections, doc);
			if(Sections.ContainsKey("DataItems35")) ProcessSection("DataItems35","Folders34",Sections, doc);

			if(Sections.ContainsKey("DataItems41")) ProcessSection("DataItems41","Devices4",Sections, doc);
			if(Sections.ContainsKey("DataItems42")) ProcessSection("DataItems42","Folders41",Sections, doc);
			if(Sections.ContainsKey("DataItems43")) ProcessSection("DataItems43","Folders42",Sections, doc);
			if(Sections.ContainsKey("DataItems44")) ProcessSection("DataItems44","Folders43",Sections, doc);
			if(Sections.ContainsKey("DataItems45")) ProcessSection("DataItems45","Folders44",Sections, doc);

			if(Sections.ContainsKey("DataItems51")) ProcessSection("DataItems51","Devices5",Sections, doc);
			if(Sections.ContainsKey("DataItems52")) ProcessSection("DataItems52","Folders51",Sections, doc);
			if(Sections.ContainsKey("DataItems53")) ProcessSection("DataItems53","Folders52",Sections, doc);
			if(Sections.ContainsKey("DataItems54")) ProcessSection("DataItems54","Folders53",Sections, doc);
			if(Sections.ContainsKey("DataItems55")) ProcessSection("DataItems55","Folders54",Sections, doc);

			// Access paths attach directly to the device of the same level.
			if(Sections.ContainsKey("AccessPath1")) ProcessSection("AccessPath1","Devices1",Sections, doc);
			if(Sections.ContainsKey("AccessPath2")) ProcessSection("AccessPath2","Devices2",Sections, doc);
			if(Sections.ContainsKey("AccessPath3")) ProcessSection("AccessPath3","Devices3",Sections, doc);
			if(Sections.ContainsKey("AccessPath4")) ProcessSection("AccessPath4","Devices4",Sections, doc);
			if(Sections.ContainsKey("AccessPath5")) ProcessSection("AccessPath5","Devices5",Sections, doc);

			// Groups must exist before the filters below. GetTheGroupName gives each group its
			// device's ID, so a filter whose ParentID is that device ID finds the group under
			// "<device ID>_UnsMsgFilterGroupN".
			if(Sections.ContainsKey("UnsMsgFilterGroup1")) ProcessSection("UnsMsgFilterGroup1","Devices1",Sections, doc);
			if(Sections.ContainsKey("UnsMsgFilterGroup2")) ProcessSection("UnsMsgFilterGroup2","Devices2",Sections, doc);
			if(Sections.ContainsKey("UnsMsgFilterGroup3")) ProcessSection("UnsMsgFilterGroup3","Devices3",Sections, doc);
			if(Sections.ContainsKey("UnsMsgFilterGroup4")) ProcessSection("UnsMsgFilterGroup4","Devices4",Sections, doc);
			if(Sections.ContainsKey("UnsMsgFilterGroup5")) ProcessSection("UnsMsgFilterGroup5","Devices5",Sections, doc);

			// These rows are written as UnsMsgFilterN elements through the rename in
			// ProcessSection.
			if(Sections.ContainsKey("UnsolicitedMessageFilter1")) ProcessSection("UnsolicitedMessageFilter1","UnsMsgFilterGroup1",Sections, doc);
			if(Sections.ContainsKey("UnsolicitedMessageFilter2")) ProcessSection("UnsolicitedMessageFilter2","UnsMsgFilterGroup2",Sections, doc);
			if(Sections.ContainsKey("UnsolicitedMessageFilter3")) ProcessSection("UnsolicitedMessageFilter3","UnsMsgFilterGroup3",Sections, doc);
			if(Sections.ContainsKey("UnsolicitedMessageFilter4")) ProcessSection("UnsolicitedMessageFilter4","UnsMsgFilterGroup4",Sections, doc);
			if(Sections.ContainsKey("UnsolicitedMessageFilter5")) ProcessSection("UnsolicitedMessageFilter5","UnsMsgFilterGroup5",Sections, doc);

			// Writes the declaration and the whole element tree into ms.
			doc.WriteContentTo(textWriter);
			// Flushed rather than closed: closing an XmlTextWriter also closes its underlying
			// stream, and Load still has to rewind and read ms.
			textWriter.Flush();
		}


		/// <summary>
		/// Loads an empty NewDataSet root and appends, in order, AddressSpaceRoot, ConversionsRoot,
		/// SimulationSignalsRoot, AlarmDefinitionsRoot, DriverClassesRoot and a DataSetVersion
		/// element. Each root element is appended in every case. It gets ID, ParentID, Name and
		/// Sequence children and a NodeLocationList entry only when its section exists, so only
		/// those roots can receive children in ProcessSection.
		/// </summary>
		public void CreateBaseDocument(ref XmlDataDocument doc, ref SortedList Sections, ref string Version,object parentObj)
		{
			//parse the base document from a string
			string xmlDoc = "<NewDataSet></NewDataSet>";
			StringReader reader = new StringReader(xmlDoc);

			// Load(TextReader) parses the string and replaces any content doc had.
			doc.Load(reader);

			DataSection CurrentItem;
			// Default IDs. Each is overwritten before use inside the blocks below.
			string strID = "1";
			string ParentID = "1";

			//create the AddressSpace Root
			XmlNode newNode = doc.CreateNode(XmlNodeType.Element,"AddressSpaceRoot","");
			// The element is appended before its section is checked, so an empty AddressSpaceRoot
			// still appears in the output.
			XmlNode addressSpaceRootNode = doc.DocumentElement.AppendChild(newNode);
			CurrentItem = (DataSection)Sections["AddressSpaceRoot"];
			if(CurrentItem != null)
			{
				// ID and ParentID come from the section's first data row (index 1). Further rows
				// of a root section contribute nothing.
				strID = CurrentItem.GetID(1);
				ParentID = CurrentItem.GetParentID(1);

				CreateNode(addressSpaceRootNode,doc,"ID",strID);
				CreateNode(addressSpaceRootNode,doc,"ParentID",ParentID);
				CreateNode(addressSpaceRootNode,doc,"Name","%RESOURCE_ID%=40508");
				CreateNode(addressSpaceRootNode,doc,"Sequence","0");

				// Registered as "<ID>_AddressSpaceRoot", the key ProcessSection builds for
				// DeviceFolders1 and Devices1 rows whose ParentID equals this ID.
				NodeLocationList.Add(strID+"_AddressSpaceRoot", addressSpaceRootNode);
			}

			//create the Conversions Root
			newNode = doc.CreateNode(XmlNodeType.Element,"ConversionsRoot","");
			XmlNode conversionsRootNode = doc.DocumentElement.AppendChild(newNode);
			CurrentItem = (DataSection)Sections["ConversionsRoot"];
			if(CurrentItem != null)
			{
				strID = CurrentItem.GetID(1);
				ParentID = CurrentItem.GetParentID(1);

				CreateNode(conversionsRootNode,doc,"ID",strID);
				CreateNode(conversionsRootNode,doc,"ParentID",ParentID);
				CreateNode(conversionsRootNode,doc,"Name","%RESOURCE_ID%=40505");
				CreateNode(conversionsRootNode,doc,"Sequence","0");

				// Conversions rows attach here through the key "<ID>_ConversionsRoot".
				NodeLocationList.Add(strID+"_ConversionsRoot", conversionsRootNode);
			}

			//create the SimulationSignals Root
			newNode = doc.CreateNode(XmlNodeType.Element,"SimulationSignalsRoot","");
			XmlNode SimulationSignalsRootNode = doc.DocumentElement.AppendChild(newNode);
			CurrentItem = (DataSection)Sections["SimulationSignalsRoot"];
			if(CurrentItem != null)
			{
				strID = CurrentItem.GetID(1);
				ParentID = CurrentItem.GetParentID(1);

				CreateNode(SimulationSignalsRootNode,doc,"ID",strID);
				CreateNode(SimulationSignalsRootNode,doc,"ParentID",ParentID);
				CreateNode(SimulationSignalsRootNode,doc,"Name","%RESOURCE_ID%=40506");
				CreateNode(SimulationSignalsRootNode,doc,"Sequence","0");

				// SimulationSignals rows attach through "<ID>_SimulationSignalsRoot".
				NodeLocationList.Add(strID+"_SimulationSignalsRoot", SimulationSignalsRootNode);
			}

			//create the AlarmDefinitions Root
			newNode = doc.CreateNode(XmlNodeType.Element,"AlarmDefinitionsRoot","");
			XmlNode AlarmDefinitionsRootNode = doc.DocumentElement.AppendChild(newNode);
			CurrentItem = (DataSection)Sections["AlarmDefinitionsRoot"];
			if(CurrentItem != null)
			{
				strID = CurrentItem.GetID(1);
				ParentID = CurrentItem.GetParentID(1);

				CreateNode(AlarmDefinitionsRootNode,doc,"ID",strID);
				CreateNode(AlarmDefinitionsRootNode,doc,"ParentID",ParentID);
				CreateNode(AlarmDefinitionsRootNode,doc,"Name","%RESOURCE_ID%=40507");
				CreateNode(AlarmDefinitionsRootNode,doc,"Sequence","0");

				// Both limit and digital alarm definitions attach through
				// "<ID>_AlarmDefinitionsRoot".
				NodeLocationList.Add(strID+"_AlarmDefinitionsRoot", AlarmDefinitionsRootNode);
			}
			
			//create the Driver Classes Root
			newNode = doc.CreateNode(XmlNodeType.Element,"DriverClassesRoot","");
			XmlNode DcRootNode = doc.DocumentElement.AppendChild(newNode);
			// Unlike the other roots, this one is keyed off the DriverClasses section. Its ID is
			// the ParentID of the first DriverClasses row, so driver class rows sharing that
			// ParentID find it, and its own ParentID is fixed at "1". After UpgradeMBX this ID is
			// the DriverClassID taken from the network connections.
			CurrentItem = (DataSection)Sections["DriverClasses"];
			if(CurrentItem != null)
			{
				strID = CurrentItem.GetParentID(1);

				CreateNode(DcRootNode,doc,"ID",strID);
				CreateNode(DcRootNode,doc,"ParentID","1");
				CreateNode(DcRootNode,doc,"Name","%RESOURCE_ID%=506");
				CreateNode(DcRootNode,doc,"Sequence","0");

				NodeLocationList.Add(strID+"_DriverClassesRoot", DcRootNode);
			}

			// The version element has fixed ID 1 and ParentID 0 and is not registered, so nothing
			// nests under it.
			newNode = doc.CreateNode(XmlNodeType.Element,"DataSetVersion","");
			XmlNode newRoot = doc.DocumentElement.AppendChild(newNode);
			CreateNode(newRoot,doc,"ID","1");
			CreateNode(newRoot,doc,"ParentID","0");

			if(Version.Equals("0.5.0.0") || Version.Equals("0.7.0.0")) 
				CreateNode(newRoot,doc,"Version","1.0.0.0");
			else
				CreateNode(newRoot,doc,"Version",Version);

			// Declaration with version 1.0, no encoding attribute and standalone="yes", placed
			// before the root element.
			XmlDeclaration declaration = doc.CreateXmlDeclaration("1.0","","yes");
			XmlElement root = doc.DocumentElement;

			doc.InsertBefore(declaration,root);
		}


		private XmlNode CreateNode(XmlNode ParentNode, XmlDataDocument doc, string Name, string Value)
		{
			// Appends a child element holding Value as text; InnerText escapes characters such as
			// '<' and '&' when written.
			XmlNode newNode = doc.CreateNode(XmlNodeType.Element,Name,"");
			newNode.InnerText = Value;
			ParentNode.AppendChild(newNode);
			return newNode;
		}


		/// <summary>
		/// Turns each data row of the named section into an XML element nested under its parent
		/// element. The parent is looked up in NodeLocationList by "&lt;row
		/// ParentID&gt;_&lt;ParentTableName&gt;", then by the digit-stripped name; rows whose
		/// parent is missing are skipped. Each column becomes a child element after quote
		/// stripping, renaming and value translation, and the new element is registered under
		/// "&lt;ID&gt;_&lt;element name&gt;" for the sections that follow.
		/// </summary>
		public void ProcessSection(string TableName, string ParentTableName, SortedList Sections, XmlDataDocument doc)
		{
			string strID = string.Empty, strType = string.Empty;
			DataSection Section;
			XmlNode newNode;
			XmlNode ParentNode = null;
			// Candidate parent types, tried in order by GetParentNode.
			string[] Fields = new string[2];
			string ParentID;
			// Set when a Devices DriverAgent column has been written as DriverClass, so the row's
			// original DriverClass column is not written as well.
			bool ParseConfigData = false;

			//get the location of the section we are trying to process
			Section = (DataSection)Sections[TableName];

			//set the node's name
			if(TableName.StartsWith("MBXDeviceTypes"))
			{
				// Device type rows become DeviceProperties elements, and UnsolicitedMessageFilterN
				// rows become UnsMsgFilterN. The new name is also the one registered in
				// NodeLocationList.
				TableName = "DeviceProperties";
			}
			else
			{
				TableName = TableName.Replace("UnsolicitedMessageFilter","UnsMsgFilter");
			}

			if(Section != null)
			{
				// Index 0 holds the column names, so data rows start at 1.
				for(int i=1; i<Section.Count;i++)
				{
					//get the parent node
					Fields[0] = string.Empty;
					Fields[1] = string.Empty;
					Fields[0] = ParentTableName;
					// Two keys are tried in order: the exact parent section name ("Folders12") and
					// then its base name ("Folders").
					Fields[1] = ParentTableName.TrimEnd(trimChars);
					ParentNode = GetParentNode(Section.GetParentID(i),Fields);
					ParentID = GetParentID(ParentNode);

					// A row whose parent was not found gets no element and no NodeLocationList
					// entry, so its own children are skipped in turn.
					if(ParentNode != null)
					{
						//create a new table node -- if there are attributes to add only add them
						newNode = doc.CreateNode(XmlNodeType.Element,TableName,"");
						// Reset for each row.
						ParseConfigData = false;


						//build the node with fields
						XmlNode newSortedNode = ParentNode.AppendChild(newNode);

						string colName;
						string strValToWrite;
						int currentItemCol = 0;

						// Values are paired with Section.Columns by position through
						// currentItemCol. A row shorter than the column list leaves its last
						// columns unwritten.
						string[] CurrentItem = Section.GetItem(i);

						//write out the values found in the row
						foreach(string columnName in Section.Columns)
						{
							if(currentItemCol <= CurrentItem.Length-1)
							{
								strValToWrite = CurrentItem[currentItemCol];
								colName = columnName;

								//need to remove the ' on the start and on the end
								colName = colName.TrimEnd('\'');
								colName = colName.TrimStart('\'');
								strValToWrite = strValToWrite.TrimEnd('\'');
								strValToWrite = strValToWrite.TrimStart('\'');
								//double check to make sure we do not have any more random spaces in these fields
								colName = colName.Replace(" ","");

								if(colName.ToUpper().Equals("SEQUENCE")) 
								{
									// Sequence values are dropped; a Sequence element with value 0
									// is written after each Name instead.
									currentItemCol ++;
								}
								else
								{
									// Case-insensitive, so "Yes" and "NO" become "true" and
									// "false" before any later mapping.
									if(strValToWrite.ToUpper().Equals("NO")) strValToWrite = "false";
									if(strValToWrite.ToUpper().Equals("YES")) strValToWrite = "true";

									//depending on the modifier we do different things
									//get rid of the driverclass column
									if(!colName.ToUpper().Equals("DRIVERCLASS") &&
										!colName.ToUpper().Equals("ITEMLOCATION") &&
										strValToWrite.Length != 0)
									{
										// Renames match old headers after space removal. For
										// example, SimulationSignals 'Number of steps' arrives as
										// Numberofsteps and is written as NumSteps. Table tests
										// use the base name, so every numbered level shares one
										// rule.
										if(TableName.TrimEnd(trimChars).Equals("SimulationSignals") && colName.ToUpper().Equals("NUMBEROFSTEPS"))
										{
											colName = "NumSteps";
										}
										else if(TableName.TrimEnd(trimChars).Equals("Devices") && colName.ToUpper().Equals("DRIVERAGENT"))
										{
											// A Devices DriverAgent column is written as
											// DriverClass. ParseConfigData then stops a later
											// original DriverClass column of the same row from
											// also being written by the check after this block.
											colName = "DriverClass";
											ParseConfigData = true;
										}
										else if(TableName.TrimEnd(trimChars).Equals("LimitAlarmDefinitions") && colName.ToUpper().Equals("HIHI"))
										{	
											colName = "HiHiValue";
										}
										else if(TableName.TrimEnd(trimChars).Equals("DataItems") && colName.ToUpper().Equals("LIMITALARMDEF."))
										{
											// 'Limit Alarm Def.' arrives as LimitAlarmDef. once
											// the spaces are removed.
											colName = "LimitAlarmDefinition";
										}
										else if(TableName.TrimEnd(trimChars).Equals("DataItems") && colName.ToUpper().Equals("DIGITALALARMDEF."))
										{
											colName = "DigitalAlarmDefinition";
										}
										else if(TableName.TrimEnd(trimChars).Equals("LimitAlarmDefinitions") && colName.ToUpper().Equals("HI"))
										{	
											colName = "HiValue";
										}
										else if(TableName.TrimEnd(trimChars).Equals("LimitAlarmDefinitions") && colName.ToUpper().Equals("LO"))
										{
											colName = "LoValue";
										}
										else if(TableName.TrimEnd(trimChars).Equals("LimitAlarmDefinitions") && colName.ToUpper().Equals("LOLO"))
										{
											colName = "LoLoValue";
										}
										else if(TableName.TrimEnd(trimChars).Equals("LimitAlarmDefinitions") && colName.ToUpper().Equals("HIHIREQ.ACK."))
										{	
											// 'HiHi Req. Ack.' arrives as HiHiReq.Ack.; the other
											// three levels follow the same pattern.
											colName = "HiHiAckRequired";
										}
										else if(TableName.TrimEnd(trimChars).Equals("LimitAlarmDefinitions") && colName.ToUpper().Equals("HIREQ.ACK."))
										{
											colName = "HiAckRequired";
										}
										else if(TableName.TrimEnd(trimChars).Equals("LimitAlarmDefinitions") && colName.ToUpper().Equals("LOREQ.ACK."))
										{
											colName = "LoAckRequired";
										}
										else if(TableName.TrimEnd(trimChars).Equals("LimitAlarmDefinitions") && colName.ToUpper().Equals("LOLOREQ.ACK."))
										{
											colName = "LoLoAckRequired";
										}
										else if(TableName.TrimEnd(trimChars).Equals("LimitAlarmDefinitions") && colName.ToUpper().Equals("RTNENABLE"))
										{
											colName = "ReturnToNormalEnable";
										}
										else if(TableName.TrimEnd(trimChars).Equals("DigitalAlarmDefinitions") && colName.ToUpper().Equals("DIG.VALUE"))
										{
											colName = "AlarmValue";

											// Values such as "True (1)" become true, and "False
											// (0)" becomes false; any other value passes
											// unchanged.
											if(strValToWrite.ToUpper().Equals("TRUE (1)"))
												strValToWrite = "true";
											else if(strValToWrite.ToUpper().Equals("FALSE (0)"))
												strValToWrite = "false";
										}
										else if(TableName.TrimEnd(trimChars).Equals("DigitalAlarmDefinitions") && colName.ToUpper().Equals("RTNENABLE"))
										{
											colName = "ReturnToNormalEnable";
										}
										else if(TableName.TrimEnd(trimChars).Equals("DigitalAlarmDefinitions") && colName.ToUpper().Equals("REQ.ACK."))
										{
											colName = "AckRequired";
										}
										else if(TableName.TrimEnd(trimChars).Equals("DriverClasses") && colName.ToUpper().Equals("NAME"))
										{
											// DriverClasses' Name column is written as ConfigDll.
											colName = "ConfigDll";
										}
										else if(TableName.TrimEnd(trimChars).Equals("SimulationSignals") && colName.ToUpper().Equals("OFFSET"))
										{
											// The old Position value was moved into 'Offset' by
											// ProcessSimulationSignal and is written back under
											// Position.
											colName = "Position";
										}
										else if(TableName.TrimEnd(trimChars).Equals("DataItems") && colName.ToUpper().Equals("SIMPLEDATATYPE"))
										{
											// Maps the type names ProcessDataItem produced to
											// numeric codes. For example, device type "3" became
											// "SIGNED 16-BIT" there and is written here as "4". A
											// name not listed is written unchanged.
											switch(strValToWrite.ToUpper())
											{
												case "DEFAULT":
	                                                strValToWrite = "0";												
													break;

												case "UNSIGNED 32-BIT":
													strValToWrite = "7";												
													break;

												case "SIGNED 64-BIT":
													strValToWrite = "8";												
													break;

												case "UNSIGNED 64-BIT":
													strValToWrite = "9";												
													break;

												case "IEEE 32-BIT":
													strValToWrite = "10";												
													break;

												case "IEEE 64-BIT":
													strValToWrite = "11";												
													break;

												case "BCD 0-9999":
													strValToWrite = "12";												
													break;

												case "BCD 0-99999999":
													strValToWrite = "13";												
													break;

												case "STRING 8-BIT ASCII":
													strValToWrite = "14";												
													break;

												case "BOOLEAN":
													strValToWrite = "1";												
													break;

												case "SIGNED 8-BIT":
													strValToWrite = "2";												
													break;

												case "UNSIGNED 8-BIT":
													strValToWrite = "3";												
													break;

												case "SIGNED 16-BIT":
													strValToWrite = "4";												
													break;

												case "UNSIGNED 16-BIT":
													strValToWrite = "5";												
													break;

												case "SIGNED 32-BIT":
													strValToWrite = "6";												
													break;
											}											
										}
										else 
										{
											if(TableName.TrimEnd(trimChars).Equals("SimulationSignals") && colName.ToUpper().Equals("TYPE"))
											{
												// SimulationSignals Type names become codes; for
												// example, "Sine" becomes 4 and "Read Count" becomes
												// 0. Unlisted values pass through unchanged.
												switch(strValToWrite.ToUpper())
												{
													case "RAMP":
														strValToWrite = "3";
														break;

													case "READ COUNT":
														strValToWrite = "0";
														break;

													case "WRITE COUNT":
														strValToWrite = "1";
														break;

													case "RANDOM":
														strValToWrite = "2";
														break;

													case "SINE":
														strValToWrite = "4";
														break;

													case "SQUARE":
														strValToWrite = "5";
														break;

													case "TRIANGLE":
														strValToWrite = "6";
														break;

													case "STEP":
														strValToWrite = "7";
														break;
												}
											}
											else if(TableName.TrimEnd(trimChars).Equals("Conversions") && colName.ToUpper().Equals("TYPE"))
											{
												// Conversions Type: "None" becomes 0, "Linear" 1 and
												// "Square Root" 2. Unlisted values pass through
												// unchanged.
												switch(strValToWrite.ToUpper())
												{
													case "LINEAR":
														strValToWrite = "1";
														break;

													case "NONE":
														strValToWrite = "0";
														break;

													case "SQUARE ROOT":
														strValToWrite = "2";
														break;
												}
											}
											else if(TableName.TrimEnd(trimChars).Equals("Conversions") && colName.ToUpper().Equals("CLAMPING"))
											{
												// Clamping names become codes the same way; an
												// unlisted value is written as read.
												switch(strValToWrite.ToUpper())
												{
													case "CLAMP ON ENGINEERING UNIT":
														strValToWrite = "1";
														break;

													case "NONE":
														strValToWrite = "0";
														break;

													case "AS SPECIFIED":
														strValToWrite = "2";
														break;
												}
											}
										}

										// Only non-empty values reach here, and DriverClass and
										// ItemLocation columns never do, so an empty cell produces
										// no element.
										CreateNode(newSortedNode, doc, colName, strValToWrite);
									}

									// The original DriverClass column is written here, whether
									// empty or not, unless a DriverAgent column earlier in the
									// same row has already produced one.
									if(colName.ToUpper().Equals("DRIVERCLASS") && !ParseConfigData)
									{
										CreateNode(newSortedNode, doc, colName, strValToWrite);
									}

									// This check runs after renaming. DriverClasses rows, whose
									// Name became ConfigDll, get no Sequence element unless their
									// Name was empty and the rename was skipped.
									if(colName.ToUpper().Equals("NAME"))
									{
										CreateNode(newSortedNode, doc, "Sequence", "0");
									}

									// Advances to the next value.
									currentItemCol ++;
								}
							}
						}

						try
						{
							// The key "<row ID>_<element name>" must be unique. A second row with
							// the same ID in the same section throws ArgumentException, and the
							// catch empties that element (RemoveAll drops its children and
							// attributes) while leaving it attached to its parent.
							NodeLocationList.Add(Section.GetID(i)+"_"+TableName, newSortedNode);
						}
						catch(ArgumentException) 
						{
							//this node has no children, and will become invalid by the IO Mgr -- remove it
							newSortedNode.RemoveAll();
						}
					}
				}
			}
		}

		private string GetParentType(string Location, string[] ValidTypes)
		{
			string RetVal = string.Empty;

			//look it up in the sorted list to determine the type, look up devices first
			foreach(string strType in ValidTypes)
			{
				if(this.TypeLocationList.ContainsKey(Location + "_" + strType))
				{
					RetVal = (string)TypeLocationList[Location+"_"+strType];
					break;
				}

			}

			return RetVal;
		}

		/// <summary>
		/// Returns the node registered under the first "&lt;ID&gt;_&lt;type&gt;" key found, trying
		/// ValidTypes in order, or null if none matches.
		/// </summary>
		private XmlNode GetParentNode(string ID, string[] ValidTypes)
		{
			XmlNode RetVal = null;

			//look it up in the sorted list to determine the type, look up devices first
			foreach(string strType in ValidTypes)
			{
				if(this.NodeLocationList.ContainsKey(ID + "_" + strType))
				{
					RetVal = (XmlNode)NodeLocationList[ID+"_"+strType];
					break;
				}
			}

			return RetVal;

		}

		/// <summary>
		/// Returns the text of the first child element named ID (in any case). Returns an empty
		/// string for a null node or one without such a child.
		/// </summary>
		private string GetParentID(XmlNode Node)
		{
			if(Node != null)
			{
				foreach(XmlNode NodeInfo in Node.ChildNodes)
				{
					if(NodeInfo.Name.ToUpper().Equals("ID"))
					{
						return NodeInfo.InnerText;
					}
				}

			}
			return string.Empty;

		}

		/// <summary>
		/// Splits a tab-separated line into fields; quotes stay in them. For example,
		/// "'ID'\t'Name'" gives 'ID' and 'Name', which ProcessSection strips later. An empty field
		/// between two tabs stays an empty string, keeping the fields after it in position.
		/// </summary>
		private string[] ParseLine(string line)
		{
			return line.Split("\t".ToCharArray());
		}

		/// <summary>
		/// Rewrites the sections of an older file into the current columns. Network connections go
		/// first because they supply the driver class ID and alive data for the single
		/// DriverClasses row created here. The fixed-name sections come next, and the numbered
		/// sections follow in the sorted order of their names. Each Process* method that finds rows
		/// replaces its section in Sections with a new DataSection whose first element is the new
		/// header.
		/// </summary>
		public void UpgradeMBX(SortedList Sections, object parentObj)
		{
			//create the driver class column
			string SSBAliveData = string.Empty;
			string DriverClassID = string.Empty;

			if(Sections.ContainsKey("NetworkConnections"))
			{
				// DriverClassID ends up as the ParentID of the last connection row read, and
				// SSBAliveData as the first non-empty alive value.
				ProcessNetworkConnection(ref DriverClassID, ref SSBAliveData,Sections,parentObj);
			}

			//we need to create the new connection section
			DataSection DriverClasses = new DataSection("DriverClasses");
			// Sections.Add throws if a DriverClasses section already exists.
			Sections.Add("DriverClasses",DriverClasses);
			// Header of the new section; the single data row below follows the same column order.
			DriverClasses.AddElement(ParseLine("'ID'\t'ParentID'\t'ConfigDll'\t'ServerCLSID'\t'ConfigData'"));

			// Defaults used when no connection row supplied a value.
			if(DriverClassID == string.Empty) DriverClassID = "1";
			if(SSBAliveData == string.Empty) SSBAliveData = "1234";


			// The single driver class row gets ID 1 and the connections' ParentID. The two braced
			// values are written verbatim into ConfigDll and ServerCLSID, and ConfigData carries
			// the alive data in quotes, e.g. SSBAliveData="1234" when no connection had one.
			DriverClasses.AddElement(ParseLine("'1'\t'" + DriverClassID + "'\t'{21373F9E-AA59-4033-8FBD-D81CBC0E6813}'\t'{01F5ED7C-0BCB-11D4-A02A-00E0290C8B76}'\t'DisableWrites=0;SSBAliveData=\""+SSBAliveData+"\";EnableDirectAccess=1;DisableDirectAccessWrites=1;'"));
			

			//start converting the other items on by one
			if(Sections.ContainsKey("DeviceTypes"))				ProcessDeviceTypes(Sections);
			// NetworkNodes is converted before the filters because ProcessUnsolicitedMessageFilter
			// later appends to the ConfigData built here.
			if(Sections.ContainsKey("NetworkNodes"))			ProcessNetworkNode(Sections);
			if(Sections.ContainsKey("Conversions"))				ProcessConversion(Sections);
			if(Sections.ContainsKey("DigitalAlarmDefinitions"))	ProcessDigitalAlarm(Sections);
			if(Sections.ContainsKey("LimitAlarmDefinitions"))	ProcessLimitAlarm(Sections);
			if(Sections.ContainsKey("SimulationSignals"))		ProcessSimulationSignal(Sections);

			//process sections in order based on the dependancy of the data
			string[] strTableNames = new string[Sections.Count];
			int i=0;

			foreach(string strName in Sections.Keys)
			{
				strTableNames[i] = strName;
				i++;
			}
		

			string strType = string.Empty;

			foreach(string strName in strTableNames)
			{
				// The base name picks the handler; for example, "DATAITEMS23" becomes "DATAITEMS".
				// Sections already converted above fall to default.
				strType = strName.ToUpper().TrimEnd(trimChars);

				switch(strType)
				{
					case "DEVICEFOLDERS":
						ProcessDeviceFolder(Sections,strName);
						break;

					case "FOLDERS":
						ProcessFolder(Sections,strName);
						break;

					case "DEVICES":
						ProcessDevice(Sections,strName);
						break;

					case "DATAITEMS":
						ProcessDataItem(Sections,strName);
						break;

					case "UNSOLICITEDMESSAGEFILTER":
						ProcessUnsolicitedMessageFilter(Sections,strName);
						break;

					case "ACCESSPATH":
						ProcessAccessPath(Sections,strName);
						break;

					default:
						break;
				}

			}
		}

		/// <summary>
		/// Rebuilds DeviceTypes as MBXDeviceTypes. Like the other Process* methods, it walks each
		/// row's values alongside the column headers with index j: known headers fill locals,
		/// dropped headers advance j and continue, and any other header ends the walk and drops the
		/// row. A kept row is joined with tabs in the new header's order and split by ParseLine,
		/// and an exception drops only that row. The old key is swapped for the new section only if
		/// the old one had a data row.
		/// </summary>
		private void ProcessDeviceTypes(SortedList Sections)
		{
			DataSection MBXDeviceTypes = null; 
			DataSection CurrentItem;
			string[] CurrentItems;
			string strID = string.Empty;
			string strParentID = string.Empty;
			string strName = string.Empty;
			// ConfigData is one single-quoted string of key=value; pairs, e.g. 'Description="Main
			// rack";'.
			string strConfigData = "'";

			string ReadCoilStatusMax = string.Empty;
			string ReadInputStatusMax = string.Empty;
			string ReadHoldingRegistersMax = string.Empty;
			string ReadInputRegistersMax = string.Empty;
			string ForceMultipleCoilsMax = string.Empty;
			string LoadMultipleRegistersMax = string.Empty;

			string strDescription = string.Empty;
			int j = 0;
			// Cleared by any header outside the switch; the row is then neither finished nor
			// added.
			bool allColumnsKnown = true;


			//get the location of the DeviceTypes
			CurrentItem = (DataSection)Sections["DeviceTypes"];

			// Count includes the header element, so Count > 1 means at least one data row.
			// Otherwise the section is left as it was.
			if(CurrentItem.Count > 1) 
			{
				MBXDeviceTypes = new DataSection("MBXDeviceTypes");
				// The header order matches the values joined below: MaxRead0x takes
				// ReadCoilStatus, MaxRead1x ReadInputStatus, MaxRead4x ReadHoldingRegisters,
				// MaxRead3x ReadInputRegisters, MaxWrite0x ForceMultipleCoils and MaxWrite4x
				// LoadMultipleRegisters.
				MBXDeviceTypes.AddElement(ParseLine("'ID'\t'ParentID'\t'Name'\t'MaxRead0x'\t'MaxRead1x'\t'MaxRead4x'\t'MaxRead3x'\t'MaxWrite0x'\t'MaxWrite4x'\t'ConfigData'"));
			}

			for(int i=1; i<CurrentItem.Count;i++)
			{
				// Reset per row, so a row lacking one of these columns gets an empty field instead
				// of the previous row's value.
				ReadCoilStatusMax = string.Empty;
				ReadInputStatusMax = string.Empty;
				ReadHoldingRegistersMax = string.Empty;
				ReadInputRegistersMax = string.Empty;
				ForceMultipleCoilsMax = string.Empty;
				LoadMultipleRegistersMax = string.Empty;

				try
				{
					allColumnsKnown = true;
						
					strConfigData = "'";

					// j indexes CurrentItems in step with the header being examined.
					j = 0;
					
					CurrentItems = CurrentItem.GetItem(i);
						
					//go through all the columns ourselves which are strType and check if they are set
					foreach(string strType in CurrentItem.Columns)
					{
						switch(strType.ToUpper())
						{
							case "ID":                              
								strID = CurrentItems[j];
								break;

							case "PARENTID":                               
								strParentID = CurrentItems[j];
								break;

							case "NAME":
								strName = CurrentItems[j];

								// Compared case-insensitively, so "584/884/984/Quantum" is
								// shortened as well.
								if(strName.ToUpper().Equals("584/884/984/QUANTUM"))
								{
									strName = "584/884/984";
								}
								break;

							case "SEQUENCE":
								// Dropped headers advance j and continue, skipping the j++ at the
								// end of the loop body; WordSwap and SwapBits are dropped the same
								// way.
								j++;
								continue;

							case "WORDSWAP":
								j++;
								continue;

							case "SWAPBITS":
								j++;
								continue;

							case "DESCRIPTION":
								strDescription = CurrentItems[j];
								strDescription = strDescription.TrimEnd('\'');
								strDescription = strDescription.TrimStart('\'');								
								if(strDescription.Length != 0)
								{
									// Inner double quotes are doubled before the value is wrapped.
									// For example, Rack "A" becomes Description="Rack ""A""";, the
									// same form CheckDHXConfigDataForQuotes produces.
									strDescription = strDescription.Replace("\"","\"\"");
									strConfigData = strConfigData + "Description=\"" + strDescription + "\";";
								}
								break;

							case "READCOILSTATUS_MAXCOILS":
								ReadCoilStatusMax = CurrentItems[j];
								break;

							case "READINPUTSTATUS_MAXINPUTS":
								ReadInputStatusMax = CurrentItems[j];
								break;

							case "READHOLDINGREGISTERS_MAXREGISTERS":
								ReadHoldingRegistersMax = CurrentItems[j];
								break;

							case "READINPUTREGISTERS_MAXREGISTERS":
								ReadInputRegistersMax = CurrentItems[j];
								break;

							case "FORCEMULTIPLECOILS_MAXCOILS":
								ForceMultipleCoilsMax = CurrentItems[j];
								break;

							case "LOADMULTIPLEREGISTERS_MAXREGISTERS":
								LoadMultipleRegistersMax = CurrentItems[j];
								break;

							default:
								// An unknown header stops the walk and drops the row.
								allColumnsKnown = false;
								break;
						}

						//stop at an unknown column
						if(!allColumnsKnown) break;

						//increment to the next column
						j++;
					}
						
					if(allColumnsKnown)
					{
						//add the quote to the end
						strConfigData += "'";

						// Fields are separated by tabs and then split apart again, so the
						// resulting element has one field per header column.
						MBXDeviceTypes.AddElement(ParseLine(strID + "\t" + strParentID + "\t" + strName + "\t" + ReadCoilStatusMax + "\t" +
							ReadInputStatusMax + "\t" + ReadHoldingRegistersMax + "\t" + ReadInputRegistersMax + "\t" + ForceMultipleCoilsMax + "\t"	+
							LoadMultipleRegistersMax + "\t" + strConfigData));
					}
				}
				catch(Exception)
				{
				}
			}

			if(MBXDeviceTypes != null)
			{
				//add the table to the sections list
				Sections.Remove("DeviceTypes");
				// Stored as MBXDeviceTypes, which UpgradeDataSet nests under DriverClasses as
				// DeviceProperties.
				Sections.Add("MBXDeviceTypes",MBXDeviceTypes);
			}
		}

		/// <summary>
		/// Rebuilds NetworkConnections with Name and a ConfigData string, asking the user for each
		/// row's protocol through a modal Protocol dialog. Each row's ParentID is passed out
		/// through DriverClassID, and the first non-empty SSBAliveData value through SSBAliveData,
		/// for UpgradeMBX to build the driver class row.
		/// </summary>
		private void ProcessNetworkConnection(ref string DriverClassID, ref string SSBAliveData, SortedList Sections,object parentObj)
		{
			DataSection NetworkConnection = null; 
			DataSection CurrentItem;
			string[] CurrentItems;
			string strID = string.Empty;
			string strParentID = string.Empty;
			string strName = string.Empty;
			string strConfigData = "'";

			string strDescription = string.Empty;

			int j = 0;
			bool allColumnsKnown = true;

			Protocol ProtocolDlg;


			//get the location of the NetworkConnections
			CurrentItem = (DataSection)Sections["NetworkConnections"];

			if(CurrentItem.Count > 1) 
			{
				NetworkConnection = new DataSection("NetworkConnections");
				// The new rows carry only ID, ParentID, Name and ConfigData; every other setting
				// goes into ConfigData.
				NetworkConnection.AddElement(ParseLine("'ID'\t'ParentID'\t'Name'\t'ConfigData'"));
			}

			for(int i=1; i<CurrentItem.Count;i++)
			{
				try
				{
					allColumnsKnown = true;
						
					strConfigData = "'";

					j = 0;
					
					CurrentItems = CurrentItem.GetItem(i);
						
					//go through all the columns ourselves which are strType and check if they are set
					foreach(string strType in CurrentItem.Columns)
					{


						switch(strType.ToUpper())
						{
							case "ID":                              
								strID = CurrentItems[j];
								break;

							case "PARENTID":                               
								strParentID = CurrentItems[j];
								// Overwritten by each row, so the last connection row read decides
								// DriverClassID.
								DriverClassID = strParentID;
								break;

							case "NAME":
								strName = CurrentItems[j];
								break;

							case "DESCRIPTION":
								strDescription = CurrentItems[j];
								strDescription = strDescription.TrimEnd('\'');
								strDescription = strDescription.TrimStart('\'');								
								if(strDescription.Length != 0)
								{
									strDescription = strDescription.Replace("\"","\"\"");
									strConfigData = strConfigData + "Description=\"" + strDescription + "\";";
								}
								break;

							case "SEQUENCE":
								j++;
								continue;

							case "DEVICENUMBER":
								if(CurrentItems[j].Length != 0)
								{
									strConfigData = strConfigData + "DeviceNumber=" + CurrentItems[j] + ";";
								}
								break;

							case "OPENRETRYINTERVAL":
								if(CurrentItems[j].Length != 0)
								{
									strConfigData = strConfigData + "OpenRetryInterval=" + CurrentItems[j] + ";";
								}
								break;

							case "MAXCONCURRENTREQUESTS":
								if(CurrentItems[j].Length != 0)
								{
									strConfigData = strConfigData + "MaxConcurrentRequests=" + CurrentItems[j] + ";";
								}
								break;

							// "FALSE" in any case gives EnableSSB=0, and any other non-empty value
							// gives 1.
							case "ENABLESSB":
								if(CurrentItems[j].Length != 0)
								{
									if(CurrentItems[j].ToUpper().Equals("FALSE"))
									{
										strConfigData = strConfigData + "EnableSSB=0;";
									}
									else
									{
										strConfigData = strConfigData + "EnableSSB=1;";
									}
								}
								break;

							case "SSBDSPATH":
								if(CurrentItems[j].Length != 0)
								{
									strConfigData = strConfigData + "SSBDsPath=" + CurrentItems[j] + ";";
								}
								break;

							case "SSBALIVEDATA":
								// Only the first non-empty value is kept, and it is not written
								// into this row's ConfigData.
								if(SSBAliveData == string.Empty && CurrentItems[j].Length != 0)
								{
									SSBAliveData = SSBAliveData + CurrentItems[j];
								}
								break;

							default:
								allColumnsKnown = false;
								break;
						}

						//stop at an unknown column
						if(!allColumnsKnown) break;

						//increment to the next column
						j++;
					}
						
					if(allColumnsKnown)
					{
						// These three pairs are added to every converted connection row.
						strConfigData = strConfigData + "DisableWrites=0;";
						strConfigData = strConfigData + "EnableDirectAccess=1;";
						strConfigData = strConfigData + "DisableDirectAccessWrites=1;";

						//show the protocol dialog to determine what protocol this connection had for the MBX driver
						ProtocolDlg = new Protocol(strName);

						// The dialog is modal and owned by parentObj when one is given. A
						// parentObj that is not an IWin32Window makes the cast throw, and the
						// catch drops the row.
						if(parentObj != null)
							ProtocolDlg.ShowDialog((IWin32Window)parentObj);
						else
							ProtocolDlg.ShowDialog();

						// SelectedProtocol is read after the dialog has closed and is written
						// unquoted.
						strConfigData = strConfigData + "NetworkProtocol=" + ProtocolDlg.SelectedProtocol + ";";
						strConfigData = strConfigData + "'";

						NetworkConnection.AddElement(ParseLine(strID + "\t" + strParentID + "\t" + strName + "\t" + strConfigData));
					}
				}
				catch(Exception)
				{
				}
			}

			if(NetworkConnection != null)
			{
				//add the table to the sections list
				Sections.Remove("NetworkConnections");
				Sections.Add("NetworkConnections",NetworkConnection);
			}
		}

		/// <summary>
		/// Rebuilds NetworkNodes. Node settings become ConfigData pairs, MaxByteGap is derived from
		/// the merge limits, and MaxConcurrentRequests=65535 and ThisNodeType=0 are added to every
		/// row.
		/// </summary>
		private void ProcessNetworkNode(SortedList Sections)
		{
			DataSection NetworkNodes = null; 
			DataSection CurrentItem;
			string[] CurrentItems;
			string strID = string.Empty;
			string strParentID = string.Empty;
			string strName = string.Empty;
			string strConfigData = "'";

			string strDescription = string.Empty, strNodeAddress = string.Empty;
			string strDeviceType;
			int j = 0;
			bool allColumnsKnown = true;

			int MaxMergeBits = 0;
			int MaxMergeWords = 0;
			int MaxByteGap = 0;

			CurrentItem = (DataSection)Sections["NetworkNodes"];

			if(CurrentItem.Count > 1) 
			{
				NetworkNodes = new DataSection("NetworkNodes");
				NetworkNodes.AddElement(ParseLine("'ID'\t'ParentID'\t'Name'\t'ConfigData'"));
			}

			for(int i=1; i<CurrentItem.Count;i++)
			{
				// Reset per row, so missing merge columns count as 0 rather than the previous
				// row's values.
				MaxMergeBits = 0;
				MaxMergeWords = 0;
				MaxByteGap = 0;

				try
				{
					allColumnsKnown = true;
						
					strConfigData = "'";

					j = 0;
					
					CurrentItems = CurrentItem.GetItem(i);
						
					//go through all the columns ourselves which are strType and check if they are set
					foreach(string strType in CurrentItem.Columns)
					{
						switch(strType.ToUpper())
						{
							case "ID":                              
								strID = CurrentItems[j];
								break;

							case "PARENTID":                               
								strParentID = CurrentItems[j];
								break;

							case "NAME":
								strName = CurrentItems[j];
								break;

							case "SEQUENCE":
								j++;
								continue;

							case "DESCRIPTION":
								strDescription = CurrentItems[j];
								strDescription = strDescription.TrimEnd('\'');
								strDescription = strDescription.TrimStart('\'');								
								if(strDescription.Length != 0)
								{
									strDescription = strDescription.Replace("\"","\"\"");
									strConfigData = strConfigData + "Description=\"" + strDescription + "\";";
								}
								break;

							case "NODEADDRESS":
								if(CurrentItems[j].Length != 0)
								{
									strNodeAddress = CurrentItems[j];
									strNodeAddress = strNodeAddress.TrimEnd('\'');
									strNodeAddress = strNodeAddress.TrimStart('\'');
									// The address is written in double quotes as SolNodeAddress,
									// without doubling any quotes inside it.
									strConfigData = strConfigData + "SolNodeAddress=\"" + strNodeAddress + "\";";
								}
								break;

							case "DEVICETYPE":
								strDeviceType = CurrentItems[j];
								strDeviceType = strDeviceType.TrimEnd('\'');
								strDeviceType = strDeviceType.TrimStart('\'');
								if(strDeviceType.Length != 0)
								{
									strConfigData = strConfigData + "DeviceType=" + strDeviceType + ";";
								}
								else
								{
									// An empty device type is written as DeviceType=0.
									strConfigData = strConfigData + "DeviceType=0;";
								}
								break;

							case "TIMEOUT":
								if(CurrentItems[j].Length != 0)
								{
									strConfigData = strConfigData + "Timeout=" + CurrentItems[j] + ";";
								}
								break;

							case "RETRIES":
								if(CurrentItems[j].Length != 0)
								{
									strConfigData = strConfigData + "Retries=" + CurrentItems[j] + ";";
								}
								break;

							case "ONLINEWATCHDOGINTERVAL":
								if(CurrentItems[j].Length != 0)
								{
									strConfigData = strConfigData + "OnLineWatchdogInterval=" + CurrentItems[j] + ";";
								}
								break;

							case "OFFLINEWATCHDOGINTERVAL":
								if(CurrentItems[j].Length != 0)
								{
									strConfigData = strConfigData + "OffLineWatchdogInterval=" + CurrentItems[j] + ";";
								}
								break;

							case "NODEHEALTHYDELAY":
								if(CurrentItems[j].Length != 0)
								{
									strConfigData = strConfigData + "NodeHealthyDelay=" + CurrentItems[j] + ";";
								}
								break;

							case "MAXMERGEBITS":
								if(CurrentItems[j].Length != 0)
								{
									// Convert.ToInt32 throws on non-numeric text, and the catch
									// then drops the whole row.
									MaxMergeBits = System.Convert.ToInt32(CurrentItems[j]);
								}
								break;

							case "MAXMERGEWORDS":
								if(CurrentItems[j].Length != 0)
								{
									MaxMergeWords = System.Convert.ToInt32(CurrentItems[j]);
								}
								break;

							case "DISABLEWRITES":
								// Only "FALSE" gives 0; anything else, including an empty cell,
								// gives 1. The two direct-access headers follow the same rule, and
								// "ENABLE DIRECT ACCESS " with spaces is accepted as an alternate
								// header.
								if(CurrentItems[j].ToUpper().Equals("FALSE"))
								{
									strConfigData = strConfigData + "DisableWrites=0;";
								}
								else
								{
									strConfigData = strConfigData + "DisableWrites=1;";
								}
								break;

							case "ENABLEDIRECTACCESS":
							case "ENABLE DIRECT ACCESS ":
								if(CurrentItems[j].ToUpper().Equals("FALSE"))
								{
									strConfigData = strConfigData + "EnableDirectAccess=0;";
								}
								else
								{
									strConfigData = strConfigData + "EnableDirectAccess=1;";
								}
								break;

							case "DISABLEDIRECTACCESSWRITES":
								if(CurrentItems[j].ToUpper().Equals("FALSE"))
								{
									strConfigData = strConfigData + "DisableDirectAccessWrites=0;";
								}
								else
								{
									strConfigData = strConfigData + "DisableDirectAccessWrites=1;";
								}
								break;

							default:
								allColumnsKnown = false;
								break;
						}

						//stop at an unknown column
						if(!allColumnsKnown) break;

						//increment to the next column
						j++;
					}
						
					if(allColumnsKnown)
					{
						// MaxByteGap is the smaller of MaxMergeWords*2 and MaxMergeBits/8 (integer
						// division). Bits 64 and words 10 give min(20, 8) = 8, and bits 64 and
						// words 2 give 4. With both columns absent it is 0.
						if(MaxMergeWords * 2 > (MaxMergeBits / 8))
						{
							MaxByteGap = (MaxMergeBits / 8);
						}
						else
						{
							MaxByteGap = (MaxMergeWords * 2);
						}

						strConfigData = strConfigData + "MaxByteGap=" + MaxByteGap + ";";
						strConfigData = strConfigData + "MaxConcurrentRequests=65535;";
						strConfigData = strConfigData + "ThisNodeType=0;";

						strConfigData = strConfigData + "'";

						NetworkNodes.AddElement(ParseLine(strID + "\t" + strParentID + "\t" + strName + "\t" + strConfigData));
					}
				}
				catch(Exception)
				{
				}
			}

			if(NetworkNodes != null)
			{
				//add the table to the sections list
				Sections.Remove("NetworkNodes");
				Sections.Add("NetworkNodes",NetworkNodes);
			}
		}

		/// <summary>
		/// Rebuilds Conversions. Type, engineering and input ranges and clamping move into their
		/// own columns, Private is fixed at 'No', and the description goes into ConfigData.
		/// </summary>
		private void ProcessConversion(SortedList Sections)
		{
			DataSection Conversions = null; 
			DataSection CurrentItem;
			string[] CurrentItems;
			string strID = string.Empty;
			string strParentID = string.Empty;
			string strName = string.Empty;
			string strConfigData = "'";

			string strDescription = string.Empty, strUnits = string.Empty;
			string strType = string.Empty, strEuMin = string.Empty, strEuMax = string.Empty;
			string strIrMin = string.Empty, strIrMax = string.Empty, strClampType = string.Empty;
			string strClampMin = string.Empty, strClampMax = string.Empty;
			int j = 0;
			bool allColumnsKnown = true;

			CurrentItem = (DataSection)Sections["Conversions"];

			if(CurrentItem.Count > 1) 
			{
				Conversions = new DataSection("Conversions");
				// ProcessSection removes the spaces, so 'Low EU' and 'High Clamp' become LowEU and
				// HighClamp elements. Type and Clamping names are turned into codes there.
				Conversions.AddElement(ParseLine("'ID'\t'ParentID'\t'Name'\t'Private'\t'Type'\t'Low EU'\t'High EU'\t'Low IR'\t'High IR'\t'Clamping'\t'Low Clamp'\t'High Clamp'\t'ConfigData'"));
			}

			for(int i=1; i<CurrentItem.Count;i++)
			{
				// Reset per row, so absent columns leave empty fields.
				strUnits = string.Empty;
				strType = string.Empty;
				strEuMin = string.Empty;
				strEuMax = string.Empty;
				strIrMin = string.Empty;
				strIrMax = string.Empty;
				strClampType = string.Empty;
				strClampMin = string.Empty;
				strClampMax = string.Empty;

				try
				{
					allColumnsKnown = true;
						
					strConfigData = "'";

					j = 0;
					
					CurrentItems = CurrentItem.GetItem(i);
						
					//go through all the columns ourselves which are strType and check if they are set
					foreach(string strHeader in CurrentItem.Columns)
					{
						switch(strHeader.ToUpper())
						{
							case "ID":                              
								strID = CurrentItems[j];
								break;

							case "PARENTID":                               
								strParentID = CurrentItems[j];
								break;

							case "NAME":
								strName = CurrentItems[j];
								break;

							case "SEQUENCE":
								j++;
								continue;

							case "DESCRIPTION":
								strDescription = CurrentItems[j];
								strDescription = strDescription.TrimEnd('\'');
								strDescription = strDescription.TrimStart('\'');								
								if(strDescription.Length != 0)
								{
									strDescription = strDescription.Replace("\"","\"\"");
									strConfigData = strConfigData + "Description=\"" + strDescription + "\";";
								}
								break;

							case "TYPE":
								if(CurrentItems[j].Length != 0)
								{
									strType = CurrentItems[j];
								}
								break;

							case "LOWEU":
								if(CurrentItems[j].Length != 0)
								{
									strEuMin = CurrentItems[j];
								}
								break;

							case "HIGHEU":
								if(CurrentItems[j].Length != 0)
								{
									strEuMax = CurrentItems[j];
								}
								break;
								
							case "LOWIR":
								if(CurrentItems[j].Length != 0)
								{
									strIrMin = CurrentItems[j];
								}
								break;

							case "HIGHIR":
								if(CurrentItems[j].Length != 0)
								{
									strIrMax = CurrentItems[j];
								}
								break;

							case "CLAMPING":
								if(CurrentItems[j].Length != 0)
								{
									strClampType = CurrentItems[j];
								}
								break;

							case "LOWCLAMP":
								if(CurrentItems[j].Length != 0)
								{
									strClampMin = CurrentItems[j];
								}
								break;

							case "HIGHCLAMP":
								if(CurrentItems[j].Length != 0)
								{
									strClampMax = CurrentItems[j];
								}
								break;

							default:
								allColumnsKnown = false;
								break;
						}

						//stop at an unknown column
						if(!allColumnsKnown) break;
						
						//increment to the next column
						j++;
					}
						
					if(allColumnsKnown)
					{
						//add the quote to the end
						strConfigData = strConfigData + "'";

						// The literal 'No' fills the Private column; the other values are copied
						// as read.
						Conversions.AddElement(ParseLine(strID + "\t" + strParentID + "\t" + strName + "\t" + "'No'" + "\t" + strType + "\t" + strEuMin + "\t" + strEuMax + "\t"	+
							strIrMin + "\t" + strIrMax + "\t" + strClampType + "\t" + strClampMin + "\t" + strClampMax + "\t" +  strConfigData));
					}
				}
				catch(Exception)
				{
				}
			}

			if(Conversions != null)
			{
				//add the table to the sections list
				Sections.Remove("Conversions");
				Sections.Add("Conversions",Conversions);
			}
		}

		/// <summary>
		/// Rebuilds DigitalAlarmDefinitions. Enable, alarm value, severity, acknowledge and
		/// return-to-normal flags become columns, Private is fixed at 'No', and message texts,
		/// description and update rate go into ConfigData.
		/// </summary>
		private void ProcessDigitalAlarm(SortedList Sections)
		{
			DataSection DigitalAlarms = null; 
			DataSection CurrentItem;
			string[] CurrentItems;
			string strID = string.Empty;
			string strParentID = string.Empty;
			string strName = string.Empty;
			string strConfigData = "'";

			string strDescription = string.Empty, strEnable = string.Empty, strDigValue = string.Empty;
			string strMessageBody = string.Empty, strAlarmValue = string.Empty, strSeverity = string.Empty;
			string strAckRequired = string.Empty, strRtnEnable = string.Empty, strRtnMessageBody = string.Empty;
			int j = 0;
			bool allColumnsKnown = true;

			CurrentItem = (DataSection)Sections["DigitalAlarmDefinitions"];

			if(CurrentItem.Count > 1) 
			{
				DigitalAlarms = new DataSection("DigitalAlarmDefinitions");
				// 'Dig. Value' and 'Req. Ack.' reach ProcessSection as Dig.Value and Req.Ack.,
				// which it renames AlarmValue and AckRequired.
				DigitalAlarms.AddElement(ParseLine("'ID'\t'ParentID'\t'Name'\t'Private'\t'Enable'\t'Dig. Value'\t'Severity'\t'Req. Ack.'\t'RTN Enable'\t'ConfigData'"));
			}

			for(int i=1; i<CurrentItem.Count;i++)
			{
				// Column values are reset per row; message texts are not, but they are only
				// appended when their own column is read.
				strEnable = string.Empty;
				strDigValue = string.Empty;
				strAlarmValue = string.Empty;
				strSeverity = string.Empty;
				strAckRequired = string.Empty;
				strRtnEnable = string.Empty;

				try
				{
					allColumnsKnown = true;
						
					strConfigData = "'";

					j = 0;
					
					CurrentItems = CurrentItem.GetItem(i);
						
					//go through all the columns ourselves which are strType and check if they are set
					foreach(string strType in CurrentItem.Columns)
					{
						switch(strType.ToUpper())
						{
							case "ID":                              
								strID = CurrentItems[j];
								break;

							case "PARENTID":                               
								strParentID = CurrentItems[j];
								break;

							case "NAME":
								strName = CurrentItems[j];
								break;

							case "SEQUENCE":
								j++;
								continue;

							case "DESCRIPTION":
								strDescription = CurrentItems[j];
								strDescription = strDescription.TrimEnd('\'');
								strDescription = strDescription.TrimStart('\'');
								if(strDescription.Length != 0)
								{
									strDescription = strDescription.Replace("\"","\"\"");
									strConfigData = strConfigData + "Description=\"" + strDescription + "\";";
								}
								break;

							case "ENABLE":
								if(CurrentItems[j].Length != 0)
								{
									strEnable = CurrentItems[j];
								}
								break;

							case "UPDATERATE":
								if(CurrentItems[j].Length != 0)
								{
									double tmpUpdateRate = Convert.ToDouble(CurrentItems[j]);
									tmpUpdateRate *= 1000;
									strConfigData = strConfigData + "UpdateRate=" + tmpUpdateRate.ToString() + ";";
								}
								break;

							case "ALARMVALUE":
								if(CurrentItems[j].Length != 0)
								{
									// The AlarmValue column is written into the 'Dig. Value'
									// field.
									strDigValue = CurrentItems[j];
								}
								break;

							case "MESSAGEBODY":
								strMessageBody = CurrentItems[j];
								strMessageBody = strMessageBody.TrimEnd('\'');
								strMessageBody = strMessageBody.TrimStart('\'');
								if(strMessageBody.Length != 0)
								{
									strMessageBody = strMessageBody.Replace("\"","\"\"");
									strConfigData = strConfigData + "MessageBody=\"" + strMessageBody + "\";";
								}
								break;

							case "SEVERITY":
								if(CurrentItems[j].Length != 0)
								{
									strSeverity = CurrentItems[j];
								}
								break;

							case "ACKREQUIRED":
								if(CurrentItems[j].Length != 0)
								{
									strAckRequired = CurrentItems[j];
								}
								break;

							case "RETURNTONORMALENABLE":
								if(CurrentItems[j].Length != 0)
								{
									strRtnEnable = CurrentItems[j];
								}
								break;

							case "RETURNTONORMALMESSAGEBODY":
								strRtnMessageBody = CurrentItems[j];
								strRtnMessageBody = strRtnMessageBody.TrimEnd('\'');
								strRtnMessageBody = strRtnMessageBody.TrimStart('\'');
								if(strRtnMessageBody.Length != 0)
								{
									strRtnMessageBody = strRtnMessageBody.Replace("\"","\"\"");
									strConfigData = strConfigData + "ReturnToNormalMessageBody=\"" + strRtnMessageBody + "\";";
								}
								break;

							default:
								allColumnsKnown = false;
								break;
						}

						//stop at an unknown column
						if(!allColumnsKnown) break;
						
						//increment to the next column
						j++;
					}
						
					if(allColumnsKnown)
					{
						//add the quote to the end
						strConfigData = strConfigData + "'";

						DigitalAlarms.AddElement(ParseLine(strID + "\t" + strParentID + "\t" + strName + "\t" + "'No'" + "\t" + strEnable + "\t" + strDigValue + "\t" + strSeverity + "\t"	+
							strAckRequired + "\t" + strRtnEnable + "\t" +  strConfigData));
					}
				}
				catch(Exception)
				{
				}
			}

			if(DigitalAlarms != null)
			{
				//add the table to the sections list
				Sections.Remove("DigitalAlarmDefinitions");
				Sections.Add("DigitalAlarmDefinitions",DigitalAlarms);
			}
		}

		/// <summary>
		/// Rebuilds LimitAlarmDefinitions. The deadband, the four limits and their enable, severity
		/// and acknowledge values become columns in HiHi, Hi, Lo, LoLo order, and Private is fixed
		/// at 'No'. Message texts, description and update rate go into ConfigData.
		/// </summary>
		private void ProcessLimitAlarm(SortedList Sections)
		{
			DataSection LimitAlarms = null; 
			DataSection CurrentItem;
			string[] CurrentItems;
			string strID = string.Empty;
			string strParentID = string.Empty;
			string strName = string.Empty;
			string strConfigData = "'";

			string strDescription = string.Empty, strDeadband = string.Empty, strHiHi = string.Empty;
			string strHi = string.Empty, strLo = string.Empty, strLoLo = string.Empty;
			string strHiHiEnable = string.Empty, strHiEnable = string.Empty, strLoEnable = string.Empty, strLoLoEnable = string.Empty;
			string strHiHiMessageBody = string.Empty, strHiMessageBody = string.Empty, strLoMessageBody = string.Empty, strLoLoMessageBody = string.Empty;
			string strHiHiSeverity = string.Empty, strHiSeverity = string.Empty, strLoSeverity = string.Empty, strLoLoSeverity = string.Empty;
			string strHiHiAckRequired = string.Empty, strHiAckRequired = string.Empty, strLoAckRequired = string.Empty, strLoLoAckRequired = string.Empty;
			string strRtnEnable = string.Empty, strRtnMessageBody = string.Empty;

			int j = 0;
			bool allColumnsKnown = true;

			CurrentItem = (DataSection)Sections["LimitAlarmDefinitions"];

			if(CurrentItem.Count > 1) 
			{
				LimitAlarms = new DataSection("LimitAlarmDefinitions");
				// ProcessSection renames several of these headers: HiHi becomes HiHiValue, 'HiHi
				// Req. Ack.' becomes HiHiAckRequired and 'RTN Enable' becomes
				// ReturnToNormalEnable. 'HiHi Enable' and 'HiHi Severity' become HiHiEnable and
				// HiHiSeverity through space removal alone.
				LimitAlarms.AddElement(ParseLine("'ID'\t'ParentID'\t'Name'\t'Private'\t'Deadband'\t'HiHi'\t'Hi'\t'Lo'\t'LoLo'\t'HiHi Enable'\t'Hi Enable'\t'Lo Enable'\t'LoLo Enable'\t'HiHi Severity'\t'Hi Severity'\t'Lo Severity'\t'LoLo Severity'\t'HiHi Req. Ack.'\t'Hi Req. Ack.'\t'Lo Req. Ack.'\t'LoLo Req. Ack.'\t'RTN Enable'\t'ConfigData'"));
			}

			for(int i=1; i<CurrentItem.Count;i++)
			{
				strDeadband = string.Empty;
				strHiHi = string.Empty;
				strHi = string.Empty;
				strLo = string.Empty;
				strLoLo = string.Empty;
				strHiHiEnable = string.Empty;
				strHiEnable = string.Empty;
				strLoEnable = string.Empty;
				strLoLoEnable = string.Empty;
				strHiHiSeverity = string.Empty;
				strHiSeverity = string.Empty;
				strLoSeverity = string.Empty;
				strLoLoSeverity = string.Empty;
				strHiHiAckRequired = string.Empty;
				strHiAckRequired = string.Empty;
				strLoAckRequired = string.Empty;
				strLoLoAckRequired = string.Empty;
				strRtnEnable = string.Empty;

				try
				{
					allColumnsKnown = true;
						
					strConfigData = "'";

					j = 0;
					
					CurrentItems = CurrentItem.GetItem(i);
						
					//go through all the columns ourselves which are strType and check if they are set
					foreach(string strType in CurrentItem.Columns)
					{
						switch(strType.ToUpper())
						{
							case "ID":                              
								strID = CurrentItems[j];
								break;

							case "PARENTID":                               
								strParentID = CurrentItems[j];
								break;

							case "NAME":
								strName = CurrentItems[j];
								break;

							case "SEQUENCE":
								j++;
								continue;

							case "DESCRIPTION":
								strDescription = CurrentItems[j];
								strDescription = strDescription.TrimEnd('\'');
								strDescription = strDescription.TrimStart('\'');
								if(strDescription.Length != 0)
								{
									strDescription = strDescription.Replace("\"","\"\"");
									strConfigData = strConfigData + "Description=\"" + strDescription + "\";";
								}
								break;

							case "DEADBAND":
								if(CurrentItems[j].Length != 0)
								{
									strDeadband = CurrentItems[j];
								}
								break;

							case "UPDATERATE":
								if(CurrentItems[j].Length != 0)
								{
									// As in the digital alarms, the rate is parsed in the current
									// culture and multiplied by 1000.
									double tmpUpdateRate = Convert.ToDouble(CurrentItems[j]);
									tmpUpdateRate *= 1000;
									strConfigData = strConfigData + "UpdateRate=" + tmpUpdateRate.ToString() + ";";
								}
								break;

							case "HIHIVALUE":
								if(CurrentItems[j].Length != 0)
								{
									strHiHi = CurrentItems[j];
								}
								break;

							case "HIVALUE":
								if(CurrentItems[j].Length != 0)
								{
									strHi = CurrentItems[j];
								}
								break;

							case "LOVALUE":
								if(CurrentItems[j].Length != 0)
								{
									strLo = CurrentItems[j];
								}
								break;

							case "LOLOVALUE":
								if(CurrentItems[j].Length != 0)
								{
									strLoLo = CurrentItems[j];
								}
								break;

							case "HIHIENABLE":
								if(CurrentItems[j].Length != 0)
								{
									strHiHiEnable = CurrentItems[j];
								}
								break;

							case "HIENABLE":
								if(CurrentItems[j].Length != 0)
								{
									strHiEnable = CurrentItems[j];
								}
								break;

							case "LOENABLE":
								if(CurrentItems[j].Length != 0)
								{
									strLoEnable = CurrentItems[j];
								}
								break;

							case "LOLOENABLE":
								if(CurrentItems[j].Length != 0)
								{
									strLoLoEnable = CurrentItems[j];
								}
								break;

							case "HIHIMESSAGEBODY":
								strHiHiMessageBody = CurrentItems[j];
								strHiHiMessageBody = strHiHiMessageBody.TrimEnd('\'');
								strHiHiMessageBody = strHiHiMessageBody.TrimStart('\'');
								if(strHiHiMessageBody.Length != 0)
								{
									strHiHiMessageBody = strHiHiMessageBody.Replace("\"","\"\"");
									strConfigData = strConfigData + "HiHiMessageBody=\"" + strHiHiMessageBody + "\";";
								}
								break;

							case "HIMESSAGEBODY":
								strHiMessageBody = CurrentItems[j];
								strHiMessageBody = strHiMessageBody.TrimEnd('\'');
								strHiMessageBody = strHiMessageBody.TrimStart('\'');
								if(strHiMessageBody.Length != 0)
								{
									strHiMessageBody = strHiMessageBody.Replace("\"","\"\"");
									strConfigData = strConfigData + "HiMessageBody=\"" + strHiMessageBody + "\";";
								}
								break;

							case "LOLOMESSAGEBODY":
								strLoLoMessageBody = CurrentItems[j];
								strLoLoMessageBody = strLoLoMessageBody.TrimEnd('\'');
								strLoLoMessageBody = strLoLoMessageBody.TrimStart('\'');
								if(strLoLoMessageBody.Length != 0)
								{
									strLoLoMessageBody = strLoLoMessageBody.Replace("\"","\"\"");
									strConfigData = strConfigData + "LoLoMessageBody=\"" + strLoLoMessageBody + "\";";
								}
								break;

							case "LOMESSAGEBODY":
								strLoMessageBody = CurrentItems[j];
								strLoMessageBody = strLoMessageBody.TrimEnd('\'');
								strLoMessageBody = strLoMessageBody.TrimStart('\'');
								if(strLoMessageBody.Length != 0)
								{
									strLoMessageBody = strLoMessageBody.Replace("\"","\"\"");
									strConfigData = strConfigData + "LoMessageBody=\"" + strLoMessageBody + "\";";
								}
								break;

							case "HIHISEVERITY":
								if(CurrentItems[j].Length != 0)
								{
									strHiHiSeverity = CurrentItems[j];
								}
								break;

							case "HISEVERITY":
								if(CurrentItems[j].Length != 0)
								{
									strHiSeverity = CurrentItems[j];
								}
								break;

							case "LOSEVERITY":
								if(CurrentItems[j].Length != 0)
								{
									strLoSeverity = CurrentItems[j];
								}
								break;

							case "LOLOSEVERITY":
								if(CurrentItems[j].Length != 0)
								{
									strLoLoSeverity = CurrentItems[j];
								}
								break;

							case "HIHIACKREQUIRED":
								if(CurrentItems[j].Length != 0)
								{
									strHiHiAckRequired = CurrentItems[j];
								}
								break;

							case "HIACKREQUIRED":
								if(CurrentItems[j].Length != 0)
								{
									strHiAckRequired = CurrentItems[j];
								}
								break;

							case "LOACKREQUIRED":
								if(CurrentItems[j].Length != 0)
								{
									strLoAckRequired = CurrentItems[j];
								}
								break;

							case "LOLOACKREQUIRED":
								if(CurrentItems[j].Length != 0)
								{
									strLoLoAckRequired = CurrentItems[j];
								}
								break;

							case "RETURNTONORMALENABLE":
								if(CurrentItems[j].Length != 0)
								{
									strRtnEnable = CurrentItems[j];
								}
								break;

							case "RETURNTONORMALMESSAGEBODY":
								strRtnMessageBody = CurrentItems[j];
								strRtnMessageBody = strRtnMessageBody.TrimEnd('\'');
								strRtnMessageBody = strRtnMessageBody.TrimStart('\'');
								if(CurrentItems[j].Length != 0)
								{
									strRtnMessageBody = strRtnMessageBody.Replace("\"","\"\"");
									strConfigData = strConfigData + "ReturnToNormalMessageBody=\"" + strRtnMessageBody + "\";";
								}
								break;

							default:
								allColumnsKnown = false;
								break;
						}

						//stop at an unknown column
						if(!allColumnsKnown) break;
						
						//increment to the next column
						j++;
					}
						
					if(allColumnsKnown)
					{
						//add the quote to the end
						strConfigData = strConfigData + "'";

						// Joined in the header's column order, ending with the RTN flag and
						// ConfigData.
						LimitAlarms.AddElement(ParseLine(strID + "\t" + strParentID + "\t" + strName + "\t" + "'No'" + "\t" + strDeadband + "\t" 
							+ strHiHi + "\t" + strHi + "\t" + strLo + "\t" + strLoLo + "\t"	+ strHiHiEnable + "\t" + strHiEnable + "\t" 
							+ strLoEnable + "\t" + strLoLoEnable + "\t" + strHiHiSeverity + "\t" + strHiSeverity + "\t"	+ strLoSeverity + "\t" 
							+ strLoLoSeverity + "\t" + strHiHiAckRequired + "\t" + strHiAckRequired + "\t" + strLoAckRequired + "\t" 
							+ strLoLoAckRequired + "\t" + strRtnEnable + "\t" + strConfigData));
					}
				}
				catch(Exception)
				{
				}
			}

			if(LimitAlarms != null)
			{
				//add the table to the sections list
				Sections.Remove("LimitAlarmDefinitions");
				Sections.Add("LimitAlarmDefinitions",LimitAlarms);
			}
		}

		/// <summary>
		/// Rebuilds SimulationSignals. The old Position value goes into the 'Offset' column, which
		/// ProcessSection renames back to Position, and NumSteps goes into 'Number of steps', which
		/// is written there as NumSteps.
		/// </summary>
		private void ProcessSimulationSignal(SortedList Sections)
		{
			DataSection SimulationSignal = null; 
			DataSection CurrentItem;
			string[] CurrentItems;
			string strID = string.Empty;
			string strParentID = string.Empty;
			string strName = string.Empty;
			string strConfigData = "'";


			string strDescription = string.Empty, strType = string.Empty, strAmplitude = string.Empty, strNumSteps = string.Empty;
			string strPeriod = string.Empty, strPhase = string.Empty, strOffset = string.Empty, strRatio = string.Empty;
			int j = 0;
			bool allColumnsKnown = true;

			CurrentItem = (DataSection)Sections["SimulationSignals"];

			if(CurrentItem.Count > 1) 
			{
				SimulationSignal = new DataSection("SimulationSignals");
				// Header order matches the join further down: Type, Amplitude, steps, Period,
				// Phase, Offset, Ratio, ConfigData.
				SimulationSignal.AddElement(ParseLine("'ID'\t'ParentID'\t'Name'\t'Type'\t'Amplitude'\t'Number of steps'\t'Period'\t'Phase'\t'Offset'\t'Ratio'\t'ConfigData'"));
			}

			for(int i=1; i<CurrentItem.Count;i++)
			{
				strAmplitude = string.Empty;
				strType = string.Empty;
				strNumSteps = string.Empty;
				strPeriod = string.Empty;
				strPhase = string.Empty;
				strOffset = string.Empty;
				strRatio = string.Empty;

				try
				{
					allColumnsKnown = true;
						
					strConfigData = "'";

					j = 0;
					
					CurrentItems = CurrentItem.GetItem(i);
						
					//go through all the columns ourselves which are strType and check if they are set
					foreach(string strHeader in CurrentItem.Columns)
					{
						switch(strHeader.ToUpper())
						{
							case "ID":                              
								strID = CurrentItems[j];
								break;

							case "PARENTID":                               
								strParentID = CurrentItems[j];
								break;

							case "NAME":
								strName = CurrentItems[j];
								break;

							case "SEQUENCE":
								j++;
								continue;

							case "DESCRIPTION":
								strDescription = CurrentItems[j];
								strDescription = strDescription.TrimEnd('\'');
								strDescription = strDescription.TrimStart('\'');								
								if(strDescription.Length != 0)
								{
									strDescription = strDescription.Replace("\"","\"\"");
									strConfigData = strConfigData + "Description=\"" + strDescription + "\";";
								}
								break;


							case "TYPE":
								if(CurrentItems[j].Length != 0)
								{
									strType = CurrentItems[j];
								}
								break;

							case "AMPLITUDE":
								if(CurrentItems[j].Length != 0)
								{
									strAmplitude = CurrentItems[j];
								}
								break;

							case "NUMSTEPS":
								if(CurrentItems[j].Length != 0)
								{
									strNumSteps = CurrentItems[j];
								}
								break;

							case "PERIOD":
								if(CurrentItems[j].Length != 0)
								{
									strPeriod = CurrentItems[j];
								}
								break;

							case "PHASE":
								if(CurrentItems[j].Length != 0)
								{
									strPhase = CurrentItems[j];
								}
								break;

							case "POSITION":
								if(CurrentItems[j].Length != 0)
								{
									strOffset = CurrentItems[j];
								}
								break;

							case "RATIO":
								if(CurrentItems[j].Length != 0)
								{
									strRatio = CurrentItems[j];
								}
								break;

							default:
								allColumnsKnown = false;
								break;
						}

						//stop at an unknown column
						if(!allColumnsKnown) break;
						
						//increment to the next column
						j++;
					}
						
					if(allColumnsKnown)
					{
						//add the quote to the end
						strConfigData = strConfigData + "'";

						SimulationSignal.AddElement(ParseLine(strID + "\t" + strParentID + "\t" + strName + "\t" + strType + "\t" + strAmplitude + "\t"	+
							strNumSteps + "\t" + strPeriod + "\t" + strPhase + "\t" + strOffset + "\t" + strRatio + "\t" +  strConfigData));
					}
				}
				catch(Exception)
				{
				}
			}

			if(SimulationSignal != null)
			{
				//add the table to the sections list
				Sections.Remove("SimulationSignals");
				Sections.Add("SimulationSignals",SimulationSignal);
			}
		}


		/// <summary>
		/// Rebuilds a DeviceFoldersN section under the same key, with Simulate as a column and the
		/// description and DisableWrites in ConfigData.
		/// </summary>
		private void ProcessDeviceFolder(SortedList Sections, string TableName)
		{
			DataSection DeviceFolders = null; 
			DataSection CurrentItem;
			string[] CurrentItems;
			string strID = string.Empty;
			string strParentID = string.Empty;
			string strName = string.Empty;
			string strConfigData = "'";

			string strDescription = string.Empty, strSimulate = string.Empty;
			int j = 0;
			bool allColumnsKnown = true;

			CurrentItem = (DataSection)Sections[TableName];

			if(CurrentItem.Count > 1) 
			{
				DeviceFolders = new DataSection(TableName);
				DeviceFolders.AddElement(ParseLine("'ID'\t'ParentID'\t'Name'\t'Simulate'\t'ConfigData'"));
			}

			for(int i=1; i<CurrentItem.Count;i++)
			{
				// Reset per row, so a folder without a Simulate value gets an empty field.
				strSimulate = string.Empty;
				strConfigData = "'";

				try
				{
					allColumnsKnown = true;
						
					j = 0;
					
					CurrentItems = CurrentItem.GetItem(i);
						
					//go through all the columns ourselves which are strType and check if they are set
					foreach(string strType in CurrentItem.Columns)
					{
						switch(strType.ToUpper())
						{
							case "ID":                              
								strID = CurrentItems[j];
								break;

							case "PARENTID":                               
	                            strParentID = CurrentItems[j];
								break;

							case "NAME":
								strName = CurrentItems[j];
								break;

							case "DESCRIPTION":
								strDescription = CurrentItems[j];
								strDescription = strDescription.TrimEnd('\'');
								strDescription = strDescription.TrimStart('\'');
								if(strDescription.Length != 0)
								{
									strDescription = strDescription.Replace("\"","\"\"");
									strConfigData = strConfigData + "Description=\"" + strDescription + "\";";
								}
								break;

							case "SEQUENCE":
								j++;
								continue;

							case "SIMULATE":
								if(CurrentItems[j].Length != 0)
								{
									strSimulate = CurrentItems[j];
								}
								break;

							// An empty DisableWrites adds nothing; "FALSE" gives 0 and any other
							// value 1.
							case "DISABLEWRITES":
								if(CurrentItems[j].Length != 0)
								{
									if(CurrentItems[j].ToUpper().Equals("FALSE"))
									{
										strConfigData = strConfigData + "DisableWrites=0;";
									}
									else
									{
										strConfigData = strConfigData + "DisableWrites=1;";
									}
								}
								break;

							default:
								allColumnsKnown = false;
								break;
						}

						//stop at an unknown column
						if(!allColumnsKnown) break;

						//increment to the next column
						j++;
					}
						
					if(allColumnsKnown)
					{
						//add the quote to the end
						strConfigData = strConfigData + "'";

						DeviceFolders.AddElement(ParseLine(strID + "\t" + strParentID + "\t" + strName + "\t" + strSimulate + "\t"	+ strConfigData));

					}
				}
				catch(Exception)
				{
				}
			}

			if(DeviceFolders != null)
			{
				//add the table to the sections list
				Sections.Remove(TableName);
				Sections.Add(TableName,DeviceFolders);
			}
		}

		/// <summary>
		/// Rebuilds a DevicesN section. Simulate is kept, DriverAgent is fixed at 1, and ConfigData
		/// gets the description, DisableWrites and a fixed block of bit-order settings. Each
		/// device's PriorityUnsolicited value is recorded in DeviceLocationToUnsPriority for
		/// GetTheGroupName.
		/// </summary>
		private void ProcessDevice(SortedList Sections, string TableName)
		{
			DataSection Devices = null; 
			DataSection CurrentItem;
			string[] CurrentItems;
			string strID = string.Empty;
			string strParentID = string.Empty;
			string strName = string.Empty;
			string strConfigData = "'";

			string strDescription = string.Empty, strSimulate = string.Empty;
			int j = 0;

			bool allColumnsKnown = true;

			CurrentItem = (DataSection)Sections[TableName];

			if(CurrentItem.Count > 1) 
			{
				Devices = new DataSection(TableName);
				Devices.AddElement(ParseLine("'ID'\t'ParentID'\t'Name'\t'Simulate'\t'DriverAgent'\t'ConfigData'"));
			}

			for(int i=1; i<CurrentItem.Count;i++)
			{
				strSimulate = string.Empty;
				strConfigData = "'";

				try
				{
					allColumnsKnown = true;
						
					j = 0;
					
					CurrentItems = CurrentItem.GetItem(i);
						
					//go through all the columns ourselves which are strType and check if they are set
					foreach(string strType in CurrentItem.Columns)
					{
						switch(strType.ToUpper())
						{
							case "ID":                              
								strID = CurrentItems[j];
								break;

							case "PARENTID":                               
								strParentID = CurrentItems[j];
								break;

							case "NAME":
								strName = CurrentItems[j];
								break;

							case "DESCRIPTION":
								strDescription = CurrentItems[j];
								strDescription = strDescription.TrimEnd('\'');
								strDescription = strDescription.TrimStart('\'');
								if(strDescription.Length != 0)
								{
									strDescription = strDescription.Replace("\"","\"\"");
									strConfigData = strConfigData + "Description=\"" + strDescription + "\";";
								}
								break;

							case "SEQUENCE":
								j++;
								continue;

							case "SIMULATE":
								if(CurrentItems[j].Length != 0)
								{
									strSimulate = CurrentItems[j];
								}
								break;

							case "DISABLEWRITES":
								if(CurrentItems[j].Length != 0)
								{
									if(CurrentItems[j].ToUpper().Equals("FALSE"))
									{
										strConfigData = strConfigData + "DisableWrites=0;";
									}
									else
									{
										strConfigData = strConfigData + "DisableWrites=1;";
									}
								}
								break;

							case "PRIORITYUNSOLICITED":
								// Keyed by the ID read so far in this row, so the ID column must
								// come before this one. A device ID already in the list makes Add
								// throw, and the catch drops the row.
								DeviceLocationToUnsPriority.Add(strID,CurrentItems[j]);
								break;

							case "ADDRESSFORMAT":
								// AddressFormat is read past without being written anywhere.
								break;

							default:
								allColumnsKnown = false;
								break;
						}

						//stop at an unknown column
						if(!allColumnsKnown) break;

						//increment to the next column
						j++;
					}
						
					if(allColumnsKnown)
					{
						// Fixed settings appended verbatim to every converted device.
						strConfigData = strConfigData + "INT16BitOrder=0;INT32BitOrder=0;INT64BitOrder=0;FLOAT32BitOrder=0;FLOAT64BitOrder=0;BCD16BitOrder=0;BCD32BitOrder=-2147483640;STRINGBitOrder=-2147483644;WSTRINGBitOrder=0;AcceptAllUnsolicited=0;";

						strConfigData = strConfigData + "'";

						// The literal 1 fills DriverAgent, which ProcessSection writes as the
						// DriverClass element.
						Devices.AddElement(ParseLine(strID + "\t" + strParentID + "\t" + strName + "\t" + strSimulate + "\t1\t"	+ strConfigData));
					}
				}
				catch(Exception)
				{
				}
			}

			if(Devices != null)
			{
				//add the table to the sections list
				Sections.Remove(TableName);
				Sections.Add(TableName,Devices);
			}
		}


		/// <summary>
		/// Rebuilds a FoldersNM section in the same shape as ProcessDeviceFolder: Simulate as a
		/// column, and the description and DisableWrites in ConfigData.
		/// </summary>
		private void ProcessFolder(SortedList Sections, string TableName)
		{
			DataSection Folders = null; 
			DataSection CurrentItem;
			string[] CurrentItems;
			string strID = string.Empty;
			string strParentID = string.Empty;
			string strName = string.Empty;
			string strConfigData = "'";

			string strDescription = string.Empty, strSimulate = string.Empty;
			int j = 0;
			bool allColumnsKnown = true;

			CurrentItem = (DataSection)Sections[TableName];

			if(CurrentItem.Count > 1) 
			{
				Folders = new DataSection(TableName);
				Folders.AddElement(ParseLine("'ID'\t'ParentID'\t'Name'\t'Simulate'\t'ConfigData'"));
			}

			for(int i=1; i<CurrentItem.Count;i++)
			{
				strSimulate = string.Empty;
				strConfigData = "'";

				try
				{
					allColumnsKnown = true;
						
					j = 0;
					
					CurrentItems = CurrentItem.GetItem(i);
						
					//go through all the columns ourselves which are strType and check if they are set
					foreach(string strType in CurrentItem.Columns)
					{
						switch(strType.ToUpper())
						{
							case "ID":                              
								strID = CurrentItems[j];
								break;

							case "PARENTID":                               
								strParentID = CurrentItems[j];
								break;

							case "NAME":
								strName = CurrentItems[j];
								break;

							case "DESCRIPTION":
								strDescription = CurrentItems[j];
								strDescription = strDescription.TrimEnd('\'');
								strDescription = strDescription.TrimStart('\'');
								if(strDescription.Length != 0)
								{
									strDescription = strDescription.Replace("\"","\"\"");
									strConfigData = strConfigData + "Description=\"" + strDescription + "\";";
								}
								break;

							case "SEQUENCE":
								j++;
								continue;

							case "SIMULATE":
								if(CurrentItems[j].Length != 0)
								{
									strSimulate = CurrentItems[j];
								}
								break;

							case "DISABLEWRITES":
								if(CurrentItems[j].Length != 0)
								{
									if(CurrentItems[j].ToUpper().Equals("FALSE"))
									{
										strConfigData = strConfigData + "DisableWrites=0;";
									}
									else
									{
										strConfigData = strConfigData + "DisableWrites=1;";
									}
								}
								break;

							default:
								allColumnsKnown = false;
								break;
						}

						//stop at an unknown column
						if(!allColumnsKnown) break;

						//increment to the next column
						j++;
					}
						
					if(allColumnsKnown)
					{
						//add the quote to the end
						strConfigData = strConfigData + "'";

						Folders.AddElement(ParseLine(strID + "\t" + strParentID + "\t" + strName + "\t" + strSimulate + "\t"	+ strConfigData));
					}
				}
				catch(Exception)
				{
				}
			}

			if(Folders != null)
			{
				//add the table to the sections list
				Sections.Remove(TableName);
				Sections.Add(TableName,Folders);
			}
		}

		/// <summary>
		/// Rebuilds an UnsolicitedMessageFilterN section and links it to groups and nodes. For each
		/// kept row, GetTheGroupName makes sure an UnsMsgFilterGroupN row exists for the filter's
		/// parent device. Per device, the row with the highest numeric Priority supplies the
		/// routing filter, source address and network node. Afterwards each chosen network node in
		/// NetworkNodes gets UnsRoutingFilter and UnsSrcNodeAddrFilter pairs in its ConfigData.
		/// </summary>
		private void ProcessUnsolicitedMessageFilter(SortedList Sections, string TableName)
		{
			DataSection UnsMsgFiltersGroups = null; 
			DataSection CurrentItem;
			string[] CurrentItems;
			string strID = string.Empty;
			string strParentID = string.Empty;
			string strDescription = "'";
			string strPriorityIn = string.Empty;
			string strEnable = string.Empty;
			string strNetworkNode = string.Empty;
			string strSlavePathFilter = string.Empty;
			string strRoutingFilter = string.Empty;
			string strSrcNodeAddr = string.Empty;

			// Group numbering restarts at 1 for each filter table, so each level's groups are
			// named New Group1, New Group2 and so on.
			int CurrentGroupNumber = 1;

			string strConfigData = "'";

			// Holds, per parent device ID, the largest Priority seen so far. The three lists below
			// hold that same row's routing filter, source address and network node under the same
			// key.
			SortedList LowestGroupPriority = new SortedList();
			SortedList sRoutingFilter = new SortedList();
			SortedList sSrcNodeAddress = new SortedList();
			SortedList sNetworkNode = new SortedList();

			int j = 0;
			bool allColumnsKnown = true;


			CurrentItem = (DataSection)Sections[TableName];

			if(CurrentItem.Count > 1) 
			{
				UnsMsgFiltersGroups = new DataSection(TableName);
				UnsMsgFiltersGroups.AddElement(ParseLine("'ID'\t'ParentID'\t'Priority'\t'Enable'\t'Network Connection'\t'Network Node'\t'ConfigData'"));
			}

			for(int i=1; i<CurrentItem.Count;i++)
			{
				strPriorityIn = string.Empty;
				strEnable = string.Empty;
				strRoutingFilter = string.Empty;
				strNetworkNode = string.Empty;
				strSrcNodeAddr = string.Empty;
				try
				{
					allColumnsKnown = true;
						
					strConfigData = "'";

					j = 0;
					
					CurrentItems = CurrentItem.GetItem(i);
						
					//go through all the columns ourselves which are strType and check if they are set
					foreach(string strType in CurrentItem.Columns)
					{
						switch(strType.ToUpper())
						{
							case "ID":                              
								strID = CurrentItems[j];
								break;

							case "PARENTID":                               
								strParentID = CurrentItems[j];
								break;

							case "DESCRIPTION":
								strDescription = CurrentItems[j];
								strDescription = strDescription.TrimEnd('\'');
								strDescription = strDescription.TrimStart('\'');
								if(strDescription.Length != 0)
								{
									strDescription = strDescription.Replace("\"","\"\"");
									strConfigData = strConfigData + "Description=\"" + strDescription + "\";";
								}
								break;

							case "SEQUENCE":
								j++;
								continue;

							case "PRIORITY":
								if(CurrentItems[j].Length != 0)
								{
									strPriorityIn = CurrentItems[j];
								}
								break;

							case "ENABLE":
								if(CurrentItems[j].Length != 0)
								{
									strEnable = CurrentItems[j];
								}
								break;

							case "NETWORKNODE":
								if(CurrentItems[j].Length != 0)
								{
									strNetworkNode = CurrentItems[j];
								}
								break;

							case "SLAVEPATHFILTER":
								strSlavePathFilter = CurrentItems[j];
								strSlavePathFilter = strSlavePathFilter.TrimEnd('\'');
								strSlavePathFilter = strSlavePathFilter.TrimStart('\'');
								if(strSlavePathFilter.Length != 0)
								{
									// SlavePathFilter is written as DsFilter in double quotes,
									// without doubling inner quotes.
									strConfigData = strConfigData + "DsFilter=\"" + strSlavePathFilter + "\";";
								}
								break;

							case "ROUTINGFILTER":
								if(CurrentItems[j].Length != 0)
								{
									strRoutingFilter = CurrentItems[j];
								}
								break;

							case "SRCNODEADDRESS":
								if(CurrentItems[j].Length != 0)
								{
									strSrcNodeAddr = CurrentItems[j];
								}
								break;

							default:
								allColumnsKnown = false;
								break;
						}

						//stop at an unknown column
						if(!allColumnsKnown) break;

						//increment to the next column
						j++;
					}
						
					if(allColumnsKnown)
					{
						// Adds a group row for strParentID to UnsMsgFilterGroupN unless one
						// exists.
						GetTheGroupName(TableName,strParentID,ref CurrentGroupNumber,Sections);

						if(LowestGroupPriority.ContainsKey(strParentID) == true)
						{
							// Compared as integers. Device 7 with priorities 2 then 5 keeps the
							// priority-5 row's values, and a later equal or lower one is ignored.
							// A non-numeric priority throws here and drops the row, but only once
							// the device already has an entry.
							if(System.Convert.ToInt32(LowestGroupPriority[strParentID].ToString()) < System.Convert.ToInt32(strPriorityIn))
							{
								LowestGroupPriority.Remove(strParentID);
								LowestGroupPriority.Add(strParentID,strPriorityIn);

								sRoutingFilter.Remove(strParentID);
								sRoutingFilter.Add(strParentID,strRoutingFilter);

								sSrcNodeAddress.Remove(strParentID);
								sSrcNodeAddress.Add(strParentID,strSrcNodeAddr);

								sNetworkNode.Remove(strParentID);
								sNetworkNode.Add(strParentID,strNetworkNode);
							}
						}
						else
						{
							// The device's first row is stored without any numeric conversion.
							LowestGroupPriority.Add(strParentID,strPriorityIn);
							sRoutingFilter.Add(strParentID,strRoutingFilter);
							sSrcNodeAddress.Add(strParentID,strSrcNodeAddr);
							sNetworkNode.Add(strParentID,strNetworkNode);
						}

						//add the quote to the end
						strConfigData = strConfigData + "'";

						// The '' field leaves Network Connection empty; the network node value is
						// kept in its own column.
						UnsMsgFiltersGroups.AddElement(ParseLine(strID + "\t" + strParentID + "\t" + strPriorityIn + "\t" + strEnable + "\t''\t" + strNetworkNode + "\t"  + strConfigData));
					}
				}
				catch(Exception)
				{
				}
			}

			if(UnsMsgFiltersGroups != null)
			{
				//add the table to the sections list
				Sections.Remove(TableName);
				Sections.Add(TableName,UnsMsgFiltersGroups);
			}

			//now update the unsolicited groups
			if(Sections.ContainsKey("NetworkNodes"))
			{
				string[] newRow;
				string oldConfigData = string.Empty;
				DataSection NetworkNodes;

				NetworkNodes = (DataSection)Sections["NetworkNodes"];
				int configDataColNum = 0;
				// Counts the headers that come before ConfigData in the NetworkNodes section.
				foreach(string strType in NetworkNodes.Columns)
				{
					if(strType.Equals("ConfigData")) break;
					configDataColNum++;
				}

				//go through all the available network nodes and update the table
				foreach(string nodeID in sNetworkNode.Keys)
				{
					string nodeColName=string.Empty;

					// The network node chosen for this device; it is compared with each node row's
					// ID.
					string NetworkNodeInfo = sNetworkNode[nodeID].ToString();

					for(int i=1; i<NetworkNodes.Count;i++)
					{
						//returns node id
						nodeColName = NetworkNodes.GetID(i);

                        //if we found the network node
						if(nodeColName.Equals(NetworkNodeInfo))
						{
							//get the node's row
							newRow = NetworkNodes.GetItem(i);

							//remove from the dataset so we can update
							NetworkNodes.RemoveElement(i);

							//get the config data
							oldConfigData = newRow[configDataColNum - 1];
							// The closing single quote is removed so pairs can be appended, and it
							// is put back afterwards.
							oldConfigData = oldConfigData.TrimEnd('\'');

							//update the config data columns
							if(oldConfigData.IndexOf("UnsRoutingFilter") == -1)
								oldConfigData = oldConfigData + "UnsRoutingFilter=\"" + sRoutingFilter[nodeID].ToString() + "\";";
							if(oldConfigData.IndexOf("UnsSrcNodeAddrFilter") == -1)
								oldConfigData = oldConfigData + "UnsSrcNodeAddrFilter=\"" + sSrcNodeAddress[nodeID].ToString() + "\";";

							//put in the ending bound
							oldConfigData = oldConfigData + "'";
							
							//update the data set 
							newRow[configDataColNum - 1] = oldConfigData;
							// The updated row is added back as a new element, so it moves to the
							// end of the section.
							NetworkNodes.AddElement(newRow);
						}
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds an AccessPathN section with Priority, Enable and Network Node columns and the
		/// description in ConfigData.
		/// </summary>
		private void ProcessAccessPath(SortedList Sections, string TableName)
		{
			DataSection AccessPath = null; 
			DataSection CurrentItem;
			string[] CurrentItems;
			string strID = string.Empty;
			string strParentID = string.Empty;
			string strDescription = "'";
			string strPriority = string.Empty;
			string strEnable = string.Empty;
			string strNetworkNode = string.Empty;

			string strConfigData = "'";

			int j = 0;
			bool allColumnsKnown = true;

			CurrentItem = (DataSection)Sections[TableName];

			if(CurrentItem.Count > 1) 
			{
				AccessPath = new DataSection(TableName);
				AccessPath.AddElement(ParseLine("'ID'\t'ParentID'\t'Priority'\t'Enable'\t'Network Node'\t'ConfigData'"));
			}

			for(int i=1; i<CurrentItem.Count;i++)
			{
				strPriority = string.Empty;
				strEnable = string.Empty;
				strNetworkNode = string.Empty;
				
				try
				{
					allColumnsKnown = true;
						
					strConfigData = "'";

					j = 0;
					
					CurrentItems = CurrentItem.GetItem(i);
						
					//go through all the columns ourselves which are strType and check if they are set
					foreach(string strType in CurrentItem.Columns)
					{
						switch(strType.ToUpper())
						{
							case "ID":                              
								strID = CurrentItems[j];
								break;

							case "PARENTID":                               
								strParentID = CurrentItems[j];
								break;

							case "DESCRIPTION":
								strDescription = CurrentItems[j];
								strDescription = strDescription.TrimEnd('\'');
								strDescription = strDescription.TrimStart('\'');
								if(strDescription.Length != 0)
								{
									strDescription = strDescription.Replace("\"","\"\"");
									strConfigData = strConfigData + "Description=\"" + strDescription + "\";";
								}
								break;

							case "SEQUENCE":
								j++;
								continue;

							case "PRIORITY":
								if(CurrentItems[j].Length != 0)
								{
									strPriority = CurrentItems[j];
								}
								break;

							case "ENABLE":
								if(CurrentItems[j].Length != 0)
								{
									strEnable = CurrentItems[j];
								}
								break;

							case "NETWORKNODE":
								if(CurrentItems[j].Length != 0)
								{
									strNetworkNode = CurrentItems[j];
								}
								break;

							default:
								allColumnsKnown = false;
								break;
						}

						//stop at an unknown column
						if(!allColumnsKnown) break;

						//increment to the next column
						j++;
					}
						
					if(allColumnsKnown)
					{
						//add the quote to the end
						strConfigData = strConfigData + "'";

						AccessPath.AddElement(ParseLine(strID + "\t" + strParentID + "\t" + strPriority + "\t" + strEnable + "\t" + strNetworkNode + "\t" +  strConfigData));
					}
				}
				catch(Exception)
				{
				}
			}

			if(AccessPath != null)
			{
				//add the table to the sections list
				Sections.Remove(TableName);
				Sections.Add(TableName,AccessPath);
			}
		}

		/// <summary>
		/// Rebuilds a DataItemsNM section. Device data type codes become the type names that
		/// ProcessSection later turns into new codes. The register type, starting address, bit and
		/// vector fields are combined into one DataAddress pair by GenerateDataAddress. Display,
		/// label and alarm texts go into ConfigData, and the other settings keep their own columns.
		/// </summary>
		private void ProcessDataItem(SortedList Sections, string TableName)
		{
			DataSection DataItems = null; 
			DataSection CurrentItem;
			string[] CurrentItems;
			string strID = string.Empty;
			string strParentID = string.Empty;
			string strName = string.Empty;
			string strSimpleDataType = string.Empty;
			string strDataType = string.Empty;
			string strSimulate = string.Empty;
			string strSimulationSignal = string.Empty;
			string strManual = string.Empty;
			string strUseConversion = string.Empty;
			string strConversion = string.Empty;
			string strGenerateAlarms = string.Empty;
			string strLimitAlarmDef="";
			string strDigitalAlarmDef="";

			string strConfigData = "'";

			string registerType = string.Empty;
			string startAddress = string.Empty;
			string bitField = string.Empty;
			string bitNumber = string.Empty;
			string bitCount = string.Empty;
			string vector = string.Empty;
			string strVectorNumOfElements = string.Empty;

			string strEuUnits = string.Empty, strDescription = string.Empty, strCloseLabel = string.Empty, strOpenLabel = string.Empty;
			string strFgColor = string.Empty, strBkColor = string.Empty, strBlinkString = string.Empty;
			string strBMPFile = string.Empty, strSoundFile = string.Empty, strHTMLFile = string.Empty, strDefDisplay = string.Empty;
			string strAviFile = string.Empty, strUpdateFlags = string.Empty, strUnsUpdateLateInterval = string.Empty, strManualValue = string.Empty;
			string strMessagePrefix = string.Empty, StrLength=string.Empty;
			string strMonitor = string.Empty;

			int j = 0;
			bool allColumnsKnown = true;

			CurrentItem = (DataSection)Sections[TableName];

			if(CurrentItem.Count > 1) 
			{
				DataItems = new DataSection(TableName);
				// Monitor comes after ConfigData here; the join below uses the same order.
				DataItems.AddElement(ParseLine("'ID'\t'ParentID'\t'Name'\t'Simple Data Type'\t'Data Type'\t'Simulate'\t'Simulation Signal'\t'Manual'\t'Use Conversion'\t'Conversion'\t'Generate Alarms'\t'Limit Alarm Def.'\t'Digital Alarm Def.'\t'ConfigData'\t'Monitor'"));
			}

			for(int i=1; i<CurrentItem.Count;i++)
			{
				// Column values are reset per row; the text fields are only appended to ConfigData
				// when their own column is read.
				strEuUnits = string.Empty;
				strDescription = string.Empty;
				strSimpleDataType = string.Empty;
				strDataType = string.Empty;
				strManual = string.Empty;
				strUseConversion = string.Empty;
				strConversion = string.Empty;
				strGenerateAlarms = string.Empty;
				strLimitAlarmDef  = string.Empty;
				strDigitalAlarmDef = string.Empty;
												
				strSimulate = string.Empty;
				strSimulationSignal = string.Empty;
				
				strMonitor = string.Empty;
				registerType = startAddress = bitField = bitNumber = bitCount = vector = strVectorNumOfElements = string.Empty;

				try
				{
					allColumnsKnown = true;
						
					strConfigData = "'";

					j = 0;
					
					CurrentItems = CurrentItem.GetItem(i);
						
					//go through all the columns ourselves which are strType and check if they are set
					foreach(string strType in CurrentItem.Columns)
					{
						switch(strType.ToUpper())
						{
							case "ID":                              
								strID = CurrentItems[j];
								break;

							case "PARENTID":                               
								strParentID = CurrentItems[j];
								break;

							case "NAME":
								strName = CurrentItems[j];
								break;

							case "SEQUENCE":
								j++;
								continue;

							case "SIMULATE":
								if(CurrentItems[j].Length != 0)
								{
									strSimulate = CurrentItems[j];
								}
								break;

							case "SIMULATIONSIGNAL":
								if(CurrentItems[j].Length != 0)
								{
									strSimulationSignal = CurrentItems[j];
								}
								else
								{
									strSimulationSignal = string.Empty;
								}
								break;


							case "REGISTERTYPE":
								if(CurrentItems[j].Length != 0)
								{
									registerType = CurrentItems[j];
								}
								break;

							case "STARTINGADDRESS":
								if(CurrentItems[j].Length != 0)
								{
									startAddress = CurrentItems[j];
								}
								break;

							case "BITFIELD":
								if(CurrentItems[j].Length != 0)
								{
									bitField = CurrentItems[j];
								}
								break;

							case "BITNUMBER":
								if(CurrentItems[j].Length != 0)
								{
									bitNumber = CurrentItems[j];
								}
								break;

							case "BITCOUNT":
								if(CurrentItems[j].Length != 0)
								{
									bitCount = CurrentItems[j];
								}
								break;

							case "DEVICEDATATYPE":
								if(CurrentItems[j].Length != 0)
								{
									// Old codes map to names; for example, "3" becomes SIGNED
									// 16-BIT and "10" becomes IEEE 32-BIT. Any other non-empty
									// code gives DEFAULT, and an empty cell leaves the type empty.
									switch(CurrentItems[j].ToUpper())
									{
										case "1":
											strSimpleDataType = "BOOLEAN";
											break;

										case "3":
											strSimpleDataType = "SIGNED 16-BIT";
											break;

										case "4":
											strSimpleDataType = "SIGNED 32-BIT";
											break;

										case "7":
											strSimpleDataType = "UNSIGNED 16-BIT";
											break;

										case "8":
											strSimpleDataType = "UNSIGNED 32-BIT";
											break;

										case "10":   
											strSimpleDataType = "IEEE 32-BIT";
											break;

										case "16":
											strSimpleDataType = "STRING 8-BIT ASCII";
											break;

										default:
											strSimpleDataType = "DEFAULT";
											break;
									}
								}
								break;

							case "DATALENGTH":
								StrLength = CurrentItems[j];
								StrLength = StrLength.TrimEnd('\'');
								StrLength = StrLength.TrimStart('\'');
								if(StrLength.Length != 0)
								{
									strConfigData = strConfigData + "StrLength=" + StrLength + ";";
								}
								break;

							case "VECTOR":
								if(CurrentItems[j].Length != 0)
								{
									vector = CurrentItems[j];
								}
								break;

							case "VECTORLOWERBOUND":
								// VectorLowerBound is dropped; only the element count goes into
								// the address.
								j++;
								continue;

							case "VECTORNUMELEMENTS":
								if(CurrentItems[j].Length != 0)
								{
									strVectorNumOfElements = CurrentItems[j];
								}
								break;

							case "MANUAL":
								if(CurrentItems[j].Length != 0)
								{
									strManual = CurrentItems[j];
								}
								break;

							case "MANUALVALUE":
								strManualValue = CurrentItems[j];
								strManualValue = strManualValue.TrimEnd('\'');
								strManualValue = strManualValue.TrimStart('\'');
								if(strManualValue.Length != 0)
								{
									strManualValue = strManualValue.Replace("\"","\"\"");
									strConfigData = strConfigData + "ManualValue=\"" + strManualValue + "\";";
								}
								break;

							case "USECONVERSION":
								if(CurrentItems[j].Length != 0)
								{
									strUseConversion = CurrentItems[j];
								}
								break;


							case "CONVERSION":
								if(CurrentItems[j].Length != 0)
								{
									strConversion = CurrentItems[j];
								}
								break;

							case "MESSAGEPREFIX":
								strMessagePrefix = CurrentItems[j];
								strMessagePrefix = strMessagePrefix.TrimEnd('\'');
								strMessagePrefix = strMessagePrefix.TrimStart('\'');
								if(strMessagePrefix.Length != 0)
								{
									strMessagePrefix = strMessagePrefix.Replace("\"","\"\"");
									strConfigData = strConfigData + "AlarmMessagePrefix=\"" + strMessagePrefix + "\";";
								}
								break;

							case "GENERATEALARMS":
								if(CurrentItems[j].Length != 0)
								{
									strGenerateAlarms = CurrentItems[j];
								}
								break;

							case "LIMITALARMDEFINITION":
								if(CurrentItems[j].Length != 0)
								{
									strLimitAlarmDef = CurrentItems[j];											
								}
								break;

							case "DIGITALALARMDEFINITION":
								if(CurrentItems[j].Length != 0)
								{
									strDigitalAlarmDef = CurrentItems[j];											
								}
								break;

							case "EUUNITS":
								strEuUnits = CurrentItems[j];
								strEuUnits = strEuUnits.TrimEnd('\'');
								strEuUnits = strEuUnits.TrimStart('\'');
								if(strEuUnits.Length != 0)
								{
									strEuUnits = strEuUnits.Replace("\"","\"\"");
									strConfigData = strConfigData + "EUUnits=\"" + strEuUnits + "\";";
								}
								break;

							case "DESCRIPTION":
								strDescription = CurrentItems[j];
								strDescription = strDescription.TrimEnd('\'');
								strDescription = strDescription.TrimStart('\'');
								if(strDescription.Length != 0)
								{
									strDescription = strDescription.Replace("\"","\"\"");
									strConfigData = strConfigData + "Description=\"" + strDescription + "\";";
								}
								break;

							case "CLOSELABEL":
								strCloseLabel = CurrentItems[j];
								strCloseLabel = strCloseLabel.TrimEnd('\'');
								strCloseLabel = strCloseLabel.TrimStart('\'');
								if(strCloseLabel.Length != 0)
								{
									strCloseLabel = strCloseLabel.Replace("\"","\"\"");
									strConfigData = strConfigData + "CloseLabel=\"" + strCloseLabel + "\";";
								}
								break;

							case "OPENLABEL":
								strOpenLabel = CurrentItems[j];
								strOpenLabel = strOpenLabel.TrimEnd('\'');
								strOpenLabel = strOpenLabel.TrimStart('\'');
								if(strOpenLabel.Length != 0)
								{
									strOpenLabel = strOpenLabel.Replace("\"","\"\"");
									strConfigData = strConfigData + "OpenLabel=\"" + strOpenLabel + "\";";
								}
								break;

							case "FGCOLOR":
								strFgColor = CurrentItems[j];
								strFgColor = strFgColor.TrimEnd('\'');
								strFgColor = strFgColor.TrimStart('\'');
								if(strFgColor.Length != 0)
								{
									strConfigData = strConfigData + "FgColor=" + strFgColor + ";";
								}
								break;

							case "BKCOLOR":
								strBkColor = CurrentItems[j];
								strBkColor = strBkColor.TrimEnd('\'');
								strBkColor = strBkColor.TrimStart('\'');
								if(strBkColor.Length != 0)
								{
									strConfigData = strConfigData + "BkColor=" + strBkColor + ";";
								}
								break;

							case "BLINK":
								strBlinkString = CurrentItems[j];
								strBlinkString = strBlinkString.TrimEnd('\'');
								strBlinkString = strBlinkString.TrimStart('\'');
								if(strBlinkString.Length != 0)
								{
									// Blink: a value of FALSE gives 0, and any other non-empty
									// value gives 1.
									if(CurrentItems[j].ToUpper().Equals("FALSE"))
									{
										strConfigData = strConfigData + "Blink=0;";
									}
									else
									{
										strConfigData = strConfigData + "Blink=1;";
									}
								}
								break;

							case "BMPFILE":
								strBMPFile = CurrentItems[j];
								strBMPFile = strBMPFile.TrimEnd('\'');
								strBMPFile = strBMPFile.TrimStart('\'');
								if(strBMPFile.Length != 0)
								{
									strBMPFile = strBMPFile.Replace("\"","\"\"");
									strConfigData = strConfigData + "BMPFile=\"" + strBMPFile + "\";";
								}
								break;

							case "SOUNDFILE":
								strSoundFile = CurrentItems[j];
								strSoundFile = strSoundFile.TrimEnd('\'');
								strSoundFile = strSoundFile.TrimStart('\'');
								if(strSoundFile.Length != 0)
								{
									strSoundFile = strSoundFile.Replace("\"","\"\"");
									strConfigData = strConfigData + "SoundFile=\"" + strSoundFile + "\";";
								}
								break;

							case "HTMLFILE":
								strHTMLFile = CurrentItems[j];
								strHTMLFile = strHTMLFile.TrimEnd('\'');
								strHTMLFile = strHTMLFile.TrimStart('\'');
								if(strHTMLFile.Length != 0)
								{
									strHTMLFile = strHTMLFile.Replace("\"","\"\"");
									strConfigData = strConfigData + "HtmlFile=\"" + strHTMLFile + "\";";
								}
								break;

							case "DEFDISPLAY":
								strDefDisplay = CurrentItems[j];
								strDefDisplay = strDefDisplay.TrimEnd('\'');
								strDefDisplay = strDefDisplay.TrimStart('\'');
								if(strDefDisplay.Length != 0)
								{
									strDefDisplay = strDefDisplay.Replace("\"","\"\"");
									strConfigData = strConfigData + "DefDisplay=\"" + strDefDisplay + "\";";
								}
								break;

							case "AVIFILE":
								strAviFile = CurrentItems[j];
								strAviFile = strAviFile.TrimEnd('\'');
								strAviFile = strAviFile.TrimStart('\'');
								if(strAviFile.Length != 0)
								{
									strAviFile = strAviFile.Replace("\"","\"\"");
									strConfigData = strConfigData + "AviFile=\"" + strAviFile + "\";";
								}
								break;

							case "UPDATEFLAGS":
								if(CurrentItems[j].Length != 0)
								{
									strUpdateFlags = CurrentItems[j];
									strConfigData = strConfigData + "UpdateFlags=" + strUpdateFlags + ";";
								}
								break;

							case "UNSUPDATELATEINTERVAL":  
								strUnsUpdateLateInterval = CurrentItems[j];
								strUnsUpdateLateInterval = strUnsUpdateLateInterval.TrimEnd('\'');
								strUnsUpdateLateInterval = strUnsUpdateLateInterval.TrimStart('\'');
								if(strUnsUpdateLateInterval.Length != 0)
								{
									strConfigData = strConfigData + "UnsUpdateLateInterval=" + strUnsUpdateLateInterval + ";";
								}
								break;

							case "DISABLEWRITES":  
								// strUnsUpdateLateInterval holds the trimmed DisableWrites value
								// here. Empty adds nothing, FALSE gives 0 and any other value 1.
								strUnsUpdateLateInterval = CurrentItems[j];
								strUnsUpdateLateInterval = strUnsUpdateLateInterval.TrimEnd('\'');
								strUnsUpdateLateInterval = strUnsUpdateLateInterval.TrimStart('\'');
								if(strUnsUpdateLateInterval.Length != 0)
								{
									if(CurrentItems[j].ToUpper().Equals("FALSE"))
									{
										strConfigData = strConfigData + "DisableWrites=0;";
									}
									else
									{
										strConfigData = strConfigData + "DisableWrites=1;";
									}
								}
								break;

							case "MONITOR":
								if(CurrentItems[j].Length != 0)
								{
									strMonitor = CurrentItems[j];
								}
								break;

							default:
								allColumnsKnown = false;
								break;
						}

						//stop at an unknown column
						if(!allColumnsKnown) break;

						//increment to the next column
						j++;
					}
						
					if(allColumnsKnown)
					{
						//generate the MBX data address string
						string strMBXDataAddress = string.Empty;
						// For example, register "4" and start "12" with no bit field or vector
						// give DataAddress="400012";. For a bit field with an empty or non-numeric
						// count, this call throws and the row is dropped.
						strMBXDataAddress = GenerateDataAddress(registerType,	startAddress,
													bitField,		bitNumber,		bitCount,
													vector,			strVectorNumOfElements);


						strConfigData = strConfigData + "DataAddress=\"" + strMBXDataAddress + "\";";

						//add the quote to the end
						strConfigData = strConfigData + "'";

						
						// A bit field spanning more than one bit is typed DEFAULT, whatever its
						// device data type.
						if(bitField.ToUpper().Equals("TRUE"))
						{
							//get the number of bits
							int bits = Convert.ToInt32(bitCount,10);
							if(bits > 1)
							{
								strSimpleDataType = "DEFAULT";
							}
						}

						// Joined in the header's order, with Monitor last after ConfigData.
						DataItems.AddElement(ParseLine(strID + "\t" + strParentID + "\t" + strName + "\t"
                                                      + strSimpleDataType + "\t"	+ strDataType	 + "\t"	+ strSimulate + "\t"	
													  +	strSimulationSignal + "\t"	+ strManual		+ "\t"	+ strUseConversion + "\t"
													  +	strConversion + "\t" + strGenerateAlarms + "\t"	+ strLimitAlarmDef + "\t" + strDigitalAlarmDef 
													  + "\t" + strConfigData + "\t" + strMonitor));
					}
				}
				catch(Exception)
				{
				}
			}

			if(DataItems != null)
			{
				//add the table to the sections list
				Sections.Remove(TableName);
				Sections.Add(TableName,DataItems);
			}
		}


		/// <summary>
		/// Builds the address string: the location type, then the starting address left-padded with
		/// zeros to five digits. Bit fields add "/bit", plus ",count" for more than one bit;
		/// vectors add "[count]". Examples: ("4","12", bit field TRUE, "3","4") gives "400012/3,4";
		/// ("3","7", vector TRUE, "10") gives "300007[10]". A start longer than five digits is kept
		/// as it is.
		/// </summary>
		private string GenerateDataAddress(string LocationType, string StartingAddress, 
			string BitField, string BitNumber, string BitCount, string Vector, string NumberOfElements)
		{
			string strDataAddress=LocationType;

			// Pads on the left, so "12" becomes "00012".
			while(StartingAddress.Length < 5)
			{
				StartingAddress = "0" + StartingAddress;
			}

			strDataAddress = strDataAddress + StartingAddress;

			// The bit field takes precedence: when both flags are TRUE, no vector suffix is added.
			if(BitField.ToUpper().Equals("TRUE"))
			{
				int iBitCount = 0;

				strDataAddress = strDataAddress + "/" + BitNumber;
				
				iBitCount = System.Convert.ToInt32(BitCount,10);
				// A single-bit field gives just "/bit", e.g. "400012/3".
				if(iBitCount > 1)
				{
					strDataAddress = strDataAddress + "," + iBitCount.ToString();
				}

			}
			else if(Vector.ToUpper().Equals("TRUE"))
			{
				strDataAddress = strDataAddress + "[" + NumberOfElements + "]";
			}
			return strDataAddress;
		}

		/// <summary>
		/// Finds or creates the unsolicited group for a device. The table name
		/// UnsolicitedMessageFilterN gives the group section UnsMsgFilterGroupN, which is created
		/// with its header on first use. If no group row has a ParentID equal to the device ID, one
		/// is added with both ID and ParentID set to the device ID and named "New Group" plus
		/// LastGroupNumber, which is then incremented. Returns the found or new name.
		/// </summary>
		private string GetTheGroupName(string TableName, string ParentID, ref int LastGroupNumber,SortedList Sections)
		{
			DataSection UnsMsgFiltersGroups = null; 

			string strName = string.Empty;
			
			TableName = TableName.Replace("UnsolicitedMessageFilter","UnsMsgFilterGroup");

			if(Sections.ContainsKey(TableName) == false)
			{
				UnsMsgFiltersGroups = new DataSection(TableName);
				Sections.Add(TableName,UnsMsgFiltersGroups);
				UnsMsgFiltersGroups.AddElement(ParseLine("'ID'\t'ParentID'\t'Name'\t'PriorityUnsolicited'\t'Enable'\t'ConfigData'"));
			}
			else
			{
				UnsMsgFiltersGroups = (DataSection)Sections[TableName];
			}
            
			//check for existing group names based on the parentid
			for(int i=1; i<UnsMsgFiltersGroups.Count;i++)
			{
					ParentID= ParentID.TrimEnd('\'');
					ParentID = ParentID.TrimStart('\'');
				// Compared case-insensitively after surrounding single quotes are removed; the
				// first matching row's name is taken.
				if(UnsMsgFiltersGroups.GetParentID(i).ToUpper().Equals(ParentID.ToUpper()))
				{
					strName = UnsMsgFiltersGroups.GetName(i);
					
					break;
				}
			}

			if(strName.Length == 0)
			{
				string Priority = "No";
				// The device's PriorityUnsolicited value recorded by ProcessDevice, or "No" if the
				// device had none.
				if(DeviceLocationToUnsPriority.ContainsKey(ParentID))
				{
					Priority = (string)DeviceLocationToUnsPriority[ParentID];
				}

				// The group reuses the device ID as its own ID. That lets ProcessSection attach
				// filter rows, whose ParentID is the device ID, under "<device
				// ID>_UnsMsgFilterGroupN". For example, device 12 yields group 12 named 'New
				// Group1'.
				UnsMsgFiltersGroups.AddElement(ParseLine(ParentID + "\t" + ParentID + "\t'New Group" + LastGroupNumber.ToString() + "'\t'" + Priority + "'\t'Yes'"));

				strName = "New Group" + LastGroupNumber.ToString();
				// Advances the caller's counter so the next new group of this table gets the next
				// number.
				LastGroupNumber = LastGroupNumber + 1;
			}

			return strName;
		}
	}
}
