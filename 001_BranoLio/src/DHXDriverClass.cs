/*
 * Implements the ICybOpcLoadable plug-in for one driver class, identified by a fixed GUID, which a
 * host calls to check and reformat imported configuration DataSets. ValidateImportItems runs the
 * checks in a fixed order on one DataSet: first network connections and, for each connection, its
 * nodes (unique numeric device and station numbers), then the data addresses of data items under
 * this driver's devices and folders, then per-parent priority renumbering, and finally
 * AcceptChanges. During import, problems are logged through the host's ICybOPCLogValidationError
 * rather than thrown, and the host can cancel by setting a ManualResetEvent that every checker
 * polls. ProcessConfigData rewrites stored "Key=value;" settings into display names and readable
 * values, and ValidateItem checks single edited values by throwing ArgumentException. Address
 * checking picks one of four static parsers by device type; each parser returns 0 for a valid
 * address and -1 otherwise.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using Microsoft.Win32;
using System.Threading;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

using CybOpcLoadable;

namespace BranoLio
{
	/// <summary>
	/// Instance state is set once in the constructor. Everything else works on the DataSets and
	/// strings passed in. The address parsers are static and use only the shared regexes and
	/// character tables.
	/// </summary>
	public class DHXDriverClass : ICybOpcLoadable
	{
		/// <summary>
		/// Shared helper with three uses here: GetDriverClass finds the driver class that owns a
		/// row, ParseConfigData splits a ConfigData string into a list of settings, and
		/// FindParentTable locates a table's parent table by name.
		/// </summary>
		private OPCCommon iZenmeRa;
		/// <summary>
		/// Identity of this driver class. A row counts as ours only when GetDriverClass returns
		/// this value. ValidateNetworkConnections compares it, in braces and upper case, with the
		/// ConfigDll column, and LoadDriverClassName builds the registry key path from it.
		/// </summary>
		private Guid driverClassGuid;
		/// <summary>
		/// Read from the registry in the constructor. It stays null when the key is missing, and
		/// the status and error texts built by concatenation then show it as empty.
		/// </summary>
		private string driverClassName;
		/// <summary>
		/// Reported to the host through GetMaxConfigDataColumns; no other member of this class
		/// reads it.
		/// </summary>
		private static int MAX_CONFIG_DATA_COLUMNS = 12;
		/// <summary>
		/// Stripped from the end of table names before comparison, so numbered copies such as
		/// "DataItems2" or "Folders12" are treated like the base table. Only 1–5 are listed, so a
		/// name ending in 0 or 6–9 (e.g. "DataItems10") keeps its suffix and matches no case.
		/// </summary>
		private static char[] trimChars = { '1','2','3','4','5'};

		/// <summary>
		/// The GUID must be assigned before LoadDriverClassName runs, because the registry path is
		/// built from it.
		/// </summary>
		public DHXDriverClass()
		{
			iZenmeRa = new OPCCommon();
			driverClassGuid = new Guid("{138A2433-0D07-4FE1-9224-49B8941D7BC9}");
			LoadDriverClassName();
		}

		// Regular Expressions
		private static Regex ArrayWithBoundReg = new Regex(@"\[(?<array_count>\d+),(?<lower_bound>\d+)\]",
			RegexOptions.Compiled);																			// Array with lower bound Match
		
		/// <summary>
		/// Plain "[count]" form. ParseArrayDimensions tries the "[count,lower]" pattern first and
		/// falls back to this one. The named groups are capturing, so Regex.Split returns the
		/// captured numbers between the text before the match and the text after it.
		/// </summary>
		private static Regex ArrayReg = new Regex(@"\[(?<array_count>\d+)\]",								// Array Match
			RegexOptions.Compiled);

		/// <summary>
		/// Matches "(n)" selectors: after ASCII words in ParsePLC5Address, after high-integer
		/// elements in ParsePLC3Address, and after the DATA and ADDR mnemonics. ParseArrayElement
		/// tries this pattern before ArrayReg.
		/// </summary>
		private static Regex ElementReg = new Regex(@"\((?<array_count>\d+)\)",								// Element Match
			RegexOptions.Compiled);
	
		/// <summary>
		/// File kind chosen from the letters at the start of an address. The parsers switch on it
		/// to decide which mnemonics are legal, whether element and bit digits are octal, and how
		/// the final range check folds bits into elements.
		/// </summary>
		private enum eLocationType
		{
			Output,
			Input,
			Status,
			Binary,
			Timer,
			Counter,
			Control,
			Integer,
			Float,
			ASCII,
			String,
			M0_M1,
			Decimal,
			Pointers,
			Block_Transfer,
			Message,
			PID,
			SFC_Status,
			ASCII_String,
			PLC3_High_integer,
			PLC2_Address,
			MICROLOGIX_Long,
			MICROLOGIC_PLS,
			PLC_5_250_Long,
			PLC_5_250_BTD,
			PLC_5_250_BTR,
			PLC_5_250_BTW,
			PLC_5_250_AS,
			PLC_5_250_IS
		}

		#region ICybOpcLoadable Members

		#region ICybOpcLoadable Properties
		/// <summary>
		/// The explicit interface members in this region only forward to the protected members of
		/// the same name. The host reaches them through ICybOpcLoadable, while this class and
		/// derived classes call the protected versions directly.
		/// </summary>
		string CybOpcLoadable.ICybOpcLoadable.DriverClassName
		{
			get
			{
				return DriverClassName;
			}
		}
		protected string DriverClassName
		{
			get
			{
				return driverClassName;
			}
		}
		/// <summary>
		/// Returns the max columns of config data for an address item.
		/// </summary>
		int CybOpcLoadable.ICybOpcLoadable.GetMaxConfigDataColumns()
		{
			return GetMaxConfigDataColumns();
		}
		protected int GetMaxConfigDataColumns()
		{
			return DHXDriverClass.MAX_CONFIG_DATA_COLUMNS;
		}
		#endregion ICybOpcLoadable Properties

		#region ICybOpcLoadable Methods
		void CybOpcLoadable.ICybOpcLoadable.ValidateImportItems(ref DataSet ds, ICybOPCLogValidationError iLogError, ManualResetEvent Event, CybOpc.ISetStatusText iStatusText, Form Form)
		{
			ValidateImportItems(ref ds, iLogError, Event, iStatusText, Form);
		}
		/// <summary>
		/// Entry point for import validation. Each checker polls Event and returns early once it is
		/// set, but the later steps still run. A cancelled run therefore still renumbers priorities
		/// and reaches AcceptChanges.
		/// </summary>
		protected void ValidateImportItems(ref DataSet ds, ICybOPCLogValidationError iLogError, ManualResetEvent Event, CybOpc.ISetStatusText iStatusText, Form Form)
		{
			string szVersion;
			
			try
			{
				iStatusText.SetStatusText("Validating " + DriverClassName + " Driver Agent items...", string.Empty);

				// Check the driver agent data version
				if (ds.Tables.Contains("DataSetVersion") && ds.Tables["DataSetVersion"].Rows.Count > 0)
				{
					szVersion = ds.Tables["DataSetVersion"].Rows[0]["Version"].ToString();
				}

				// Loop through the N. Connections validating them
				if (ds.Tables.Contains("NetworkConnections"))
				{
					iStatusText.SetStatusText("Validating " + DriverClassName + " Network Connections...", string.Empty);
					// Runs only when the DataSet has a NetworkConnections table.
					// ValidateNetworkConnections also validates the NetworkNodes under each of
					// this driver's connections, and that can append a default
					// MaxConcurrentRequests setting to node rows.
					ValidateNetworkConnections(ds, iLogError, Event, iStatusText);
				}

				// Call to validate the Data Items
				iStatusText.SetStatusText("Validating " + DriverClassName + " Data Items...", string.Empty);
				// CheckDataItems only logs bad addresses and does not change rows. CheckPriorties
				// then rewrites Priority values. AcceptChanges commits every pending edit in the
				// DataSet, including the node ConfigData additions and the new priorities, so
				// those rows no longer show as modified.
				CheckDataItems(ds, iLogError, Event, iStatusText);
				
				// Check for any double priorities and adjust
				CheckPriorties(ds, iStatusText);

				// We want to accept changes if we are okay
				ds.AcceptChanges();
			}
			catch (Exception e)
			{
				// Passes the exception on to the host. AcceptChanges has not run at that point, so
				// the edits made so far stay pending.
				throw e;
			}
		}
		void CybOpcLoadable.ICybOpcLoadable.ValidateDataSet(ref DataSet ds, ICybOPCLogValidationError iLogError, ManualResetEvent Event, CybOpc.ISetStatusText iStatusText)
		{
			ValidateDataSet(ref ds, iLogError, Event, iStatusText);
		}
		/// <summary>
		/// Only posts a status message; this driver makes no checks when a whole DataSet is
		/// validated this way.
		/// </summary>
		protected void ValidateDataSet(ref DataSet ds, ICybOPCLogValidationError iLogError, ManualResetEvent Event, CybOpc.ISetStatusText iStatusText)
		{
			iStatusText.SetStatusText("Validating DHX Driver Agent items...", string.Empty);
		}
		/// <summary>
		/// Allows the driver to modify the config data string before it is loaded.
		/// </summary>
		/// <param name="TableName">The datatable the data will be loaded into.</param>
		/// <param name="ConfigData">The config data string in the import file.</param>
		/// <param name="ParentID">The ID of the parent.</param>
		/// <param name="iLookUp">Parent lookup interface.</param>
		string CybOpcLoadable.ICybOpcLoadable.ProcessConfigData(string TableName, string ConfigData, int ParentID, CybOpc.ICybOpcDataSetLookup iLookUp)
		{
			return ProcessConfigData(TableName, ConfigData, ParentID, iLookUp);
		}
		/// <summary>
		/// Rewrites one row's ConfigData from stored form (compact key names and numeric codes in
		/// "Key=value;" pairs) into display form with spaced names and readable values. The table
		/// name, with trailing digits 1–5 removed, selects which rules apply, and other tables come
		/// back unchanged. Each rule is a plain substring replacement over the whole string,
		/// applied in the order written, so a later rule sees the output of the earlier ones.
		/// </summary>
		protected string ProcessConfigData(string TableName, string ConfigData, int ParentID, CybOpc.ICybOpcDataSetLookup iLookUp)
		{
			int start, end, valStart, valEnd, hours, minutes, seconds;
			string origVal = string.Empty;
			string value;
			string configData = ConfigData;

			switch (TableName.TrimEnd(trimChars))
			{
				// Each Key=0/Key=1 pair becomes Key=No/Key=Yes. Keys without a value mapping are
				// only renamed, so "DeviceType=X" becomes "Device Type=X".
				case ("Devices"):
				{
					//Accept All Unsolicited=No
					configData = configData.Replace("AcceptAllUnsolicited=0", "Accept All Unsolicited=No");
					//Accept All Unsolicited=Yes
					configData = configData.Replace("AcceptAllUnsolicited=1", "Accept All Unsolicited=Yes");
					//Disable Writes=No
					configData = configData.Replace("DisableWrites=0", "Disable Writes=No");
					//Disable Writes=Yes
					configData = configData.Replace("DisableWrites=1", "Disable Writes=Yes");
					//Device Type
					configData = configData.Replace("DeviceType","Device Type");
					break;
				}
				case ("Folders"):
				{
					//Disable Writes=No
					configData = configData.Replace("DisableWrites=0", "Disable Writes=No");
					//Disable Writes=Yes
					configData = configData.Replace("DisableWrites=1", "Disable Writes=Yes");
					break;
				}
				// Data items also decode UpdateFlags codes 0, 1, 2, 3, 5 and 7, the canonical data
				// type, and the late interval. Any other UpdateFlags code keeps the compact key.
				case ("DataItems"):
				{
					//Disable Writes=No
					configData = configData.Replace("DisableWrites=0", "Disable Writes=No");
					//Disable Writes=Yes
					configData = configData.Replace("DisableWrites=1", "Disable Writes=Yes");
					//Blink=No
					configData = configData.Replace("Blink=0", "Blink=No");
					//Blink=Yes
					configData = configData.Replace("Blink=1", "Blink=Yes");
					//Span Messages=No
					configData = configData.Replace("SpanMessages=0", "Span Messages=No");
					//Span Messages=Yes
					configData = configData.Replace("SpanMessages=1", "Span Messages=Yes");
					//Updates=No Updates
					configData = configData.Replace("UpdateFlags=0", "Updates=No Updates");
					//Updates=Solicited
					configData = configData.Replace("UpdateFlags=1", "Updates=Solicited");
					//Updates=Unsolicted
					configData = configData.Replace("UpdateFlags=2", "Updates=Unsolicited");
					//Updates=Solicited, Unsolicited
					configData = configData.Replace("UpdateFlags=3", "Updates=Solicited, Unsolicited");
					//Updates=Unsolicited with Update Timer
					configData = configData.Replace("UpdateFlags=5", "Updates=Unsolicited with Update Timer");
					//Updates=Solicited, Unsolicited with Update Timer
					configData = configData.Replace("UpdateFlags=7", "Updates=Solicited, Unsolicited with Update Timer");
					//Canonical Data Type=???
					start = configData.IndexOf("CanonicalDataType=");
					// The setting is converted only when a ';' separator follows it. A last
					// setting with no trailing separator is left as stored.
					if (start >= 0)
					{
						end = configData.IndexOf(CONFIG_DATA_SEP, start);
						if ((end > start) && (end >= 0))
						{
							// origVal holds the whole "CanonicalDataType=n" text without the
							// separator, so the Replace below swaps exactly that setting.
							origVal = configData.Substring(start, (end - start));
							valStart = origVal.IndexOf("=");
							if (valStart != -1)
							{
								value = origVal.Substring((valStart + 1));
								if (value.Length != 0)
								{
									try
									{
										// A numeric code goes through GetCanonicalDataType; for
										// example "CanonicalDataType=3;" becomes "Canonical Data
										// Type=VT_R4;". A code outside 0–14 gives an empty name,
										// leaving "Canonical Data Type=".
										configData = configData.Replace(origVal, "Canonical Data Type=" + GetCanonicalDataType(Convert.ToInt32(value, 10)));
									}
									catch (FormatException)
									{
										// Non-numeric text is kept as it is, under the new key
										// name.
										configData = configData.Replace(origVal, "Canonical Data Type=" + value);
									}
								}
							}
						}
					}
					//Uns. Update Late Interval=??:??:??
					start = configData.IndexOf("UnsUpdateLateInterval=");
					if (start >= 0)
					{
						end = configData.IndexOf(CONFIG_DATA_SEP, start);
						if ((end > start) && (end >= 0))
						{
							origVal = configData.Substring(start, (end - start));
							valStart = origVal.IndexOf("=");
							if (valStart != -1)
							{
								value = origVal.Substring((valStart + 1));
								if (value.Length != 0)
								{
									hours = 0;
									minutes = 0;
									seconds = 0;
									try
									{
										// The stored value is in milliseconds and is split into
										// whole hours, minutes and seconds; any part below a
										// second is dropped. Example: 3723000 gives 1 hour,
										// (3723000 - 3600000) / 60000 = 2 minutes and (3723000 -
										// 3720000) / 1000 = 3 seconds, shown as "01:02:03".
										// Non-numeric text leaves all three at zero, which gives
										// "00:00:00".
										hours = Convert.ToInt32(value, 10) / 3600000;
										minutes = (Convert.ToInt32(value, 10) - (hours * 3600000)) / 60000;
										seconds = (Convert.ToInt32(value, 10) - ((hours * 3600000) + (minutes * 60000))) / 1000;
									}
									catch (FormatException)
									{
									}
									value = hours.ToString("D2") + ":" + minutes.ToString("D2") + ":" + seconds.ToString("D2");
									configData = configData.Replace(origVal, "Uns. Update Late Interval=" + value);
								}
							}
						}
					}
					//Manual Value
					configData = configData.Replace("ManualValue","Manual Value");
					//Data Address
					configData = configData.Replace("DataAddress","Data Address");
					//Foreground Color
					configData = configData.Replace("FgColor","Foreground Color");
					//Background Color
					configData = configData.Replace("BkColor","Background Color");
					break;
				}
				// Driver class rows only map the write and direct-access flags to Yes/No and
				// rename SSBAliveData.
				case ("DriverClasses"):
				{
					//Disable Writes=No
					configData = configData.Replace("DisableWrites=0", "Disable Writes=No");
					//Disable Writes=Yes
					configData = configData.Replace("DisableWrites=1", "Disable Writes=Yes");
					//Enable Direct Access = No / Yes
					configData = configData.Replace("EnableDirectAccess=0", "Enable Direct Access=No");
					configData = configData.Replace("EnableDirectAccess=1", "Enable Direct Access=Yes");
					//Disable Direct Access Writes = No / Yes
					configData = configData.Replace("DisableDirectAccessWrites=0", "Disable Direct Access Writes=No");
					configData = configData.Replace("DisableDirectAccessWrites=1", "Disable Direct Access Writes=Yes");
					//SSB Alive Data
					configData = configData.Replace("SSBAliveData","SSB Alive Data");
					break;
				}
				case ("NetworkConnections"):
				{

					//Enable SSB=No
					configData = configData.Replace("EnableSSB=0", "Enable SSB=No");
					//Enable SSB=Yes
					configData = configData.Replace("EnableSSB=1", "Enable SSB=Yes");
					//Disable Writes=No
					configData = configData.Replace("DisableWrites=0", "Disable Writes=No");
					//Disable Writes=Yes
					configData = configData.Replace("DisableWrites=1", "Disable Writes=Yes");
					//Enable Direct Access = No / Yes
					configData = configData.Replace("EnableDirectAccess=0", "Enable Direct Access=No");
					configData = configData.Replace("EnableDirectAccess=1", "Enable Direct Access=Yes");
					//Disable Direct Access Writes = No / Yes
					configData = configData.Replace("DisableDirectAccessWrites=0", "Disable Direct Access Writes=No");
					configData = configData.Replace("DisableDirectAccessWrites=1", "Disable Direct Access Writes=Yes");
					//Network Protocol
					origVal = string.Empty;
					// GetValueFromConfigData puts the full "NetworkProtocol=n" text into origVal
					// so it can be replaced in one piece. If the setting is absent or has no
					// separator, the returned value is empty and conversion is skipped.
					value = GetValueFromConfigData("NetworkProtocol", configData, ref origVal);
					if ( value.Length != 0)
					{
						try
						{
							// A numeric code becomes its name through GetNetworkProtocol; codes
							// outside 0–6 become an empty name. Non-numeric text raises
							// FormatException, which is swallowed, so the setting stays as stored.
							value = GetNetworkProtocol(Convert.ToInt32(value, 10));
							configData = configData.Replace(origVal, "Network Protocol=" + value);
						}
						catch (FormatException)
						{
						}
					}
					//Device Number
					configData = configData.Replace("DeviceNumber","Device Number");
					//Open Retry Interval
					configData = configData.Replace("OpenRetryInterval","Open Retry Interval");
					//Max. Concurrent Requests
					configData = configData.Replace("MaxConcurrentRequests","Max. Concurrent Requests");
					break;
				}
				// Nodes map their flags and then turn NodeAddress into Station Number. Whether the
				// number is shown in octal or decimal depends on the parent connection's protocol.
				case ("NetworkNodes"):
				{
					//Protected Writes=No
					configData = configData.Replace("ProtectedWrites=0", "Protected Writes=No");
					//Protected Writes=Yes
					configData = configData.Replace("ProtectedWrites=1", "Protected Writes=Yes");
					//Disable Writes=No
					configData = configData.Replace("DisableWrites=0", "Disable Writes=No");
					//Disable Writes=Yes
					configData = configData.Replace("DisableWrites=1", "Disable Writes=Yes");
					//Enable Direct Access = No / Yes
					configData = configData.Replace("EnableDirectAccess=0", "Enable Direct Access=No");
					configData = configData.Replace("EnableDirectAccess=1", "Enable Direct Access=Yes");
					//Disable Direct Access Writes = No / Yes
					configData = configData.Replace("DisableDirectAccessWrites=0", "Disable Direct Access Writes=No");
					configData = configData.Replace("DisableDirectAccessWrites=1", "Disable Direct Access Writes=Yes");
					//Station Number
					{
						string szNetProtocol;

						origVal = string.Empty;
						value = GetValueFromConfigData("NodeAddress", configData, ref origVal);
						//get the parent table (network connection)
						Hashtable iHash = iLookUp.Lookup(ParentID, "NetworkConnections");
						//if we get the value from the 'parent table'
						if (iHash.ContainsKey("ConfigData"))
						{
							// The parent row's ConfigData is still in stored form, so its protocol
							// sits under the compact NetworkProtocol key.
							string szConnConfigData = iHash["ConfigData"].ToString();
						
							//Get the network protocol of the parent network connection
							szNetProtocol = string.Empty;
							// The raw value is compared as text, so only unquoted codes match the
							// cases below. Anything else, including a missing setting, takes the
							// default rename.
							string szVal = GetValueFromConfigData("NetworkProtocol", szConnConfigData, ref szNetProtocol);
							switch (szVal)
							{
								// For protocol codes 0, 1, 4 and 5 the decimal station number is
								// rewritten in base 8; for example NodeAddress="10" becomes
								// Station Number="12". If the value cannot be converted, the
								// exception is swallowed and the NodeAddress setting is left
								// unrenamed.
								case ("0"):
								case ("1"):
								case ("4"):
								case ("5"):
									// Convert the station number into an octal string
									try
									{
										value = value.TrimEnd(new char[]{'\"'}).TrimStart(new char[]{'\"'});
										value = Convert.ToString(Convert.ToUInt32(value, 10), 8);
										configData = configData.Replace(origVal, "Station Number=\"" + value + "\"");
									}
									catch (System.Exception){}
									break;
								// For other protocols the decimal value is kept and only the key
								// is renamed, wherever it appears in the string.
								default:
									configData = configData.Replace("NodeAddress", "Station Number");
									break;
							}
						}
						else
						{
							// No network protocol to check, replace name
							configData = configData.Replace("NodeAddress","Station Number");
						}
					}
					//Device Type
					configData = configData.Replace("DeviceType","Device Type");
					//OnLine Watchdog Interval
					configData = configData.Replace("OnLineWatchdogInterval","OnLine Watchdog Interval");
					//OffLine Watchdog Interval
					configData = configData.Replace("OffLineWatchdogInterval","OffLine Watchdog Interval");
					//Node Healthy Delay
					configData = configData.Replace("NodeHealthyDelay","Node Healthy Delay");
					//Max. Byte Gap
					configData = configData.Replace("MaxByteGap","Max. Byte Gap");
					break;
				}
			}
			return (configData);
		}
		/// <summary>
		/// Returns a list of tables that are allowed for children of this table.
		/// </summary>
		string[] CybOpcLoadable.ICybOpcLoadable.OkToAddType(string ParentTable, string ChildTable)
		{
			return OkToAddType(ParentTable, ChildTable);
		}
		/// <summary>
		/// Returns a one-element array holding an empty string, whatever the table names are.
		/// </summary>
		protected string[] OkToAddType(string ParentTable, string ChildTable)
		{
			return (new string[] {string.Empty});
		}
		/// <summary>
		/// Allows the driver to validate an address item to be written to.
		/// </summary>
		bool CybOpcLoadable.ICybOpcLoadable.ValidateItem(string Item, string Value, SortedList Parameters)
		{
			return ValidateItem(Item, Value, Parameters);
		}
		/// <summary>
		/// Checks one edited value by item name. A bad value is reported by throwing an
		/// ArgumentException whose message is shown to the user. Otherwise the method returns true,
		/// including for item names not listed here.
		/// </summary>
		protected bool ValidateItem(string Item, string Value, SortedList Parameters)
		{
			switch (Item)
			{
				case ("DeviceNumber"):
					int devnum;
					try
					{
						// Non-numeric text, or a number outside the range tested below, throws. A
						// throw inside the try lands in the bare catch, which throws the same
						// message again.
						devnum = Convert.ToInt32(Value,10);
						if ((devnum < 0) || (devnum > 100))
							throw (new ArgumentException("Enter a valid device number between 0-99.", "Device Number"));
					}
					catch
					{
						throw (new ArgumentException("Enter a valid device number between 0-99.", "Device Number"));
					}
					break;
				case ("DataAddress"):
					// Get the device type
					string devicetype = string.Empty;
					try
					{
						// The device type comes from the first entry of Parameters, which is the
						// entry with the smallest key because SortedList orders by key. An empty
						// list, a failing CheckAddress or any other exception all end in the same
						// ArgumentException. If the failure comes early, devicetype is still empty
						// in the message.
						devicetype = Parameters[Parameters.GetKey(0)].ToString();
						if (!CheckAddress(devicetype, Value))
							throw (new ArgumentException("Enter a valid data address for a " + devicetype + " device.", "Data Address"));
					}
					catch
					{
						throw (new ArgumentException("Enter a valid data address for a " + devicetype + " device.", "Data Address"));
					}
					break;
				case ("NodeAddress"):
					int address;
					try
					{
						// The value must parse as a decimal Int32, and values above 254 are
						// rejected after that.
						address = Convert.ToInt32(Value,10);
					}
					catch
					{
						throw (new ArgumentException("The station address must be a number.", "Station Address"));
					}
					if (address > 254)
						throw (new ArgumentException("Enter a valid station address.", "Station Address"));
					break;
			}
			return (true);
		}
		#endregion ICybOpcLoadable Methods

		#endregion ICybOpcLoadable Members
		#region DHX Private Methods
		/// <summary>
		/// Adjusts priorities to be unique
		/// </summary>
		private void CheckPriorties(DataSet ds, CybOpc.ISetStatusText iStatusText)
		{
			// Table names are compared after trailing digits 1–5 are removed and the name is
			// upper-cased, so numbered copies of the AccessPath and UnsMsgFilter tables are
			// renumbered too. Empty tables are skipped.
			foreach (DataTable tbl in ds.Tables)
			{
				if (tbl.TableName.TrimEnd(trimChars).ToUpper().Equals("ACCESSPATH") ||
					tbl.TableName.TrimEnd(trimChars).ToUpper().Equals("UNSMSGFILTER"))
				{
					if (tbl.Rows.Count != 0)
						AdjustPriority(tbl);
				}
			}
		}
		/// <summary>
		/// Renumbers Priority within each ParentID group to 0..n-1. The existing order by priority
		/// is kept, and ties are broken by row order. The lists hold the table's own row objects,
		/// so assigning to them edits the table in place.
		/// </summary>
		private void AdjustPriority(DataTable Table)
		{
			SortedList parentPriorLists = new SortedList();
			SortedList priorList = null;

			foreach(DataRow row in Table.Rows)
			{
				if (parentPriorLists.ContainsKey(row["ParentID"]))
				{
					priorList = (SortedList)parentPriorLists[row["ParentID"]];
				}
				else
				{
					priorList = new SortedList();
					parentPriorLists.Add(row["ParentID"],priorList);
				}
				// Sort key = Priority × total row count + position in the group. The position is
				// always smaller than the row count, so keys within a group are unique and still
				// sort by priority first. Example with three rows of one parent and priorities 5,
				// 2, 5: the keys are 15, 7, 17, so the rows get new priorities 1, 0, 2.
				priorList.Add(Convert.ToInt64(row["Priority"]) * Table.Rows.Count + priorList.Count,row);
			}

			// Each group is renumbered independently, so the order of groups in parentPriorLists
			// does not affect the result.
			for (int j = 0; j < parentPriorLists.Count; j++)
			{
				SortedList priorlist = (SortedList)parentPriorLists.GetByIndex(j);

				//Loop through each priority setting it.
				for (int i=0;i<priorlist.Count;i++)
				{
					DataRow datarow = (DataRow)priorlist.GetByIndex(i);
					datarow["Priority"] = i;
				}
			}
		}
		/// <summary>
		/// Validates the data address of all data items that are assigned to this driver
		/// </summary> 
		private void CheckDataItems(DataSet ds, ICybOPCLogValidationError iLogError, ManualResetEvent Event, CybOpc.ISetStatusText iStatusText)
		{
			// Check to see if the thread has been told to close
			if (Event.WaitOne(0, false) == true)
				return;

			// These are shared across the loops. DeviceType and driverConfigData are refreshed for
			// every data item, and Path is cleared before each GetDriverClass call, which receives
			// it by reference.
			string DeviceType = string.Empty;
			string driverConfigData = string.Empty;
			ArrayList configData = new ArrayList();
			string Path = string.Empty;

			// Walks the Devices and Folders tables (trailing 1–5 stripped). Under each row owned
			// by this driver, it visits the child rows of every relation whose child table is a
			// DataItems table. Event is polled with a zero timeout before each unit of work, so a
			// set event ends the walk at once; Thread.Sleep(0) gives the rest of the time slice to
			// other threads.
			foreach(DataTable datatable in ds.Tables)
			{
				// Check to see if the thread has been told to close
				if (Event.WaitOne(0, false) == true)
					return;

				Thread.Sleep(0);
				iStatusText.SetStatusText("Looking for next Data Item table...", string.Empty);

				if ((datatable.TableName.TrimEnd(trimChars).Equals("Devices")) || (datatable.TableName.TrimEnd(trimChars).Equals("Folders")))
				{
					foreach(DataRow datarow in datatable.Rows)
					{
						// Check to see if the thread has been told to close
						if (Event.WaitOne(0, false) == true)
							return;

						//check a sleep just in case we kept the main thread from getting the prior check
						Thread.Sleep(0);

						// Check to see it the device is ours
						Path = string.Empty;
						// A device or folder whose driver class is not this one is skipped
						// together with all its children.
						if (iZenmeRa.GetDriverClass(datarow, ref driverConfigData, ref Path) != driverClassGuid)
							continue;

						// Go through all child data rows checking them
						foreach(DataRelation iRelation in datatable.ChildRelations)
						{
							// Check to see if the thread has been told to close
							if (Event.WaitOne(0, false) == true)
								return;

							//check a sleep just in case we kept the main thread from getting the prior check
							Thread.Sleep(0);

							DataRow[] childDataRows = null;
							// For relations to tables other than DataItems, childDataRows stays
							// null and the relation is skipped.
							if (iRelation.ChildTable.TableName.TrimEnd(trimChars).Equals("DataItems"))
								childDataRows = datarow.GetChildRows(iRelation); 

							if (childDataRows != null)
							{
								foreach(DataRow drow in childDataRows)
								{
									// Check to see it the device is ours
									Path = string.Empty;
									// Each data item is checked again and skipped unless it
									// resolves to this driver. The config data returned for the
									// item, not for its parent, supplies the device type.
									if (iZenmeRa.GetDriverClass(drow, ref driverConfigData, ref Path) != driverClassGuid)
										continue;

									iStatusText.SetStatusText("Validating DataItem: " + drow["Name"], string.Empty);
				
									// GetDeviceType reads the stored DeviceType key. An empty
									// result makes CheckAddress fail, so every such item that has
									// a DataAddress is logged.
									DeviceType = GetDeviceType(driverConfigData);
				
									if (drow.Table.Columns.Contains("ConfigData"))
									{
										configData.Clear();
										// Splits the item's ConfigData into settings. Only the
										// first entry that starts with "DataAddress="
										// (case-sensitive) is checked, and the loop stops after
										// it.
										configData = iZenmeRa.ParseConfigData(drow["ConfigData"].ToString());
										foreach(string config in configData)
										{
											// Check to see if the thread has been told to close
											if (Event.WaitOne(0, false) == true)
												return;

											//check a sleep just in case we kept the main thread from getting the prior check
											Thread.Sleep(0);

											if (config.StartsWith("DataAddress="))
											{
												if (!CheckAddress(DeviceType, config.Substring(config.IndexOf("=") + 1)))
												{
													SortedList parameters = new SortedList();
													parameters.Add("DeviceType", DeviceType);
													parameters.Add("Path", Path);
													// Logged with severity SEV_ERROR, the current time
													// as a file time, code 300001, and a key made of the
													// table name, row ID and "_DataAddress". The device
													// type and path are passed in the parameters list.
													iLogError.LogValidationError((int) SEVERITY.SEV_ERROR,DateTime.Now.ToFileTime(),
														"DHX Validation", drow.Table.TableName + "_" + drow["ID"].ToString() + "_DataAddress", 300001, 
														"Invalid address",
														"Data item '" + drow["Name"] + "' has an invalid address.", parameters);
												}
												break;
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Returns true only when the parser chosen for the device type returns 0. The locals
		/// receive the parser's outputs and are then discarded; only the return code matters here.
		/// </summary>
		private bool CheckAddress(string DeviceType, string szDataAddress)
		{
			eLocationType FType = eLocationType.Integer;
			int FileNumber = -1;
			int FileElement = -1;
			int SubElementOffset = -1;
			int BitOffset = -1;
			int NumElements = -1;
			int ArraySize = -1;
			int ArrayLower = -1;
			eDataType DefType = eDataType._DEFAULT;
			string buffer = string.Empty;
			// Set the Error Return
			int Result = -1;

			// All leading and trailing double-quote characters are removed, so a quoted address is
			// parsed as its bare text.
			szDataAddress = szDataAddress.TrimEnd(new char[]{'\"'}).TrimStart(new char[]{'\"'});

			// The device type is upper-cased before matching. The two family strings in the second
			// case share ParseSLCAddress. An unknown type leaves Result at -1, so the method
			// returns false.
			switch (DeviceType.ToUpper())
			{
				case ("PLC-5 FAMILY"):
					Result = ParsePLC5Address(szDataAddress, ref FType, ref FileNumber, ref FileElement, ref SubElementOffset, ref BitOffset, 
						ref NumElements, ref ArraySize, ref ArrayLower, ref DefType, ref buffer);
					break;
				case ("SLC 500 FAMILY"):
				case ("MICROLOGIX FAMILY"):
					Result = ParseSLCAddress(szDataAddress, ref FType, ref FileNumber, ref FileElement, ref SubElementOffset, ref BitOffset, 
						ref NumElements, ref ArraySize, ref ArrayLower, ref DefType, ref buffer);
					break;
				case ("PLC-3 FAMILY"):
					Result = ParsePLC3Address(szDataAddress, ref FType, ref FileNumber, ref FileElement, ref SubElementOffset, ref BitOffset, 
						ref NumElements, ref ArraySize, ref ArrayLower, ref DefType, ref buffer);
					break;
				case ("PLC-2 FAMILY"):
					Result = ParsePLC2Address(szDataAddress, ref FileElement, ref BitOffset, ref NumElements, ref ArraySize, ref ArrayLower, 
						ref DefType, ref buffer);
					break;
				default:
					break;
			}
			
			if (Result == 0)
				return true;
			else
				return false;
		}
		/// <summary>
		/// Returns the value of a setting in a config data string and the whole setting string
		/// </summary>
		private string GetValueFromConfigData(string Value, string ConfigData, ref string OriginalValue)
		{
			string value = string.Empty;
			// Finds "Value=" as a substring and reads up to the next ';'. Example: for Value
			// "DeviceNumber" in "A=1;DeviceNumber=3;" it returns "3" and sets OriginalValue to
			// "DeviceNumber=3". A missing key, or one with no separator after it, returns empty
			// and leaves OriginalValue as it was passed in.
			int start = ConfigData.IndexOf(Value + "=");
			int end = (start >= 0) ? ConfigData.IndexOf(CONFIG_DATA_SEP, start) : -1;
			if (end > start && end >= 0 && start >= 0)
			{
				OriginalValue = ConfigData.Substring(start, end - start);
				int valStart = OriginalValue.IndexOf("=");
				if (valStart != -1)
					value = OriginalValue.Substring(valStart + 1);
			}
			return (value);
		}
		/// <summary>
		/// Validates the station numbers of the network nodes assigned to a network connection
		/// </summary> 
		private void ValidateNetworkNodes(DataSet ds, int ID, ArrayList NetworkConnConfigData, ICybOPCLogValidationError iLogError, ManualResetEvent Event, CybOpc.ISetStatusText iStatusText)
		{
			// Check to see if the thread has been told to close
			if (Event.WaitOne(0,false) == true)
				return;

			// Validates the nodes under one network connection, identified by its ID. path takes
			// the connection's name for use in the error text.
			string path = string.Empty;
			int networkConnID = -1;
			// Returns without logging if there is no NetworkNodes table, no parent
			// NetworkConnections table, or no connection row with the given ID.
			DataTable networkNodeTable = ds.Tables["NetworkNodes"];
			DataTable networkConnTable;

			// Make sure we have the table
			if (networkNodeTable == null)
				return;

			// Get the parent table
			networkConnTable = iZenmeRa.FindParentTable(networkNodeTable, "NetworkConnections");
			
			// Make sure we find the network table
			if (networkConnTable == null)
				return;
	
			// Find the network connection of the nodes we are validating
			foreach (DataRow datarow in networkConnTable.Rows)
			{
				// Check to see if the thread has been told to close
				if (Event.WaitOne(0,false) == true)
					return;

				Thread.Sleep(0);

				// ID is boxed, so Equals matches only when the column holds an Int32 with the same
				// value. If several rows match, the last one wins.
				if (datarow["ID"].Equals(ID))
				{
					networkConnID = (int) datarow["ID"];
					path = (string) datarow["Name"];
				}
			}

			if (networkConnID == -1)
				return;

			ArrayList theseConfigData = new ArrayList();
			ArrayList dataRowList= new ArrayList();

			// Get the config data strings into a list
			foreach(DataRow datarow in networkNodeTable.Rows)
			{
				// Check to see if the thread has been told to close
				if (Event.WaitOne(0,false) == true)
					return;

				Thread.Sleep(0);

				// A node belongs to the connection when its ParentID equals the connection's ID.
				// The cast requires ParentID to be an Int32.
				if ((int) datarow["ParentID"] == networkConnID)
				{
					string nodeConfigData = datarow["ConfigData"].ToString();
					// A node without a MaxConcurrentRequests setting gets a default appended:
					// trailing ';' characters are trimmed and ";MaxConcurrentRequests=65535;" is
					// added. For example "NodeAddress=5;" becomes
					// "NodeAddress=5;MaxConcurrentRequests=65535;".
					int indexString = nodeConfigData.IndexOf("MaxConcurrentRequests=");
					if (indexString < 0)
					{
						nodeConfigData = nodeConfigData.TrimEnd(new char[]{';'});
						nodeConfigData += ";MaxConcurrentRequests=65535;";
					}
					datarow["ConfigData"] = nodeConfigData;
					// Settings are parsed from the upper-cased string, so the keys searched below
					// are upper case. dataRowList keeps each node's row at the same index as its
					// settings list.
					theseConfigData.Add(iZenmeRa.ParseConfigData(datarow["ConfigData"].ToString().ToUpper()));
					dataRowList.Add(datarow);
				}
			}

			// Make sure we got something to compair
			if (theseConfigData.Count <= 1)
				return;

			// We have more than one ConfigData to check for unique station numbers
			ArrayList nodeAddressList = new ArrayList();
			// This is used to keep the station numbers that had an error logged
			ArrayList logErrorNodeAddressList = new ArrayList();
			
			// Compare each ConfigData to see if there are any like station numbers
			SortedList sortedList = new SortedList();
			
			// Each node's NODEADDRESS value must parse as a non-negative decimal Int32 and be
			// unique among the connection's nodes. Uniqueness is enforced by SortedList.Add, which
			// throws ArgumentException on a repeated key. That exception, like the explicit one
			// for negative numbers, reaches the ArgumentException handler and logs the node. The
			// first node with a given station number is accepted, and each later duplicate is
			// logged.
			foreach (ArrayList compareFrom in theseConfigData)
			{
				// Check to see if the thread has been told to close
				if (Event.WaitOne(0,false) == true)
					return;

				Thread.Sleep(0);

				// theseConfigData.IndexOf finds the current list by reference, because ArrayList
				// does not override Equals. The result is the index of the node's row in
				// dataRowList.
				iStatusText.SetStatusText("Validating " + DriverClassName + " Network Node: " + ((DataRow) dataRowList[theseConfigData.IndexOf(compareFrom)])["Name"], string.Empty);

				// FindIndexOfValue returns -1 when the node has no NODEADDRESS setting, and such
				// nodes are not checked.
				int nodeIndex = FindIndexOfValue(compareFrom, "NODEADDRESS=");
				if (nodeIndex > -1)
				{
					string nodeAddress = string.Empty;
					if (compareFrom[nodeIndex].ToString().IndexOf("=") != -1)
						nodeAddress = compareFrom[nodeIndex].ToString().Substring(compareFrom[nodeIndex].ToString().IndexOf("=") + 1);
				
					try
					{
						int tmpInt = -1;
						// Quotes are trimmed only for the numeric test.
						tmpInt = Convert.ToInt32(nodeAddress.TrimEnd(new char[]{'\"'}).TrimStart(new char[]{'\"'}),10);

						if (tmpInt < 0)
							throw(new ArgumentException());

						// The key is the raw text including any quotes, so duplicates are found by
						// exact text: "5" and "05" are different keys.
						sortedList.Add(nodeAddress, dataRowList[theseConfigData.IndexOf(compareFrom)]);
						nodeAddressList.Add(nodeAddress);
					}
					catch (Exception e) when (e is FormatException || e is OverflowException)
					{
						// Non-numeric or out-of-range text is logged with code 300001 under a key
						// made of the table name, row ID and "_NodeAddress". The message path is
						// driver name, connection name and node name.
						SortedList parameters = new SortedList();
						iLogError.LogValidationError((int) SEVERITY.SEV_ERROR, DateTime.Now.ToFileTime(),
							"DHX Validation", ((DataRow) dataRowList[theseConfigData.IndexOf(compareFrom)]).Table.TableName + "_" + ((DataRow) dataRowList[theseConfigData.IndexOf(compareFrom)])["ID"].ToString() + "_NodeAddress", 300001, "Invalid station number",
							"NetworkNode '" + DriverClassName + "\\" + path + "\\" + ((DataRow) dataRowList[theseConfigData.IndexOf(compareFrom)])["Name"] + "' has an invalid station number.",
							parameters);

						logErrorNodeAddressList.Add(nodeAddress);
					}
					catch (ArgumentException)
					{
						SortedList parameters = new SortedList();
						iLogError.LogValidationError((int) SEVERITY.SEV_ERROR, DateTime.Now.ToFileTime(),
							"DHX Validation", ((DataRow) dataRowList[theseConfigData.IndexOf(compareFrom)]).Table.TableName + "_" + ((DataRow) dataRowList[theseConfigData.IndexOf(compareFrom)])["ID"].ToString() + "_NodeAddress", 300001, "Invalid station number",
							"NetworkNode '" + DriverClassName + "\\" + path + "\\" + ((DataRow) dataRowList[theseConfigData.IndexOf(compareFrom)])["Name"] + "' has an invalid station number.",
							parameters);

						logErrorNodeAddressList.Add(nodeAddress);
					}
				}
			}
		}
	
		/// <summary>
		/// Validates all DHX network connections for invalid device numbers.
		/// </summary>
		private void ValidateNetworkConnections(DataSet ds, ICybOPCLogValidationError iLogError, ManualResetEvent Event, CybOpc.ISetStatusText iStatusText)
		{
			// Check to see if the thread has been told to close
			if (Event.WaitOne(0,false) == true)
				return;

			// Validates this driver's network connections and, through ValidateNetworkNodes, their
			// nodes.
			int driverParentID = -1;
			DataTable networkConnTable = ds.Tables["NetworkConnections"];
			DataTable driverTable;

			// Make sure we have the table
			if (networkConnTable == null)
				return;

			// Continues only if both the NetworkConnections table and its parent DriverClasses
			// table exist.
			driverTable = iZenmeRa.FindParentTable(networkConnTable, "DriverClasses");

			if (driverTable == null)
				return;

			// Find the network connection placeholder ID for this connection
			foreach (DataRow driverRow in driverTable.Rows)
			{
				// Check to see if the thread has been told to close
				if (Event.WaitOne(0,false) == true)
					return;

				Thread.Sleep(0);

				// Guid.ToString gives the digits without braces, so braces are added and both
				// sides are upper-cased before comparing with the ConfigDll column. If several
				// driver rows match, the last one's ID is used.
				if (driverRow["ConfigDll"].ToString().ToUpper().Equals("{" + driverClassGuid.ToString().ToUpper() + "}"))
				{
					driverParentID = (int) driverRow["ID"];
				}
			}
			if (driverParentID == -1)
				return;

			ArrayList theseConfigData = new ArrayList();
			ArrayList dataRowList = new ArrayList(); 

			// Get the config data strings into a list and process the network nodes
			foreach(DataRow datarow in networkConnTable.Rows)
			{
				// Check to see if the thread has been told to close
				if (Event.WaitOne(0,false) == true)
					return;

				Thread.Sleep(0);

				// Make sure it is a child
				if ((int) datarow["ParentID"] == driverParentID)
				{
					ArrayList tmpConfigData = new ArrayList();
					// Connections belonging to that driver row are parsed from upper-cased
					// ConfigData. Nodes are validated per connection before any device numbers are
					// compared.
					tmpConfigData = iZenmeRa.ParseConfigData(datarow["ConfigData"].ToString().ToUpper());
					theseConfigData.Add(tmpConfigData);
					dataRowList.Add(datarow);

					// Process the network nodes
					if (ds.Tables.Contains("NetworkNodes"))
						ValidateNetworkNodes(ds, (int) datarow["ID"], tmpConfigData, iLogError, Event, iStatusText);
				}
			}

			// Make sure we got something to compair
			if (theseConfigData.Count <= 1)
				return;

			// This is used to keep the device numbers that had an error logged
			ArrayList logErrorDevNumList = new ArrayList();
			
			// Compare each ConfigData to see if there are any like device numbers
			SortedList sortedList = new SortedList();
			// This follows the same pattern as the station numbers. With two or more connections,
			// each DEVICENUMBER must parse as a decimal Int32 and be unique by exact text.
			// SortedList.Add throws ArgumentException for a repeat, and that is logged against the
			// later connection.
			foreach (ArrayList compareFrom in theseConfigData)
			{
				// Check to see if the thread has been told to close
				if (Event.WaitOne(0,false) == true)
					return;

				Thread.Sleep(0);

				iStatusText.SetStatusText("Validating " + DriverClassName + " Network Connection: " + ((DataRow) dataRowList[theseConfigData.IndexOf(compareFrom)])["Name"], string.Empty);

				int devIndex = FindIndexOfValue(compareFrom, "DEVICENUMBER=");
				if (devIndex > -1)
				{
					string devNumber = string.Empty;
					if (compareFrom[devIndex].ToString().IndexOf("=") != -1)
						devNumber = compareFrom[devIndex].ToString().Substring(compareFrom[devIndex].ToString().IndexOf("=") + 1);
				
					try
					{
						// Only the success of the parse matters; its result is discarded.
						Convert.ToInt32(devNumber.TrimEnd(new char[]{'\"'}).TrimStart(new char[]{'\"'}),10);
						sortedList.Add(devNumber, dataRowList[theseConfigData.IndexOf(compareFrom)]);
					}
					catch (Exception e) when (e is FormatException || e is OverflowException)
					{
						// Logged with code 300001 under a key made of the table name, row ID and
						// "_DeviceNumber".
						SortedList parameters = new SortedList();
						iLogError.LogValidationError((int) SEVERITY.SEV_ERROR, DateTime.Now.ToFileTime(),
							"DHX Validation", ((DataRow) dataRowList[theseConfigData.IndexOf(compareFrom)]).Table.TableName + "_" + ((DataRow) dataRowList[theseConfigData.IndexOf(compareFrom)])["ID"].ToString() + "_DeviceNumber", 300001, "Invalid Device Number",
							"Network Connection '" + DriverClassName + "\\" + ((DataRow) dataRowList[theseConfigData.IndexOf(compareFrom)])["Name"] + "' has an invalid Device Number.",
							parameters);

						logErrorDevNumList.Add(devNumber);
					}
					catch (ArgumentException)
					{
						SortedList parameters = new SortedList();
						iLogError.LogValidationError((int) SEVERITY.SEV_ERROR, DateTime.Now.ToFileTime(),
							"DHX Validation", ((DataRow) dataRowList[theseConfigData.IndexOf(compareFrom)]).Table.TableName + "_" + ((DataRow) dataRowList[theseConfigData.IndexOf(compareFrom)])["ID"].ToString() + "_DeviceNumber", 300001, "Invalid Device Number",
							"Network Connection '" + DriverClassName + "\\" + ((DataRow) dataRowList[theseConfigData.IndexOf(compareFrom)])["Name"] + "' has an invalid Device Number.",
							parameters);

						logErrorDevNumList.Add(devNumber);
					}
				}
			}
		}
		/// <summary>
		/// Searches an ArrayList for the value parameter.  Note THAT THE VALUE IS TO BE UPPER CASE.
		/// The function will return the index of the first value found.
		/// </summary>
		private int FindIndexOfValue(ArrayList al, string val)
		{
			// Returns the index of the first entry that starts with val, or -1. The list must hold
			// only strings, because the foreach casts each entry. IndexOf returns the first equal
			// entry, which is the matched one, since any earlier equal string would have matched
			// first.
			int tmpInt = -1;
			
			foreach (string s in al)
			{
				if (s.StartsWith(val))
				{
					tmpInt = al.IndexOf(s);
					break;
				}
			}
	
			return (tmpInt);
		}
		/// <summary>
		/// Maps protocol codes 0–6 to display names for ProcessConfigData; any other code gives an
		/// empty string.
		/// </summary>
		private string GetNetworkProtocol(int NetworkProtocol)
		{
			switch (NetworkProtocol)
			{
				case 0:
					return ("Data Highway Plus");
				case 1:
					return ("Data Highway");
				case 2:
					return ("ControlNet");
				case 3:
					return ("DH-485");
				case 4:
					return ("Ethernet");
				case 5:
					return ("DF-1");
				case 6:
					return ("Unknown");
			}
			return (string.Empty);
		}
		/// <summary>
		/// Maps canonical data type codes 0–14 to names: 0 is "Default" and the rest are VT_
		/// variant type names. Any other code returns an empty string.
		/// </summary>
		private string GetCanonicalDataType(int CanonicalDataType)
		{
			switch(CanonicalDataType)
			{
				case (0):
					return ("Default");
				case (1):
					return("VT_I2");
				case (2):
					return ("VT_I4");
				case (3):
					return ("VT_R4");
				case (4):
					return ("VT_R8");
				case (5):
					return ("VT_CY");
				case (6):
					return ("VT_DATE");
				case (7):
					return ("VT_BSTR");
				case (8):
					return ("VT_BOOL");
				case (9):
					return ("VT_I1");
				case (10):
					return ("VT_UI1");
				case (11):
					return ("VT_UI2");
				case (12):
					return ("VT_UI4");
				case (13):
					return ("VT_I8");
				case (14):
					return ("VT_UI8");
			}
			return (string.Empty);
		}
		
		/// <summary>
		/// Reads the "Name" value from HKEY_LOCAL_MACHINE\software\classes\clsid\{guid}. If the key
		/// is missing, the name stays null, and a missing value also gives null.
		/// </summary>
		private void LoadDriverClassName()
		{
			// Set the driver class name
			// Open the subkey for the driver class
		    RegistryKey BaseKey;
		    RegistryKey OurKey;

		    BaseKey = Registry.LocalMachine;
		    // Guid.ToString returns the bare lower-case digits. Registry key names are
		    // case-insensitive, so only the braces need to be added.
		    OurKey = BaseKey.OpenSubKey("software\\classes\\clsid\\{" + driverClassGuid.ToString() + "}");
 
		    if (OurKey != null)
		        driverClassName = (string) OurKey.GetValue("Name");
		}
		/// <summary>
		/// Returns the DeviceType value from driver config data with quotes removed, or empty when
		/// the key is absent or no ';' follows it.
		/// </summary>
		private string GetDeviceType(string ConfigData)
		{
			string value = string.Empty;
			int start = ConfigData.IndexOf("DeviceType=");
			if (start >= 0)
			{
				// Skips the 11 characters of "DeviceType=". For example, DeviceType="ABC"; yields
				// ABC.
				start += 11;
				int end = ConfigData.IndexOf(CONFIG_DATA_SEP, start);
				if (end > start && end >= 0)
				{
					value = ConfigData.Substring(start,  (end - start));
					value = value.TrimEnd(new char[]{'\"'}).TrimStart(new char[]{'\"'});
				}
			}
			return (value);
		}
		#endregion DHX Private Methods
		#region DHX Private Constants
		/// <summary>
		/// Separator between settings in ConfigData strings. Every lookup in this class needs a
		/// separator after the value.
		/// </summary>
		private static string CONFIG_DATA_SEP = ";";
		#endregion DHX Private Constants
		#region DHX Specific Code Copied from DHXConn
		/// <summary>
		/// Failure code returned by every address parser; success is 0.
		/// </summary>
		private static int OPC_E_INVALIDITEMID = -1;
		#region Parse and check address functions
		/// <summary>
		/// Reads an "(n)" or "[n]" selector. On success Element gets n, Address gets the text after
		/// the match, and the method returns 1; any text before the match is dropped. Returns -1
		/// otherwise, including when the first form that matches occurs more than once. Example:
		/// "(1)/3" gives Element 1 and Address "/3".
		/// </summary>
		static int ParseArrayElement(
			string				Array,
			ref int				Element,
			ref string			Address
		)
		{
			string[]			TempArray;
		
			if (ElementReg.IsMatch(Array))
			{
				TempArray = ElementReg.Split(Array);
				if (TempArray.Length == 3)
				{
					Element = Convert.ToInt32(TempArray[1],10);
					Address = TempArray[2];
					return(1);
				}
			}
			else if (ArrayReg.IsMatch(Array))
			{
				TempArray = ArrayReg.Split(Array);
				if (TempArray.Length == 3)
				{
					Element = Convert.ToInt32(TempArray[1],10);
					Address = TempArray[2];
					return(1);
				}
			}

			return(-1);
		}
		/// <summary>
		/// Reads "[count,lower]" or "[count]". Returns true and sets NumberofElements, LowerBound
		/// (first form only) and the remaining text in Address. Returns false if the matching form
		/// occurs more than once. Example: "[10,5]" gives 10, 5 and an empty Address; "[8]" gives 8
		/// and leaves LowerBound as it was passed in.
		/// </summary>
		static bool ParseArrayDimensions(
			string				Array,
			ref int				NumberofElements,
			ref int				LowerBound,
			ref string			Address
		)
		{
			string[]			TempArray;

			if (ArrayWithBoundReg.IsMatch(Array))
			{
				// Split places the two captured numbers between the text before and after the
				// match, so a single match gives exactly four parts.
				TempArray = ArrayWithBoundReg.Split(Array);
				if (TempArray.Length == 4)
				{
					NumberofElements = Convert.ToInt32(TempArray[1],10);
					LowerBound = Convert.ToInt32(TempArray[2],10);
					Address = TempArray[3];
					return(true);
				}
			}
			else if (ArrayReg.IsMatch(Array))
			{
				TempArray = ArrayReg.Split(Array);
				if (TempArray.Length == 3)
				{
					NumberofElements = Convert.ToInt32(TempArray[1],10);
					Address = TempArray[2];
					return(true);
				}
			}

			return(false);
		}
		/// <summary>
		/// Returns the index of the last digit in the leading run of digits, or -1 when the first
		/// character is not a digit. Example: "123:4" gives 2, so Substring(0, 3) is the number.
		/// Digits that come after a non-digit are never counted.
		/// </summary>
		static int FindIndexOfLastNumber(char[] AddressArray)
		{
			int				i = -1;

			foreach (char c in AddressArray)
			{
				if ((c < '0') || (c > '9'))
					break;
				else
					i++;
			}
			return(i);
		}
		/// <summary>
		/// Validates an address made of an octal word number, then optionally '.' or '/' followed
		/// by a mnemonic, and/or '/' followed by an octal bit, then optionally ",count" or an array
		/// suffix. An array suffix may also follow the word directly. Returns 0 when all the text
		/// is consumed and the last word touched is within 17777, otherwise -1. The word, bit,
		/// count and type are returned through the ref parameters.
		/// </summary>
		static int ParsePLC2Address(
			string				szDataAddress,
			ref int				WordAddress,
			ref int				BitOffset,
			ref int				NumElements,
			ref int				ArraySize,
			ref int				ArrayLower,
			ref eDataType		DefaultDataType,
			ref string			szDataAddressEnd
		)
		{
			string				szBuff = string.Empty;
			int					tempint = 0;

			// The input is upper-cased; szDataAddressEnd receives the whole upper-cased text, not
			// a remainder.
			szBuff = szDataAddress.ToUpper();
			szDataAddressEnd = szBuff;
			char[] address = szBuff.ToCharArray();

			// The first character MUST be a number
			if ((address.Length == 0) || (address[0] < '0') || (address[0] > '9'))
				return(OPC_E_INVALIDITEMID);
			
			// Defaults before parsing: word 0, bit 0, one element, 16-bit unsigned type.
			WordAddress = 0;
			BitOffset = 0;
			NumElements = 1;
			DefaultDataType = eDataType._UINT;

			// Find the word address
			int temp;
			string szMnemonic;
			int mnemIndex;

			try
			{
				// Find the last number in the sequence
				temp = FindIndexOfLastNumber(address);
				
				if (temp < 0)
					return(OPC_E_INVALIDITEMID);
				
				// The digits are read in base 8, so an 8 or 9 makes Convert throw and the address
				// fails. Values of 0xFFFF or more are rejected. Example: "010" gives word 8.
				tempint = Convert.ToInt32(szBuff.Substring(0, temp + 1), 8);
				
				if (tempint >= 0xFFFF)
					return(OPC_E_INVALIDITEMID);
				
				szBuff = szBuff.Substring(temp + 1);
				address = szBuff.ToCharArray();
				WordAddress = tempint;
			}
			catch
			{
				return(OPC_E_INVALIDITEMID);
			}
		
			// Check to see if that's all there is
			if (szBuff.Length != 0)
			{
				// Check for a decimal point
				if ((address[0] == '.') || (address[0] == '/'))
				{
					// Check for a invalid bit offset
					try
					{
						// A digit after '.' or '/' means a bit number follows. Anything else, or
						// nothing at all, throws here, and the catch parses a mnemonic instead. A
						// '.' followed by a digit is consumed by neither branch, so it fails the
						// final leftover check.
						Convert.ToInt32(address[1].ToString());
					}
					catch
					{
						// We know we have a mnemonic
						szBuff = szBuff.Substring(1);

						szMnemonic = string.Empty;

						// get the index of the end of the mnemonic
						mnemIndex = szBuff.IndexOfAny(MnemonicEndChars);

						if (mnemIndex == -1)	// if it wasn't found, set the index to the size of the string
							tempint = szBuff.Length;
						else
							tempint = mnemIndex;

						// Get the mnemonic and remove it from the DataAddress
						szMnemonic = szBuff.Substring(0, tempint);
						szBuff = szBuff.Substring(tempint);
						address = szBuff.ToCharArray();
					
						// The mnemonic ends at the first '/', '(', '_' or '[' or at the end of the
						// text. Mnemonics shorter than two characters are rejected.
						if (tempint < 2)
							return(OPC_E_INVALIDITEMID);

						switch (szMnemonic)
						{
							case ("PRE"):
								// PRE moves the word 100 (decimal) further on; ACC keeps the word
								// as it is. The status mnemonics set a bit and the boolean type,
								// and bits 16 and 17 are later folded into the next word.
								WordAddress += 100;
								break;
							case ("ACC"):
								break;
							case ("EN"):
							case ("CU"):
								DefaultDataType = eDataType._BOOL;
								BitOffset = 17;
								break;
							case ("CD"):
								BitOffset = 16;
								DefaultDataType = eDataType._BOOL;
								break;
							case ("DN"):
								BitOffset = 15;
								DefaultDataType = eDataType._BOOL;
								break;
							case ("OU"):
								BitOffset = 14;
								DefaultDataType = eDataType._BOOL;
								break;
							default:
								return(OPC_E_INVALIDITEMID);
						}
					}

					// A '/' bit is allowed only when no bit mnemonic was given.
					if ((szBuff.Length != 0) && (address[0] == '/'))
					{
						if (DefaultDataType == eDataType._BOOL)
							return(OPC_E_INVALIDITEMID);

						bool isOct = true;

						// Check for a Octal number
						try
						{
							// Only the first bit digit is tested for base 8 here; the full run of
							// digits is parsed in base 8 below.
							Convert.ToInt32(szBuff.Substring(1,1), 8);
						}
						catch
						{
							isOct = false;
							return(OPC_E_INVALIDITEMID);
						}

						if (isOct)
						{
							address = szBuff.Substring(1).ToCharArray();

							// Find the last number in the sequence
							temp = FindIndexOfLastNumber(address);

							if (temp < 0)
								return(OPC_E_INVALIDITEMID);

							try
							{
								tempint = Convert.ToInt32(szBuff.Substring(1, temp + 1), 8);
							}
							catch
							{
								return(OPC_E_INVALIDITEMID);
							}

							// Make sure we didn't go past the file end
							if (tempint > 131072)
								return(OPC_E_INVALIDITEMID);

							// Substring(2 + temp) drops the '/' and the temp + 1 bit digits.
							BitOffset = tempint;
							DefaultDataType = eDataType._BOOL;
							szBuff = szBuff.Substring(2 + temp);

							// Check to see if there is anything left to parse
							if (szBuff.Length != 0)
							{
								address = szBuff.ToCharArray();

								//check for the array notation
								if (address[0] == ',')
								{
									bool isDec = true;

									try
									{
										Convert.ToInt32(szBuff.Substring(1, 1), 10);
									}
									catch
									{
										isDec = false;
										return(OPC_E_INVALIDITEMID);
									}

									if (isDec)
									{
										address = szBuff.Substring(1).ToCharArray();

										// Find the last number in the sequence
										temp = FindIndexOfLastNumber(address);

										if (temp < 0)
											return(OPC_E_INVALIDITEMID);

										tempint = 0;
										tempint = Convert.ToInt32(szBuff.Substring(1, temp + 1), 10);

										// A ',' count must be 1–64 in decimal. A count above one
										// switches the type to _FIELD.
										if ((tempint == 0) || (tempint > 64))
											return(OPC_E_INVALIDITEMID);

										NumElements = tempint;
										if (tempint > 1)
											DefaultDataType = eDataType._FIELD;
								
										szBuff = szBuff.Substring(2 + temp);

										// Check to see if there is anything left to parse
										if (szBuff.Length != 0)
											address = szBuff.ToCharArray();
									}
								}
								else if (address[0] == '[')
								{
									// An array suffix sets the element count to the array size;
									// the lower bound is only recorded.
									int NumElem = -1;
									int ndxLower = -1;
									if (ParseArrayDimensions(szBuff, ref NumElem, ref ndxLower, ref szBuff))
									{
										ArraySize = NumElem;
										ArrayLower = ndxLower;
										NumElements = ArraySize;
										// Check to see if there is anything left to parse
										if (szBuff.Length != 0)
											address = szBuff.ToCharArray();
									}
									else
										return (OPC_E_INVALIDITEMID);
								}
							}
						}
					}
				}
				else if (address[0] == '[')
				{
					// Array address, so parse the array definition

					int NumElem = -1;
					int ndxLower = -1;
					if (ParseArrayDimensions(szBuff, ref NumElem, ref ndxLower, ref szBuff))
					{
						ArraySize = NumElem;
						ArrayLower = ndxLower;
						NumElements = ArraySize;

						// Check to see if there is anything left to parse
						if (szBuff.Length != 0)
							address = szBuff.ToCharArray();
					}
					else
						return (OPC_E_INVALIDITEMID);
				}
			}
		
			// Nothing else should be in the data address
			if (szBuff.Length != 0)
				return(OPC_E_INVALIDITEMID);
		
			// Folds bits of 16 or more into whole words. Example: word 8 with bit 16 ("010/20")
			// becomes word 9, bit 0; a DN mnemonic keeps bit 15 in the same word.
			if (BitOffset != 0)
			{
				int adj = BitOffset / 16;
				if (adj != 0)
				{
					BitOffset = BitOffset % 16;
					WordAddress += adj;
				}
			}

			int FileElementMax = WordAddress;
			int SubElementOffsetMax = BitOffset;
		
			switch (DefaultDataType)
			{
				case eDataType._BOOL:
					// For booleans the last bit read is word × 16 + bit + count - 1, and its word
					// is that value divided by 16. Example: word 9, bit 0, count 20 gives bit 163
					// in word 10.
					SubElementOffsetMax += FileElementMax * 16 + NumElements - 1;
					FileElementMax = SubElementOffsetMax / 16;
					break;
				case eDataType._UINT:
					// For unsigned words the last word is the start word plus count - 1.
					FileElementMax += NumElements - 1;
					break;
				// A _FIELD count is allowed only when no array suffix was given. ArraySize still
				// holds the caller's -1 unless an array suffix set it.
				case eDataType._FIELD:
					// Only a field without an array is allowed
					if (ArraySize != -1)
						return(OPC_E_INVALIDITEMID);
					break;
				default:
					return(OPC_E_INVALIDITEMID);
			}

			// The last word touched must be between 0 and 17777.
			if ((FileElementMax > 17777) || (FileElementMax < 0))
				return(OPC_E_INVALIDITEMID);

			return(0);
		}
		/// <summary>
		/// Validates an address whose prefix is either a one-letter file type (optionally followed
		/// by a file number and ':') or a four-letter timer, counter or pointer form. After the
		/// prefix come an element and an optional mnemonic, bit, count or array suffix. Limits for
		/// each file type are set along with the prefix and checked at the end. Returns 0 on
		/// success, -1 otherwise.
		/// </summary>
		static int ParsePLC3Address(
			string				szDataAddress,
			ref eLocationType	FileType,
			ref int				FileNumber,
			ref int				FileElement,
			ref int				SubElementOffset,
			ref int				BitOffset,
			ref int				NumElements,
			ref int				ArraySize,
			ref int				ArrayLower,
			ref eDataType		DefaultDataType,
			ref string			szDataAddressEnd
		)
		{
			string				szBuff = string.Empty;
			int					tempint = 0;
			int					MaxFileNumber = 0;
			int					MaxFileElement = 0;
			int					MaxSubElement = 0;

			szBuff = szDataAddress.ToUpper();
			szDataAddressEnd = szBuff;

			// The prefix ends at the first digit, ':' or '/'. Its length must be 1 or 4 here;
			// lengths 2 and 3 fall to the final else.
			int ndxdataType = szBuff.IndexOfAny(plcFileEndType);
			if (ndxdataType == -1)
				return(OPC_E_INVALIDITEMID);
		
			// temp is the prefix length, which is also where the rest of the address starts.
			int temp = ndxdataType;		// Determine if the file type and file # are available

			// Make sure we are not at the beginning or past the max data type length
			if ((temp <= 0) || (temp > 4))
				return(OPC_E_INVALIDITEMID);

			// The file number defaults to 0 here, whereas ParseSLCAddress and ParsePLC5Address
			// start from 0xFFFF.
			FileNumber = 0;
			FileElement = 0;
			SubElementOffset = 0;
			BitOffset = 0;
			NumElements = 1;
			DefaultDataType = eDataType._DEFAULT;
			// isTime marks the T, C and P files, which are the only ones allowed a mnemonic.
			bool isTime = false;

			char[] address;
			int tempVal;
	
			// Look for the addressing character at the beginning of the data address
			// File type could be the only element of the data address
			if (temp == 1)
			{
				switch (szBuff.Substring(0, 1))
				{
					case ("O"):
						FileType = eLocationType.Output;
						DefaultDataType = eDataType._INT;
						MaxFileNumber = 999;
						MaxFileElement = 7777;
						MaxSubElement = 177777;
						break;
					case ("I"):
						FileType = eLocationType.Input;
						DefaultDataType = eDataType._INT;
						MaxFileNumber = 999;
						MaxFileElement = 7777;
						MaxSubElement = 177777;
						break;
					// The timer and counter letters set no data type, so such an address fails
					// unless a mnemonic or a bit sets one later.
					case ("T"):
						FileType = eLocationType.Timer;
						MaxFileNumber = 0;
						MaxFileElement = 999;
						MaxSubElement = 17;
						isTime = true;
						break;
					case ("C"):
						FileType = eLocationType.Counter;
						MaxFileNumber = 0;
						MaxFileElement = 9999;
						MaxSubElement = 17;
						isTime = true;
						break;
					case ("N"):
						FileType = eLocationType.Integer;
						DefaultDataType = eDataType._INT;
						MaxFileNumber = 999;
						MaxFileElement = 9999;
						MaxSubElement = 159999;
						break;
					case ("F"):
						FileType = eLocationType.Float;
						DefaultDataType = eDataType._FLOAT;
						MaxFileNumber = 999;
						MaxFileElement = 9999;
						MaxSubElement = 0;
						break;
					case ("D"):
						FileType = eLocationType.Decimal;
						DefaultDataType = eDataType._BCD;
						MaxFileNumber = 999;
						MaxFileElement = 9999;
						MaxSubElement = 159999;
						break;
					case ("B"):
						FileType = eLocationType.Binary;
						DefaultDataType = eDataType._UINT;
						MaxFileNumber = 999;
						MaxFileElement = 9999;
						MaxSubElement = 159999;
						break;
					case ("A"):
						FileType = eLocationType.ASCII;
						DefaultDataType = eDataType._INT;
						MaxFileNumber = 999;
						MaxFileElement = 9999;
						MaxSubElement = 159999;
						break;
					case ("H"):
						FileType = eLocationType.PLC3_High_integer;
						DefaultDataType = eDataType._DINT;
						MaxFileNumber = 999;
						MaxFileElement = 9999;
						MaxSubElement = 319999;
						break;
					case ("P"):
						FileType = eLocationType.Pointers;
						DefaultDataType = eDataType._UINT;
						MaxFileNumber = 0;
						MaxFileElement = 9999;
						MaxSubElement = 0;
						isTime = true;
						break;
					case ("S"):
						FileType = eLocationType.Status;
						DefaultDataType = eDataType._UINT;
						MaxFileNumber = 999;
						MaxFileElement = 9999;
						MaxSubElement = 159999;
						break;
					default:
						return (OPC_E_INVALIDITEMID);
				}
				// After the letter, digits count as a file number only when a ':' follows
				// somewhere; otherwise they are left for the element. Example: "N5:10" gives file
				// 5, element 10, while "N10" gives file 0, element 10.
				szBuff = szBuff.Substring(temp);
				address = szBuff.ToCharArray();
				if (szBuff.IndexOf(":", 0) != -1)
				{
					if (address[0] != ':')
					{
						try
						{
							tempVal = FindIndexOfLastNumber(address);
							if (tempVal < 0)
								return(OPC_E_INVALIDITEMID);

							// The file number is decimal and must be below 0xFFFF. It is later
							// compared with the maximum for the file type, which is 0 for T, C and
							// P.
							tempint = Convert.ToInt32(szBuff.Substring(0, tempVal + 1), 10);
							if (tempint >= 0xFFFF)
								return(OPC_E_INVALIDITEMID);

							szBuff = szBuff.Substring(tempVal + 1);
							FileNumber = tempint;
						}
						catch
						{
							return(OPC_E_INVALIDITEMID);
						}
					}
					else
					{
						if (FileNumber == 0xFFFF)
							return(OPC_E_INVALIDITEMID);
					}
				}
			}
			else if (temp == 4)
			{
				// The four-letter forms fix the file type and data type and take no file number.
				// The pointer forms also preset BitOffset, NumElements and the _FIELD type; PSEC,
				// for example, covers 4 bits starting at bit 12.
				switch (szBuff.Substring(0, 4))
				{
					case ("TCTL"):
						FileType = eLocationType.Timer;
						DefaultDataType = eDataType._UINT;
						MaxFileNumber = 0;
						MaxFileElement = 9999;
						MaxSubElement = 17;
						break;
					case ("TPRE"):
						FileType = eLocationType.Timer;
						DefaultDataType = eDataType._UINT;
						MaxFileNumber = 0;
						MaxFileElement = 9999;
						MaxSubElement = 17;
						break;
					case ("TACC"):
						FileType = eLocationType.Timer;
						DefaultDataType = eDataType._UINT;
						MaxFileNumber = 0;
						MaxFileElement = 9999;
						MaxSubElement = 17;
						break;
					case ("CCTL"):
						FileType = eLocationType.Counter;
						DefaultDataType = eDataType._UINT;
						MaxFileNumber = 0;
						MaxFileElement = 9999;
						MaxSubElement = 17;
						break;
					case ("CPRE"):
						FileType = eLocationType.Counter;
						DefaultDataType = eDataType._UINT;
						MaxFileNumber = 0;
						MaxFileElement = 9999;
						MaxSubElement = 17;
						break;
					case ("CACC"):
						FileType = eLocationType.Counter;
						DefaultDataType = eDataType._UINT;
						MaxFileNumber = 0;
						MaxFileElement = 9999;
						MaxSubElement = 17;
						break;
					case ("PSEC"):
						FileType = eLocationType.Pointers;
						DefaultDataType = eDataType._FIELD;
						BitOffset = 12;
						NumElements = 4;
						MaxFileNumber = 0;
						MaxFileElement = 9999;
						MaxSubElement = 15;
						break;
					case ("PFIL"):
						FileType = eLocationType.Pointers;
						DefaultDataType = eDataType._FIELD;
						BitOffset = 0;
						NumElements = 10;
						MaxFileNumber = 0;
						MaxFileElement = 9999;
						MaxSubElement = 9;
						break;
					case ("PWRD"):
						FileType = eLocationType.Pointers;
						DefaultDataType = eDataType._FIELD;
						BitOffset = 0;
						NumElements = 15;
						MaxFileNumber = 0;
						MaxFileElement = 9999;
						MaxSubElement = 14;
						break;
					default:
						return(OPC_E_INVALIDITEMID);
				}
				szBuff = szBuff.Substring(temp);
			}
			else
			{
				return(OPC_E_INVALIDITEMID);
			}

			// find the element portion of the data address
			if (szBuff.Length != 0)
			{
				// An optional ':' before the element is dropped.
				if (szBuff.StartsWith(":"))
					szBuff = szBuff.Substring(1);

				address = szBuff.ToCharArray();

				if ((address[0] >= '0') && (address[0] <= '9'))
				{
					try
					{
						tempVal = FindIndexOfLastNumber(address);
						if (tempVal < 0)
							return(OPC_E_INVALIDITEMID);

						switch (FileType)
						{
							case eLocationType.Output:
							case eLocationType.Input:
								// Output and input elements are read in base 8 and all others in
								// base 10. Values above 0xFFFF fail.
								tempint = Convert.ToInt32(szBuff.Substring(0, tempVal + 1), 8);
								break;
							default:
								tempint = Convert.ToInt32(szBuff.Substring(0, tempVal + 1), 10);
								break;
						}
						
						if (tempint > 0xFFFF)
							return(OPC_E_INVALIDITEMID);

						szBuff = szBuff.Substring(1 + tempVal);
						FileElement = tempint;
					}
					catch
					{
						return(OPC_E_INVALIDITEMID);
					}
				}

				address = szBuff.ToCharArray();

				if (szBuff.Length != 0)
				{
					// A high-integer element may carry an "(n)" selector with n of 0 or 1, which
					// switches the type to _UINT. A larger n fails.
					if ((FileType == eLocationType.PLC3_High_integer) && (address[0] == '('))
					{
						int NumElem = 0;
						string temps = string.Empty;
						int tResult = ParseArrayElement(szBuff, ref NumElem, ref temps);
						if (tResult < 0)
							return (OPC_E_INVALIDITEMID);
						else if (tResult == 1)
						{
							if (NumElem > 1)
								return (OPC_E_INVALIDITEMID);

							DefaultDataType = eDataType._UINT;
						}

						szBuff = temps;

						address = szBuff.ToCharArray();
					}

					// Check to see if there is anything left to parse
					if (szBuff.Length != 0)
					{
						// Check for a bit offset and the '.'
						if ((address[0] == '.') || (address[0] == '/'))
						{
							// Check for a invalid bit offset
							try
							{
								// As in the other parsers, a non-digit (or nothing) after '.' or
								// '/' is treated as a mnemonic.
								Convert.ToInt32(address[1].ToString());
							}
							catch
							{
								szBuff = szBuff.Substring(1);

								// Mnemonics are only allowed for timer, counter and pointer files
								if (isTime == false)
									return(OPC_E_INVALIDITEMID);

								string szMnemonic = string.Empty;

								// get the index of the end of the mnemonic
								int mnemIndex = szBuff.IndexOfAny(MnemonicEndChars);

								if (mnemIndex == -1)	// if it wasn't found, set the index to the size of the string
									temp = szBuff.Length;
								else
									temp = mnemIndex;

								// Get the mnemonic and remove it from the DataAddress
								szMnemonic = szBuff.Substring(0, temp);
								szBuff = szBuff.Substring(temp);
								address = szBuff.ToCharArray();
					
								if (temp < 2)
									return(OPC_E_INVALIDITEMID);

								switch (FileType)
								{
									case eLocationType.Output:
									case eLocationType.Input:
									case eLocationType.Status:
									case eLocationType.Binary:
									case eLocationType.Integer:
									case eLocationType.Float:
									case eLocationType.ASCII:
									case eLocationType.Decimal:
									case eLocationType.PLC3_High_integer:
										// No mnemonics for these file types
										return(OPC_E_INVALIDITEMID);
									// For timer and counter files, CTL, PRE and ACC select _UINT
									// and the other mnemonics select a fixed bit. Bits 16 and 17
									// stay as they are, because the final check for these files
									// compares the bit directly with MaxSubElement 17.
									case eLocationType.Timer:
										switch (szMnemonic)
										{
											case ("CTL"):
												DefaultDataType = eDataType._UINT;
												break;
											case ("PRE"):
												DefaultDataType = eDataType._UINT;
												break;
											case ("ACC"):
												DefaultDataType = eDataType._UINT;
												break;
											case ("TE"):
												BitOffset = 15;
												DefaultDataType = eDataType._BOOL;
												break;
											case ("TT"):
												BitOffset = 14;
												DefaultDataType = eDataType._BOOL;
												break;
											case ("TD"):
												BitOffset = 13;
												DefaultDataType = eDataType._BOOL;
												break;
											default:
												return(OPC_E_INVALIDITEMID);
										}
										break;
									case eLocationType.Counter:
										switch (szMnemonic)
										{
											case ("CTL"):
												DefaultDataType = eDataType._UINT;
												break;
											case ("PRE"):
												DefaultDataType = eDataType._UINT;
												break;
											case ("ACC"):
												DefaultDataType = eDataType._UINT;
												break;
											case ("CU"):
												BitOffset = 17;
												DefaultDataType = eDataType._BOOL;
												break;
											case ("CD"):
												BitOffset = 16;
												DefaultDataType = eDataType._BOOL;
												break;
											case ("DN"):
												BitOffset = 15;
												DefaultDataType = eDataType._BOOL;
												break;
											case ("OV"):
												BitOffset = 14;
												DefaultDataType = eDataType._BOOL;
												break;
											case ("UF"):
												BitOffset = 13;
												DefaultDataType = eDataType._BOOL;
												break;
											default:
												return(OPC_E_INVALIDITEMID);
										}
										break;
									// Pointer mnemonics match the four-letter forms. This inner
									// switch has no default, so an unknown pointer mnemonic keeps
									// the _UINT type set by the P letter.
									case eLocationType.Pointers:
										switch (szMnemonic)
										{
											case ("SEC"):
												DefaultDataType = eDataType._FIELD;
												BitOffset = 12;
												NumElements = 4;
												break;
											case ("FIL"):
												DefaultDataType = eDataType._FIELD;
												BitOffset = 0;
												NumElements = 10;
												break;
											case ("WRD"):
												DefaultDataType = eDataType._FIELD;
												BitOffset = 0;
												NumElements = 15;
												break;
										}
										break;
									default:
										return(OPC_E_INVALIDITEMID);
								}
							}

							// Bit numbers are not allowed on float or pointer files. Elsewhere
							// they are octal and may be up to 319999.
							if ((szBuff.Length != 0) && (address[0] == '/'))
							{
								// No bit addresses for floating point and pointer files
								if ((FileType == eLocationType.Float) || (FileType == eLocationType.Pointers))
									return(OPC_E_INVALIDITEMID);

								bool isDec = true;

								try
								{
									Convert.ToInt32(szBuff.Substring(1,1), 8);
								}
								catch
								{
									isDec = false;
									return(OPC_E_INVALIDITEMID);
								}

								if (isDec)
								{
									address = szBuff.Substring(1).ToCharArray();

									// Find the last number in the sequence
									tempVal = FindIndexOfLastNumber(address);
									if (tempVal < 0)
										return(OPC_E_INVALIDITEMID);

									try
									{
										tempint = Convert.ToInt32(szBuff.Substring(1, tempVal + 1), 8);
									}
									catch
									{
										return(OPC_E_INVALIDITEMID);
									}

									if (tempint > 319999)
										return(OPC_E_INVALIDITEMID);

									BitOffset = tempint;
									DefaultDataType = eDataType._BOOL;
									szBuff = szBuff.Substring(2 + tempVal);

									// Check to see if there is anything left to parse
									if (szBuff.Length != 0)
									{
										address = szBuff.ToCharArray();

										//check for the array notation
										if (address[0] == ',')
										{
											isDec = true;

											try
											{
												Convert.ToInt32(szBuff.Substring(1, 1), 10);
											}
											catch
											{
												isDec = false;
												return(OPC_E_INVALIDITEMID);
											}

											if (isDec)
											{
												address = szBuff.Substring(1).ToCharArray();

												// Find the last number in the sequence
												tempVal = FindIndexOfLastNumber(address);
												if (tempVal < 0)
													return(OPC_E_INVALIDITEMID);

												tempint = 0;
												tempint = Convert.ToInt32(szBuff.Substring(1, tempVal + 1), 10);

												// A ',' count must be 1–64. A count above one turns
												// the type into _FIELD.
												if ((tempint == 0) || (tempint > 64))
													return(OPC_E_INVALIDITEMID);

												NumElements = tempint;
												if (tempint > 1)
													DefaultDataType = eDataType._FIELD;
								
												szBuff = szBuff.Substring(2 + tempVal);

												// Check to see if there is anything left to parse
												if (szBuff.Length != 0)
												{
													address = szBuff.ToCharArray();
												}
											}
										}
										else if (address[0] == '[')
										{
											int NumElem = -1;
											int ndxLower = -1;
											if (ParseArrayDimensions(szBuff, ref NumElem, ref ndxLower, ref szBuff))
											{
												ArraySize = NumElem;
												ArrayLower = ndxLower;
												NumElements = ArraySize;
												// Check to see if there is anything left to parse
												if (szBuff.Length != 0)
												{	
													address = szBuff.ToCharArray();
												}
											}
											else
												return (OPC_E_INVALIDITEMID);
										}
									}
								}
							}
						}
						else if (address[0] == '[')
						{
							// Array address, so parse the array definition

							int NumElem = -1;
							int ndxLower = -1;
							if (ParseArrayDimensions(szBuff, ref NumElem, ref ndxLower, ref szBuff))
							{
								ArraySize = NumElem;
								ArrayLower = ndxLower;
								NumElements = ArraySize;
								// Check to see if there is anything left to parse
								if (szBuff.Length != 0)
								{
									address = szBuff.ToCharArray();
								}
							}
							else
								return (OPC_E_INVALIDITEMID);			
						}
					}
				}
			}

			// Final checks: a data type must have been chosen, all text must be consumed, and the
			// file number must be within the maximum for the type.
			if (DefaultDataType == eDataType._DEFAULT)
				return(OPC_E_INVALIDITEMID);
			if (szBuff.Length != 0)
				return(OPC_E_INVALIDITEMID);
			if (FileNumber > MaxFileNumber)
				return(OPC_E_INVALIDITEMID);

			int FileElementMax = 0;
			int SubElementOffsetMax = 0;
		
			// Computes the last element and bit the address touches for each file family. Some
			// families first fold bits into elements.
			switch (FileType)
			{
				case (eLocationType.Output):
				case (eLocationType.Input):
				case (eLocationType.Status):
				case (eLocationType.Binary):
				case (eLocationType.Integer):
				case (eLocationType.ASCII):
				case (eLocationType.Decimal):
					if (BitOffset != 0)
					{
						// 16-bit files fold bit / 16 into the element. Example "N0:100/20": octal
						// bit 20 is 16, so the result is element 101, bit 0.
						int adj = BitOffset / 16;
						if (adj != 0)
						{
							BitOffset = BitOffset % 16;
							FileElement += adj;
						}
					}
					FileElementMax = FileElement;
					SubElementOffsetMax = BitOffset;
			
					switch (DefaultDataType)
					{
						case eDataType._BOOL:
							// Boolean range: the last bit is element × 16 + bit + count - 1. That
							// value is checked against MaxSubElement and its element against
							// MaxFileElement. Continuing the example: 101 × 16 + 0 + 0 = 1616, in
							// element 101.
							SubElementOffsetMax += FileElementMax * 16 + NumElements - 1;
							FileElementMax = SubElementOffsetMax / 16;
							break;
						case eDataType._CHAR:
							FileElementMax += (SubElementOffset + NumElements - 1) / 2;
							break;
						case eDataType._INT:
						case eDataType._UINT:
						case eDataType._BCD:
							FileElementMax += NumElements - 1;
							break;
						case eDataType._FIELD:
							// Only a field without an array is allowed
							if (ArraySize != -1)
								return(OPC_E_INVALIDITEMID);
							break;
						default:
							return(OPC_E_INVALIDITEMID);
					}
					break;
				case (eLocationType.PLC3_High_integer):
					if (BitOffset != 0)
					{
						// High-integer files use 32-bit words: bits fold by 32, and the boolean
						// range counts 32 bits per element plus 8 per unit of SubElementOffset.
						int adj = BitOffset / 32;
						if (adj != 0)
						{
							BitOffset = BitOffset % 32;
							FileElement += adj;
						}
					}
					FileElementMax = FileElement;
					SubElementOffsetMax = BitOffset;
					switch (DefaultDataType)
					{
						case eDataType._BOOL:
							SubElementOffsetMax += FileElementMax * 32 + NumElements - 1 + SubElementOffset * 8;
							FileElementMax = SubElementOffsetMax / 32;
							break;
						case eDataType._DINT:
							FileElementMax += NumElements - 1;
							break;
						case eDataType._UINT:
							// For _UINT on a high-integer file, (SubElementOffset / 2 + count - 1)
							// / 2 elements are added to the start element.
							FileElementMax += (SubElementOffset / 2 + NumElements - 1) / 2; 
							break;
						case eDataType._FIELD:
							// Only a field without an array is allowed
							if (ArraySize != -1)
								return(OPC_E_INVALIDITEMID);
							break;
						default:
							return(OPC_E_INVALIDITEMID);
					}
					break;
				case (eLocationType.Timer):
				case (eLocationType.Counter):
				case (eLocationType.Float):
				case (eLocationType.Pointers):
					// Timer, counter, float and pointer files compare the element and the bit
					// directly, without folding. A boolean count adds count - 1 to the bit.
					FileElementMax = FileElement;
					SubElementOffsetMax = BitOffset;
					switch (DefaultDataType)
					{
						case (eDataType._BOOL):
							SubElementOffsetMax += NumElements - 1;
							break;
						case eDataType._FIELD:
							// Only a field without an array is allowed
							if (ArraySize != -1)
								return(OPC_E_INVALIDITEMID);
							break;
					}
					break;
			}

			// Negative results fail as well.
			if ((FileElementMax > MaxFileElement) || (FileElementMax < 0) || (SubElementOffsetMax > MaxSubElement) || (SubElementOffsetMax < 0))
				return(OPC_E_INVALIDITEMID);

			return(0);
		}
		/// <summary>
		/// Validates addresses such as N7:10/3. The address has a one- or two-letter file type and
		/// an optional file number, then ':' and an element. These can be followed by a mnemonic, a
		/// word and bit for output and input files, a bit, a count or an array suffix. Returns 0 on
		/// success, -1 otherwise; a mnemonic on a message or PID file returns 0 at once.
		/// </summary>
		static int ParseSLCAddress(
			string				szDataAddress,
			ref eLocationType	FileType,
			ref int				FileNumber,
			ref int				FileElement,
			ref int				SubElementOffset,
			ref int				BitOffset,
			ref int				NumElements,
			ref int				ArraySize,
			ref int				ArrayLower,
			ref eDataType		DefaultDataType,
			ref string			szDataAddressEnd
		)
		{
			string				szBuff = string.Empty;
			int					tempint = 0;
			int					MaxFileNumber = 0;
			int					MaxFileElement = 0;
			int					MaxSubElement = 0;

			szBuff = szDataAddress.ToUpper();
			szDataAddressEnd = szBuff;

			// The prefix ends at the first digit, ':' or '/', so the remainder is never empty.
			// Prefixes longer than two letters fail.
			int ndxdataType = szBuff.IndexOfAny(plcFileEndType);
			if (ndxdataType == -1)
				return(OPC_E_INVALIDITEMID);
		
			int temp = ndxdataType;		// Determine if the file type and file # are available

			// Make sure we are not at the beginning or past the max data type length
			if ((temp <= 0) || (temp > 2))
				return(OPC_E_INVALIDITEMID);

			// 0xFFFF means "no default file". Letters with a fixed default file number replace it.
			// An address that omits the file number is valid only when a default was set.
			FileNumber = 0xFFFF;
			FileElement = 0;
			SubElementOffset = 0;
			BitOffset = 0;
			NumElements = 1;
			DefaultDataType = eDataType._DEFAULT; 

			char[] address;
			int tempVal;

			// Look for the addressing character at the beginning of the data address
			// File type could be the only element of the data address
			if (temp == 1)
			{
				// The single letters O, I, S, B, T, C, R, N and F bring default file numbers 0–8.
				// D, A and L have none and must be given a number.
				switch (szBuff.Substring(0, 1))
				{
					case ("O"):
						FileType = eLocationType.Output;
						DefaultDataType = eDataType._INT;
						FileNumber = 0;
						MaxFileNumber = 0;
						MaxFileElement = 30;
						MaxSubElement = 4095;
						break;
					case ("I"):
						FileType = eLocationType.Input;
						DefaultDataType = eDataType._INT;
						FileNumber = 1;
						MaxFileNumber = 1;
						MaxFileElement = 30;
						MaxSubElement = 4095;
						break;
					case ("S"):
						FileType = eLocationType.Status;
						DefaultDataType = eDataType._INT;
						FileNumber = 2;
						MaxFileNumber = 2;
						MaxFileElement = 82;
						MaxSubElement = 1327;
						break;
					case ("B"):
						FileType = eLocationType.Binary;
						DefaultDataType = eDataType._INT;
						FileNumber = 3;
						MaxFileNumber = 255;
						MaxFileElement = 255;
						MaxSubElement = 4095;
						break;
					case ("T"):
						FileType = eLocationType.Timer;
						FileNumber = 4;
						MaxFileNumber = 255;
						MaxFileElement = 255;
						MaxSubElement = 15;
						break;
					case ("C"):
						FileType = eLocationType.Counter;
						FileNumber = 5;
						MaxFileNumber = 255;
						MaxFileElement = 255;
						MaxSubElement = 15;
						break;
					case ("R"):
						FileType = eLocationType.Control;
						FileNumber = 6;
						MaxFileNumber = 255;
						MaxFileElement = 255;
						MaxSubElement = 15;
						break;
					case ("N"):
						FileType = eLocationType.Integer;
						DefaultDataType = eDataType._INT;
						FileNumber = 7;
						MaxFileNumber = 255;
						MaxFileElement = 255;
						MaxSubElement = 4095;
						break;
					case ("F"):
						FileType = eLocationType.Float;
						DefaultDataType = eDataType._FLOAT;
						FileNumber = 8;
						MaxFileNumber = 255;
						MaxFileElement = 255;
						MaxSubElement = 0;
						break;
					case ("D"):
						FileType = eLocationType.Decimal;
						DefaultDataType = eDataType._BCD;
						MaxFileNumber = 255;
						MaxFileElement = 255;
						MaxSubElement = 4095;
						break;
					case ("A"):
						FileType = eLocationType.ASCII;
						DefaultDataType = eDataType._INT;
						MaxFileNumber = 255;
						MaxFileElement = 255;
						MaxSubElement = 4095;
						break;
					case ("L"):
						FileType = eLocationType.MICROLOGIX_Long;
						DefaultDataType = eDataType._DINT;
						MaxFileNumber = 255;
						MaxFileElement = 255;
						MaxSubElement = 4095;
						break;
					default:
						return(OPC_E_INVALIDITEMID);
				}
			}
			else if (temp == 2)
			{
				// The two-letter types need an explicit file number, and ST also starts at
				// sub-element offset 2.
				switch (szBuff.Substring(0, 2))
				{
					case ("ST"):
						FileType = eLocationType.ASCII_String;
						SubElementOffset = 2;
						DefaultDataType = eDataType._STRING;
						MaxFileNumber = 255;
						MaxFileElement = 255;
						MaxSubElement = 0;
						break;
					case ("MG"):
						FileType = eLocationType.Message;
						MaxFileNumber = 255;
						MaxFileElement = 255;
						MaxSubElement = 15;
						break;
					case ("PD"):
						FileType = eLocationType.PID;
						MaxFileNumber = 255;
						MaxFileElement = 255;
						MaxSubElement = 15;
						break;
					default:
						return(OPC_E_INVALIDITEMID);
				}
			}

			szBuff = szBuff.Substring(temp);
			address = szBuff.ToCharArray();

			// find the file number
			if (address[0] != ':')
			{
				try
				{
					tempVal = FindIndexOfLastNumber(address);
					if (tempVal < 0)
						return(OPC_E_INVALIDITEMID);

					// Explicit file numbers are decimal and below 0xFFFF, and numbers under 9 must
					// equal the letter's default. Examples: N7 and N10 pass and N5 fails; D, A or
					// L with any number under 9 fails, because their default is 0xFFFF.
					tempint = Convert.ToInt32(szBuff.Substring(0, tempVal + 1), 10);
					if (tempint >= 0xFFFF)
						return(OPC_E_INVALIDITEMID);
					if ((tempint < 9) && (tempint != FileNumber))
						return(OPC_E_INVALIDITEMID);

					szBuff = szBuff.Substring(tempVal + 1);
					FileNumber = tempint;
				}
				catch
				{
					return(OPC_E_INVALIDITEMID);
				}
			}
			else
			{
				if (FileNumber == 0xFFFF)
					return(OPC_E_INVALIDITEMID);
			}
			bool isSub = false;

			// find the element portion of the data address
			address = szBuff.ToCharArray();
			// ':' followed by decimal digits gives the element, at most 0xFFFF, and sets isSub,
			// which mnemonics require.
			if ((szBuff.Length != 0) && (address[0] == ':'))
			{
				try
				{
					address = szBuff.Substring(1).ToCharArray();
					tempVal = FindIndexOfLastNumber(address);
					if (tempVal < 0)
						return(OPC_E_INVALIDITEMID);

					tempint = Convert.ToInt32(szBuff.Substring(1, tempVal + 1), 10);
						
					if (tempint > 0xFFFF)
						return(OPC_E_INVALIDITEMID);

					isSub = true;
					szBuff = szBuff.Substring(2 + tempVal);
					FileElement = tempint;
				}
				catch
				{
					return(OPC_E_INVALIDITEMID);
				}
			}

			address = szBuff.ToCharArray();

			if (szBuff.Length != 0)
			{
				// Check for a bit offset and the '.'
				if ((address[0] == '.') || (address[0] == '/'))
				{
					bool isMnemonic = false;

					// Check for a invalid bit offset
					try
					{
						// A digit after '.' or '/' means a number follows. Anything else, or
						// nothing, throws and is treated as a mnemonic.
						Convert.ToInt32(address[1].ToString());
					}
					catch
					{
						szBuff = szBuff.Substring(1);
						isMnemonic = true;

						// Mnemonics are only allowed after an element number
						if (isSub == false)
							return(OPC_E_INVALIDITEMID);

						string szMnemonic = string.Empty;

						// get the index of the end of the mnemonic
						int mnemIndex = szBuff.IndexOfAny(MnemonicEndChars);

						if (mnemIndex == -1)	// if it wasn't found, set the index to the size of the string
							temp = szBuff.Length;
						else
							temp = mnemIndex;

						// Get the mnemonic and remove it from the DataAddress
						szMnemonic = szBuff.Substring(0, temp);
						szBuff = szBuff.Substring(temp);
						address = szBuff.ToCharArray();

						if (temp < 2)
							return(OPC_E_INVALIDITEMID);

						// Word-type files reject mnemonics. Message and PID files accept any
						// mnemonic of two or more characters and return 0 at once, skipping the
						// remaining checks.
						switch (FileType)
						{
							case eLocationType.Output:
							case eLocationType.Input:
							case eLocationType.Status:
							case eLocationType.Binary:
							case eLocationType.Integer:
							case eLocationType.Float:
							case eLocationType.ASCII:
							case eLocationType.Decimal:
								// No mnemonics for these file types
								return(OPC_E_INVALIDITEMID);
							// Timer and counter mnemonics select either the 16-bit word (_INT) or
							// a fixed status bit. The bit is later checked against MaxSubElement
							// 15.
							case eLocationType.Timer:
								switch (szMnemonic)
								{
									case ("PRE"):
										DefaultDataType = eDataType._INT;
										break;
									case ("ACC"):
										DefaultDataType = eDataType._INT;
										break;
									case ("EN"):
										BitOffset = 15;
										DefaultDataType = eDataType._BOOL;
										break;
									case ("TT"):
										BitOffset = 14;
										DefaultDataType = eDataType._BOOL;
										break;
									case ("DN"):
										BitOffset = 13;
										DefaultDataType = eDataType._BOOL;
										break;
									default:
										return(OPC_E_INVALIDITEMID);
								}
								break;
							case eLocationType.Message:
								DefaultDataType = eDataType._INT;
								return(0);
							case eLocationType.PID:
								DefaultDataType = eDataType._INT;
								return(0);
							case eLocationType.MICROLOGIC_PLS:
								DefaultDataType = eDataType._INT;
								return(0);
							case eLocationType.Counter:
								switch (szMnemonic)
								{
									case ("PRE"):
										DefaultDataType = eDataType._INT;
										break;
									case ("ACC"):
										DefaultDataType = eDataType._INT;
										break;
									case ("CU"):
										BitOffset = 15;
										DefaultDataType = eDataType._BOOL;
										break;
									case ("CD"):
										BitOffset = 14;
										DefaultDataType = eDataType._BOOL;
										break;
									case ("DN"):
										BitOffset = 13;
										DefaultDataType = eDataType._BOOL;
										break;
									case ("OV"):
										BitOffset = 12;
										DefaultDataType = eDataType._BOOL;
										break;
									case ("UN"):
										BitOffset = 11;
										DefaultDataType = eDataType._BOOL;
										break;
									case ("UA"):
										BitOffset = 10;
										DefaultDataType = eDataType._BOOL;
										break;
									default:
										return(OPC_E_INVALIDITEMID);
								}
								break;
							case eLocationType.Control:
								switch (szMnemonic)
								{
									case ("LEN"):
										DefaultDataType = eDataType._INT;
										break;
									case ("POS"):
										DefaultDataType = eDataType._INT;
										break;
									case ("EN"):
										BitOffset = 15;
										DefaultDataType = eDataType._BOOL;
										break;
									case ("EU"):
										BitOffset = 14;
										DefaultDataType = eDataType._BOOL;
										break;
									case ("DN"):
										BitOffset = 13;
										DefaultDataType = eDataType._BOOL;
										break;
									case ("EM"):
										BitOffset = 12;
										DefaultDataType = eDataType._BOOL;
										break;
									case ("ER"):
										BitOffset = 11;
										DefaultDataType = eDataType._BOOL;
										break;
									case ("UL"):
										BitOffset = 10;
										DefaultDataType = eDataType._BOOL;
										break;
									case ("IN"):
										BitOffset = 9;
										DefaultDataType = eDataType._BOOL;
										break;
									case ("FD"):
										BitOffset = 8;
										DefaultDataType = eDataType._BOOL;
										break;
									default:
										return(OPC_E_INVALIDITEMID);
								}
								break;
							// LEN switches a string file to the 16-bit word at sub-element offset
							// 0, with MaxSubElement 15.
							case eLocationType.ASCII_String:
								switch (szMnemonic)
								{
									case ("LEN"):
										SubElementOffset = 0;
										DefaultDataType = eDataType._INT;
										MaxSubElement = 15;
										break;
									default:
										return(OPC_E_INVALIDITEMID);
								}
								break;
							default:
								return(OPC_E_INVALIDITEMID);
						}
					}

					// Output and input files accept '.' followed by a decimal word number up to
					// 255, stored as a byte offset (word × 2). Example "O:1.2/3": file 0, element
					// 1, SubElementOffset 4, bit 3.
					if ((FileType == eLocationType.Output) || (FileType == eLocationType.Input))
					{
						if (address[0] == '.')
						{
							// We are looking for the subelement offset
							try
							{
								address = szBuff.Substring(1).ToCharArray();
								tempVal = FindIndexOfLastNumber(address);
								if (tempVal < 0)
									return(OPC_E_INVALIDITEMID);

								tempint = Convert.ToInt32(szBuff.Substring(1, tempVal + 1), 10);

								if (tempint > 255)
									return(OPC_E_INVALIDITEMID);

								szBuff = szBuff.Substring(2 + tempVal);
								address = szBuff.ToCharArray();

								SubElementOffset = tempint * 2;
								MaxSubElement = 15;
							}
							catch
							{
								return(OPC_E_INVALIDITEMID);
							}
						}
					}

					// Catches ST141:DN situations and bitwise or floating point alpha integer combo's
					if ((FileType == eLocationType.Float) || (FileType == eLocationType.ASCII_String))
					{
						// Float and string files reach this point only through '.' or '/', and
						// then they need a mnemonic; a bare bit such as F8:0/1 fails.
						if (isMnemonic == false)
						{
							return(OPC_E_INVALIDITEMID);
						}
					}

					if ((szBuff.Length != 0) && (address[0] == '/'))
					{
						bool isDec = true;

						try
						{
							// Bits are decimal here and at most 0xFFFF; the range check below
							// limits them further.
							Convert.ToInt32(szBuff.Substring(1,1), 10);
						}
						catch
						{
							isDec = false;
							return(OPC_E_INVALIDITEMID);
						}

						if (isDec)
						{
							address = szBuff.Substring(1).ToCharArray();

							// Find the last number in the sequence
							tempVal = FindIndexOfLastNumber(address);
							if (tempVal < 0)
							{
								return(OPC_E_INVALIDITEMID);
							}

							try
							{
								tempint = Convert.ToInt32(szBuff.Substring(1, tempVal + 1), 10);
							}
							catch
							{
								return(OPC_E_INVALIDITEMID);
							}

							if (tempint > 0xFFFF)
								return(OPC_E_INVALIDITEMID);

							BitOffset = tempint;
							DefaultDataType = eDataType._BOOL;
							szBuff = szBuff.Substring(2 + tempVal);

							// Check to see if there is anything left to parse
							if (szBuff.Length != 0)
							{
								address = szBuff.ToCharArray();

								//check for the array notation
								if (address[0] == ',')
								{
									isDec = true;

									try
									{
										Convert.ToInt32(szBuff.Substring(1, 1), 10);
									}
									catch
									{
										isDec = false;
										return(OPC_E_INVALIDITEMID);
									}

									if (isDec)
									{
										address = szBuff.Substring(1).ToCharArray();

										// Find the last number in the sequence
										tempVal = FindIndexOfLastNumber(address);
										if (tempVal < 0)
										{
											return(OPC_E_INVALIDITEMID);
										}

										tempint = 0;
										tempint = Convert.ToInt32(szBuff.Substring(1, tempVal + 1), 10);

										// A ',' count must be 1–64. A count above one gives
										// _FIELD.
										if ((tempint == 0) || (tempint > 64))
											return(OPC_E_INVALIDITEMID);

										NumElements = tempint;
										if (tempint > 1)
											DefaultDataType = eDataType._FIELD;
								
										szBuff = szBuff.Substring(2 + tempVal);

										// Check to see if there is anything left to parse
										if (szBuff.Length != 0)
										{
											address = szBuff.ToCharArray();
										}
									}
								}
								else if (address[0] == '[')
								{
									int NumElem = -1;
									int ndxLower = -1;
									if (ParseArrayDimensions(szBuff, ref NumElem, ref ndxLower, ref szBuff))
									{
										// Array sizes above 0xFFFF fail.
										if (NumElem > 0xFFFF)
											return(OPC_E_INVALIDITEMID);
										ArraySize = NumElem;
										ArrayLower = ndxLower;
										NumElements = ArraySize;
										// Check to see if there is anything left to parse
										if (szBuff.Length != 0)
										{	
											address = szBuff.ToCharArray();
										}
									}
									else
										return (OPC_E_INVALIDITEMID);
								}
							}
						}
					}
				}
				else if (address[0] == '[')
				{
					// Array address, so parse the array definition

					int NumElem = -1;
					int ndxLower = -1;
					if (ParseArrayDimensions(szBuff, ref NumElem, ref ndxLower, ref szBuff))
					{
						if (NumElem > 0xFFFF)
							return(OPC_E_INVALIDITEMID);
						ArraySize = NumElem;
						ArrayLower = ndxLower;
						NumElements = ArraySize;
						// Check to see if there is anything left to parse
						if (szBuff.Length != 0)
						{
							address = szBuff.ToCharArray();
						}
					}
					else
						return (OPC_E_INVALIDITEMID);			
				}
			}

			// Same final checks as the other parsers: a data type chosen, no leftover text, and
			// the file number within the maximum for the type.
			if (DefaultDataType == eDataType._DEFAULT)
				return(OPC_E_INVALIDITEMID);
			if (szBuff.Length != 0)
				return(OPC_E_INVALIDITEMID);
			if (FileNumber > MaxFileNumber)
				return(OPC_E_INVALIDITEMID);

			int FileElementMax = 0;
			int SubElementOffsetMax = 0;
		
			// File types with no case in this switch (L, MG, PD) leave both maxima at 0, so only
			// the earlier checks apply to them.
			switch (FileType)
			{
				case (eLocationType.Output):
				case (eLocationType.Input):
					// Output and input bits fold into the byte offset (2 bytes per 16 bits) rather
					// than into the element, and each extra word adds 2 bytes. The byte offset may
					// not exceed 511. Example "I:0/20": bit 20 becomes bit 4 with SubElementOffset
					// 2.
					if (BitOffset != 0)
					{
						int adj = BitOffset / 16;
						if (adj != 0)
						{
							BitOffset = BitOffset % 16;
							SubElementOffset += adj * 2;
						}
					}
					FileElementMax = FileElement;
					SubElementOffsetMax = BitOffset;
			
					switch (DefaultDataType)
					{
						case eDataType._BOOL:
							SubElementOffsetMax += NumElements - 1;
							break;
						case eDataType._CHAR:
							SubElementOffset += (NumElements - 1);
							break;
						case eDataType._INT:
						case eDataType._UINT:
						case eDataType._BCD:
							SubElementOffset += (NumElements - 1) * 2;
							break;
						case eDataType._FIELD:
							// Only a field without an array is allowed
							if (ArraySize != -1)
								return(OPC_E_INVALIDITEMID);
							break;
						default:
							return(OPC_E_INVALIDITEMID);
					}
					if (SubElementOffset > 511)
						return(OPC_E_INVALIDITEMID);
					break;
				case (eLocationType.Binary):
				case (eLocationType.Integer):
				case (eLocationType.ASCII):
				case (eLocationType.Decimal):
					// Bits fold into the element. Example "B3/100": file 3, and bit 100 folds to
					// element 6, bit 4. The boolean range then gives bit 4 + 96 = 100 in element
					// 6, within the limits 4095 and 255.
					if (BitOffset != -1)
					{
						int adj = BitOffset / 16;
						if (adj != 0)
						{
							BitOffset = BitOffset % 16;
							FileElement += adj;
						}
					}
					FileElementMax = FileElement;
					SubElementOffsetMax = BitOffset;
					switch (DefaultDataType)
					{
						case eDataType._BYTE:
							break;
						case eDataType._BOOL:
							SubElementOffsetMax += FileElementMax * 16 + NumElements - 1;
							FileElementMax = SubElementOffsetMax / 16;
							break;
						case eDataType._CHAR:
							FileElementMax += (SubElementOffset + NumElements - 1) / 2;
							break;
						case eDataType._INT:
						case eDataType._UINT:
						case eDataType._BCD:
							FileElementMax += NumElements - 1;
							break;
						case eDataType._FIELD:
							// Only a field without an array is allowed
							if (ArraySize != -1)
								return(OPC_E_INVALIDITEMID);
							break;
					}
					break;
				// These files check the element and the raw bit (plus count - 1) before the bit is
				// folded into a byte offset.
				case eLocationType.Status:
				case eLocationType.Timer:
				case eLocationType.Counter:
				case eLocationType.Control:
				case eLocationType.Float:
				case eLocationType.ASCII_String:
					FileElementMax = FileElement;
					SubElementOffsetMax = BitOffset;
					switch (DefaultDataType)
					{
						case (eDataType._BOOL):
							SubElementOffsetMax += NumElements - 1;
							break;
						case eDataType._FIELD:
							// Only a field without an array is allowed
							if (ArraySize != -1)
								return(OPC_E_INVALIDITEMID);
							break;
					}
					if (BitOffset != 0)
					{
						int adj = BitOffset / 16;
						if (adj != 0)
						{
							BitOffset = BitOffset % 16;
							SubElementOffset += adj * 2;
						}
					}
					break;
			}

			// Both maxima must lie between 0 and the limits set for the file type.
			if ((FileElementMax > MaxFileElement) || (FileElementMax < 0) || (SubElementOffsetMax > MaxSubElement) || (SubElementOffsetMax < 0))
				return(OPC_E_INVALIDITEMID);

			return(0);
		}
		/// <summary>
		/// Same overall grammar as ParseSLCAddress, with larger limits and octal element and bit
		/// numbers on output and input files. It also allows "(n)" selectors on ASCII words and has
		/// more two-letter file types, each with its own mnemonics. Returns 0 on success, -1
		/// otherwise.
		/// </summary>
		static int ParsePLC5Address(
			string				szDataAddress,
			ref eLocationType	FileType,
			ref int				FileNumber,
			ref int				FileElement,
			ref int				SubElementOffset,
			ref int				BitOffset,
			ref int				NumElements,
			ref int				ArraySize,
			ref int				ArrayLower,
			ref eDataType		DefaultDataType,
			ref string			szDataAddressEnd
		)
		{
			string				szBuff = string.Empty;
			int					tempint = 0;
			int					MaxFileNumber = 0;
			int					MaxFileElement = 0;
			int					MaxSubElement = 0;

			szBuff = szDataAddress.ToUpper();
			szDataAddressEnd = szBuff;

			int ndxdataType = szBuff.IndexOfAny(plcFileEndType);
			if (ndxdataType == -1)
				return(OPC_E_INVALIDITEMID);
		
			int temp = ndxdataType;		// Determine if the file type and file # are available

			// Make sure we are not at the beginning or past the max data type length
			if ((temp <= 0) || (temp > 2))		// Check to see if the file type greater than 2 (2 being B0, etc)
				return(OPC_E_INVALIDITEMID);

			// 0xFFFF again means no default file. O, I, S, B, T, C, R, N and F default to files
			// 0–8, while D, A and every two-letter type need an explicit number.
			FileNumber = 0xFFFF;
			FileElement = 0;
			SubElementOffset = 0;
			BitOffset = 0;
			NumElements = 1;
			DefaultDataType = eDataType._DEFAULT;

			char[] address;
			int tempVal;

			// Look for the addressing character at the beginning of the data address
			// File type could be the only element of the data address
			if (temp == 1)
			{
				switch (szBuff.Substring(0, 1))
				{
					case ("O"):
						FileType = eLocationType.Output;
						DefaultDataType = eDataType._INT;
						FileNumber = 0;
						MaxFileNumber = 0;
						MaxFileElement = 277;
						MaxSubElement = 5777;
						break;
					case ("I"):
						FileType = eLocationType.Input;
						DefaultDataType = eDataType._INT;
						FileNumber = 1;
						MaxFileNumber = 1;
						MaxFileElement = 277;
						MaxSubElement = 5777;
						break;
					case ("S"):
						FileType = eLocationType.Status;
						DefaultDataType = eDataType._INT;
						FileNumber = 2;
						MaxFileNumber = 2;
						MaxFileElement = 128;
						MaxSubElement = 2063;
						break;
					case ("B"):
						FileType = eLocationType.Binary;
						DefaultDataType = eDataType._INT;
						FileNumber = 3;
						MaxFileNumber = 999;
						MaxFileElement = 1999;
						MaxSubElement = 31999;
						break;
					case ("T"):
						FileType = eLocationType.Timer;
						FileNumber = 4;
						MaxFileNumber = 999;
						MaxFileElement = 1999;
						MaxSubElement = 15;
						break;
					case ("C"):
						FileType = eLocationType.Counter;
						FileNumber = 5;
						MaxFileNumber = 999;
						MaxFileElement = 1999;
						MaxSubElement = 15;
						break;
					case ("R"):
						FileType = eLocationType.Control;
						FileNumber = 6;
						MaxFileNumber = 999;
						MaxFileElement = 1999;
						MaxSubElement = 15;
						break;
					case ("N"):
						FileType = eLocationType.Integer;
						DefaultDataType = eDataType._INT;
						FileNumber = 7;
						MaxFileNumber = 999;
						MaxFileElement = 1999;
						MaxSubElement = 31999;
						break;
					case ("F"):
						FileType = eLocationType.Float;
						DefaultDataType = eDataType._FLOAT;
						FileNumber = 8;
						MaxFileNumber = 999;
						MaxFileElement = 1999;
						MaxSubElement = 0;
						break;
					case ("D"):
						FileType = eLocationType.Decimal;
						DefaultDataType = eDataType._BCD;
						MaxFileNumber = 999;
						MaxFileElement = 1999;
						MaxSubElement = 31999;
						break;
					case ("A"):
						FileType = eLocationType.ASCII;
						DefaultDataType = eDataType._INT;
						MaxFileNumber = 999;
						MaxFileElement = 1999;
						MaxSubElement = 31999;
						break;
					default:
						return(OPC_E_INVALIDITEMID);
				}
			}
			else
			{
				switch (szBuff.Substring(0, 2))
				{
					case ("BT"):
						FileType = eLocationType.Block_Transfer;
						MaxFileNumber = 999;
						MaxFileElement = 584;
						MaxSubElement = 15;
						break;
					case ("MG"):
						FileType = eLocationType.Message;
						MaxFileNumber = 999;
						MaxFileElement = 584;
						MaxSubElement = 15;
						break;
					case ("PD"):
						FileType = eLocationType.PID;
						MaxFileNumber = 999;
						MaxFileElement = 398;
						MaxSubElement = 31;
						break;
					case ("SC"):
						FileType = eLocationType.SFC_Status;
						MaxFileNumber = 999;
						MaxFileElement = 1999;
						MaxSubElement = 15;
						break;
					case ("ST"):
						FileType = eLocationType.ASCII_String;
						SubElementOffset = 2;
						DefaultDataType = eDataType._STRING;
						MaxFileNumber = 999;
						MaxFileElement = 779;
						MaxSubElement = 0;
						break;
					default:
						return(OPC_E_INVALIDITEMID);
				}
			}
		

			szBuff = szBuff.Substring(temp);
			address = szBuff.ToCharArray();

			// The file number may be omitted before either ':' or '/'; for example B/100 uses file
			// 3.
			if ((address[0] != ':') && (address[0] != '/'))
			{
				try
				{
					tempVal = FindIndexOfLastNumber(address);
					if (tempVal < 0)
						return(OPC_E_INVALIDITEMID);

					tempint = Convert.ToInt32(szBuff.Substring(0, tempVal + 1), 10);
					if (tempint >= 0xFFFF)
						return(OPC_E_INVALIDITEMID);
					// Only file numbers 0–2 are reserved: a number below 3 must equal the letter's
					// default. So S2 and O0 pass and N2 fails, while 3 and above pass for any
					// letter.
					if ((tempint < 3) && (tempint != FileNumber))
						return(OPC_E_INVALIDITEMID);

					szBuff = szBuff.Substring(tempVal + 1);
					FileNumber = tempint;
				}
				catch
				{
					return(OPC_E_INVALIDITEMID);
				}
			}
			else
			{
				if (FileNumber == 0xFFFF)
					return(OPC_E_INVALIDITEMID);
			}

			bool isSub = false;

			// find the element portion of the data address
			address = szBuff.ToCharArray();
			if ((szBuff.Length != 0) && (address[0] == ':'))
			{
				try
				{
					address = szBuff.Substring(1).ToCharArray();
					tempVal = FindIndexOfLastNumber(address);
					if (tempVal < 0)
						return(OPC_E_INVALIDITEMID);

					// Output and input elements are octal (I:010 is element 8); all others are
					// decimal.
					switch (FileType)
					{
						case eLocationType.Output:
						case eLocationType.Input:
							tempint = Convert.ToInt32(szBuff.Substring(1, tempVal + 1), 8);
							break;
						default:
							tempint = Convert.ToInt32(szBuff.Substring(1, tempVal + 1), 10);
							break;
					}
						
					if (tempint > 0xFFFF)
						return(OPC_E_INVALIDITEMID);

					isSub = true;
					szBuff = szBuff.Substring(2 + tempVal);
					FileElement = tempint;
				}
				catch
				{
					return(OPC_E_INVALIDITEMID);
				}
			}

			if (szBuff.Length != 0)
			{
				// find sub element portion of data address for ascii file type
				address = szBuff.ToCharArray();

				// ASCII words accept "(n)" with n of 0 or 1, which adds n to SubElementOffset and
				// selects _CHAR. Example A9:5(1): the offset is 1, and the range check adds (1 + 1
				// - 1) / 2 = 0 elements, so the element stays 5.
				if ((FileType == eLocationType.ASCII) && (address[0] == '('))
				{
					int NumElem = 0;
					string temps = string.Empty;
					int tResult = ParseArrayElement(szBuff, ref NumElem, ref temps);
					if (tResult < 0)
						return (OPC_E_INVALIDITEMID);
					else if (tResult == 1)
					{
						// ASCII or Integer Only
						if (NumElem > 1)
							return (OPC_E_INVALIDITEMID);
						SubElementOffset = SubElementOffset + NumElem;
						DefaultDataType = eDataType._CHAR;
					}

					szBuff = temps;

					address = szBuff.ToCharArray();
				}

				// Check to see if there is anything left to parse
				if (szBuff.Length != 0)
				{
					// Check for a bit offset and the '.'
					if ((address[0] == '.') || (address[0] == '/'))
					{
						bool isMnemonic = false;

						// Check for a invalid bit offset
						try
						{
							// A digit after '.' or '/' starts a bit number; anything else, or
							// nothing, throws and is parsed as a mnemonic.
							Convert.ToInt32(address[1].ToString());
						}
						catch
						{
							szBuff = szBuff.Substring(1);
							isMnemonic = true;

							// Mnemonics are only allowed after an element number
							if (isSub == false)
								return(OPC_E_INVALIDITEMID);

							string szMnemonic = string.Empty;

							// get the index of the end of the mnemonic
							int mnemIndex = szBuff.IndexOfAny(MnemonicEndChars);

							if (mnemIndex == -1)	// if it wasn't found, set the index to the size of the string
								temp = szBuff.Length;
							else
								temp = mnemIndex;

							// Get the mnemonic and remove it from the DataAddress
							szMnemonic = szBuff.Substring(0, temp);
							szBuff = szBuff.Substring(temp);
							address = szBuff.ToCharArray();

							if (temp < 2)
								return(OPC_E_INVALIDITEMID);

							// Mnemonics are allowed only after an element and never on word-type
							// files. Each remaining file type has its own list: word mnemonics
							// select _INT or _FLOAT, and status mnemonics set a fixed bit with
							// _BOOL.
							switch (FileType)
							{
								case eLocationType.Output:
								case eLocationType.Input:
								case eLocationType.Status:
								case eLocationType.Binary:
								case eLocationType.Integer:
								case eLocationType.Float:
								case eLocationType.ASCII:
								case eLocationType.Decimal:
									// No mnemonics for these file types
									return(OPC_E_INVALIDITEMID);
								case eLocationType.Timer:
									switch (szMnemonic)
									{
										case ("PRE"):
											DefaultDataType = eDataType._INT;
											break;
										case ("ACC"):
											DefaultDataType = eDataType._INT;
											break;
										case ("EN"):
											BitOffset = 15;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("TT"):
											BitOffset = 14;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("DN"):
											BitOffset = 13;
											DefaultDataType = eDataType._BOOL;
											break;
										default:
											return(OPC_E_INVALIDITEMID);
									}
									break;
								case eLocationType.Counter:
									switch (szMnemonic)
									{
										case ("PRE"):
											DefaultDataType = eDataType._INT;
											break;
										case ("ACC"):
											DefaultDataType = eDataType._INT;
											break;
										case ("CU"):
											BitOffset = 15;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("CD"):
											BitOffset = 14;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("DN"):
											BitOffset = 13;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("OV"):
											BitOffset = 12;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("UN"):
											BitOffset = 11;
											DefaultDataType = eDataType._BOOL;
											break;
										default:
											return(OPC_E_INVALIDITEMID);
									}
									break;
								case eLocationType.Control:
									switch (szMnemonic)
									{
										case ("LEN"):
											DefaultDataType = eDataType._INT;
											break;
										case ("POS"):
											DefaultDataType = eDataType._INT;
											break;
										case ("EN"):
											BitOffset = 15;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("EU"):
											BitOffset = 14;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("DN"):
											BitOffset = 13;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("EM"):
											BitOffset = 12;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("ER"):
											BitOffset = 11;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("UL"):
											BitOffset = 10;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("IN"):
											BitOffset = 9;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("FD"):
											BitOffset = 8;
											DefaultDataType = eDataType._BOOL;
											break;
										default:
											return(OPC_E_INVALIDITEMID);
									}
									break;
								case eLocationType.Block_Transfer:
									switch (szMnemonic)
									{
										case ("RLEN"):
											DefaultDataType = eDataType._INT;
											break;
										case ("DLEN"):
											DefaultDataType = eDataType._INT;
											break;
										case ("FILE"):
											DefaultDataType = eDataType._INT;
											break;
										case ("ELEM"):
											DefaultDataType = eDataType._INT;
											break;
										case ("RGS"):
											DefaultDataType = eDataType._INT;
											break;
										case ("EN"):
											BitOffset = 15;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("ST"):
											BitOffset = 14;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("DN"):
											BitOffset = 13;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("ER"):
											BitOffset = 12;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("CO"):
											BitOffset = 11;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("EW"):
											BitOffset = 10;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("NR"):
											BitOffset = 9;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("TO"):
											BitOffset = 8;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("RW"):
											BitOffset = 7;
											DefaultDataType = eDataType._BOOL;
											break;
										default:
											return(OPC_E_INVALIDITEMID);
									}
									break;
								// On message files, DATA may carry an "(n)" index below 52. The
								// other mnemonics select a word or a bit from 2 to 9.
								case eLocationType.Message:
									switch (szMnemonic)
									{
										case ("DATA"):
											DefaultDataType = eDataType._INT;
											if (szBuff.Length != 0)
											{
												// support, DATA(XX)
												int NumElem = 0;
												string temps = string.Empty;
												int tResult = ParseArrayElement(szBuff, ref NumElem, ref temps);
												if (tResult < 0)
													return(OPC_E_INVALIDITEMID);
												else if ((tResult == 1) && (NumElem >= 52))
													return(OPC_E_INVALIDITEMID);

												szBuff = temps;

												address = szBuff.ToCharArray();
											}
											break;
										case ("RLEN"):
											DefaultDataType = eDataType._INT;
											break;
										case ("DLEN"):
											DefaultDataType = eDataType._INT;
											break;
										case ("ERR"):
											DefaultDataType = eDataType._INT;
											break;
										case ("NR"):
											BitOffset = 9;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("TO"):
											BitOffset = 8;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("EN"):
											BitOffset = 7;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("ST"):
											BitOffset = 6;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("DN"):
											BitOffset = 5;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("ER"):
											BitOffset = 4;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("CO"):
											BitOffset = 3;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("EW"):
											BitOffset = 2;
											DefaultDataType = eDataType._BOOL;
											break;
										default:
											return(OPC_E_INVALIDITEMID);
									}
									break;
								// On PID files, ADDR(n) needs n below 4 and allows bits up to 15,
								// and DATA(n) needs n below 14 and is a float. Float mnemonics set
								// MaxSubElement 0. Bit mnemonics use bits 0–28 against the file's
								// MaxSubElement of 31.
								case eLocationType.PID:
									switch (szMnemonic)
									{
										case ("ADDR"):
											DefaultDataType = eDataType._INT;
											if (szBuff.Length != 0)
											{
												// support, ADDR(XX)
												int NumElem = 0;
												string temps = string.Empty;
												int tResult = ParseArrayElement(szBuff, ref NumElem, ref temps);
												if (tResult < 0)
													return(OPC_E_INVALIDITEMID);
												else if (tResult == 1)
												{
													if (NumElem >= 4)
														return(OPC_E_INVALIDITEMID);
													MaxSubElement = 15;
												}

												szBuff = temps;

												address = szBuff.ToCharArray();
											}
											break;
										case ("DATA"):
											DefaultDataType = eDataType._FLOAT;
											if (szBuff.Length != 0)
											{
												// support, DATA(XX)
												int NumElem = 0;
												string temps = string.Empty;
												int tResult = ParseArrayElement(szBuff, ref NumElem, ref temps);
												if (tResult < 0)
													return(OPC_E_INVALIDITEMID);
												else if (tResult == 1)
												{
													if (NumElem >= 14)
														return(OPC_E_INVALIDITEMID);
													MaxSubElement = 0;
												}
											
												szBuff = temps;
												address = szBuff.ToCharArray();
											}
											break;
										case ("SPOR"):
											BitOffset = 27;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("DVNA"):
											BitOffset = 19;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("DVPA"):
											BitOffset = 18;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("PVLA"):
											BitOffset = 17;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("PVHA"):
											BitOffset = 16;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("BIAS"):
											DefaultDataType = eDataType._FLOAT;
											MaxSubElement = 0;
											break;
										case ("MAXS"):
											DefaultDataType = eDataType._FLOAT;
											MaxSubElement = 0;
											break;
										case ("MINS"):
											DefaultDataType = eDataType._FLOAT;
											MaxSubElement = 0;
											break;
										case ("MAXO"):
											DefaultDataType = eDataType._FLOAT;
											MaxSubElement = 0;
											break;
										case ("MINO"):
											DefaultDataType = eDataType._FLOAT;
											MaxSubElement = 0;
											break;
										case ("PVDB"):
											DefaultDataType = eDataType._FLOAT;
											MaxSubElement = 0;
											break;
										case ("DVDB"):
											DefaultDataType = eDataType._FLOAT;
											MaxSubElement = 0;
											break;
										case ("MAXI"):
											DefaultDataType = eDataType._FLOAT;
											MaxSubElement = 0;
											break;
										case ("MINI"):
											DefaultDataType = eDataType._FLOAT;
											MaxSubElement = 0;
											break;
										case ("INI"):
											BitOffset = 28;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("OLL"):
											BitOffset = 26;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("OLH"):
											BitOffset = 25;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("EWD"):
											BitOffset = 24;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("PVT"):
											BitOffset = 7;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("DFD"):
											BitOffset = 5;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("SWM"):
											BitOffset = 4;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("UPD"):
											DefaultDataType = eDataType._FLOAT;
											MaxSubElement = 0;
											break;
										case ("ERR"):
											DefaultDataType = eDataType._FLOAT;
											MaxSubElement = 0;
											break;
										case ("OUT"):
											DefaultDataType = eDataType._FLOAT;
											MaxSubElement = 0;
											break;
										case ("PVH"):
											DefaultDataType = eDataType._FLOAT;
											MaxSubElement = 0;
											break;
										case ("PVL"):
											DefaultDataType = eDataType._FLOAT;
											MaxSubElement = 0;
											break;
										case ("DVP"):
											DefaultDataType = eDataType._FLOAT;
											MaxSubElement = 0;
											break;
										case ("DVN"):
											DefaultDataType = eDataType._FLOAT;
											MaxSubElement = 0;
											break;
										case ("TIE"):
											DefaultDataType = eDataType._FLOAT;
											MaxSubElement = 0;
											break;
										case ("EN"):
											BitOffset = 15;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("CT"):
											BitOffset = 9;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("CL"):
											BitOffset = 8;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("DO"):
											BitOffset = 6;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("CA"):
											BitOffset = 2;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("MO"):
											BitOffset = 1;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("PE"):
											BitOffset = 0;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("SP"):
											DefaultDataType = eDataType._FLOAT;
											MaxSubElement = 0;
											break;
										case ("KP"):
											DefaultDataType = eDataType._FLOAT;
											MaxSubElement = 0;
											break;
										case ("KI"):
											DefaultDataType = eDataType._FLOAT;
											MaxSubElement = 0;
											break;
										case ("KD"):
											DefaultDataType = eDataType._FLOAT;
											MaxSubElement = 0;
											break;
										case ("DB"):
											DefaultDataType = eDataType._FLOAT;
											MaxSubElement = 0;
											break;
										case ("SO"):
											DefaultDataType = eDataType._FLOAT;
											MaxSubElement = 0;
											break;
										case ("PV"):
											DefaultDataType = eDataType._FLOAT;
											MaxSubElement = 0;
											break;
										default:
											return(OPC_E_INVALIDITEMID);
									}
									break;
								case eLocationType.SFC_Status:
									switch (szMnemonic)
									{
										case ("PRE"):
											DefaultDataType = eDataType._INT;
											break;
										case ("TIM"):
											DefaultDataType = eDataType._INT;
											break;
										case ("SA"):
											BitOffset = 15;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("FS"):
											BitOffset = 14;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("LS"):
											BitOffset = 13;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("OV"):
											BitOffset = 12;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("ER"):
											BitOffset = 11;
											DefaultDataType = eDataType._BOOL;
											break;
										case ("DN"):
											BitOffset = 10;
											DefaultDataType = eDataType._BOOL;
											break;
										default:
											return(OPC_E_INVALIDITEMID);
									}
									break;
								// LEN switches a string file to the 16-bit word at offset 0, with
								// MaxSubElement 15; no other string mnemonic is accepted.
								case eLocationType.ASCII_String:
									switch (szMnemonic)
									{
										case ("LEN"):
											SubElementOffset = 0;
											DefaultDataType = eDataType._INT;
											MaxSubElement = 15;
											break;
										default:
											return(OPC_E_INVALIDITEMID);
									}
									break;
								default:
									return(OPC_E_INVALIDITEMID);
							}
						}

						// Catches ST141:DN situations and bitwise or floating point alpha integer combo's
						if ((FileType == eLocationType.Float) || (FileType == eLocationType.ASCII_String))
						{
							// Float and string files need a mnemonic here; a bare bit such as
							// F8:0/1 fails.
							if (isMnemonic == false)
							{
								return(OPC_E_INVALIDITEMID);
							}
						}

						if ((szBuff.Length != 0) && (address[0] == '/'))
						{
							bool isDec = true;

							try
							{
								Convert.ToInt32(szBuff.Substring(1,1), 10);
							}
							catch
							{
								isDec = false;
								return(OPC_E_INVALIDITEMID);
							}

							if (isDec)
							{
								address = szBuff.Substring(1).ToCharArray();

								// Find the last number in the sequence
								tempVal = FindIndexOfLastNumber(address);
								if (tempVal < 0)
								{
									return(OPC_E_INVALIDITEMID);
								}

								try
								{
									// Bit numbers are octal on output and input files (I:0/17 is
									// bit 15) and decimal elsewhere, capped at 0xFFFF.
									switch (FileType)
									{
										case eLocationType.Output:
										case eLocationType.Input:
											tempint = Convert.ToInt32(szBuff.Substring(1, tempVal + 1), 8);
											break;
										default:
											tempint = Convert.ToInt32(szBuff.Substring(1, tempVal + 1), 10);
											break;
									}
								}
								catch
								{
									return(OPC_E_INVALIDITEMID);
								}

								if (tempint > 0xFFFF)
									return(OPC_E_INVALIDITEMID);

								BitOffset = tempint;
								DefaultDataType = eDataType._BOOL;
								szBuff = szBuff.Substring(2 + tempVal);

								// Check to see if there is anything left to parse
								if (szBuff.Length != 0)
								{

									address = szBuff.ToCharArray();

									//check for the array notation
									if (address[0] == ',')
									{
										isDec = true;

										try
										{
											Convert.ToInt32(szBuff.Substring(1, 1), 10);
										}
										catch
										{
											isDec = false;
											return(OPC_E_INVALIDITEMID);
										}

										if (isDec)
										{
											address = szBuff.Substring(1).ToCharArray();

											// Find the last number in the sequence
											tempVal = FindIndexOfLastNumber(address);
											if (tempVal < 0)
											{
												return(OPC_E_INVALIDITEMID);
											}

											tempint = 0;
											tempint = Convert.ToInt32(szBuff.Substring(1, tempVal + 1), 10);

											// A ',' count must be 1–64. A count above one turns
											// the type into _FIELD.
											if ((tempint == 0) || (tempint > 64))
												return(OPC_E_INVALIDITEMID);

											NumElements = tempint;
											if (tempint > 1)
												DefaultDataType = eDataType._FIELD;
								
											szBuff = szBuff.Substring(2 + tempVal);

											// Check to see if there is anything left to parse
											if (szBuff.Length != 0)
											{
												address = szBuff.ToCharArray();
											}
										}
									}
									else if (address[0] == '[')
									{
										int NumElem = -1;
										int ndxLower = -1;
										if (ParseArrayDimensions(szBuff, ref NumElem, ref ndxLower, ref szBuff))
										{
											if (NumElem > 0xFFFF)
												return(OPC_E_INVALIDITEMID);
											ArraySize = NumElem;
											ArrayLower = ndxLower;

											NumElements = ArraySize;

											// Check to see if there is anything left to parse
											if (szBuff.Length != 0)
											{
												address = szBuff.ToCharArray();
											}
										}
										else
											return (OPC_E_INVALIDITEMID);
									}
								}
							}
						}		
					}
					else if (address[0] == '[')
					{
						// Array address, so parse the array definition

						int NumElem = -1;
						int ndxLower = -1;
						if (ParseArrayDimensions(szBuff, ref NumElem, ref ndxLower, ref szBuff))
						{
							if (NumElem > 0xFFFF)
								return(OPC_E_INVALIDITEMID);
							ArraySize = NumElem;
							ArrayLower = ndxLower;

							NumElements = ArraySize;

							// Check to see if there is anything left to parse
							if (szBuff.Length != 0)
							{
								address = szBuff.ToCharArray();
							}
						}
						else
							return (OPC_E_INVALIDITEMID);			
					}
				}
			}

			// Final checks: a data type must have been chosen, all text must be consumed, and the
			// file number must be within the maximum for the type.
			if (DefaultDataType == eDataType._DEFAULT)
				return(OPC_E_INVALIDITEMID);
			if (szBuff.Length != 0)
				return(OPC_E_INVALIDITEMID);
			if (FileNumber > MaxFileNumber)
				return(OPC_E_INVALIDITEMID);

			int FileElementMax = 0;
			int SubElementOffsetMax = 0;
		
			// Unlike ParseSLCAddress, output and input files fold bits into elements like other
			// 16-bit files. Example I:001/17: element 1, bit 15, and the boolean last bit 1 × 16 +
			// 15 = 31, within 277 and 5777.
			switch (FileType)
			{
				case eLocationType.Output:
				case eLocationType.Input:
				case eLocationType.Binary:
				case eLocationType.Integer:
				case eLocationType.ASCII:
				case eLocationType.Decimal:
					if (BitOffset != 0)
					{
						int adj = BitOffset / 16;
						if (adj != 0)
						{
							BitOffset = BitOffset % 16;
							FileElement += adj;
						}
					}
					FileElementMax = FileElement;
					SubElementOffsetMax = BitOffset;
			
					switch (DefaultDataType)
					{
						case eDataType._BOOL:
							SubElementOffsetMax += FileElementMax * 16 + NumElements - 1;
							FileElementMax = SubElementOffsetMax / 16;
							break;
						case eDataType._CHAR:
							FileElementMax += (SubElementOffset + NumElements - 1) / 2;
							break;
						case eDataType._INT:
						case eDataType._UINT:
						case eDataType._BCD:
							FileElementMax += NumElements - 1;
							break;
						case eDataType._FIELD:
							// Only a field without an array is allowed
							if (ArraySize != -1)
								return(OPC_E_INVALIDITEMID);
							break;
						default:
							return(OPC_E_INVALIDITEMID);
					}
						
					break;
				case eLocationType.Status:
				case eLocationType.Timer:
				case eLocationType.Counter:
				case eLocationType.Control:
				case eLocationType.Float:
				case eLocationType.Block_Transfer:
				case eLocationType.Message:
				case eLocationType.PID:
				case eLocationType.SFC_Status:
				case eLocationType.ASCII_String:
					// Structured files compare the element and the raw bit (plus count - 1) with
					// their limits, then fold the bit into a byte offset. Example T4:0.DN: bit 13
					// against MaxSubElement 15, element 0 against 1999.
					FileElementMax = FileElement;
					SubElementOffsetMax = BitOffset;
					switch (DefaultDataType)
					{
						case eDataType._BOOL:
							SubElementOffsetMax += NumElements - 1;
							break;
						case eDataType._FIELD:
							// Only a field without an array is allowed
							if (ArraySize != -1)
								return(OPC_E_INVALIDITEMID);
							break;
					}
					if (BitOffset != 0)
					{
						int adj = BitOffset / 16;
						if (adj != 0)
						{
							BitOffset = BitOffset % 16;
							SubElementOffset += adj * 2;
						}
					}
					break;
			}

			// Both maxima must lie between 0 and the limits set for the file type.
			if ((FileElementMax > MaxFileElement) || (FileElementMax < 0) || (SubElementOffsetMax > MaxSubElement) || (SubElementOffsetMax < 0))
				return(OPC_E_INVALIDITEMID);

			return(0);
		}
		#endregion Parse and check address functions
		#region ASCII Character Arrays
		/// <summary>
		/// The array of the ascii characters that will end a data type definition (l, o, b, etc)
		/// </summary>
		static char[] plcFileEndType = {'0', '1', '2', '3', '4', '5', '6', '7', '8', '9', ':', '/'};
		/// <summary>
		/// A mnemonic runs until one of these characters or the end of the text, and what follows
		/// is parsed as a bit, selector or array suffix. plcFileEndType above ends the file-type
		/// prefix at the first digit, ':' or '/'.
		/// </summary>
		static char[] MnemonicEndChars = { '/', '(', '_', '[' };
		#endregion ASCII Character Arrays
		#region DHX Enums and Constants
		/// <summary>
		/// The supported Data Types
		/// </summary>
		private enum eDataType
		{
			// default data type
			_DEFAULT,

			// standard data types
			_BOOL,			// boolean
			_CHAR,			// 8bit (real or combo)
			_BYTE,			// 8bit (integer)
			_INT,			// 16bit (integer)
			_UINT,			// 16bit (unsigned integer)
			/// <summary>
			/// Chosen for L files in ParseSLCAddress and for H files in ParsePLC3Address; on H
			/// files the range check adds count - 1 elements.
			/// </summary>
			_DINT,			// 32bit (integer)
			_UDINT,         // 32bit (unsigned dword)
			_LONG,			// 64bit (integer)
			_ULONG,         // 64bit (unsigned)
			_FLOAT,			// 32bit (float)
			_DOUBLE,        // 64bit (float)
			/// <summary>
			/// Chosen for D files; the range checks treat it like a 16-bit integer.
			/// </summary>
			_BCD,			// 16bit (BCD)
			_LBCD,			// 32bit (long bcd)
			_STRING,		// N bytes (1 char x byte)
			_WSTRING,       // N chars (2 char x byte)

			// PLC MULTIPLE LENGTH
			_FIELD
		}
		#endregion DHX Enums and Constants
		#endregion DHX Specific Code Copied from DHXConn
	}
}
