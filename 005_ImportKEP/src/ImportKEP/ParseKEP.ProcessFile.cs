/*
 * Builds the import tables for a KEPServer tag export and fills them line by line. ProcessFile
 * names the single device after the file and declares the tables through AddTables. It gives the
 * roots, the driver class and the device as column/value pairs and the conversions, folders and
 * data items as column lists. It then hands every non-blank line after the titles to ProcessLine.
 * ProcessLine maps the CSV fields into folder, item, config and scaling arrays, lets FixDataItems
 * and FixConversions adjust them, keeps them in ParsedData and adds the rows. An exception from a
 * line becomes a warning with its line number; a cancel request ends the whole load.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;

namespace ImportKEP
{
    public partial class ParseKEP
    {
        // ProcessFile reads a KEPServer tag export (CSV) into the tables.  An export holds the tags of one device, so the
        // device takes the file's name.  The first line holds the column titles; every other line is one tag: Tag Name
        // (Folder1..Folder4.Tag), Address, Data Type, Respect Data Type, Client Access, Scan Rate, Scaling, Raw Low,
        // Raw High, Scaled Low, Scaled High, Scaled Data Type, Clamp Low, Clamp High, Eng Units, Description, Negate Value.
        // Trailing fields may be left out.  A line that can't be imported is skipped with a warning.
        private void ProcessFile(StreamReader sr, ref DataSet ds)
        {
            // MyConnectionString is treated as a file path here; only the file name without its
            // extension is kept.
            FileName = Path.GetFileNameWithoutExtension(MyConnectionString);
            // Device names are cut to 50 characters, so a 60-character file name keeps its first
            // 50.
            DeviceName = FileName.Length > 50 ? FileName.Substring(0, 50) : FileName;
            SortedList Tables = new SortedList();
            Tables.Add("AddressSpaceRoot", new string[4,2]{{"ID","1"},{"ParentID","0"},{"Name","%RESOURCE_ID%=40508"},{"Sequence","0"}});
            Tables.Add("ConversionsRoot", new string[4,2]{{"ID","1"},{"ParentID","0"},{"Name","%RESOURCE_ID%=40505"},{"Sequence","0"}});
            Tables.Add("DriverClassesRoot", new string[4,2]{{"ID","1"},{"ParentID","0"},{"Name","%RESOURCE_ID%=40509"},{"Sequence","0"}});
            Tables.Add("DriverClasses", new string[7,2]{{"ID","1"},{"ParentID","1"},{"Name","MBX Driver Class"},{"Sequence","0"},
                {"ConfigDll","{21373F9E-AA59-4033-8FBD-D81CBC0E6813}"},{"ServerCLSID","{01F5ED7C-0BCB-11D4-A02A-00E0290C8B76}"},
                {"ConfigData","DisableWrites=0;SSBAliveData=\"1234\";EnableDirectAccess=1;DisableDirectAccessWrites=1;"}});
            // The device is the fixed row with ID 1; ProcessLine finds it by DeviceName for every
            // tag.
            Tables.Add("Devices1", new string[7,2]{{"ID","1"},{"ParentID","1"},{"Name",DeviceName},{"Sequence","0"},{"Simulate","false"},
                {"DriverClass","1"},{"ConfigData","AcceptAllUnsolicited=0;DisableWrites=0;"}});
            Tables.Add("Conversions", new string[14]{"ID","ParentID","Name","Sequence","Private","Type","LowEU","HighEU","LowIR","HighIR",
                "Clamping","LowClamp","HighClamp","ConfigData"});
            // Folders11..Folders14 and DataItems11..DataItems15; ProcessLine puts a tag with n
            // folders into DataItems1(n+1).
            for(int i = 1; i <= 5; i ++)
            {
                if(i <= 4)
                {
                    Tables.Add("Folders1" + i, new string[5]{"ID","ParentID","Name","Sequence","ConfigData"});
                }
                Tables.Add("DataItems1" + i, new string[16]{"ID","ParentID","Name","Sequence","SimpleDataType","DataType","Monitor",
                    "Simulate","SimulationSignal","Manual","UseConversion","Conversion","GenerateAlarms","DigitalAlarmDefinition",
                    "LimitAlarmDefinition","ConfigData"});
            }
            AddTables(ds, Tables);

            string line = sr.ReadLine();    // The column titles
            // Starts at 1 for the title line and is raised before blank lines are skipped, so
            // warnings give each line's place in the file.
            int LineNumber = 1;
            while((line = sr.ReadLine()) != null)
            {
                LineNumber ++;
                if(cancelLoadSaveEvent.WaitOne(0, false))
                {
                    throw new Exception("Load was canceled");
                }
                if(line.Trim() == String.Empty)
                {
                    continue;
                }
                // Cleared for each line so that a reason left by an earlier line is not reported
                // again.
                MyWarningText = String.Empty;
                try
                {
                    ProcessLine(ds, line);
                }
                catch(Exception exc)
                {
                    // An "Invalid Line" exception means ProcessLine has already put the reason in
                    // MyWarningText; for any other exception its message becomes the reason.
                    if(exc.Message != "Invalid Line")
                    {
                        MyWarningText = exc.Message;
                    }
                    CreateWarning(2, 20001, MyWarningText, "Line " + LineNumber.ToString() + " ignored : " + line);
                }
            }
            CheckDSConsistency(ds);
            AddWarnings(ref ds);
        }

        // ProcessLine adds the folders of one tag where they are missing, its conversion when it is scaled (tags with the
        // same scaling share one), then the tag in DataItems1x, where x is its number of folders + 1.
        private void ProcessLine(DataSet ds, string line)
        {
            // Always 17 entries, one per export column; missing trailing fields become empty
            // strings, so the fixed indexes below can't go out of range.
            string[] Fields = new string[17];
            FixExcelProblems(ref line);
            string[] LineParsed = ParseLine(line);
            for(int i = 0; i < Fields.Length; i ++)
            {
                Fields[i] = i < LineParsed.Length ? LineParsed[i].Trim('"') : String.Empty;   // The quotes ParseLine leaves at the ends
            }
            string[] Folders = new string[4];
            // Tag Name and Data Type; the third entry starts null, and whatever FixDataItems
            // leaves there becomes the row's ConfigData.
            string[] DataItem = new string[3]{Fields[0], Fields[2], null};
            // Address, Client Access, Description and Eng Units, in that order; empty ones are
            // turned into null below.
            string[] DataItemConfigData = new string[4]{Fields[1], Fields[4], Fields[15], Fields[14]};
            // Scaling, Scaled Low, Scaled High, Raw Low, Raw High, then the two clamps joined by a
            // slash, so clamps 0 and 100 give "0/100".
            string[] Conv = new string[6]{Fields[6], Fields[9], Fields[10], Fields[7], Fields[8], Fields[12] + "/" + Fields[13]};
            for(int i = 0; i < DataItemConfigData.Length; i ++)
            {
                if(DataItemConfigData[i] == String.Empty)
                {
                    DataItemConfigData[i] = null;
                }
            }
            FixDataItems(ref Folders, ref DataItem, ref DataItemConfigData);
            int SimpleDataType;
            // DataItem[1] must hold a number after FixDataItems; any other value skips the line
            // with "Data type not supported.".
            if(!int.TryParse(DataItem[1], out SimpleDataType))
            {
                MyWarningText = "Data type not supported.";
                throw new Exception("Invalid Line");
            }
            FixConversions(ref Conv);
            ParsedData[0] = Folders;
            ParsedData[1] = DataItem;
            ParsedData[2] = DataItemConfigData;
            ParsedData[3] = Conv;

            // Every tag hangs under the one device that is named after the file.
            string ParentID = GetParentID(ds, DeviceName, "Devices1");
            int Depth = 0;
            for(; Depth < 4 && Folders[Depth] != null; Depth ++)
            {
                string FolderTable = "Folders1" + (Depth + 1);
                // Folders are matched on both name and parent, so the same name under two parents
                // gets two rows.
                SortedList Items = new SortedList();
                Items.Add("Name", Folders[Depth]);
                Items.Add("ParentID", ParentID);
                if(!Exist(ds, FolderTable, Items))
                {
                    AddRow(ds, FolderTable, new string[5]{(ds.Tables[FolderTable].Rows.Count + 1).ToString(), ParentID, Folders[Depth], "0", "DisableWrites=0;"});
                }
                ParentID = GetParentID(ds, Folders[Depth], FolderTable);
            }

            string ConversionID = String.Empty;
            // A Scaling value of "0" means the tag is not scaled; any other value after
            // FixConversions gets a conversion.
            if(Conv[0] != "0")
            {
                string[] ConversionColumns = new string[6]{"Type","LowEU","HighEU","LowIR","HighIR","Clamping"};
                SortedList Conversion = new SortedList();
                for(int i = 0; i < Conv.Length; i ++)
                {
                    Conversion.Add(ConversionColumns[i], Conv[i]);
                }
                // The lookup uses all six scaling values, so tags with identical scaling share one
                // row; an empty result means no row matched.
                ConversionID = GetID(ds, "Conversions", Conversion);
                if(ConversionID == String.Empty)
                {
                    ConversionID = (ds.Tables["Conversions"].Rows.Count + 1).ToString();
                    // LowClamp and HighClamp repeat LowEU and HighEU, while Clamping keeps the
                    // combined clamp text.
                    AddRow(ds, "Conversions", new string[14]{ConversionID, "1", "Conversion" + ConversionID, "0", "false", Conv[0], Conv[1], Conv[2],
                        Conv[3], Conv[4], Conv[5], Conv[1], Conv[2], ""});
                }
            }

            // A repeated tag name is not looked up here: every line adds a new row, and
            // UseConversion is true only when a conversion ID was found or created.
            string TableName = "DataItems1" + (Depth + 1);
            AddRow(ds, TableName, new string[16]{(ds.Tables[TableName].Rows.Count + 1).ToString(), ParentID, DataItem[0], "0", DataItem[1], "",
                "false", "false", "", "false", ConversionID != String.Empty ? "true" : "false", ConversionID, "false", "", "", DataItem[2]});
        }
    }
}
