/*
 * Holds one named section as a list of string-array rows, where row 0 is the header of column
 * names and every later row is data. The lookup methods scan the header for a quoted,
 * case-insensitive column name, then read that position from the requested row and strip the
 * single quotes around the value. The header must be added first, because Columns and every column
 * lookup read items[0].
 */
using System;
using System.Collections;

namespace LanveNix
{
	public class DataSection
	{
		private string name;
		/// <summary>
		/// Each entry is a string[]; entry 0 is the header row.
		/// </summary>
		private ArrayList items = new ArrayList();

		public DataSection(string Name)
		{
			name = Name;
		}

		public string Name
		{
			get
			{
				return name;
			}
		}

        public string[] Columns
        {
            get
            {
                // Throws ArgumentOutOfRangeException when no row has been added yet.
                return (string[])items[0];
            }
        }

		public int Count
		{
			get
			{
				return items.Count;
			}
		}

		public string[] GetItem(int Index)
		{       
			//Index = 0 is name of columns
            //Index > 0 is somthing else
			if(items.Count > Index)
            {                
                // Returns the stored array itself, so changes made by the caller change the
                // section.
                return (string[])items[Index];                
            }
            return null;
		}

        private int GetNameIndex()
        {
            //The index of the NAME column
            int retVal = 0;
            // The match includes the quotes, so a header cell must read 'NAME' in any letter case.
            foreach(string str in this.Columns)
            {
                if(str.ToUpper().Equals("'NAME'"))
                {
                    break;
                }
                retVal++;
            }
            // If no cell matches, this equals the column count. For example, with three columns it
            // returns 3, and GetName's length check then yields an empty string.
            return retVal;
        }

        private int GetLocationIndex()
        {
            //The index of the 'ITEM LOCATION' column
            int retVal = 0;
            foreach(string str in this.Columns)
            {
                if(str.ToUpper().Equals("'ITEM LOCATION'"))
                {
                    break;
                }
                retVal++;
            }
            return retVal;
        }

        private int GetConfigDataIndex()
        {
            //The index of the 'CONFIGDATA' column, -1 if there is none
            bool ContainsConfigDataIndex = false;
            int retVal = 0;
            foreach(string str in this.Columns)
            {
                if(str.ToUpper().Equals("'CONFIGDATA'"))
                {
                    ContainsConfigDataIndex = true;
                    break;
                }
                retVal++;
            }
            // Unlike the NAME and location lookups, a missing column returns -1, which both
            // config-data methods test for.
            if(!ContainsConfigDataIndex)
                retVal = -1;
            return retVal;
        }

        public void UpdateConfigData(int Index, string ConfigData)
        {
            int configIndex = GetConfigDataIndex();
            if(configIndex != -1 && items.Count > Index)
            {                
                string[] values = (string[])items[Index];
                // Wraps the value in single quotes to match the header's quoted form;
                // GetConfigData strips them again. Rows too short to hold the column are left
                // unchanged.
                if(values.Length > configIndex)
                    values[configIndex] = "'" + ConfigData + "'";
            }
        }

        public string GetConfigData(int Index)
        {
            string retVal = string.Empty;
            int Location = GetConfigDataIndex();
            if(Location == -1)
                return string.Empty;
            if(items.Count > Index)
            {                
                string[] values = (string[])items[Index];
                //Remove extra ,' on end. Just in case.
                if(values.Length > Location)
                    retVal = values[Location];
                else
                    return string.Empty;
            }            
            // Trims every leading and trailing single quote, so "'a=1;'" becomes "a=1;". An Index
            // past the end also returns an empty string.
            return retVal.TrimEnd('\'').TrimStart('\'');
        }

        public string GetName(int Index)
        {
            //Index = 0 is name of columns
            //Index > 0 is somthing else
            string retVal = string.Empty;
            int Location = GetNameIndex();
            if(items.Count > Index)
            {
                string[] values = (string[])items[Index];
                if(values.Length > Location)
                    retVal = values[Location];
            }            
            return retVal.TrimEnd('\'').TrimStart('\'');
        }
        
        public string GetLocation(int Index)
        {
            //Index = 0 is name of columns
            //Index > 0 is somthing else
            string retVal = string.Empty;
            int Location = GetLocationIndex();
            if(items.Count > Index)
            {
                string[] values = (string[])items[Index];
                //Remove extra ,' on end. Just in case.
                if(values.Length > Location)
                    retVal = values[Location];
            }            
            return retVal.TrimEnd('\'').TrimStart('\'');
        }

        public void RemoveElement(int i)
        {
            // Removing index 0 drops the header, and the next row then becomes Columns.
            items.RemoveAt(i);
        }

		public void AddElement(string[] Item)
		{
			items.Add(Item);
		}
	}
}
