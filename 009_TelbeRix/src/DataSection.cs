/*
 * Holds a named table in memory as a list of string arrays, where the first array is the column
 * header row and each later array is one data row. Lookups such as GetName, GetID, GetParentID and
 * GetConfigData first find a column position by matching header text without regard to case, with
 * or without surrounding single quotes, and then read that position from the requested row and
 * strip its quotes. AddElement builds the table row by row, so the header row must be added before
 * any lookup runs.
 */
using System;
using System.Collections;

namespace TelbeRix
{
	public class DataSection
	{
		string				name;
		/// <summary>
		/// Index 0 is the header row, so Count includes it and data rows start at 1.
		/// </summary>
		ArrayList	items = new ArrayList ();

		public DataSection(string Name)		{
			name	= Name;
		}

		public string Name	{
			get { return name; }
		}

    public string [ ] Columns {
      // Throws if nothing has been added yet, because item 0 does not exist.
      get { return (string [ ])items [ 0 ]; }
		}

		public int Count {
			get { return items.Count; }
		}

    public string[] GetItem(int Index)	{
			// An Index at or past Count returns null rather than throwing.
			if (items.Count > Index)
				return (string[])items[Index];
			else
				return null;
		}

		public int GetNameIndex() {
			int index = 0;

			// When no header matches, the loop runs to the end and the result equals the column
			// count, not -1.
			foreach(string column in Columns)
			{
				if (column.ToUpper().Equals("'NAME'") || column.ToUpper().Equals("NAME"))
					break;
				index++;
			}
			return index;
		}

		/// <summary>
		/// Unlike the other column searches, this one reports a missing column as -1, and both
		/// config-data methods check for it.
		/// </summary>
		private int GetConfigDataIndex()	{
			bool found = false;
			int index = 0;
			foreach(string column in Columns)
			{
				if (column.ToUpper().Equals("'CONFIGDATA'") || column.ToUpper().Equals("CONFIGDATA"))
				{
					found = true;
					break;
				}
				index++;
			}

			if (!found)
				index = -1;

			return index;
		}

		public void UpdateConfigData(int Index, string ConfigData) {
			int ConfigIndex = GetConfigDataIndex();
			if (ConfigIndex == -1)
				return;
			if (items.Count > Index) {
				string[] item = (string[])items[Index];
				// Stored wrapped in single quotes so that the trimming in GetConfigData gives back
				// the original text; for example, abc is stored as 'abc'. The row array is changed
				// in place.
				item[ConfigIndex] = "'" + ConfigData + "'";
			}
		}

		public string GetConfigData(int Index) {
			string configData = string.Empty;

			int ConfigIndex = GetConfigDataIndex();
			if (ConfigIndex == -1)
				return string.Empty;

			if (items.Count > Index) {
				string[] item = (string[])items[Index];
				if (item.Length > ConfigIndex)
					configData = item[ConfigIndex];
				else
					return string.Empty;
			}
			// A row index past Count leaves configData empty, so the result is an empty string.
			configData = configData.TrimEnd('\'');

			return configData.TrimStart('\'');
		}


		private int GetIDIndex() {
			int index = 0;

			foreach(string column in Columns)
			{
				if (column.ToUpper().Equals("'ID'") || column.ToUpper().Equals("ID"))
					break;
				index++;
			}
			return index;
		}

		private int GetParentIDIndex() {
			int index = 0;

			foreach(string column in Columns)
			{
				if (column.ToUpper().Equals("'PARENTID'") || column.ToUpper().Equals("PARENTID"))
					break;
				index++;
			}
			return index;	
		}

		public string GetName(int Index) {
			string name = string.Empty;

			int NameIndex = GetNameIndex();
			if (items.Count > Index) {
				string[] item = (string[])items[Index];
				if (item.Length > NameIndex)
					name = item[NameIndex];
			}
			name = name.TrimEnd('\'');

			return name.TrimStart('\'');
		}

		public string GetID(int Index) {
			string ID = string.Empty;

			int IDIndex = GetIDIndex();
			if (items.Count > Index) {
				string[] item = (string[])items[Index];
				if (item.Length > IDIndex)
					ID = item[IDIndex];
			}
			ID = ID.TrimEnd('\'');

			return ID.TrimStart('\'');
		}

		public string GetParentID(int Index) {
			string parentID = String.Empty;

			int ParentIDIndex = GetParentIDIndex();
			if (items.Count > Index) {
				string[] item = (string[])items[Index];
				if (item.Length > ParentIDIndex)
					parentID = item[ParentIDIndex];
			}
			parentID = parentID.TrimEnd('\'');

			return parentID.TrimStart('\'');
		}

		public void RemoveElement(int i)
		{
			items.RemoveAt(i);
		}

		public void AddElement(string[] Item) {
			items.Add(Item);
		}

		public void AddElement(System.Data.DataColumnCollection dc)
		{
			int i=0;
			// Turns the column names into a header-style row.
			string[] header = new string[dc.Count];
			foreach (System.Data.DataColumn item in dc)
			{
				header[i] = item.ColumnName;
				i++;
			}
			this.items.Add(header);
		}

    public void AddElement(object[] values) {
			int i = 0;
			string[] row = new string[values.Length];
			foreach(object item in values)
			{
				// Each value is stored through ToString, so numbers and dates keep their default
				// text form.
				row[i] = item.ToString();
				i++;
			}
			this.items.Add(row);
		}
	}
}
