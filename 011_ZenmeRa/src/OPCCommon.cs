/*
 * Implements the ICybOpcLoadable hooks for a generic OPC driver, mostly by checking and repairing
 * an import DataSet. ValidateImportItems reports devices whose Name and parent match a folder in
 * any of the four DeviceFolders/Devices table pairs. It also opens fix-up dialogs for conversion
 * rows with unusable IR, clamp or EU ranges. ValidateDataSet copies every table into a fresh
 * OpcDataSet through CheckTableConstraints, turns constraints on, logs and deletes rows that break
 * them, stamps a version row and hands the caller a new DataSet. BuildPath supplies readable item
 * paths for the messages, and both validators poll a ManualResetEvent between rows and abort by
 * throwing when it is set.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using CybOpcLoadable;
using CybOpc;

namespace ZenmeRa
{
	public class OPCCommon : ICybOpcLoadable
	{
		private static char[] trimChars = {'1','2','3','4','5'};
		/// <summary>
		/// Handed to the host through GetMaxConfigDataColumns as the config data column limit.
		/// </summary>
		private static int MAX_CONFIG_DATA_COLUMNS = 25;
	
		private static string CONFIG_DATA_SEP = ";";
		
		
		private Guid driverClassGuid;
		/// <summary>
		/// Reported to the host as DriverClassName and spliced into the status text during
		/// validation.
		/// </summary>
		private string driverClassName = "Common OPC";

		#region Properties
		protected string DriverClassName
		{
			get
			{
				return driverClassName;
			}
		}
		#endregion

		#region Protected Methods
		protected int GetMaxConfigDataColumns()
		{
			return MAX_CONFIG_DATA_COLUMNS;
		}

		/// <summary>
		/// Accepts every item, whatever the item, value or parameters are.
		/// </summary>
		protected bool ValidateItem(string Item, string Value, SortedList Parameters)
		{
			return true;
		}

		protected void ValidateImportItems(ref DataSet ds, ICybOPCLogValidationError iLogError, System.Threading.ManualResetEvent Event, CybOpc.ISetStatusText iStatusText, Form Form)
		{
			try
			{
				iStatusText.SetStatusText("Validating " + DriverClassName + " Driver Agent items...", String.Empty);
				string sVersion;
				if(ds.Tables.Contains("DataSetVersion") && ds.Tables["DataSetVersion"].Rows.Count > 0)
				{
				    sVersion = ds.Tables["DataSetVersion"].Rows[0]["Version"].ToString();
				}


				string folder;
				string parent;
				string filter;
				DataRow[] dra;
				// A device clashes with a folder when its Name and ParentID both equal the
				// folder's. Quotes are doubled so that names with apostrophes stay valid in the
				// Select expression. For example, folder O'Brien under parent 7 gives
				// Name='O''Brien' AND ParentID='7'.
				if(ds.Tables.Contains("DeviceFolders1") && ds.Tables.Contains("Devices1"))
				{
					folder = string.Empty;
					parent = string.Empty;
					filter = string.Empty;
					foreach(DataRow newRow in ds.Tables["DeviceFolders1"].Rows)
					{
						parent = newRow["ParentID"].ToString();
						folder = newRow["Name"].ToString();
						filter = "Name='" + folder.Replace("'", "''") + "' AND ParentID='" + parent.Replace("'", "''") + "'";
						dra = ds.Tables["Devices1"].Select(filter);
						if(dra.Length > 0)
						{
							foreach(DataRow childRow in dra)
							{
								SortedList Parameters = new SortedList();
								// In this first table pair the Path parameter is the device's
								// table name plus its ID, such as Devices1_12, not a path from
								// BuildPath.
								Parameters.Add("Path",childRow.Table.TableName + "_" + childRow["ID"].ToString());
								iLogError.LogValidationError((int)SEVERITY.SEV_ERROR, DateTime.Now.ToFileTime(), "Common OPC Validation", childRow.Table.TableName + "_" + childRow["ID"].ToString() + "_Name", 300001, "Duplicate Name", "Device '" + childRow["Name"] + "' has the same name as another item at this level.",Parameters);
								// WaitOne(0) only polls the cancel event without blocking.
								// Sleep(0) then gives up the rest of the time slice so that other
								// threads can run between rows.
								if (Event.WaitOne(0, false))
								{
									throw new Exception("Save was canceled");
								}
								System.Threading.Thread.Sleep(0);
							}
						}
						if (Event.WaitOne(0, false))
						{
							throw new Exception("Save was canceled");
						}
						System.Threading.Thread.Sleep(0);
					}
				}


				if(ds.Tables.Contains("DeviceFolders2") && ds.Tables.Contains("Devices2"))
				{
					folder = string.Empty;
					parent = string.Empty;
					filter = string.Empty;
					foreach(DataRow newRow in ds.Tables["DeviceFolders2"].Rows)
					{
						parent = newRow["ParentID"].ToString();
						folder = newRow["Name"].ToString();
						filter = "Name='" + folder.Replace("'", "''") + "' AND ParentID='" + parent.Replace("'", "''") + "'";
						dra = ds.Tables["Devices2"].Select(filter);
						if(dra.Length > 0)
						{
							foreach(DataRow childRow in dra)
							{
								string path = string.Empty;
								// The path is built from the folder row, so it gives the location
								// of the folder the device clashes with.
								BuildPath(ref path, newRow);
								SortedList Parameters = new SortedList();
								Parameters.Add("Path",path);
								iLogError.LogValidationError((int)SEVERITY.SEV_ERROR, DateTime.Now.ToFileTime(), "Common OPC Validation", childRow.Table.TableName + "_" + childRow["ID"].ToString() + "_Name", 300001, "Duplicate Name", "Device '" + childRow["Name"] + "' has the same name as another item at this level.",Parameters);
								if (Event.WaitOne(0, false))
								{
									throw new Exception("Save was canceled");
								}
								System.Threading.Thread.Sleep(0);
							}
						}
						if (Event.WaitOne(0, false))
						{
							throw new Exception("Save was canceled");
						}
						System.Threading.Thread.Sleep(0);
					}
				}

				if(ds.Tables.Contains("DeviceFolders3") && ds.Tables.Contains("Devices3"))
				{
					folder = string.Empty;
					parent = string.Empty;
					filter = string.Empty;
					foreach(DataRow newRow in ds.Tables["DeviceFolders3"].Rows)
					{
						parent = newRow["ParentID"].ToString();
						folder = newRow["Name"].ToString();
						filter = "Name='" + folder.Replace("'", "''") + "' AND ParentID='" + parent.Replace("'", "''") + "'";
						dra = ds.Tables["Devices3"].Select(filter);
						if(dra.Length > 0)
						{
							foreach(DataRow childRow in dra)
							{
								string path = string.Empty;
								BuildPath(ref path, newRow);
								SortedList Parameters = new SortedList();
								Parameters.Add("Path",path);
								iLogError.LogValidationError((int)SEVERITY.SEV_ERROR, DateTime.Now.ToFileTime(), "Common OPC Validation", childRow.Table.TableName + "_" + childRow["ID"].ToString() + "_Name", 300001, "Duplicate Name", "Device '" + childRow["Name"] + "' has the same name as another item at this level.",Parameters);
								if (Event.WaitOne(0, false))
								{
									throw new Exception("Save was canceled");
								}
								System.Threading.Thread.Sleep(0);
							}
						}
						if (Event.WaitOne(0, false))
						{
							throw new Exception("Save was canceled");
						}
						System.Threading.Thread.Sleep(0);
					}
				}

				if(ds.Tables.Contains("DeviceFolders4") && ds.Tables.Contains("Devices4"))
				{
					folder = string.Empty;
					parent = string.Empty;
					filter = string.Empty;
					foreach(DataRow newRow in ds.Tables["DeviceFolders4"].Rows)
					{
						parent = newRow["ParentID"].ToString();
						folder = newRow["Name"].ToString();
						filter = "Name='" + folder.Replace("'", "''") + "' AND ParentID='" + parent.Replace("'", "''") + "'";
						dra = ds.Tables["Devices4"].Select(filter);
						if(dra.Length > 0)
						{
							foreach(DataRow childRow in dra)
							{
								string path = string.Empty;
								BuildPath(ref path, newRow);
								SortedList Parameters = new SortedList();
								Parameters.Add("Path",path);
								iLogError.LogValidationError((int)SEVERITY.SEV_ERROR, DateTime.Now.ToFileTime(), "Common OPC Validation", childRow.Table.TableName + "_" + childRow["ID"].ToString() + "_Name", 300001, "Duplicate Name", "Device '" + childRow["Name"] + "' has the same name as another item at this level.",Parameters);
								if (Event.WaitOne(0, false))
								{
									throw new Exception("Save was canceled");
								}
								System.Threading.Thread.Sleep(0);
							}
						}
						if (Event.WaitOne(0, false))
						{
							throw new Exception("Save was canceled");
						}
						System.Threading.Thread.Sleep(0);
					}
				}

				// Each conversion row is parsed from text, and a dialog opens for each range rule
				// it breaks.
				if(ds.Tables.Contains("Conversions"))
				{
					double lowIR;
					double highIR;
					double lowEU;
					double highEU;
					double lowClamp;
					double highClamp;
					int clamping;
					foreach(DataRow dr in ds.Tables["Conversions"].Rows)
					{
						// A parse or dialog failure on a row is swallowed. That row keeps its
						// values and the loop moves on without a log entry.
						try
						{
							iStatusText.SetStatusText("Validating conversion " + dr["Name"], String.Empty);
							lowClamp = Convert.ToDouble(dr["LowClamp"].ToString());
							highClamp = Convert.ToDouble(dr["HighClamp"].ToString());
							lowIR = Convert.ToDouble(dr["LowIR"].ToString());
							highIR = Convert.ToDouble(dr["HighIR"].ToString());
							lowEU = Convert.ToDouble(dr["LowEU"].ToString());
							highEU = Convert.ToDouble(dr["HighEU"].ToString());
							clamping = Convert.ToInt32(dr["Clamping"].ToString());
							// All three checks use the values parsed before any dialog opened. A
							// fix made in one dialog therefore does not change whether a later
							// dialog opens.
							if(lowIR == highIR)
							{
								ConversionIRFix frmConvertIR = new ConversionIRFix();
								frmConvertIR.LowIRValue = lowIR.ToString();
								frmConvertIR.HighIRValue = highIR.ToString();
								frmConvertIR.ShowDialog(Form);
								frmConvertIR.Dispose();
								// Whatever the dialog holds when it closes is written back into
								// the row as text.
								dr["LowIR"] = frmConvertIR.LowIRValue;
								dr["HighIR"] = frmConvertIR.HighIRValue;
							}

							if(lowClamp > highClamp)
							{
								ConversionClampFix frmConvertClamp = new ConversionClampFix();
								frmConvertClamp.LowClampValue = lowClamp.ToString();
								frmConvertClamp.HighClampValue = highClamp.ToString();
								frmConvertClamp.ShowDialog(Form);
								frmConvertClamp.Dispose();
								dr["LowClamp"] = frmConvertClamp.LowClampValue;
								dr["HighClamp"] = frmConvertClamp.HighClampValue;
							}

							// An inverted EU range is only flagged when clamping is 1, while equal
							// EU bounds are flagged either way. For example, lowEU 100, highEU 0
							// and clamping 0 passes, but the same values with clamping 1 open the
							// dialog.
							if((lowEU > highEU && clamping == 1) || lowEU == highEU)
							{
								ConversionEUFix frmConvertEU = new ConversionEUFix();
								frmConvertEU.LowEUValue = lowEU.ToString();
								frmConvertEU.HighEUValue = highEU.ToString();
								if(clamping == 1)
								{
									frmConvertEU.Clamping = true;
								}
								else
								{
									frmConvertEU.Clamping = false;
								}
								frmConvertEU.ShowDialog(Form);
								frmConvertEU.Dispose();
								dr["LowEU"] = frmConvertEU.LowEUValue;
								dr["HighEU"] = frmConvertEU.HighEUValue;
								// The dialog may change the clamping choice, which is stored back
								// as 1 or 0.
								if(frmConvertEU.Clamping)
								{
									dr["Clamping"] = "1";
								}
								else
								{
									dr["Clamping"] = "0";
								}
							}
						}
						catch
						{
						}
					}
				}
				iStatusText.SetStatusText("Validating " + DriverClassName + " Driver Agent items...", String.Empty);
				// Commits the dialog edits so that the rows no longer show as modified.
				ds.AcceptChanges();
			}
			catch(Exception exc)
			{
				throw exc;
			}
		}


		protected void ValidateDataSet(ref DataSet ds, ICybOPCLogValidationError iLogError, System.Threading.ManualResetEvent Event, CybOpc.ISetStatusText iStatusText)
		{
			OpcDataSet strippedDataSet = new OpcDataSet();
			try
			{
				ArrayList rowsToDelete = new ArrayList();
				// Constraints are off on both sets while copying, so rows can be added in any
				// table order and a bad row does not stop the copy. Violations are all checked at
				// once below.
				ds.EnforceConstraints = false;
				strippedDataSet.EnforceConstraints = false;
				iStatusText.SetStatusText("Checking constraints...",String.Empty);
				foreach(DataTable dt in ds.Tables)
				{
					CheckTableConstraints(dt, strippedDataSet, iLogError, Event, iStatusText);

					if (Event.WaitOne(0, false))
					{
						throw new Exception("Save was canceled");
					}
					System.Threading.Thread.Sleep(0);
				}

				try
				{
					iStatusText.SetStatusText("Checking constraints...",String.Empty);
					// Turning constraints on checks every copied row. On a ConstraintException the
					// offending rows carry errors, which the catch reads.
					strippedDataSet.EnforceConstraints = true;
				}
				catch(ConstraintException)
				{
					rowsToDelete = new ArrayList();
					foreach(DataTable dt in strippedDataSet.Tables)
					{
						if (Event.WaitOne(0, false))
						{
							throw new Exception("Save was canceled");
						}
						System.Threading.Thread.Sleep(0);
						iStatusText.SetStatusText("Checking table: " + dt.TableName,String.Empty);
						// Only tables flagged with errors are scanned row by row.
						if(dt.HasErrors)
						{
							foreach(DataRow dr in dt.Rows)
							{
								if (Event.WaitOne(0, false))
								{
									throw new Exception("Save was canceled");
								}
								System.Threading.Thread.Sleep(0);
								if(dt.Columns.Contains("Name"))
								{
									iStatusText.SetStatusText("Checking record: " + dr["Name"],String.Empty);
								}
								if(dr.HasErrors)
								{
									string strError = dr.RowError;
									string strErrorStatus = string.Empty;
									if(!dt.Columns.Contains("Name"))
									{
										strErrorStatus = "An item was removed from " + dt.TableName + " because it violated a constraint (" + strError + ").";
									}
									else
									{
										string path = string.Empty;
										BuildPath(ref path, dr);
										// Rows with no reachable ancestors, or whose BuildPath
										// failed, are named by their own Name instead.
										if(path.Length > 0)
										{
											strErrorStatus = "An item (" + path + ") was removed from " + dt.TableName + " because it violated a constraint (" + strError + ").";
										}
										else
										{
											strErrorStatus = "An item (" + dr["Name"] + ") was removed from " + dt.TableName + " because it violated a constraint (" + strError + ").";
										}
									}
									SortedList Parameters = new SortedList();
									iLogError.LogValidationError(1, DateTime.Now.ToFileTime(), "Renrarel Common Validation", "Import", 10001, "Violated Constraint", strErrorStatus, Parameters);
									// Rows are gathered first and deleted after the scan, since
									// deleting added rows inside the foreach would change the
									// collection being enumerated.
									rowsToDelete.Add(dr);
								}
							}
						}
					}
					foreach(DataRow dr in rowsToDelete)
					{
						dr.Delete();
					}
				}

				iStatusText.SetStatusText("Checking constraints...",String.Empty);
				// Commits the copied rows as unchanged and drops the deleted ones for good.
				strippedDataSet.AcceptChanges();

				// Creates an empty version table when the copied set has none, so the next step
				// always has a table to fill.
				if(!strippedDataSet.Tables.Contains("DataSetVersion"))
				{
					DataTable dtVer = new DataTable("DataSetVersion");
					dtVer.Columns.Add("ID", System.Type.GetType("System.Int32"));
					dtVer.Columns.Add("ParentID", System.Type.GetType("System.Int32"));
					dtVer.Columns.Add("Version", System.Type.GetType("System.String"));
					strippedDataSet.Tables.Add(dtVer);
				}
				// Any existing version rows are replaced by a single row holding a fixed version
				// string.
				strippedDataSet.Tables["DataSetVersion"].Clear();
				DataRow versionRow = strippedDataSet.Tables["DataSetversion"].NewRow();
				versionRow["Version"] = "1.0.0.0";
				strippedDataSet.Tables["DataSetversion"].Rows.Add(versionRow);
				strippedDataSet.AcceptChanges();
				iStatusText.SetStatusText("Merging datasets...",String.Empty);
				// Because ds is passed by ref, the caller's variable ends up pointing at this new
				// DataSet after the old one is cleared.
				ds.Clear();
				ds = new DataSet();
				ds.Merge(strippedDataSet);
			}
			catch(Exception exc)
			{
				throw exc;
			}
		}

		/// <summary>
		/// Builds a backslash-separated path from the top ancestor down to dr's Name. It follows
		/// the first parent relation of each table and finds the parent row by primary key using
		/// ParentID. Known resource-ID placeholder names are swapped for display names, and other
		/// names are used as they are. For example, Pump under Area1 under a row named
		/// %RESOURCE_ID%=40508 gives Address Space\Area1\Pump. Any exception, such as a missing
		/// Name column or a parent table without a primary key for Find, leaves path empty.
		/// </summary>
		protected void BuildPath(ref string path, DataRow dr)
		{
			try
			{
				string temp = string.Empty;
				DataRow tempRow = dr;
				path = dr["Name"].ToString();
			
				while(tempRow.Table.ParentRelations.Count > 0)
				{
					DataRowCollection drc = tempRow.Table.ParentRelations[0].ParentTable.Rows;
					tempRow = drc.Find(tempRow["ParentID"]);
					// A missing parent row ends the walk, keeping the path built so far.
					if(tempRow == null)
					{
						break;
					}
					// Ancestors without a Name column add no segment, but the walk still continues
					// above them.
					if(tempRow.Table.Columns.Contains("Name"))
					{
						temp = tempRow["Name"].ToString();
						switch(temp)
						{
							case "%RESOURCE_ID%=40508":
								temp = "Address Space";
								break;
							case "%RESOURCE_ID%=40507":
								temp = "Alarm Definitions";
								break;
							case "%RESOURCE_ID%=40505":
								temp = "Conversions";
								break;
							case "%RESOURCE_ID%=506":
								temp = "Network Connections";
								break;
							case "%RESOURCE_ID%=40506":
								temp = "Simulation Signals";
								break;
						}
						path = temp + "\\" + path;
					}
					if(tempRow.Table.ParentRelations.Count == 0)
					{
						break;
					}
				}
			}
			catch
			{
				path = string.Empty;
			}
		}

		/// <summary>
		/// Returns a one-element array holding an empty string, whatever the table names.
		/// </summary>
		protected string[] OkToAddType(string ParentTable, string ChildTable)
		{
			string[] types = new string[1];
			types[0] = string.Empty;
			return types;
		}

		/// <summary>
		/// Returns ConfigData unchanged and ignores the other arguments.
		/// </summary>
		protected string ProcessConfigData(string TableName, string ConfigData, int ParentID, CybOpc.ICybOpcDataSetLookup iLookUp)
		{
			return ConfigData;
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Copies dt's rows into the same-named table of ds one at a time, cleaning each Name on
		/// the way. Failures are logged per row so that one bad row does not stop the rest.
		/// </summary>
		private void CheckTableConstraints(DataTable dt, OpcDataSet ds, ICybOPCLogValidationError iLogError, System.Threading.ManualResetEvent Event, CybOpc.ISetStatusText iStatusText)
		{
			string strNewName = string.Empty;
			// When the target set lacks this table it is copied whole, so those rows get no name
			// cleanup.
			if(ds.Tables.Contains(dt.TableName))
			{
				foreach(DataRow sourceRow in dt.Rows)
				{
					if (Event.WaitOne(0, false))
					{
						// Returns quietly on cancel. ValidateDataSet's own check right after this
						// call does the throwing.
						return;
					}
					System.Threading.Thread.Sleep(0);
					try
					{
						strNewName = string.Empty;
						if(dt.Columns.Contains("Name"))
						{
							iStatusText.SetStatusText("Validating item: " + sourceRow["Name"],String.Empty);
							// Each trim runs once in this order, then the remaining quotes and
							// backslashes are removed and dots become underscores. For example,
							// "..Tank.1" loses its quotes, then its leading dots, and ends as
							// Tank_1.
							strNewName = sourceRow["Name"].ToString();
							strNewName = strNewName.TrimEnd(new char[] {'"'});
							strNewName = strNewName.TrimStart(new char[] {'"'});
							strNewName = strNewName.TrimEnd(new char[] {'\\'});
							strNewName = strNewName.TrimStart(new char[] {'\\'});
							strNewName = strNewName.TrimEnd(new char[] {'.'});
							strNewName = strNewName.TrimStart(new char[] {'.'});
							strNewName = strNewName.Replace("\"","");
							strNewName = strNewName.Replace("\\","");
							strNewName = strNewName.Replace(".","_");
						}
						else
						{
							iStatusText.SetStatusText("Validating table: " + dt.TableName,String.Empty);
						}
						// Rows whose Name cleans down to nothing are dropped without a log entry.
						// Tables without a Name column copy every row.
						if(!dt.Columns.Contains("Name") || strNewName.Length > 0)
						{
							DataRow NewRow = ds.Tables[dt.TableName].NewRow();
							foreach(DataColumn dc in dt.Columns)
							{
								// Only columns the target table also has are copied. Empty source
								// values are skipped, so the new row keeps the target column's
								// default.
								if(NewRow.Table.Columns.Contains(dc.ColumnName) && sourceRow[dc.ColumnName].ToString().Length!=0)
								{
									if(dc.ColumnName.Equals("Name"))
									{
										if(strNewName != string.Empty)
										{
											NewRow["Name"] = strNewName;
										}
										else
										{
											NewRow[dc.ColumnName] = sourceRow[dc.ColumnName];
										}
									}
									else
									{
										NewRow[dc.ColumnName] = sourceRow[dc.ColumnName];
									}
								}
							}
							ds.Tables[dt.TableName].Rows.Add(NewRow);
						}
					}
					catch(Exception exc)
					{
						// A row that throws while being copied or added is logged and skipped, and
						// the remaining rows are still copied.
						iLogError.LogValidationError(1, DateTime.Now.ToFileTime(), "Renrarel Common Validation", "Import", 10001, "Violated Constraint", "An item was removed from " + dt.TableName + " because it violated a constraint (" + exc.Message + ").", new SortedList());
					}
				}
			}
			else
			{
				ds.Tables.Add(dt.Copy());
			}
		}
		#endregion

		// -- INTERFACE METHODS ---
		string ICybOpcLoadable.DriverClassName
		{
			get
			{
				return DriverClassName;
			}
		}

		/// <summary>
		/// This and the other explicit interface members each forward to the protected member of
		/// the same name, which is how the host reaches this logic through ICybOpcLoadable.
		/// </summary>
		int ICybOpcLoadable.GetMaxConfigDataColumns()
		{
			return GetMaxConfigDataColumns();
		}

		void ICybOpcLoadable.ValidateImportItems(ref DataSet ds, ICybOPCLogValidationError iLogError, System.Threading.ManualResetEvent Event, CybOpc.ISetStatusText iStatusText, Form Form)
		{
			ValidateImportItems(ref ds, iLogError, Event, iStatusText, Form);
		}

		void ICybOpcLoadable.ValidateDataSet(ref DataSet ds, ICybOPCLogValidationError iLogError, System.Threading.ManualResetEvent Event, CybOpc.ISetStatusText iStatusText)
		{
			ValidateDataSet(ref ds, iLogError, Event, iStatusText);
		}

		string ICybOpcLoadable.ProcessConfigData(string TableName, string ConfigData, int ParentID, CybOpc.ICybOpcDataSetLookup iLookUp)
		{
			return ProcessConfigData(TableName, ConfigData, ParentID, iLookUp);	
		}

		string[] ICybOpcLoadable.OkToAddType(string ParentTable, string ChildTable)
		{
			return OkToAddType(ParentTable, ChildTable);
		}

		bool ICybOpcLoadable.ValidateItem(string Item, string Value, SortedList Parameters)
		{
			return ValidateItem(Item, Value, Parameters);
		}

	}

}
