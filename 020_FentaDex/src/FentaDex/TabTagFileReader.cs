using System.Data;
using System.IO;
using System.Text;

namespace FentaDex
{
	internal partial class TabTagFileReader
	{
		private DataSet ds;
		private int index;

		/// <summary>
		/// Reads a tab tag file: one tag a line, Name[array part] TAB Location TAB Description, into
		/// the roots, one driver class and one device named after the file, and its data items.
		/// </summary>
		public DataSet Read(string fileName)
		{
			ds = new DataSet();
			string device = Path.GetFileNameWithoutExtension(fileName);
			if (device.Length > 50)
			{
				device = device.Substring(0, 50);
			}
			string[] rootColumns = { "ID", "ParentID", "Name", "Sequence" };
			AddTable("AddressSpaceRoot", rootColumns, "1", "0", "%RESOURCE_ID%=40508", "0");
			AddTable("ConversionsRoot", rootColumns, "1", "0", "%RESOURCE_ID%=40505", "0");
			AddTable("SimulationSignalsRoot", rootColumns, "1", "0", "%RESOURCE_ID%=40506", "0");
			AddTable("AlarmDefinitionsRoot", rootColumns, "1", "0", "%RESOURCE_ID%=40507", "0");
			AddTable("DriverClassesRoot", rootColumns, "1", "0", "%RESOURCE_ID%=40509", "0");
			AddTable("DriverClasses", new string[] { "ID", "ParentID", "Sequence", "ConfigDll", "ServerCLSID", "ConfigData" },
				"1", "1", "0", "{21373F9E-AA59-4033-8FBD-D81CBC0E6813}", "{01F5ED7C-0BCB-11D4-A02A-00E0290C8B76}",
				"DisableWrites=0;DisableDirectAccessWrites=0;EnableDirectAccess=0;SSBAliveData=\"1234\";");
			AddTable("Devices1", new string[] { "ID", "ParentID", "Name", "Sequence", "Simulate", "DriverClass", "ConfigData" },
				"1", "1", device, "0", "false", "1",
				"AcceptAllUnsolicited=0;DisableWrites=0;INT16BitOrder=0;INT32BitOrder=0;INT64BitOrder=0;FLOAT32BitOrder=0;FLOAT64BitOrder=0;BCD16BitOrder=0;BCD32BitOrder=-2147483640;STRINGBitOrder=-2147483644;WSTRINGBitOrder=0;");
			AddTable("DataItems11", new string[] { "ID", "ParentID", "Name", "Sequence", "SimpleDataType", "DataType", "Monitor", "Simulate",
				"SimulationSignal", "Manual", "UseConversion", "Conversion", "GenerateAlarms", "DigitalAlarmDefinition", "LimitAlarmDefinition", "ConfigData" });

			using (StreamReader file = new StreamReader(fileName, Encoding.UTF8))
			{
				for (string line = file.ReadLine(); line != null; line = file.ReadLine())
				{
					StringBuilder text = new StringBuilder(line);
					TrimSeparators(text);
					string[] fields = text.ToString().Split(new char[] { '\t' }, 3);
					if (fields.Length < 2)
					{
						continue;
					}
					int array = fields[0].IndexOf('[');
					string name = array < 0 ? fields[0] : fields[0].Substring(0, array);
					string arrayPart = array < 0 ? string.Empty : fields[0].Substring(array);
					AddArrayTag(name, arrayPart, fields[1], fields.Length > 2 ? fields[2] : string.Empty);
				}
			}
			return ds;
		}

		/// <summary>
		/// Adds a table with these columns and, when values are given, one row of them.
		/// </summary>
		private void AddTable(string tableName, string[] columns, params string[] values)
		{
			DataTable table = ds.Tables.Add(tableName);
			foreach (string column in columns)
			{
				table.Columns.Add(column);
			}
			if (values.Length > 0)
			{
				table.Rows.Add(values);
			}
		}

		/// <summary>
		/// Adds the tag as a data item of the device.
		/// </summary>
		public void AddTag(string name, string location, string description)
		{
			ds.Tables["DataItems11"].Rows.Add(new object[] { index.ToString(), "1", name, "0", "0", "", "false", "false", "", "false", "", "", "false", "", "",
				"DataAddress=\"" + location + "\";Description=\"" + description + "\";" });
			index++;
		}

		/// <summary>
		/// Replaces every '.' in the tag name with '_'.
		/// </summary>
		public void ReplaceDots(StringBuilder text)
		{
			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] == '.')
				{
					text[i] = '_';
				}
			}
		}

		/// <summary>
		/// Removes leading and trailing control characters, spaces and semicolons.
		/// </summary>
		public void TrimSeparators(StringBuilder text)
		{
			int start = 0;
			while (start < text.Length && IsSeparator(text[start]))
			{
				start++;
			}
			text.Remove(0, start);

			int end = text.Length;
			while (end > 0 && IsSeparator(text[end - 1]))
			{
				end--;
			}
			text.Length = end;
		}

		private static bool IsSeparator(char c)
		{
			return c <= ' ' || c == ';';
		}

		/// <summary>
		/// Builds the tag name from name and array part and registers the tag.
		/// </summary>
		public void AddArrayTag(string name, string arrayPart, string location, string description)
		{
			StringBuilder tagName = new StringBuilder(name);
			tagName.Append(arrayPart);
			ReplaceDots(tagName);
			AddTag(tagName.ToString(), location, description);
		}
	}
}
