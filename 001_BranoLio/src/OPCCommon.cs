/*
 * Helpers that search and compare rows in a configuration DataSet whose tables are linked by
 * DataRelations and foreign keys and use "ID" and "ParentID" columns. Lookups scan rows linearly,
 * either with strict object Equals or with upper-cased text comparison, and return the first hit
 * or null. GetDriverClass climbs parent rows recursively until a device or driver-class row yields
 * a GUID from its ConfigDll column, filling ConfigData and a "Table_ID" path along the way.
 * FindDataRow(DataRow, DataTable) matches rows through CompareRows, which hands ConfigData cells
 * to CompareConfigData and ParseConfigData so that semicolon-separated entries compare regardless
 * of order. The only shared state is the static trim set.
 */
using System;
using System.Data;
using System.Collections;

namespace BranoLio
{
	/// <summary>
	/// Summary description for OPCCommon.
	/// </summary>
	public class OPCCommon
	{
        /// <summary>
        /// Digits trimmed from the end of table names, so "Devices1" to "Devices5", and
        /// combinations such as "Devices12", are treated as the Devices table, while "Devices6" is
        /// not.
        /// </summary>
        private static char[] trimChars = new char[]{'1','2','3','4','5'};

		public OPCCommon()
		{
        }

        /// <summary>
        /// Check whether value passed in paramater already exist in a DataRow
        /// </summary>
        public bool IsValueUnique(DataTable dt, string ColumnName, object val)
        {
            foreach(DataRow dr in dt.Rows)
            {
                // Equals is type-strict: a stored Int64 never matches a boxed Int32 val, and a
                // DBNull cell matches only DBNull.Value. An empty table returns true.
                if(dr[ColumnName].Equals(val))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Check whether value passed in paramater already exist in a DataRow
        /// </summary>
        public bool IsValueUnique(DataTable dt, string ColumnName, object val, int ParentID)
        {
            foreach(DataRow dr in dt.Rows)
            {
                // Both the column and ParentID must match, and the ParentID cell must hold an
                // Int32 to equal the boxed int argument, so the same value under a different
                // parent still counts as unique.
                if(dr[ColumnName].Equals(val) && dr["ParentID"].Equals(ParentID))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Obtain ParentRow all the way up the tree until driver is found, 
        /// which is a row in a DriverClasses table
        /// </summary>
        public Guid GetDriverClass(DataRow dr, ref string ConfigData, ref string Path)
        {
            // Stays Guid.Empty when the walk ends without a device type or driver class, for
            // example at a root row of another table. Path must be non-null on entry, since
            // Path.Equals is called on it.
            Guid clssID = Guid.Empty;

            if(dr.Table.TableName.Equals("DriverClasses"))
            {
                // A driver class row ends the recursion; new Guid throws a FormatException if
                // ConfigDll does not hold GUID text. ConfigData is cleared for this case.
                clssID = new Guid(dr["ConfigDll"].ToString());
                ConfigData = string.Empty;
                return clssID;
            }

            if(dr.Table.TableName.TrimEnd(trimChars).Equals("Devices"))
            {
                // Looks at the foreign keys in which the device table is the child. The ParentID
                // key leads to the tree parent and is skipped; the first other key whose related
                // table has a row with the same ID supplies the device type.
                foreach(Constraint cons in dr.Table.Constraints)
                {
                    if(cons is ForeignKeyConstraint)
                    {
                        string ColumnName = ((ForeignKeyConstraint)cons).Columns[0].ColumnName;
                        if(!ColumnName.Equals("ParentID"))
                        {
                            object val = dr.ItemArray[((ForeignKeyConstraint)cons).Table.Columns.IndexOf(ColumnName)];
                            foreach(DataRow DeviceTypesRow in ((ForeignKeyConstraint)cons).RelatedTable.Rows)
                            {
                                if(DeviceTypesRow["ID"].Equals(val))
                                {
                                    clssID = new Guid(DeviceTypesRow["ConfigDll"].ToString());
                                    ConfigData = dr["ConfigData"].ToString();
                                    // A path already set lower in the walk is kept. Starting at a
                                    // "Groups" row 5 directly under "Devices1" row 3 leaves Path
                                    // empty at the Groups step, so Path becomes "Devices1_3" here.
                                    if(Path.Equals(string.Empty))
                                        Path = dr.Table.TableName + "_" + dr["ID"].ToString();

                                    return clssID;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Only the first parent relation is followed; a row with none, or with no parent
                // row, ends the walk with Guid.Empty.
                if(dr.Table.ParentRelations.Count != 0)
                {
                    DataRelation parentRelation =  dr.Table.ParentRelations[0];
                    if(parentRelation != null)
                    {
                        DataRow drParent = dr.GetParentRow(parentRelation);
                        if(drParent != null)
                        {
                            // Path records the nearest non-device ancestor. From a "Tags" row
                            // under "Groups" row 5 under "Devices1", Path becomes "Groups_5", and
                            // later steps leave it alone because it is no longer empty.
                            if(!drParent.Table.TableName.TrimEnd(trimChars).Equals("Devices"))
                                if(Path.Equals(string.Empty))
                                    Path = drParent.Table.TableName + "_" + drParent["ID"].ToString();
                            clssID = GetDriverClass(drParent, ref ConfigData, ref Path);
                        }
                    }
                }
            }
            return clssID;
        }

        /// <summary>
        /// Copy the properties of one DataRow (drSource) to another DataRow (drDestination).
        /// id parameter will supply the ID of the record while parentID parameter will supply the ParentID of the ID.
        /// </summary>
        public void CopyDataRow(DataRow drSource, ref DataRow drDestination, int id, int parentID)
        {
            // Values are placed by column position, so the destination table needs the same column
            // layout as the source. ID and ParentID take the arguments and every other column is
            // copied; assigning ItemArray sets all columns in one step.
            object[] ArrObj = new object[drSource.Table.Columns.Count];
            foreach(DataColumn dc in drSource.Table.Columns)
            {
                int i = dc.Table.Columns.IndexOf(dc.ColumnName);
                if(dc.ColumnName.Equals("ID"))
                    ArrObj[i] = id;
                else if(dc.ColumnName.Equals("ParentID"))
                    ArrObj[i] = parentID;
                else
                    ArrObj[i] = drSource.ItemArray[i];
            }
            drDestination.ItemArray = ArrObj;
        }

        /// <summary>
        /// Find all DataRows who match object there ColumnName
        /// </summary>
        public ArrayList FindDataRows(object value, string columnName, DataTable table)
        {
            // Uses the same type-strict Equals as IsValueUnique. Returns an empty list, not null,
            // when nothing matches; the items are DataRow objects.
            ArrayList rows = new ArrayList();
            foreach (DataRow dr in table.Rows)
            {
                if (dr[columnName].Equals(value))
                {
                    rows.Add(dr);
                }
            }
            return rows;
        }
 
        /// <summary>
        /// Depth-first search up the relations: each direct parent is checked by name before its
        /// own ancestors are searched, and null comes back when no ancestor has that name.
        /// </summary>
        public DataTable FindParentTable(DataTable dt, string tableName)
        {
            foreach (DataRelation dreltn in dt.ParentRelations)
            {
                if (dreltn.ParentTable.TableName.Equals(tableName))
                        return dreltn.ParentTable;

                DataTable found = FindParentTable(dreltn.ParentTable, tableName);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Same search downward through child relations; the name match is case-sensitive string
        /// Equals.
        /// </summary>
        public DataTable FindChildTable(DataTable dt, string tableName)
        {
            foreach (DataRelation dreltn in dt.ChildRelations)
            {
                if (dreltn.ChildTable.TableName.Equals(tableName))
                    return dreltn.ChildTable;

                DataTable found = FindChildTable(dreltn.ChildTable, tableName);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Find a DataRow who match object there ColumnName
        /// </summary>
        public DataRow FindDataRow(object value, string columnName, DataTable table)
        {
            string column;
            string comp;
            
            // Compares upper-cased text, so the int 5 matches the string "5", "abc" matches "ABC",
            // and an empty value matches DBNull cells, whose text is empty. value must be
            // non-null.
            comp = value.ToString().ToUpper();
            foreach (DataRow dr in table.Rows)
            {
                column = dr[columnName].ToString().ToUpper();
                if (column.Equals(comp))
                    return dr;
            }
            return null;			
        }

        /// <summary>
        /// Find the first instance of a DataRow where its ColumnName matches an object
        /// </summary>
        public DataRow FindDataRow(SortedList sl, DataTable table)
        {
            string column;
            string comp;
            foreach (DataRow dr in table.Rows)
            {
                bool match = true;
                // Every key in sl must name a column and match its cell case-insensitively; with
                // an empty sl the first row matches.
                foreach (string key in sl.Keys)
                {
                    if (table.Columns.Contains(key))
                    {
                        column = (dr[key]).ToString().ToUpper();
                        comp = (sl[key]).ToString().ToUpper();

                        if (column.Equals(comp))
                            continue;
                        else
                        {
                            match = false;
                            break;
                        }

                    }
                    else
                    {
                        // A key that names no column makes the whole search return null, whatever
                        // the other keys hold.
                        return null;
                    }
                }
                if (match)
                    return dr;
            }
            return null;	
        }

        /// <summary>
        /// Find the first instance of a DataRow where its each column matches the baseDataRow
        /// </summary>
        public DataRow FindDataRow(DataRow baseDataRow, DataTable dt)
        {
            DataRow foundDR = null;
            if (baseDataRow.Table.Columns.Contains("Name"))
            {
                string Name = baseDataRow["Name"].ToString();
                // Narrows candidates with a Select filter on Name, doubling single quotes so a
                // name such as a'b stays valid filter text; dt needs a Name column too. Each
                // candidate must still pass CompareRows.
                DataRow[] foundRows = dt.Select("Name = '" + Name.Replace("'", "''") + "'");

                foreach (DataRow dr in foundRows)
                {
                    foundDR = CompareRows(dr, baseDataRow, dt);
                    if (foundDR != null)
                        return foundDR;
                }

            }
            else
            {
                // Without a Name column every row of dt is compared.
                foreach (DataRow dr in dt.Rows)
                {
                    foundDR = CompareRows(dr, baseDataRow, dt);
                    if (foundDR != null)
                        return foundDR;
                }
            }
            return null;
        }

        /// <summary>
        /// Compare 2 rows for being equal. Ignore value that is stored in ConfigData (order does not matter)
        /// </summary>
        private DataRow CompareRows(DataRow dr, DataRow baseDataRow, DataTable dt)
        {
            bool Found = true;

            // Columns are matched by index: dt supplies the names and baseDataRow is read at the
            // same positions, so both tables must share their column order. ID never takes part.
            for (int i = 0; i < dr.ItemArray.Length; i++)
            {
                if (!dt.Columns[i].ColumnName.Equals("ID"))
                {
                    if (!dr[i].Equals(baseDataRow[i]))
                    {
                        // A differing ConfigData cell can still match when it holds the same
                        // entries in another order; any other mismatch ends the comparison at
                        // once.
                        if (dt.Columns[i].ColumnName.Equals("ConfigData"))
                        {
                           if(!CompareConfigData(dr[i].ToString(), baseDataRow[i].ToString()))
                                Found = false;
                        }
                        else
                        {
                            Found = false;
                            break;
                        }
                    }
                }
            }
            if (Found)
                return dr;
            return null;
        }

        /// <summary>
        /// Compare values of 2 ConfigData to see if there are the same.  Order is disregarded.
        /// </summary>
        public bool CompareConfigData(string ConfigData1, string ConfigData2)
        {
            bool Found = true;
            // Set comparison in both directions: "A=1;B=2" equals "B=2;A=1", and repeats are
            // ignored, so "A=1;A=1" equals "A=1".
            ArrayList ConfigDataArray1 = ParseConfigData(ConfigData1);
            ArrayList ConfigDataArray2 = ParseConfigData(ConfigData2);

            foreach (string item in ConfigDataArray1)
            {
                if (!ConfigDataArray2.Contains(item))
                {
                    Found = false;
                    break;
                }
            }
            foreach (string item in ConfigDataArray2)
            {
                if (!ConfigDataArray1.Contains(item))
                {
                    Found = false;
                    break;
                }
            }

            return Found;
        }

        /// <summary>
        /// Break apart ConfigData string and save it to an ArrayList
        /// </summary>
        public ArrayList ParseConfigData(string configData)
        {
            ArrayList arrSingleConfigData = new ArrayList();

            // Separators are marked in place: each semicolon outside double quotes becomes a tab
            // in ConfigArray, and a second pass splits on tabs. Quote characters stay in the
            // entries.
            char[] ConfigArray = configData.ToCharArray();

            bool quoteOn = false;
            int count = 0;
            string SingleConfigData = string.Empty;

            bool isQuote = false;

            foreach (char c in ConfigArray)
            {
                // isQuote skips the second character of a doubled quote inside a quoted section,
                // so that character neither closes nor reopens the quote.
                if(!isQuote)
                {
                    if (c == '\"')
                    {
                        if (!quoteOn)
                        {
                            quoteOn = true;
                        }
                        else
                        {
                            // A quote inside a quoted section closes it only if the next character
                            // is not another quote; at the end of the string it always closes.
                            if ((count + 1) < ConfigArray.Length)
                            {

                                if (ConfigArray[count + 1] == '\"')
                                {
                                    quoteOn = true;
                                    isQuote = true;
                                }
                                else
                                {
                                    quoteOn = false;
                                }
                            }
                            else
                            {
                                quoteOn = false;
                            }
                        }
                    }
                }
                else
                    isQuote = false;

                // count is the index of c. For A="x;y";B=1 the first semicolon is inside quotes
                // and kept, and the second becomes a tab, giving the entries A="x;y" and B=1.
                if (c == ';' && !quoteOn)
                {
                    ConfigArray[count] = '\t';
                }

                count++;           
            }

            foreach(char c in ConfigArray)
            {
                SingleConfigData += c;
            }


            // Leading tabs are dropped one by one, so empty entries from ";;" or a leading ";"
            // vanish. The text after the last tab is always added, so "a;b;" gives "a", "b" and an
            // empty entry, and an empty string gives one empty entry. Tabs already in the input
            // also separate entries.
            int index = 0;
            while (index != -1)
            {
                index = SingleConfigData.IndexOf("\t", 0);

                if (index == 0)
                {
                    SingleConfigData = SingleConfigData.Substring(1);
                    continue;
                }

                if(index == -1)
                    arrSingleConfigData.Add(SingleConfigData);
                else
                    arrSingleConfigData.Add(SingleConfigData.Substring(0, index));
                
                SingleConfigData = SingleConfigData.Substring(index+1);
            }

            return arrSingleConfigData;
        }
	}
}
