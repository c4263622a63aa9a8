/*
 * Rewrites an imported data set in place so its driver class, devices, folders and data items
 * carry the configuration keys and address syntax of the target format. The interface entry point
 * hands the caller's data set to the conversion, which runs on the calling thread while a progress
 * form runs modally on a second thread and shares a cancel event with it. Each data item's address
 * is pulled out of its ConfigData, converted, and written back, or the row is deleted if it cannot
 * be converted. Every rejection and a final reminder become warning records that are appended to
 * the data set as a table.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Threading;
using System.Windows.Forms;
using ImportInGear;

namespace MBXFilterForMatrikon
{
	/// <summary>
	/// Converts an imported Matrikon data set into MBX configuration.
	/// </summary>
	public class Matrikon2MBX : ImportMatrikon.IFixMatrikonDataSet
	{
		/// <summary>
		/// Replaced by the caller's data set at the start of FixDS, so every edit below lands
		/// directly in the caller's object.
		/// </summary>
		private System.Data.DataSet ModuleDataSet = new DataSet();
		/// <summary>
		/// Collects warnings during one conversion; AddWarnings copies them into the data set at
		/// the end.
		/// </summary>
		private ArrayList ListOfWarnings = new ArrayList();
		/// <summary>
		/// Created in FixDS and handed to the progress form; the conversion loop polls it without
		/// blocking to detect a cancel.
		/// </summary>
		private System.Threading.ManualResetEvent cancelLoadSaveEvent;
		private Progress progress = null;
		private System.Threading.Thread progressThread;
		/// <summary>
		/// Set by the form's Activated handler on the progress thread and polled by the importing
		/// thread until the form is up.
		/// </summary>
		private bool ProgressFormIsActive = false;

		public Matrikon2MBX()
		{
		}

		#region IFixMatrikonDataSet Implementation

		/// <summary>
		/// Explicit interface member that forwards to the protected FixDS.
		/// </summary>
		void ImportMatrikon.IFixMatrikonDataSet.FixDS(ref System.Data.DataSet ms, object parentobj)
		{
			FixDS(ref ms, parentobj); 
		}

		/// <summary>
		/// Explicit interface member that forwards to the protected ParseAliasName.
		/// </summary>
		bool ImportMatrikon.IFixMatrikonDataSet.ParseAliasName(string fieldtoparse, ref string devicename, ref string dataitemaddress)
		{
			return ParseAliasName(fieldtoparse, ref devicename, ref dataitemaddress);		
		}
    
		#endregion
	
		#region Main Conversion Functions
		/// <summary>
		/// Order matters only in that warnings are copied to the data set last, after all three fix
		/// steps have added theirs.
		/// </summary>
		private void FixedDS()
		{
			//
			// 1. Fix Driver Classes
			//
			FixDriverClassAndDevice();
			//
			// 2. Fix DataItems
			//
			FixDataItem();
			//
			// 3. Fix folders
			//
			FixFolders();
			//
			// 4. Create a warning that you may have to configure your communications and restore access paths
			//
			CreateWarning (4, 20003, "Incomplete configuration.", "When importing from Matrikon you must configure the \"Network Connection\" and restore the \"Access Paths\".");
			//
			// 5. Add warnings to the data set
			//
			if (this.ListOfWarnings.Count > 0)
			{
				AddWarnings();
			}
		}
		/// <summary>
		/// Walks every data item table, rebuilds a readable path for each item for warning text,
		/// converts its address, and deletes rows whose address is rejected.
		/// </summary>
		private void FixDataItem()
		{
			bool GoodAddress = true;
			string ConfigData = string.Empty;
			ArrayList DataItemTabels = new ArrayList();
			ArrayList DataItemsToBeRemoved = new ArrayList();
			int tabelIndex = 0;
			string deviceName = string.Empty;

			//
			// First i find out how many DataItem tabels i have
			//
			foreach (DataTable dt in ModuleDataSet.Tables)
            {
				// Tables are named "DataItems1" followed by their depth number, which the parse
				// below relies on.
				if (dt.TableName.StartsWith("DataItems"))
                    {
						DataItemTabels.Add(dt.TableName);
					}
			}
			foreach (string tableName in DataItemTabels)
			{
				//
				// Find out how many levels down the folder tree this DataItem is
				//
				tabelIndex = int.Parse(tableName.Remove(0,10)) - 1;
				//
				// Then i get all the Data Items
				//
				for (int i = 0; i < ModuleDataSet.Tables[tableName].Rows.Count; i++)	
				{
					// A signalled event aborts the whole load; FixDS recognises this exception by
					// its exact message.
					if (cancelLoadSaveEvent.WaitOne(0, false)) throw new Exception("Load was canceled");
					//
					// For each of Data Item I test the validity of the Data Address
					//
					DataRow dataItemRow = ModuleDataSet.Tables[tableName].Rows[i];
					int index = 0;
					ConfigData = dataItemRow["ConfigData"].ToString();
					int DataType = int.Parse(dataItemRow["SimpleDataType"].ToString());
					string path = string.Empty;
					// Cuts the address value out of ConfigData and remembers where it was. For
					// ConfigData `DataAddress="4100";X=1;` this returns "4100", leaves
					// `DataAddress="";X=1;` and sets index to 13.
					string currentAddr = ExtractString(ref ConfigData, "DataAddress=\"" ,"\"", ref index);
					progress.SetStatusText("Converting:", currentAddr.ToString());
					string myPath = string.Empty;
					string parentID = dataItemRow["ParentID"].ToString();
					int level = int.Parse(tabelIndex.ToString());
					//
					// ParentID = level > 0 -> Folders
					// ParentID = level = 0 -> Devices
					//
					if (tabelIndex > 0)
					{
						//
						// This loop will go up the folder tree until it hits "level 1 folders"
						//
						string folderTable = string.Empty;
						// Each pass searches the folder table for the current level ("Folders1"
						// plus the level), prepends the matching folder name and moves parentID
						// one step up. For tabelIndex 2 it searches "Folders12" then "Folders11";
						// afterwards parentID refers to the owning device.
						while (level > 0)
						{
							folderTable = "Folders1" + level.ToString();
							foreach (DataRow DR in ModuleDataSet.Tables[folderTable.ToString()].Rows)
							{
								//
								// First I check if it is the last folder
								//
								if (DR["ID"].ToString() == parentID.ToString())
								{
									myPath = myPath.Insert(0, DR["Name"].ToString() + "/");
									parentID = DR["ParentID"].ToString();
									break;
								}
							}
							level--;
						}
						//
						// Check if the DataItem is placed within a folder tree
						//
						path = myPath.ToString() + dataItemRow["Name"].ToString() + " at address : " + currentAddr.ToString();
					}
					else
					{
						path = dataItemRow["Name"].ToString() + " at address : " + currentAddr.ToString();
					}
					//
					// Now get the parent device's name
					//
					deviceName = string.Empty;
					// No break here, so the last matching device wins; with no match the name
					// stays empty and the path starts with "/".
					foreach (DataRow DR in ModuleDataSet.Tables["Devices1"].Rows)
					{
						if (DR["ID"].ToString() == parentID.ToString())
						{
							deviceName = DR["Name"].ToString();
						}
					}
					path = deviceName.ToString() + "/" + path.ToString();
						
					// The converter may rewrite the address, append keys to ConfigData and change
					// DataType; path is used only in warning text.
					GoodAddress = this.ConvertMatrikonAddress2MBX(ref currentAddr, ref ConfigData, ref DataType, path);
					//
					// Update Document
					//
					this.InsertString(ref ConfigData, currentAddr, index);
					if (GoodAddress)
					{
						//
						// The address was convertible and therefor saved
						//
						ConfigData += "UpdateFlags=1;UnsUpdateLateInterval=0;SpanMessages=1;";
						// Added only when absent so the key is not written twice.
						if (ConfigData.IndexOf("DisableWrites") == -1) ConfigData += "DisableWrites=0;";
						dataItemRow["ConfigData"] = ConfigData.ToString();
						dataItemRow["SimpleDataType"] = DataType.ToString();
					}
					else
					{
						//
						// The address was not convertible and the Data Item will not be imported
						//
						DataItemsToBeRemoved.Add (i);
					}
				}
				if (DataItemsToBeRemoved.Count != 0)
				{
					// Deleting from the highest index down keeps the lower stored indices pointing
					// at the right rows even if a deletion removes a row from the collection.
					for (int k = DataItemsToBeRemoved.Count-1; k >= 0; k--)
					{
						ModuleDataSet.Tables[tableName].Rows[(int)DataItemsToBeRemoved[k]].Delete();
					}
					DataItemsToBeRemoved.Clear();
				}
			}
		}
    
		/// <summary>
		/// Only the first row of DriverClasses is changed; every row of Devices1 gets the same
		/// fixed set of keys appended.
		/// </summary>
		private void FixDriverClassAndDevice()
		{
			//
			// Modify Driver Class
			//
			DataRow DriverClassRow = ModuleDataSet.Tables["DriverClasses"].Rows[0];
			DriverClassRow["ConfigData"] = DriverClassRow["ConfigData"] + "DisableWrites=0;SSBAliveData=\"1234\";EnableDirectAccess=1;DisableDirectAccessWrites=1;";
			//
			// Modify Devices
			//
			foreach (DataRow drDevice in ModuleDataSet.Tables["Devices1"].Rows)
			{
				drDevice["ConfigData"] = drDevice["ConfigData"] + "AcceptAllUnsolicited=0;DisableWrites=0;INT16BitOrder=0;INT32BitOrder=0;INT64BitOrder=0;FLOAT32BitOrder=0;FLOAT64BitOrder=0;BCD16BitOrder=0;BCD32BitOrder=-2147483640;STRINGBitOrder=-2147483644;WSTRINGBitOrder=0;";
			}
		}

		/// <summary>
		/// Applies to every table whose name starts with "Folders", at any depth.
		/// </summary>
		private void FixFolders()
		{
			foreach (DataTable dtFolderTable in ModuleDataSet.Tables)
			{
				if (dtFolderTable.TableName.StartsWith("Folders"))
				{
					foreach (DataRow drFolder in dtFolderTable.Rows)
					{
						drFolder["ConfigData"] = drFolder["ConfigData"] + "DisableWrites=0;";
					}
				}
			}
		}
		#endregion

		#region Converting Function 
		/// <summary>
		/// Returns the text between Beginning and the next End after it, removes that text from the
		/// source string, and reports where it started so it can be reinserted.
		/// </summary>
		private string ExtractString(ref string InThisString, string Beginning, string End, ref int Index)
		{
			int startIndex;
			int stopIndex;
			int lenght;
			string ExtractedSub;
            
			startIndex = InThisString.IndexOf(Beginning) + Beginning.Length;
			stopIndex = InThisString.IndexOf(End, startIndex);
			lenght = stopIndex - startIndex;
			ExtractedSub = InThisString.Substring(startIndex, lenght);
			InThisString = InThisString.Remove(startIndex, lenght);
			Index = startIndex;

			return ExtractedSub;
		}
		/// <summary>
		/// Same as above except End is an absolute position in the string rather than a delimiter.
		/// </summary>
		private string ExtractString(ref string InThisString, string Beginning, int End, ref int Index)
		{
			int startIndex;
			int lenght;
			string ExtractedSub;
            
			startIndex = InThisString.IndexOf(Beginning) + Beginning.Length;
			lenght = End - startIndex;
			ExtractedSub = InThisString.Substring(startIndex, lenght);
			InThisString = InThisString.Remove(startIndex, lenght);
			Index = startIndex;
			return ExtractedSub;
		}
		/// <summary>
		/// Extracts from just after beginning to the end of the string.
		/// </summary>
		private string ExtractString(ref string inThisString, string beginning, ref int index)
		{
			int length = inThisString.Length;
			return this.ExtractString(ref inThisString, beginning, length, ref index);
		}
		//
		// For extracting a string from the end to the end
		//
		private string ExtractString(ref string inthisString, string Thisbeginning)
		{
			int index = 0;
			return ExtractString(ref inthisString, Thisbeginning, ref index);
		}
		/// <summary>
		/// Counterpart of ExtractString, putting a value back at the position that call reported.
		/// </summary>
		private void InsertString(ref string InThatString, string InsertThisString, int Index)
		{
			InThatString = InThatString.Insert(Index, InsertThisString);
		}
		#endregion

		#region Converting Matrikon addressing into MBX addressing
		/// <summary>
		/// Converts each Device of DataItem into a MBX API device.
		/// </summary>
		private bool ConvertMatrikonAddress2MBX(ref string MyAddress, ref string configData, ref int DataType, string WarningDetails)
		{
			// Converts one address string in place, returning false and recording a warning when
			// the item must be dropped; DataType and extra ConfigData keys are set from the
			// letters found in the address.
			char[] AddressChars;
			int TypeCount;
			int[] AddressIndex;
			char CharType;
			int StrSize;
			bool[] Types;
			bool GoodType;
			bool rtnGoodAddress;
            
			try
			{
				AddressChars = MyAddress.ToCharArray();
				// The first character picks the path: '0', '1', '3' and '4' are converted, '7' and
				// '8' are reported as unsupported, anything else as unknown. An empty address
				// throws here and ends in the catch below.
				switch (AddressChars[0])
				{
					case '7':
					case '8':
						CreateWarning (2, 20001, "Not supported.", "Item removed : " + WarningDetails.ToString());
						rtnGoodAddress = false;
						break;
					default:
						CreateWarning (2, 20002, "Unknown address format.", "Item removed : " + WarningDetails.ToString());
						rtnGoodAddress = false;
						break;
					case '0':
					case '1':
					case '3':
					case '4':
						TypeCount = 0;
						//
						// If the char [1] is a ':' or a 'W' -> define it as a bit
						//
						if (AddressChars[1] == ':' || AddressChars[1] == 'W')
						{
							// "W" must be followed directly by ':'.
							if (AddressChars[1] == 'W' && AddressChars[2] != ':')
							{
								CreateWarning (2, 20002, "Unknown address format.", "Item removed : " + WarningDetails.ToString());
								rtnGoodAddress = false;
								break;
							}
							// For first characters '0' and '1', any of '/', 'D', 'F', 'U' or 'S'
							// makes the address invalid.
							if ((
									MyAddress.IndexOf('/') != -1 |
									MyAddress.IndexOf('D') != -1 |
									MyAddress.IndexOf('F') != -1 |
									MyAddress.IndexOf('U') != -1 |
									MyAddress.IndexOf('S') != -1) &
									(AddressChars[0] == '1' | AddressChars[0] == '0'))
							{
								CreateWarning (2, 20004, "Invalid address format.", "Item removed : " + WarningDetails.ToString());
								rtnGoodAddress = false;
								break;
							}
							//
							//Check for chars (expresions) that are not allowed before a ':' or a 'W'
							// D = Double, F = Floating point, U = Unsigned
							//
							AddressIndex = new int[3];
							if (MyAddress.IndexOf('D') != -1)
							{
								TypeCount++;
								AddressIndex[0] = MyAddress.IndexOf('D');
							}
							if (MyAddress.IndexOf('F') != -1)
							{
								TypeCount++;
								AddressIndex[1] = MyAddress.IndexOf('F');
							}
							if (MyAddress.IndexOf('U') != -1)
							{
								TypeCount++;
								AddressIndex[2] = MyAddress.IndexOf('U');
							}
							// With more than one of D, F and U, the letter appearing last wins and
							// the others are stripped. For "4:1DU", D is at 3 and U at 4, so U is
							// kept and the address becomes "4:1U".
							if (TypeCount > 1)
							{
								CharType = 'D';
								if (AddressIndex[1] > AddressIndex[0]) CharType = 'F';
								if (CharType == 'D' & AddressIndex[2] > AddressIndex[0]) CharType = 'U';
								if (CharType == 'F' & AddressIndex[2] > AddressIndex[1]) CharType = 'U';
							
								switch (CharType)
								{
									case 'D':
										if (MyAddress.IndexOf('F') != -1) MyAddress = MyAddress.Replace("F", "");
										if (MyAddress.IndexOf('U') != -1) MyAddress = MyAddress.Replace("U", "");
										break;
									case 'F':
										if (MyAddress.IndexOf('D') != -1) MyAddress = MyAddress.Replace("D", "");
										if (MyAddress.IndexOf('U') != -1) MyAddress = MyAddress.Replace("U", "");
										break;
									case 'U':
										if (MyAddress.IndexOf('D') != -1) MyAddress = MyAddress.Replace("D", "");
										if (MyAddress.IndexOf('F') != -1) MyAddress = MyAddress.Replace("F", "");
										break;
								}
							}
							// After the step above at most one of D, F and U remains, so at most
							// one of these three assignments runs.
							if (MyAddress.IndexOf('D') != -1) 
							{
								DataType = 6;
								MyAddress = MyAddress.Replace("D", "");
							}
							if (MyAddress.IndexOf('F') != -1) 
							{
								DataType = 10;
								MyAddress = MyAddress.Replace("F", "");
							}
							if (MyAddress.IndexOf('U') != -1) 
							{
								DataType = 5;
								MyAddress = MyAddress.Replace("U", "");
							}
							if (MyAddress.IndexOf('S') != -1) 
							{
								configData += "BitOrder=-2147483640;";
								MyAddress = MyAddress.Replace("S", "");
							}
							// Strips the 'W' of forms like "4W:3", giving "4:3" with DataType 6.
							if (MyAddress.IndexOf('W') != -1) 
							{
								DataType = 6;
								MyAddress = MyAddress.Replace("W", "");
							}
						}
						else
						{
							//
							// The data item is not a bit type, check its data type
							//
							StrSize = -1;
							// Without '/', the number after ':' is a string size: "4100A:20" sets
							// StrSize to 20 and becomes "4100A[20]". With '/', the colon becomes a
							// comma. A non-numeric size makes int.Parse throw into the catch.
							if (MyAddress.IndexOf(':') != -1)
							{
								if (MyAddress.IndexOf('/') == -1)
								{
									StrSize = int.Parse(MyAddress.Remove(0,MyAddress.IndexOf(':')+1));
									MyAddress = MyAddress.Replace(':', '[');
									MyAddress = MyAddress.ToString() + ']' ;
								}
								else
								{
									MyAddress = MyAddress.Replace(':', ',');
								}
							}
							// Flags for the letters D, F, A, W, R, S, T and U, in that order.
							Types = new bool[8];
							GoodType = true;
							if (MyAddress.IndexOf('D') != -1)
							{
								TypeCount++;
								Types[0] = true;
							}
							if (MyAddress.IndexOf('F') != -1) 
							{
								TypeCount++;
								Types[1] = true;
							}
							if (MyAddress.IndexOf('A') != -1) 
							{
								TypeCount++;
								Types[2] = true;
							}
							if (MyAddress.IndexOf('W') != -1) 
							{
								TypeCount++;
								Types[3] = true;
							}
							if (MyAddress.IndexOf('R') != -1) 
							{
								TypeCount++;
								Types[4] = true;
							}
							if (MyAddress.IndexOf('S') != -1) 
							{
								TypeCount++;
								Types[5] = true;
							}
							if (MyAddress.IndexOf('T') != -1) 
							{
								TypeCount++;
								Types[6] = true;
							}
							if (MyAddress.IndexOf('U') != -1) 
							{
								TypeCount++;
								Types[7] = true;
							}
							// Any type letter first marks the address bad; the rules below mark it
							// good again for allowed combinations, and an address with no letters
							// stays good.
							if (Types[0] | Types[1] | Types[2] | Types[3] | Types[4] | Types[5] | Types[6] | Types[7]) GoodType = false;
							//
							// Check if the address contains S or T and must be changed to R octets
							// For Reals
							if (Types[0] == false & Types[1] == false & Types[2] == false & Types[3] == false &
								Types[4] == false & (Types[5] ^ Types[6]) & Types[7] == false)
							{
								//
								// AddressChars[1] is a char, this is a string operation : Change the character from S or T to a R
								//
								if (Types[5]) 
								{
									MyAddress = MyAddress.Replace('S', 'R');
									Types[5] = false;
									Types[4] = true;
								}
								if (Types[6])
								{
									MyAddress = MyAddress.Replace('T', 'R');
									Types[6] = false;
									Types[4] = true;
								}
								GoodType = true;
							}
							// TypeCount started at 0 on entry to this case, so this counts only
							// the letters found in this branch.
							if (TypeCount == 1)		// exactly one type letter
							{
								GoodType = true;
							}
							//
							// For Strings
							//
							if (Types[0] == false & Types[1] == false & Types[2] == true & Types[3] == false &
								Types[4] == false & (Types[5] ^ Types[6]) & Types[7] == false)
							{
								//
								// This is a string operation : Change the character from S or T to a R
								//
								if (Types[2] & Types[5]) 
								{
									MyAddress = MyAddress.Replace("AS", "AR");
									Types[5] = false;
									Types[4] = true;
								}
								if (Types[2] & Types[6])
								{
									MyAddress = MyAddress.Replace("AT", "AR");
									Types[6] = false;
									Types[4] = true;
								}
								GoodType = true;
							}
							//
							// For StringsW
							//
							if (Types[0] == false & Types[1] == false & Types[2] == false & Types[3] == true &
								Types[4] == false & (Types[5] ^ Types[6]) & Types[7] == false)
							{
								//
								// This is a string operation : Change the character from S or T to a R
								//
								if (Types[3] & Types[5]) 
								{
									MyAddress = MyAddress.Replace("WS", "WR");
									Types[5] = false;
									Types[4] = true;
								}
								if (Types[3] & Types[6])
								{
									MyAddress = MyAddress.Replace("WT", "WR");
									Types[6] = false;
									Types[4] = true;
								}
								GoodType = true;
							}
							//
							// For unsigned 
							//
							if (Types[0] == false & Types[1] == false & Types[2] == false & Types[3] == false &
								Types[4] == false & (Types[5] ^ Types[6]) & Types[7] == true)
							{
								//
								// Change the character from S or T to a R
								//
								if (Types[7] & Types[5]) 
								{
									MyAddress = MyAddress.Replace("SU", "RU");
									Types[6] = false;
									Types[4] = true;
								}
								if (Types[7] & Types[6])
								{
									MyAddress = MyAddress.Replace("TU", "RU");
									Types[6] = false;
									Types[4] = true;
								}
								GoodType = true;
							}
							//
							// Check if the combination of different types are legal
							// Legal*****************************************************
							if (Types[0] & Types[1] == false & Types[2] == false & Types[3] == false & (Types[4] ^ Types[5] ^ Types[6] ^ Types[7]))
							{
								//
								// Double Bit or Double string or Double Renderd or Double NT Binary BigEndian or Double NT Binary LittleEndian or Double Unsigned
								//
								GoodType = true;
							}
							if (Types[0] & Types[1] == false & Types[2] == false & Types[3] == false & (Types[4] ^ Types[5] ^ Types[6]) & Types[7])
							{
								//
								// Double and Unsigned : 64 Bit Binary
								//
								GoodType = true;
							}
							if (Types[0] == false & Types[1] & Types[2] == false & Types[3] == false & (Types[4] ^ Types[5] ^ Types[6]) & Types[7] == false)
							{
								//
								// Float and Record (R, S or T) : ..., 32-bit Real, ...
								//
								GoodType = true;
							}
							// R together with exactly one of A, W or U, and none of D, F, S or T,
							// is accepted.
							if (Types[0] == false & Types[1] == false & Types[5] == false & Types[6] == false & (Types[2] ^ Types[3] ^ Types[7]) & Types[4])
							{
								//
								// String Bit, String Bit W or Unsigned and Rendered : ..., ASCII String, '<' or '>'...
								//
								GoodType = true;
							}
							//
							// if the address was bad don't inport it
							//
							if (GoodType == false)
							{
								CreateWarning (2, 20004, "Invalid Address.", "Item removed : " + WarningDetails.ToString());
								rtnGoodAddress = false;
								break;
							}
							//
							// Convert into MBX address
							//
							if (Types[0])
							{
								DataType = 6;
								MyAddress = MyAddress.Replace("D", "");
							}
							if (Types[1]) 
							{
								DataType = 10;
								MyAddress = MyAddress.Replace("F", "");
							}
							// A string gets StrLength from the parsed size, or 2 by default, and
							// loses its "[size]" suffix: "4100A[20]" becomes "4100" with
							// StrLength=20.
							if (Types[2]) 
							{
								DataType = 14;
								if (StrSize != -1)
								{
									configData += "StrLength=" + StrSize.ToString() + ";";
								}
								else
								{
									configData += "StrLength=2;";
								}
								if (MyAddress.IndexOf('[') != -1)
								{
									MyAddress = MyAddress.Remove(MyAddress.IndexOf('['),
										MyAddress.Length - MyAddress.IndexOf('['));
								}
								MyAddress = MyAddress.Replace("A", "");
							}
							// Same as above for W, with a default length of 1.
							if (Types[3]) 
							{
								DataType = 15;
								if (StrSize != -1)
								{
									configData += "StrLength=" + StrSize.ToString() + ";";
								}
								else
								{
									configData += "StrLength=1;";
								}
								if (MyAddress.IndexOf('[') != -1)
								{
									MyAddress = MyAddress.Remove(MyAddress.IndexOf('['),
										MyAddress.Length - MyAddress.IndexOf('['));
								}
								MyAddress = MyAddress.Replace("W", "");
							}
							//
							// No moddulo = BitOrder=-2147483640
							// '<' For String (Strings only - -2147483644)
							// '<' For Unsigned and Rendered (Rendered only - -2147483636)
							// '>' For String (Strings only - -2147483640)
							// '>' For Unsigned and Rendered (Rendered only - -2147483636)
							//
							if (Types[4])
							{
								configData += "BitOrder=-2147483636;";
								MyAddress = MyAddress.Replace("R", "");
								MyAddress = MyAddress.Replace("S", "");
								MyAddress = MyAddress.Replace("T", "");
							}
							else if (Types[5] && Types[6])
							{
								configData += "BitOrder=-2147483636;";
								MyAddress = MyAddress.Replace("S", "");
								MyAddress = MyAddress.Replace("T", "");
							}
							else 
							{
								if (Types[5])
								{
									configData += "BitOrder=-2147483640;";
									MyAddress = MyAddress.Replace("S", "");
								}
								if (Types[6])
								{
									configData += "BitOrder=-2147483644;";
									MyAddress = MyAddress.Replace("T", "");
								}
							}
							// U turns DataType 6 into 7 and any other value into 5.
							if (Types[7])
							{
								if (DataType == 6)
									DataType = 7;
								else
									DataType = 5;
								MyAddress = MyAddress.Replace("U", "");
							}
						}
						rtnGoodAddress = true;
						break;
				}
			}
			catch
			{
				// Any exception in the parse, such as the one-character address "4" indexing past
				// its end, drops the item as an unknown format.
				CreateWarning (2, 20002, "Unknown address format.", "Item removed : " + WarningDetails.ToString());
				rtnGoodAddress = false;
			}
			return rtnGoodAddress;
		}
		#endregion

		#region Warnings
		/// <summary>
		/// Creates the warning table with seven text columns if it is missing, then appends one row
		/// per collected warning in column order.
		/// </summary>
		private void AddWarnings()
		{
			if (!ModuleDataSet.Tables.Contains("Renrarel_Warning"))
			{
				ModuleDataSet.Tables.Add ("Renrarel_Warning");
				ModuleDataSet.Tables["Renrarel_Warning"].Columns.Add ("Type");
				ModuleDataSet.Tables["Renrarel_Warning"].Columns.Add ("TimeStamp");
				ModuleDataSet.Tables["Renrarel_Warning"].Columns.Add ("Source");
				ModuleDataSet.Tables["Renrarel_Warning"].Columns.Add ("Category");
				ModuleDataSet.Tables["Renrarel_Warning"].Columns.Add ("Event");
				ModuleDataSet.Tables["Renrarel_Warning"].Columns.Add ("Description");
				ModuleDataSet.Tables["Renrarel_Warning"].Columns.Add ("Details");
			}
			foreach (MyWarning tempWarning in ListOfWarnings)
			{
				DataRow row = ModuleDataSet.Tables["Renrarel_Warning"].NewRow();
				row[0] = tempWarning.Type;
				row[1] = tempWarning.TimeStamp;
				row[2] = tempWarning.Source;
				row[3] = tempWarning.Category;
				row[4] = tempWarning.Event;
				row[5] = tempWarning.Description;
				row[6] = tempWarning.Details;
	
				ModuleDataSet.Tables["Renrarel_Warning"].Rows.Add(row);
			}
		}
    
		/// <summary>
		/// Warnings are only held in memory here; AddWarnings writes them out. TimeStamp is a
		/// Windows file time from the local clock.
		/// </summary>
		private void CreateWarning (int ThisType, int ThisEvent, string ThisDescription, string ThisDetails)
		{
			MyWarning tempWarning = new MyWarning();

			tempWarning.Type = ThisType;
			tempWarning.TimeStamp = DateTime.Now.ToFileTime();
			tempWarning.Source = "Matrikon Import";
			tempWarning.Category = "Import";
			tempWarning.Event = ThisEvent;
			tempWarning.Description = ThisDescription;
			tempWarning.Details = ThisDetails;
			ListOfWarnings.Add(tempWarning);
		}

		#endregion

		#region threads for updating the progress of the convertion
		/// <summary>
		/// Runs on the progress thread; ShowDialog blocks that thread until the form is closed.
		/// </summary>
		private void UpdateProgress()
		{
			progress.Begin();
			progress.ShowDialog();
		}

		/// <summary>
		/// Raised on the progress thread; releases the wait loop in FixDS.
		/// </summary>
		private void progress_Activated(object sender, EventArgs e)
		{
			ProgressFormIsActive = true;
		}
		#endregion

		#region Exposed methods 
		/// This class exposes two methods for the ImportMatrikon dll through its interface
		/// they are protected to ensure interaction only with the ImportMatrikon API
		/// They are accicible to the conversion class
		protected void FixDS(ref DataSet MatrikonDataSet, object parentobj)
		{
			// Starts the progress form, waits until it is active so that Invoke can reach it, runs
			// the conversion on this thread, then closes the form through its own thread and joins
			// that thread.
			try
			{
				cancelLoadSaveEvent = new ManualResetEvent(false);
				progress = new Progress(cancelLoadSaveEvent);
				this.ProgressFormIsActive = false;
				progress.Activated += new EventHandler(progress_Activated);
				progress.SetStatusText("Importing DataSet to MBX conversion module. This may take a few minutes.", "");
				progressThread = new Thread(new ThreadStart(UpdateProgress));
				progressThread.Start();
				while (!ProgressFormIsActive) Thread.Sleep(100);
				// The caller's data set object is edited in place; the ref parameter is not
				// reassigned.
				ModuleDataSet = MatrikonDataSet;
				FixedDS();
				// Close the progress form on its own thread, and let that thread end before going on
				progress.Invoke(new MethodInvoker(progress.Close));
				progressThread.Join();
				progress = null;
			}
			catch (System.Exception ex)
			{
				// A cancel is re-raised as a new exception with the same message; other errors
				// keep their original stack.
				if (ex.Message.ToString() == "Load was canceled") throw new Exception ("Load was canceled");
				else throw;
			}
			finally
			{
				// Reached with progress still set only when the conversion threw before the normal
				// close.
				if (progress != null) progress.Close();
			}
		}
		/// <summary>
		/// Splits an alias on '.' into device and address: "Dev1.40001" gives "Dev1" and "40001";
		/// with three parts the first is skipped. Returns false for no dot, other part counts, or
		/// an address whose first character is not a digit.
		/// </summary>
		protected bool ParseAliasName(string fieldtoparse, ref string devicename, ref string dataitemaddress)
        {
			bool rtnParsed = false;
			string[] ItemStrings;
			int StringCount;
			try
			{
				// Check the Alias and Verify the information for Supported settings
				if (fieldtoparse.LastIndexOf('.') == -1) return rtnParsed;
				ItemStrings = fieldtoparse.Split('.');
				StringCount = ItemStrings.Length;
				switch (StringCount)
				{
					case 2:
						devicename = ItemStrings[0];
						dataitemaddress = ItemStrings[1];
						// Throws into the catch when the address is empty or starts with a
						// non-digit; devicename and dataitemaddress have already been set by then.
						int.Parse (dataitemaddress.ToCharArray()[0].ToString());
						rtnParsed = true;
						break;
					case 3:
						devicename = ItemStrings[1];
						dataitemaddress = ItemStrings[2];
						int.Parse (dataitemaddress.ToCharArray()[0].ToString());
						rtnParsed = true;
						break;
					default:
						return rtnParsed;
				}
				return rtnParsed;
			}
			catch 
			{
				rtnParsed = false;
				return rtnParsed;
			} 
		}
		#endregion

		#region Structs Used to store Matrikon Information
		public class MyDevice
		{
			public string name;
			public string type;
			public bool simulated;
		}
        
		/// <summary>
		/// Fields match, in order, the columns of the warning table built in AddWarnings.
		/// </summary>
		public struct MyWarning
		{
			public int Type;
			public Int64 TimeStamp;
			public string Source;
			public string Category;
			public int Event;
			public string Description;
			public string Details;
		}
		#endregion

	}
}
