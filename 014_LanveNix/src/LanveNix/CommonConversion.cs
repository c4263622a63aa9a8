using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Windows.Forms;
using TelbeRix;

namespace LanveNix
{
	/// <summary>
	/// Summary description for CommonConversion.
	/// </summary>
	internal class CommonConversion
	{
        // Device location to unsolicited priority:
        // DeviceLocation, Priority
        private SortedList DeviceLocationToUnsPriority = new SortedList();

        // 0.5.0 format didn't have a very good way to find table, this is the field
        // from Nodename and Location:
        //  NodeLocationName, Type
        private SortedList TypeLocationList = new SortedList();

        // 0.5.0 format didn't have a very good way to find table, this is the field
        // from Nodename and Location:
        //  NodeLocationName, Node
        private SortedList NodeLocationList = new SortedList();

        /// <summary>
        /// This is the delmiter used in this file.  It could either be char(9) (tab) or a comma.
        /// </summary>
        string delimiter = string.Empty;

        /// <summary>
        /// Contructor for the CommonConversion object.
        /// </summary>
        public CommonConversion(string Delimiter)
        {
            // Only the delimiter is set here. Any value other than a comma, including an empty
            // one, selects the tab-separated path in every method. The three private lookup lists
            // start empty and build up across CreateBaseDocument, UpgradeMBX and ProcessSection.
            // CreateBaseDocument adds its root keys with SortedList.Add, which throws on a key
            // already present, so a second conversion needs a fresh instance.
            this.delimiter = Delimiter;
        }

        /// <summary>
        /// The 0.5.0 format was exported from excel, which has problems converting quotes
        /// to CSV format.  This function fixes those problems.
        /// </summary>
        public void CheckDHXConfigDataForQuotes(SortedList Sections)
        {
            // Set per row once any value in it needs re-escaping; only then is the row's
            // ConfigData rebuilt and written back.
            bool BadOne = false;
            string Value;
            // Reused for every row; ParseV5ConfigData clears it before filling it with that row's
            // key to value pairs.
            SortedList ConfigDataItemsIndividual = new SortedList();
            DataSection ds;
            string Orig;
            // Collects the re-escaped values for the current row under the same keys as
            // ConfigDataItemsIndividual. It is emptied after each rewritten row, and rows that
            // need no rewrite never add to it, so it starts empty for every row.
            SortedList BadStrings = new SortedList();

            // Every section in the set is checked, not one particular type. A section entry whose
            // value is null is passed over by the check below.
            foreach (string SectionName in Sections.Keys)
            {
                ds = (DataSection)Sections[SectionName];
                if (ds != null)
                {
                    // skip the first entry as it is the header
                    for (int i = 1; i < ds.Count; i++)
                    {
                        BadOne = false;
                        // A row with empty ConfigData is left as it is, because BadOne stays false
                        // and nothing is rewritten.
                        Orig = ds.GetConfigData(i);
                        if (Orig != string.Empty)
                        {
                            // The pairs come back in SortedList key order. ParseV5ConfigData keeps
                            // semicolons that sit inside double quotes as part of the value.
                            ParseV5ConfigData(Orig,ref ConfigDataItemsIndividual);
                            foreach (string key in ConfigDataItemsIndividual.Keys)
                            {
                                Value = (string)(ConfigDataItemsIndividual[key]);
                                // Only values wrapped in double quotes are examined. The first and
                                // last characters are taken to be the wrapping quotes and are
                                // dropped before the search for inner quotes.
                                if (Value.StartsWith("\""))
                                {
                                    // For the value "a"b", which is five characters long,
                                    // Substring(1, 3) leaves a"b, and that holds an inner quote.
                                    Value = Value.Substring(1,Value.Length-2);
                                    if (Value.IndexOf("\"") != -1)
                                    {
                                        // Inner quotes are doubled and the wrapping quotes
                                        // restored, so a"b is stored as "a""b". This is the same
                                        // escaped form the Process methods produce with Replace
                                        // for descriptions and texts.
                                        Value = Value.Replace("\"","\"\"");
                                        BadStrings.Add(key,"\"" + Value + "\"");
                                        BadOne = true;
                                    }
                                }
                            }
                        }
                        if (BadOne)
                        {
                            // The replacements are written only after the enumeration above has
                            // ended. Assigning into ConfigDataItemsIndividual while its Keys were
                            // being enumerated would make the enumerator throw.
                            foreach (string key in BadStrings.Keys)
                            {
                                ConfigDataItemsIndividual[key] = BadStrings[key];
                            }
                            // The string is rebuilt from scratch as key=value; pairs in the list's
                            // sorted key order. The original order of the pairs is not kept, and
                            // the result always ends with a semicolon. For pairs B=2 and A="x""y"
                            // the result is A="x""y";B=2;.
                            Orig = string.Empty;
                            foreach (string key in ConfigDataItemsIndividual.Keys)
                            {
                                Value = (string)(ConfigDataItemsIndividual[key]);
                                Orig = Orig + key + "=" + Value + ";";
                            }
                            // The rebuilt string replaces the row's ConfigData in place, so every
                            // later reader of the section sees the escaped values.
                            ds.UpdateConfigData(i, Orig);
                            BadStrings.Clear();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parses the individual ConfigData values out into a sorted list.
        /// </summary>
        /// <param name="configData">Config Data String</param>
        /// <param name="sl">Sorted List to populate</param>
        public void ParseV5ConfigData(string configData, ref SortedList sl)
        {
            // The caller's list is emptied first, so pairs from an earlier call never remain.
            sl.Clear();

            // This is used with Split(cEquals, 2), so only the first equals sign separates key
            // from value. Later equals signs stay in the value: X=a=b gives key X and value a=b.
            char[] cEquals = new char[1];
            cEquals[0] = '=';

            int SemiColonOne=0;
            // These hold the first pair of double quotes in the remaining text. When the first
            // quote has no partner, QuoteStop is -1, the range test fails and the semicolon is
            // treated as unquoted.
            int QuoteStart=-1;
            int QuoteStop=-1;

            SemiColonOne=0;
            // Each pass cuts one key=value pair, ended by a semicolon, off the front of
            // configData. A final segment with no semicolon after it stays unparsed when the next
            // search returns -1 and the loop breaks: for A=1;B=2 only A is added, while A=1;B=2;
            // adds both.
            while (SemiColonOne != -1)
            {
                SemiColonOne = configData.IndexOf(ConfigDataSep,0);
                // A semicolon at the very front, for example from a doubled separator, is dropped
                // and the search starts again.
                if (SemiColonOne == 0)
                {
                    configData = configData.Substring(1);
                    continue;
                }
                if (SemiColonOne == -1)
                {
                    break;
                }

                // Moves the split point past semicolons that fall between the first pair of double
                // quotes. For B="x;y";C=2; the first semicolon is at index 4, inside the quotes at
                // 2 and 6, so the search resumes from 5 and stops at 7. That yields key B with
                // value "x;y".
                while(true)
                {
                    QuoteStart = configData.IndexOf("\"",0);
                    if(QuoteStart != -1)
                    {
                        QuoteStop = configData.IndexOf("\"",QuoteStart+1);
                        // Only the first quote pair in the remaining text is tested. Text before
                        // the current pair has already been cut away, so that pair is the first
                        // one at or after the current key.
                        if (QuoteStart < SemiColonOne && SemiColonOne < QuoteStop)
                        {
                            SemiColonOne = configData.IndexOf(ConfigDataSep,SemiColonOne+1);
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                string[] ConfigLine;
                
                // Reached only when skipping a quoted semicolon found no further semicolon. The
                // whole remainder is then taken as the last pair. The cut that follows becomes
                // Substring(0), and the loop condition ends parsing after this pair is added.
                if (SemiColonOne == -1)
                {
                    ConfigLine = configData.Split(cEquals,2);
                }
                else
                {
                    ConfigLine = configData.Substring(0,SemiColonOne).Split(cEquals,2);
                }

                // remove the one just parsed.
                configData = configData.Substring(SemiColonOne + 1);

                // Each segment must contain an equals sign and keys must be unique. ConfigLine[1]
                // throws IndexOutOfRangeException for a segment without one, and SortedList.Add
                // throws ArgumentException on a repeated key. Either exception leaves
                // ParseV5ConfigData with only the pairs added so far.
                sl.Add(ConfigLine[0],ConfigLine[1]);
            }
        }


        /// <summary>
        /// Process the section of doc specified.
        /// </summary>
        /// <param name="Section">Section name to process.</param>
        public void ProcessSection(string Section, SortedList Sections, XmlDataDocument doc)
        {
            string[] ColumnNames;
            string Loc, Name, Tag, PID,Vals;
            string Field;
            XmlNode parentNode;
            XmlNode newNode;
            XmlNode element;
            // Holds the one or two parent type names that GetParentType and GetParentNode try, in
            // order, for the current row. When only one type applies, the second slot is set to an
            // empty string.
            string[] ValidTypes = new string[2];
            // Translates the data type display names used in SimpleDataType cells into an index
            // from 0 to 14. The switch near the end of the row loop turns that index into the
            // stored code: IEEE 32-BIT gives index 4 and is written as 10, and UNSIGNED 8-BIT
            // gives 11 and is written as 3.
            Hashtable DataTypeNameToIndex = new Hashtable();
            
            DataTypeNameToIndex["DEFAULT"] = 0;
            DataTypeNameToIndex["UNSIGNED 32-BIT"] = 1;
            DataTypeNameToIndex["SIGNED 64-BIT"] = 2;
            DataTypeNameToIndex["UNSIGNED 64-BIT"] = 3;
            DataTypeNameToIndex["IEEE 32-BIT"] = 4;
            DataTypeNameToIndex["IEEE 64-BIT"] = 5;
            DataTypeNameToIndex["BCD 0-9999"] = 6;
            DataTypeNameToIndex["BCD 0-99999999"] = 7;
            DataTypeNameToIndex["STRING 8-BIT ASCII"] = 8;
            DataTypeNameToIndex["BOOLEAN"] = 9;
            DataTypeNameToIndex["SIGNED 8-BIT"] = 10;
            DataTypeNameToIndex["UNSIGNED 8-BIT"] = 11;
            DataTypeNameToIndex["SIGNED 16-BIT"] = 12;
            DataTypeNameToIndex["UNSIGNED 16-BIT"] = 13;
            DataTypeNameToIndex["SIGNED 32-BIT"] = 14;

            // Maps the full tag of a data item's parent, as returned by GetParentType, to the
            // index that picks the item's own tag. The first digit follows the device level and
            // the second the folder depth under that device. A parent tagged Folders12 gives index
            // 2 and the tag DataItems13. Parents with no entry, including the empty result when no
            // parent is registered, skip the row.
            Hashtable dataItemParentMap = new Hashtable(33);

            dataItemParentMap.Add("Devices1",0);
            dataItemParentMap.Add("Folders11",1);
            dataItemParentMap.Add("Folders12",2);
            dataItemParentMap.Add("Folders13",3);
            dataItemParentMap.Add("Folders14",4);

            dataItemParentMap.Add("Devices2",5);
            dataItemParentMap.Add("Folders21",6);
            dataItemParentMap.Add("Folders22",7);
            dataItemParentMap.Add("Folders23",8);
            dataItemParentMap.Add("Folders24",9);

            dataItemParentMap.Add("Devices3",10);
            dataItemParentMap.Add("Folders31",11);
            dataItemParentMap.Add("Folders32",12);
            dataItemParentMap.Add("Folders33",13);
            dataItemParentMap.Add("Folders34",14);

            dataItemParentMap.Add("Devices4",15);
            dataItemParentMap.Add("Folders41",16);
            dataItemParentMap.Add("Folders42",17);
            dataItemParentMap.Add("Folders43",18);
            dataItemParentMap.Add("Folders44",19);

            dataItemParentMap.Add("Devices5",20);
            dataItemParentMap.Add("Folders51",21);
            dataItemParentMap.Add("Folders52",22);
            dataItemParentMap.Add("Folders53",23);
            dataItemParentMap.Add("Folders54",24);

            // Has the same contents as dataItemParentMap but serves the Folder case. A folder's
            // tag is one level deeper than its parent: a folder under Folders13 becomes Folders14,
            // and one under Folders14 becomes Folders15. Folders15 has no entry, so nothing can be
            // placed below it.
            Hashtable folderParentMap = new Hashtable(33);

            folderParentMap.Add("Devices1",0);
            folderParentMap.Add("Folders11",1);
            folderParentMap.Add("Folders12",2);
            folderParentMap.Add("Folders13",3);
            folderParentMap.Add("Folders14",4);

            folderParentMap.Add("Devices2",5);
            folderParentMap.Add("Folders21",6);
            folderParentMap.Add("Folders22",7);
            folderParentMap.Add("Folders23",8);
            folderParentMap.Add("Folders24",9);

            folderParentMap.Add("Devices3",10);
            folderParentMap.Add("Folders31",11);
            folderParentMap.Add("Folders32",12);
            folderParentMap.Add("Folders33",13);
            folderParentMap.Add("Folders34",14);

            folderParentMap.Add("Devices4",15);
            folderParentMap.Add("Folders41",16);
            folderParentMap.Add("Folders42",17);
            folderParentMap.Add("Folders43",18);
            folderParentMap.Add("Folders44",19);

            folderParentMap.Add("Devices5",20);
            folderParentMap.Add("Folders51",21);
            folderParentMap.Add("Folders52",22);
            folderParentMap.Add("Folders53",23);
            folderParentMap.Add("Folders54",24);

            // Maps section names to the case numbers of the outer switch. A section name not in
            // this table produces no elements, because every row then reaches the continue below.
            Hashtable SwitchHashtable = new Hashtable(30);
            SwitchHashtable.Add("DataItem",0);
            SwitchHashtable.Add("Folder",1);
            SwitchHashtable.Add("Device",2);
            SwitchHashtable.Add("DeviceFolder",3);
            SwitchHashtable.Add("DriverClass",4);
            SwitchHashtable.Add("AccessPath",5);
            SwitchHashtable.Add("UnsolicitedMessageFilter",6);
            SwitchHashtable.Add("UnsolicitedMessageFilterGroup",7);
            SwitchHashtable.Add("NetworkConnection",8);
            SwitchHashtable.Add("NetworkNode",9);
            SwitchHashtable.Add("DigitalAlarmDefinition",10);
            SwitchHashtable.Add("LimitAlarmDefinition",11);
            SwitchHashtable.Add("SimulationSignal",12);
            SwitchHashtable.Add("Conversion",13);

            // SortedList returns null for a missing key, so asking for a section that was never
            // read does nothing.
            DataSection dataSection = (DataSection)Sections[Section];
            if (dataSection != null)
            {
                // Index 0 is the section's header row. The row index i also becomes the element's
                // ID, so IDs are unique within one section but repeat across sections, and each
                // ParentID refers to the ID of the element the row was attached to.
                for (int i = 1; i < dataSection.Count; i++)
                {
                    if (!SwitchHashtable.ContainsKey(Section))
                    {
                        continue;
                    }
                    // Each case sets Tag, the name of the element to create. It then either
                    // resolves the parent from the row's location or takes a fixed root. A
                    // continue inside a case skips the row without creating or registering
                    // anything.
                    switch ((int)(SwitchHashtable[Section]))
                    {
                        case 0: //DataItem
                        {
                            // Get The Parent ID
                            ValidTypes[0] = "Devices";
                            ValidTypes[1] = "Folders";

                            // Looks up location_Devices and then location_Folders in
                            // TypeLocationList. The result is the parent's full tag, such as
                            // Devices2 or Folders23, or an empty string when neither key is
                            // registered.
                            Vals = GetParentType(dataSection.GetLocation(i), ValidTypes);
                            if (!dataItemParentMap.ContainsKey(Vals))
                            {
                                continue;
                            }
                            switch((int)(dataItemParentMap[Vals]))
                            {
                                case 0:  Tag = "DataItems11"; break;
                                case 1:  Tag = "DataItems12"; break;
                                case 2:  Tag = "DataItems13"; break;
                                case 3:  Tag = "DataItems14"; break;
                                case 4:  Tag = "DataItems15"; break;
                                case 5:  Tag = "DataItems21"; break;
                                case 6:  Tag = "DataItems22"; break;
                                case 7:  Tag = "DataItems23"; break;
                                case 8:  Tag = "DataItems24"; break;
                                case 9:  Tag = "DataItems25"; break;
                                case 10: Tag = "DataItems31"; break;
                                case 11: Tag = "DataItems32"; break;
                                case 12: Tag = "DataItems33"; break;
                                case 13: Tag = "DataItems34"; break;
                                case 14: Tag = "DataItems35"; break;
                                case 15: Tag = "DataItems41"; break;
                                case 16: Tag = "DataItems42"; break;
                                case 17: Tag = "DataItems43"; break;
                                case 18: Tag = "DataItems44"; break;    
                                case 19: Tag = "DataItems45"; break;
                                case 20: Tag = "DataItems51"; break;
                                case 21: Tag = "DataItems52"; break;
                                case 22: Tag = "DataItems53"; break;
                                case 23: Tag = "DataItems54"; break;
                                case 24: Tag = "DataItems55"; break;
                                default: continue;
                            }

                            // Resolves the same key to the parent XmlNode. PID is the text of the
                            // parent's ID child, or an empty string when no node is found; in that
                            // case the null check after the switch drops the row.
                            parentNode = GetParentNode(dataSection.GetLocation(i), ValidTypes);
                            PID = GetParentID(parentNode);
                            break;
                        }
                        case 1: //Folder
                        {
                            // Get The Parent ID
                            ValidTypes[0] = "Devices";
                            ValidTypes[1] = "Folders";

                            // Folders can sit under a device or under another folder, and the
                            // parent's tag decides the new folder's depth through folderParentMap.
                            Vals = GetParentType(dataSection.GetLocation(i), ValidTypes);
                            if (!folderParentMap.ContainsKey(Vals))
                            {
                                continue;
                            }

                            switch((int)(folderParentMap[Vals]))
                            {
                                case 0:  Tag = "Folders11"; break;
                                case 1:  Tag = "Folders12"; break;
                                case 2:  Tag = "Folders13"; break;
                                case 3:  Tag = "Folders14"; break;
                                case 4:  Tag = "Folders15"; break;
                                case 5:  Tag = "Folders21"; break;
                                case 6:  Tag = "Folders22"; break;
                                case 7:  Tag = "Folders23"; break;
                                case 8:  Tag = "Folders24"; break;
                                case 9:  Tag = "Folders25"; break;
                                case 10: Tag = "Folders31"; break;
                                case 11: Tag = "Folders32"; break;
                                case 12: Tag = "Folders33"; break;
                                case 13: Tag = "Folders34"; break;
                                case 14: Tag = "Folders35"; break;
                                case 15: Tag = "Folders41"; break;
                                case 16: Tag = "Folders42"; break;
                                case 17: Tag = "Folders43"; break;
                                case 18: Tag = "Folders44"; break;
                                case 19: Tag = "Folders45"; break;
                                case 20: Tag = "Folders51"; break;
                                case 21: Tag = "Folders52"; break;
                                case 22: Tag = "Folders53"; break;
                                case 23: Tag = "Folders54"; break;
                                case 24: Tag = "Folders55"; break;
                                default: continue;
                            }

                            parentNode = GetParentNode(dataSection.GetLocation(i), ValidTypes);
                            PID = GetParentID(parentNode);
                            break;
                        }

                        case 2: //Device
                        {
                            // Devices sit either directly in the address space root, which
                            // CreateBaseDocument registers under \\Address Space_AddressSpace, or
                            // inside a device folder.
                            ValidTypes[0] = "AddressSpace";
                            ValidTypes[1] = "DeviceFolders";
                        
                            Vals = GetParentType(dataSection.GetLocation(i), ValidTypes);

                            // The digit in a device's tag is one more than the depth of its device
                            // folder: a device in DeviceFolders3 becomes Devices4. A device in
                            // DeviceFolders4, or under any other parent, has no case and is
                            // skipped, so Devices5 is the deepest device tag.
                            switch(Vals)
                            {
                                case "AddressSpace": Tag = "Devices1"; break;
                                case "DeviceFolders1":Tag = "Devices2"; break;
                                case "DeviceFolders2":Tag = "Devices3"; break;
                                case "DeviceFolders3":Tag = "Devices4"; break;
                                case "DeviceFolders4":Tag = "Devices5"; break;
                                default: continue;
                            }

                            parentNode = GetParentNode(dataSection.GetLocation(i), ValidTypes);
                            PID = GetParentID(parentNode);
                            break;
                        }

                        case 3: //Device Folder
                        {
                            ValidTypes[0] = "AddressSpace";
                            ValidTypes[1] = "DeviceFolders";
                        
                            Vals = GetParentType(dataSection.GetLocation(i), ValidTypes);

                            // Device folders nest at most four deep. A folder under DeviceFolders3
                            // becomes DeviceFolders4, and one under DeviceFolders4 falls to the
                            // default and is skipped.
                            switch(Vals)
                            {
                                case "AddressSpace": Tag = "DeviceFolders1"; break;
                                case "DeviceFolders1":Tag = "DeviceFolders2"; break;
                                case "DeviceFolders2":Tag = "DeviceFolders3"; break;
                                case "DeviceFolders3":Tag = "DeviceFolders4"; break;
                                default: continue;
                            }

                            parentNode = GetParentNode(dataSection.GetLocation(i), ValidTypes);
                            PID = GetParentID(parentNode);
                            break;
                        }

                        case 4: //Driver Class
                        {
                            // Driver classes attach to the node registered under the
                            // NetworkConnections type. For the location \\Network Connections,
                            // CreateBaseDocument maps that key to the DriverClassesRoot element.
                            // The tag is fixed, so no parent-type lookup is needed.
                            ValidTypes[0] = "NetworkConnections";
                            ValidTypes[1] = string.Empty;

                            Tag = "DriverClasses";

                            parentNode = GetParentNode(dataSection.GetLocation(i), ValidTypes);
                            PID = GetParentID(parentNode);
                            break;
                        }

                        case 5: //Access Path
                        {
                            ValidTypes[0] = "Devices";
                            ValidTypes[1] = string.Empty;
                        
                            Vals = GetParentType(dataSection.GetLocation(i), ValidTypes);

                            // Access paths must sit directly under a device. The device's level
                            // digit carries into the tag, so a parent Devices3 gives AccessPath3.
                            switch(Vals)
                            {
                                case "Devices1": Tag = "AccessPath1"; break;
                                case "Devices2":Tag = "AccessPath2"; break;
                                case "Devices3":Tag = "AccessPath3"; break;
                                case "Devices4":Tag = "AccessPath4"; break;
                                case "Devices5":Tag = "AccessPath5"; break;
                                default: continue;
                            }

                            parentNode = GetParentNode(dataSection.GetLocation(i), ValidTypes);
                            PID = GetParentID(parentNode);
                            break;
                        }

                        case 6: //Unsolicited Message Filter
                        {
                            ValidTypes[0] = "UnsMsgFilterGroup";
                            ValidTypes[1] = string.Empty;

                            Vals = GetParentType(dataSection.GetLocation(i), ValidTypes);

                            // Filters sit under a filter group. The group's digit, itself taken
                            // from its device, carries through, so UnsMsgFilterGroup2 gives
                            // UnsMsgFilter2.
                            switch(Vals)
                            {
                                case "UnsMsgFilterGroup1": Tag = "UnsMsgFilter1"; break;
                                case "UnsMsgFilterGroup2": Tag = "UnsMsgFilter2"; break;
                                case "UnsMsgFilterGroup3": Tag = "UnsMsgFilter3"; break;
                                case "UnsMsgFilterGroup4": Tag = "UnsMsgFilter4"; break;
                                case "UnsMsgFilterGroup5": Tag = "UnsMsgFilter5"; break;
                                default: continue;
                            }

                            parentNode = GetParentNode(dataSection.GetLocation(i), ValidTypes);
                            PID = GetParentID(parentNode);
                            break;
                        }

                        case 7: //Unsolicited Message Filter Group
                        {
                            ValidTypes[0] = "Devices";
                            ValidTypes[1] = string.Empty;

                            Vals = GetParentType(dataSection.GetLocation(i), ValidTypes);

                            // Filter groups sit directly under a device and take its level digit;
                            // any other parent skips the row.
                            switch(Vals)
                            {
                                case "Devices1": Tag = "UnsMsgFilterGroup1"; break;
                                case "Devices2": Tag = "UnsMsgFilterGroup2"; break;
                                case "Devices3": Tag = "UnsMsgFilterGroup3"; break;
                                case "Devices4": Tag = "UnsMsgFilterGroup4"; break;
                                case "Devices5": Tag = "UnsMsgFilterGroup5"; break;
                                default: continue;
                            }

                            parentNode = GetParentNode(dataSection.GetLocation(i), ValidTypes);
                            PID = GetParentID(parentNode);
                            break;
                        }
                        case 8: //Network Connection
                        {
                            // Network connections attach under a converted driver class row, found
                            // through a key ending in _DriverClasses.
                            ValidTypes[0] = "DriverClasses";
                            ValidTypes[1] = string.Empty;

                            Tag = "NetworkConnections";
                        
                            parentNode = GetParentNode(dataSection.GetLocation(i), ValidTypes);
                            PID = GetParentID(parentNode);
                            break;
                        }

                        case 9: //Network Node
                        {
                            // Network nodes attach under a network connection row registered with
                            // the NetworkConnections base tag.
                            ValidTypes[0] = "NetworkConnections";
                            ValidTypes[1] = string.Empty;

                            Tag = "NetworkNodes";
                        
                            parentNode = GetParentNode(dataSection.GetLocation(i), ValidTypes);
                            PID = GetParentID(parentNode);
                            break;
                        }

                        case 10: //Digital Alarm Definition
                        {
                            ValidTypes[0] = "AlarmDefinitionsRoot";
                            ValidTypes[1] = string.Empty;
                            Tag = "DigitalAlarmDefinitions";

                            // Alarm definitions, simulation signals and conversions all hang from
                            // a root element fetched by name from the document element. The
                            // XmlNode string indexer returns the first child element with that
                            // name, or null when CreateBaseDocument has not added it, and a null
                            // parent drops the row below.
                            PID = GetParentID(doc.DocumentElement["AlarmDefinitionsRoot"]);

                            parentNode = doc.DocumentElement["AlarmDefinitionsRoot"];
                            break;
                        }
                        case 11: //Limit Alarm Definition
                        {
                            ValidTypes[0] = "AlarmDefinitionsRoot";
                            ValidTypes[1] = string.Empty;
                            Tag = "LimitAlarmDefinitions";

                            PID = GetParentID(doc.DocumentElement["AlarmDefinitionsRoot"]);

                            parentNode = doc.DocumentElement["AlarmDefinitionsRoot"];
                            break;
                        }
                        case 12: //Simulation Signal
                        {
                            ValidTypes[0] = "SimulationSignalsRoot";
                            ValidTypes[1] = string.Empty;
                            Tag = "SimulationSignals";

                            PID = GetParentID(doc.DocumentElement["SimulationSignalsRoot"]);

                            parentNode = doc.DocumentElement["SimulationSignalsRoot"];
                            break;
                        }

                        case 13: //Conversion
                        {
                            ValidTypes[0] = "ConversionsRoot";
                            ValidTypes[1] = string.Empty;
                            Tag = "Conversions";

                            PID = GetParentID(doc.DocumentElement["ConversionsRoot"]);

                            parentNode = doc.DocumentElement["ConversionsRoot"];
                            break;
                        }
                        // Case numbers outside 0 to 13 skip the row; SwitchHashtable holds no
                        // other values.
                        default:
                            continue;
                    }
                    // A row whose parent could not be resolved is dropped here, with no element
                    // and no registration.
                    if (parentNode != null)
                    {
                        // Create Element
                        element = doc.CreateNode("element", Tag, string.Empty);
                        // AppendChild returns the node it appended. newNode is the element that
                        // receives the field children and, later, the registration under its
                        // location and name.
                        newNode = parentNode.AppendChild(element);

                        // Every element starts with three children, ahead of the field elements:
                        // ID holding the row index, ParentID holding the parent's ID text (empty
                        // if the parent has no ID child), and Sequence holding 0.
                        CreateNode(newNode, doc, "ID",i.ToString());
                        CreateNode(newNode, doc, "ParentID", PID.ToString());
                        CreateNode(newNode, doc, "Sequence", "0");

                        // Loc and Name are reset for each row. A row without those columns is
                        // therefore registered with an empty location, or not at all.
                        Loc = string.Empty;
                        Name = string.Empty;
                        int count = 0;
                        // Line holds this row's cells and Columns the header names. count walks
                        // Line in step with the header, and the bounds test below leaves out
                        // header columns past the end of a short row.
                        string[] Line = dataSection.GetItem(i);
                        Vals = string.Empty;
                        ColumnNames = dataSection.Columns;
                    
                        foreach (string Col in ColumnNames)
                        {
                            if (count <= Line.Length -1)
                            {
                                Vals = Line[count++];

                                Field = Col;
                                // Surrounding single quotes are removed from both the header and
                                // the cell. Spaces are also removed from the header to form the
                                // element name, so 'Item Location' becomes ItemLocation and 'Limit
                                // Alarm Def.' becomes LimitAlarmDef..
                                Field = Field.TrimEnd('\'');
                                Field = Field.TrimStart('\'');
                                Vals = Vals.TrimEnd('\'');
                                Vals = Vals.TrimStart('\'');
                                Field = Field.Replace(" ","");

                                // Convert oldform NO into new form
                                if (Vals.ToUpper().Equals("NO"))
                                {
                                    // YES and NO, in any case, become true and false. This applies
                                    // to every column, Name included, before the column-specific
                                    // branches below run.
                                    Vals = "false";
                                }
                                if (Vals.ToUpper().Equals("YES"))
                                {
                                    Vals = "true";
                                }

                                // ItemLocation and Name are captured for the registration key
                                // after the loop. They hold the values after quote trimming and
                                // the YES/NO conversion.
                                if (Field.ToUpper().Equals("ITEMLOCATION"))
                                {
                                    Loc = Vals;
                                }

                                if (Field.ToUpper().Equals("NAME"))
                                {
                                    Name = Vals;
                                }

                                // DriverClass and ItemLocation columns never become elements. An
                                // empty cell produces no element at all, so the new element simply
                                // lacks that child.
                                if ((!Field.ToUpper().Equals("DRIVERCLASS")) 
                                    && (!Field.ToUpper().Equals("ITEMLOCATION"))
                                    && (Vals.Length != 0))
                                {
                                    // Tag.TrimEnd(trimChars) strips the level digits so one test
                                    // covers every level: UnsMsgFilter4 and DataItems35 reduce to
                                    // UnsMsgFilter and DataItems. The reference branches below
                                    // replace a name with the ID of the element it names. When the
                                    // target is not registered, continue drops only this column,
                                    // and the row keeps its other fields.
                                    if (Tag.TrimEnd(trimChars).Equals("UnsMsgFilter") 
                                        && Field.ToUpper().Equals("NETWORKCONNECTION"))
                                    {
                                        // enter version 064 into database
                                        string[] id = Vals.Split('.');
                                        // A connection reference must have exactly two dotted
                                        // parts. A.B is looked up as \\Network Connections\A\B
                                        // with the NetworkConnections base tag. A value with any
                                        // other number of parts is written unchanged.
                                        if (id.Length == 2)
                                        {
                                            string IDList = string.Empty;
                                            IDList = GetLinkedID("\\\\Network Connections\\" + Vals.Replace(".","\\"),
                                                "NetworkConnections",
                                                Vals);
                                            // An unresolved reference is left out of the element
                                            // entirely rather than written as its text.
                                            if (IDList == string.Empty)
                                            {
                                                continue;
                                            }
                                            else
                                            {
                                                Vals = IDList;
                                            }
                                        }
                                    }
                                    else if (Tag.TrimEnd(trimChars).Equals("UnsMsgFilter") 
                                        && Field.ToUpper().Equals("NETWORKNODE"))
                                    {
                                        // enter version 064 into database
                                        string[] id = Vals.Split('.');
                                        // A node reference needs three dotted parts. A.B.C becomes
                                        // the path \\Network Connections\A\B\C with the
                                        // NetworkNodes base tag.
                                        if (id.Length == 3)
                                        {
                                            string IDList = string.Empty;
                                            IDList = GetLinkedID("\\\\Network Connections\\" + Vals.Replace(".","\\"),
                                                "NetworkNodes",
                                                Vals);
                                            if (IDList == string.Empty)
                                            {
                                                continue;
                                            }
                                            else
                                            {
                                                Vals = IDList;
                                            }
                                        }
                                    }
                                    else if (Tag.TrimEnd(trimChars).Equals("AccessPath")
                                        && Field.ToUpper().Equals("NETWORKNODE"))
                                    {
                                        // enter version 064 into database NetworkNode
                                        string[] id = Vals.Split('.');
                                        // Access paths resolve their node reference the same
                                        // three-part way as filters do.
                                        if (id.Length == 3)
                                        {
                                            string IDList = string.Empty;
                                            IDList = GetLinkedID("\\\\Network Connections\\" + Vals.Replace(".","\\"),
                                                "NetworkNodes",
                                                Vals);
                                            if (IDList == string.Empty)
                                            {
                                                continue;
                                            }
                                            else
                                            {
                                                Vals = IDList;
                                            }
                                        }
                                    }
                                    else if (Tag.TrimEnd(trimChars).Equals("Devices")
                                        && Field.ToUpper().Equals("DRIVERAGENT"))
                                    {
                                        // enter version 064 into database
                                        string IDList = string.Empty;
                                        // The driver agent cell holds a driver class name, looked
                                        // up directly under \\Network Connections with the
                                        // DriverClasses base tag.
                                        IDList = GetLinkedID("\\\\Network Connections\\" + Vals,
                                            "DriverClasses",
                                            Vals);
                                        if (IDList == string.Empty)
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            // On success the field is written as DriverClass,
                                            // holding the driver class's ID, instead of
                                            // DriverAgent.
                                            Vals = IDList;
                                            Field = "DriverClass";
                                        }
                                    }
                                    else if (Tag.TrimEnd(trimChars).Equals("DataItems")
                                        && Field.ToUpper().Equals("SIMULATIONSIGNAL"))
                                    {
                                        // enter version 064 into database
                                        string IDList = string.Empty;
                                        // Simulation signal, conversion and alarm definition
                                        // references are looked up under their own root paths with
                                        // the base tag of their section. For a conversion named
                                        // Scale the key is \\Conversions\Scale_Conversions. It
                                        // matches when the conversion row was registered with the
                                        // location \\Conversions.
                                        IDList = GetLinkedID("\\\\Simulation Signals\\" + Vals,
                                            "SimulationSignals",
                                            Vals);
                                        if (IDList == string.Empty)
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            Vals = IDList;
                                        }
                                    }
                                    else if (Tag.TrimEnd(trimChars).Equals("DataItems")
                                        && Field.ToUpper().Equals("CONVERSION"))
                                    {
                                        // enter version 064 into database
                                        string IDList = string.Empty;
                                        // Same lookup for conversions. The field name stays
                                        // Conversion and its value becomes the ID.
                                        IDList = GetLinkedID("\\\\Conversions\\" + Vals,
                                            "Conversions",
                                            Vals);
                                        if (IDList == string.Empty)
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            Vals = IDList;
                                        }
                                    }
                                    else if (Tag.TrimEnd(trimChars).Equals("DataItems")
                                        && Field.ToUpper().Equals("LIMITALARMDEF."))
                                    {
                                        // enter version 064 into database
                                        string IDList = string.Empty;
                                        // After a successful lookup the alarm reference columns
                                        // are renamed LimitAlarmDefinition and, in the next
                                        // branch, DigitalAlarmDefinition.
                                        IDList = GetLinkedID("\\\\Alarm Definitions\\" + Vals,
                                            "LimitAlarmDefinitions",
                                            Vals);
                                        if (IDList == string.Empty)
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            Vals = IDList;
                                            Field = "LimitAlarmDefinition";
                                        }
                                    }
                                    else if (Tag.TrimEnd(trimChars).Equals("DataItems")
                                        && Field.ToUpper().Equals("DIGITALALARMDEF."))
                                    {
                                        // enter version 064 into database
                                        string IDList = string.Empty;
                                        IDList = GetLinkedID("\\\\Alarm Definitions\\" + Vals,
                                            "DigitalAlarmDefinitions",
                                            Vals);
                                        if (IDList == string.Empty)
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            Vals = IDList;
                                            Field = "DigitalAlarmDefinition";
                                        }
                                    }
                                    else if (Tag.TrimEnd(trimChars).Equals("SimulationSignals")
                                        && Field.ToUpper().Equals("NUMBEROFSTEPS"))
                                    {
                                        // From here down most branches only rename an old column
                                        // to its new element name and leave the value unchanged;
                                        // NumberOfSteps becomes NumSteps. The Tag test limits each
                                        // rename to its own section, so an Offset column is
                                        // renamed only for simulation signals.
                                        Field = "NumSteps";
                                    }
                                    else if (Tag.TrimEnd(trimChars).Equals("LimitAlarmDefinitions")
                                        && Field.ToUpper().Equals("HIHI"))
                                    {
                                        // The limit values and flags take their new names here:
                                        // HiHi becomes HiHiValue, HiHiReq.Ack. becomes
                                        // HiHiAckRequired and RTNEnable becomes
                                        // ReturnToNormalEnable.
                                        Field = "HiHiValue";
                                    }
                                    else if (Tag.TrimEnd(trimChars).Equals("LimitAlarmDefinitions")
                                        && Field.ToUpper().Equals("HI"))
                                    {
                                        Field = "HiValue";
                                    }
                                    else if (Tag.TrimEnd(trimChars).Equals("LimitAlarmDefinitions")
                                        && Field.ToUpper().Equals("LO"))
                                    {
                                        Field = "LoValue";
                                    }
                                    else if (Tag.TrimEnd(trimChars).Equals("LimitAlarmDefinitions")
                                        && Field.ToUpper().Equals("LOLO"))
                                    {
                                        Field = "LoLoValue";
                                    }
                                    else if (Tag.TrimEnd(trimChars).Equals("LimitAlarmDefinitions")
                                        && Field.ToUpper().Equals("HIHIREQ.ACK."))
                                    {
                                        Field = "HiHiAckRequired";
                                    }
                                    else if (Tag.TrimEnd(trimChars).Equals("LimitAlarmDefinitions")
                                        && Field.ToUpper().Equals("HIREQ.ACK."))
                                    {
                                        Field = "HiAckRequired";
                                    }
                                    else if (Tag.TrimEnd(trimChars).Equals("LimitAlarmDefinitions")
                                        && Field.ToUpper().Equals("LOREQ.ACK."))
                                    {
                                        Field = "LoAckRequired";
                                    }
                                    else if (Tag.TrimEnd(trimChars).Equals("LimitAlarmDefinitions")
                                        && Field.ToUpper().Equals("LOLOREQ.ACK."))
                                    {
                                        Field = "LoLoAckRequired";
                                    }
                                    else if (Tag.TrimEnd(trimChars).Equals("LimitAlarmDefinitions")
                                        && Field.ToUpper().Equals("RTNENABLE"))
                                    {
                                        Field = "ReturnToNormalEnable";
                                    }
                                    else if (Tag.TrimEnd(trimChars).Equals("DigitalAlarmDefinitions")
                                        && Field.ToUpper().Equals("DIG.VALUE"))
                                    {
                                        // The digital alarm value is written as AlarmValue. TRUE
                                        // (1) and FALSE (0), in any case, are reduced to true and
                                        // false, and other text is kept.
                                        Field = "AlarmValue";
                                        if (Vals.ToUpper().Equals("TRUE (1)"))
                                        {
                                            Vals = "true";
                                        }
                                        else if (Vals.ToUpper().Equals("FALSE (0)"))
                                        {
                                            Vals = "false";
                                        }
                                    }
                                    else if (Tag.TrimEnd(trimChars).Equals("DigitalAlarmDefinitions")
                                        && Field.ToUpper().Equals("RTNENABLE"))
                                    {
                                        Field = "ReturnToNormalEnable";
                                    }
                                    else if (Tag.TrimEnd(trimChars).Equals("DigitalAlarmDefinitions")
                                        && Field.ToUpper().Equals("REQ.ACK."))
                                    {
                                        Field = "AckRequired";
                                    }
                                    else if (Tag.TrimEnd(trimChars).Equals("DriverClasses")
                                        && Field.ToUpper().Equals("NAME"))
                                    {
                                        // For driver classes the Name column is written as
                                        // ConfigDll. Name was already captured above under the old
                                        // field name, so registration still uses the driver
                                        // class's name.
                                        Field = "ConfigDll";
                                    }
                                    else if (Tag.TrimEnd(trimChars).Equals("SimulationSignals")
                                        && Field.ToUpper().Equals("OFFSET"))
                                    {
                                        Field = "Position";
                                    }
                                    else if (Tag.TrimEnd(trimChars).Equals("DataItems")
                                        && Field.ToUpper().Equals("SIMPLEDATATYPE"))
                                    {
                                        // handle input required
                                        switch(DataTypeNameToIndex.ContainsKey(Vals.ToUpper())
                                            ? (int)(DataTypeNameToIndex[Vals.ToUpper()]) : -1)
                                        {
                                            // The index comes from DataTypeNameToIndex. A name
                                            // missing from that table gives -1 and falls to the
                                            // default code 0, the same code as DEFAULT.
                                            case 0:
                                                Vals = "0";
                                                break;
                                            case 1:
                                                Vals = "7";
                                                break;
                                            case 2:
                                                Vals = "8";
                                                break;
                                            case 3:
                                                Vals = "9";
                                                break;
                                            case 4:
                                                Vals = "10";
                                                break;
                                            case 5:
                                                Vals = "11";
                                                break;
                                            case 6:
                                                Vals = "12";
                                                break;
                                            case 7:
                                                Vals = "13";
                                                break;
                                            case 8:
                                                Vals = "14";
                                                break;
                                            case 9:
                                                Vals = "1";
                                                break;
                                            case 10:
                                                Vals = "2";
                                                break;
                                            case 11:
                                                Vals = "3";
                                                break;
                                            case 12:
                                                Vals = "4";
                                                break;
                                            case 13:
                                                Vals = "5";
                                                break;
                                            case 14:
                                                Vals = "6";
                                                break;
                                            default:
                                                Vals = "0";
                                                break;
                                        }
                                    }
                                    else if (Tag.TrimEnd(trimChars).Equals("SimulationSignals")
                                        && Field.ToUpper().Equals("TYPE"))
                                    {
                                        // handle input required
                                        switch(Vals.ToUpper())
                                        {
                                            // Simulation signal types become numeric codes: RAMP
                                            // becomes 3 and SINE 4. A type not listed keeps its
                                            // text.
                                            case "RAMP":
                                                Vals = "3";
                                                break;
                                            case "READ COUNT":
                                                Vals = "0";
                                                break;
                                            case "WRITE COUNT":
                                                Vals = "1";
                                                break;
                                            case "RANDOM":
                                                Vals = "2";
                                                break;
                                            case "SINE":
                                                Vals = "4";
                                                break;
                                            case "SQUARE":
                                                Vals = "5";
                                                break;
                                            case "TRIANGLE":
                                                Vals = "6";
                                                break;
                                            case "STEP":
                                                Vals = "7";
                                                break;
                                        }
                                    }
                                    else if (Tag.TrimEnd(trimChars).Equals("Conversions")
                                        && Field.ToUpper().Equals("TYPE"))
                                    {
                                        // handle input required
                                        switch(Vals.ToUpper())
                                        {
                                            // Conversion types become 0, 1 or 2, with NONE as 0.
                                            // Unlisted text is kept.
                                            case "LINEAR":
                                                Vals = "1";
                                                break;
                                            case "NONE":
                                                Vals = "0";
                                                break;
                                            case "SQUARE ROOT":
                                                Vals = "2";
                                                break;
                                        }
                                    }
                                    else if (Tag.TrimEnd(trimChars).Equals("Conversions")
                                        && Field.ToUpper().Equals("CLAMPING"))
                                    {
                                        // handle input required
                                        switch(Vals.ToUpper())
                                        {
                                            // Clamping modes become 0, 1 or 2, with AS SPECIFIED
                                            // as 2. Unlisted text is kept.
                                            case "CLAMP ON ENGINEERING UNIT":
                                                Vals = "1";
                                                break;
                                            case "NONE":
                                                Vals = "0";
                                                break;
                                            case "AS SPECIFIED":
                                                Vals = "2";
                                                break;
                                        }
                                    }
                                    // Every surviving field becomes a child element. Its name is
                                    // the field, renamed where a branch above applied, and its
                                    // text is the possibly translated value.
                                    CreateNode(newNode,doc,Field, Vals);
                                }
                            }
                        }
                        // a hash might not be unique, remove conversions that result in duplicate, last one in wins.
                        try
                        {
                            // Only rows with a Name are registered, so an unnamed element stays in
                            // the document but can never be found as a parent or a reference
                            // target. The key is the location, a backslash, the name, an
                            // underscore and the tag without level digits, such as \\Address
                            // Space\Pump_Devices. TypeLocationList maps that key to the full tag,
                            // such as Devices1.
                            if (Name.Length != 0)
                            {
                                // NodeLocationList is written first. When the key already exists,
                                // this Add throws before TypeLocationList is touched, so the two
                                // lists always hold the same keys.
                                NodeLocationList.Add(Loc + "\\" + Name + "_" + Tag.TrimEnd(trimChars),newNode);
                                TypeLocationList.Add(Loc + "\\" + Name + "_" + Tag.TrimEnd(trimChars),Tag);
                            }
                        }
                        catch (ArgumentException)
                        {
                            // On a duplicate key the element just created is removed from the
                            // document. The element registered first under that key stays, and the
                            // later row is discarded.
                            parentNode.RemoveChild(newNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves a reference to the ID of the element it names. Location is the target's path
        /// and the string parameter its base tag, so the key tried is Location_ValidTypes. The
        /// method returns the text of the first child named ID, compared case-insensitively. It
        /// returns an empty string when the target or its ID child is missing, and callers treat
        /// that as not found.
        /// </summary>
        private string GetLinkedID(string Location, string ValidTypes, string Value)
        {
            string[] ValidTypesArray = new string[1];
            ValidTypesArray[0] = ValidTypes;
            XmlNode ParentNode = GetParentNode(Location, ValidTypesArray);
            if (ParentNode != null )
            {
                foreach (XmlNode Node in ParentNode.ChildNodes)
                {
                    if (Node.Name.ToUpper().Equals("ID"))
                    {
                        return Node.InnerText;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Tries Location_Type for each entry in ValidTypes, in order, and returns the full tag
        /// stored for the first key that exists, or an empty string. For the location \\Address
        /// Space\Pump with types Devices and Folders, it tries \\Address Space\Pump_Devices first
        /// and returns a tag such as Devices1.
        /// </summary>
        private string GetParentType(string Location, string[] ValidTypes)
        {
            string ParentType = string.Empty;
            foreach (string Type in ValidTypes)
            {
                if (TypeLocationList.ContainsKey((Location + "_" + Type)))
                {
                    ParentType = (string)(TypeLocationList[(Location + "_" + Type)]);
                    break;
                }
            }
            return ParentType;
        }

        /// <summary>
        /// Runs the same search as GetParentType over NodeLocationList and returns the registered
        /// XmlNode or null. Both lists are filled together under identical keys, so the tag and the
        /// node found for a row describe the same parent.
        /// </summary>
        private XmlNode GetParentNode(string Location, string[] ValidTypes)
        {
            XmlNode ParentNode = null;
            foreach (string Type in ValidTypes)
            {
                if (NodeLocationList.ContainsKey((Location + "_" + Type)))
                {
                    ParentNode = (XmlNode)(NodeLocationList[(Location + "_" + Type)]);
                    break;
                }
            }
            return ParentNode;
        }

        /// <summary>
        /// Reads the text of the first child element whose name is ID, case-insensitively. A null
        /// node, or a node without an ID child, gives an empty string.
        /// </summary>
        private string GetParentID(XmlNode Node)
        {
            if (Node != null)
            {
                foreach (XmlNode ChildNode in Node.ChildNodes)
                {
                    if (ChildNode.Name.ToUpper().Equals("ID"))
                    {
                        return ChildNode.InnerText;
                    }
                }
            }
            return string.Empty;
        }

        public void UpgradeMBX(SortedList Sections, object parentObj)
        {
            // Filled through the ref parameter from the first non-empty server signature cell. It
            // stays empty when there is no NetworkConnection section or no signature.
            string SSBAliveData = string.Empty;
            if (Sections.ContainsKey("NetworkConnection"))
            {
                 ProcessNetworkConnection(ref SSBAliveData, Sections, parentObj);
            }

            // A DriverClass section is always created here. SortedList.Add throws if the set
            // already has one, so the old input must not contain that section.
            DataSection DriverClassSection = new DataSection("DriverClass");
            Sections.Add("DriverClass",DriverClassSection);
            // add title with proper delimiter
            if (delimiter.Equals(","))
            {
                // The header goes through ParseLine like the data rows, so it is split the same
                // way as the rows that follow.
                DriverClassSection.AddElement(this.ParseLine("'Item Location','Name','ServerCLSID','ConfigData'"));
            }
            else
            {
                DriverClassSection.AddElement(this.ParseLine("'Item Location'\t'Name'\t'ServerCLSID'\t'ConfigData'"));
            }

            if (SSBAliveData == string.Empty)
            {
                // Fixed fallback used when no server signature was found.
                SSBAliveData = "1234"; 
            }

            // add driver class with DisableWrites set to 0, SSBAliveData, and the 
            // SSB CLSID.
            // old format inherited it's driver class from network connection
            if (delimiter.Equals(","))
            {
                // One driver class row is written at \\Network Connections, named by the fixed
                // GUID. ProcessNetworkConnection inserts the same GUID into every connection's
                // location, and ProcessDevice writes it as every device's driver agent, so all
                // converted connections and devices link to this one row. SSBAliveData sits
                // between double quotes inside the ConfigData cell.
                DriverClassSection.AddElement(this.ParseLine(
                    "'\\\\Network Connections','{21373F9E-AA59-4033-8FBD-D81CBC0E6813}','{01F5ED7C-0BCB-11D4-A02A-00E0290C8B76}','DisableWrites=0;SSBAliveData=\""
                    + SSBAliveData
                    + "\";EnableDirectAccess=1;DisableDirectAccessWrites=1;'"));
            }
            else
            {
                DriverClassSection.AddElement(this.ParseLine(
                    "'\\\\Network Connections'\t'{21373F9E-AA59-4033-8FBD-D81CBC0E6813}'\t'{01F5ED7C-0BCB-11D4-A02A-00E0290C8B76}'\t'DisableWrites=0;SSBAliveData=\""
                    + SSBAliveData
                    + "\";EnableDirectAccess=1;DisableDirectAccessWrites=1;'"));
            }

            if (Sections.ContainsKey("NetworkNode"))
            {
                ProcessNetworkNode(Sections);
            }
            if (Sections.ContainsKey("Conversion"))
            {
                ProcessConversion(Sections);
            }
            if (Sections.ContainsKey("DigitalAlarmDefinition"))
            {
                ProcessDigitalAlarm(Sections); 
            }
            if (Sections.ContainsKey("LimitAlarmDefinition"))
            {
                ProcessLimitAlarm(Sections);
            }
            if (Sections.ContainsKey("SimulationSignal"))
            {
                ProcessSimulationSignal(Sections);
            }
            if (Sections.ContainsKey("DeviceFolder"))
            {
                ProcessDeviceFolder(Sections);
            }
            if (Sections.ContainsKey("Device"))
            {
                ProcessDevice(Sections);
            }
            if (Sections.ContainsKey("Folder"))
            {
                ProcessFolder(Sections);
            }
            // Runs after ProcessNetworkNode, so the node rows it patches are already in the new
            // three-column layout.
            if (Sections.ContainsKey("UnsolicitedMessageFilter"))
            {
                ProcessUnsolicitedMessageFilter(Sections);
            }
            if (Sections.ContainsKey("AccessPath"))
            {
                ProcessAccessPath(Sections);
            }
            if (Sections.ContainsKey("DataItem"))
            {
                ProcessDataItem(Sections);
            }
        }

        /// <summary>
        /// Rebuilds the NetworkConnection section as Item Location, Name and ConfigData. For each
        /// converted connection it shows a modal Protocol dialog and records its SelectedProtocol.
        /// The first server signature found goes back to the caller through SSBAliveData.
        /// </summary>
        private void ProcessNetworkConnection(ref string SSBAliveData, SortedList Sections, object parentObj)
        {
            // Stays null when the old section has no data rows, which leaves the old section in
            // place at the end.
            DataSection NewNetCon = null;
            string[] line;

            string itemloc = string.Empty;
            string NCName = string.Empty;
            string config = "'";
            int count = 0;
            bool ok = true;


            // UpgradeMBX calls this only when the key exists, so oldNetCon is not null here.
            DataSection oldNetCon = (DataSection)Sections["NetworkConnection"];
            // Count includes the header row, so Count > 1 means at least one data row exists.
            if (oldNetCon.Count > 1)
            {
                NewNetCon = new DataSection("NetworkConnection");
                if (delimiter.Equals(","))
                {
                    NewNetCon.AddElement(this.ParseLine("'Item Location','Name','ConfigData'"));
                }
                else
                {
                    NewNetCon.AddElement(this.ParseLine("'Item Location'\t'Name'\t'ConfigData'"));
                }
            }
            // Each row is converted inside a try. Any exception, such as an index past the end of
            // a short row, drops that row silently and the loop moves on.
            for (int i = 1; i < oldNetCon.Count; i++)
            {
                try
                {
                    ok = true;
                    // config opens with a single quote so the finished ConfigData is one quoted
                    // cell. Each recognised setting appends key=value;, and the closing quote is
                    // added after the fixed settings.
                    config = "'";
                    count = 0;
                    line = oldNetCon.GetItem(i);

                    // Columns are recognised by their uppercased header text, single quotes
                    // included, such as 'ITEM LOCATION'. Any unrecognised column clears ok and
                    // drops the row. All rows share the header, so one unknown column drops every
                    // row, and the section is replaced by one with only its header.
                    foreach (string col in oldNetCon.Columns)
                    {
                        if (col.ToUpper().Equals("'ITEM LOCATION'"))
                        {
                            // The closing quote is trimmed so a backslash and the fixed GUID can
                            // be appended inside it, and the quote is restored after them.
                            // '\\Network Connections' thus becomes the same path followed by \ and
                            // the GUID, which places the connection under the driver class row
                            // UpgradeMBX adds.
                            itemloc = line[count].TrimEnd('\'') + "\\{21373F9E-AA59-4033-8FBD-D81CBC0E6813}'";
                        }
                        else if (col.ToUpper().Equals("'NAME'"))
                        {
                            NCName = line[count];
                        }
                        else if (col.ToUpper().Equals("'DESCRIPTION'"))
                        {
                            // Descriptions lose their single quotes, have inner double quotes
                            // doubled and are stored quoted, so My "A" becomes Description="My
                            // ""A"";.
                            string description = line[count];
                            description = description.TrimEnd('\'');
                            description = description.TrimStart('\'');
                            if (description.Length != 0)
                            {
                                description = description.Replace("\"", "\"\"");
                                config = config + "Description=\"" + description + "\";";
                            }
                        }
                        else if (col.ToUpper().Equals("'NETWORK CONNECTION'"))
                        {
                            // The old connection number is copied into DeviceNumber exactly as the
                            // cell reads.
                            if (line[count].Length != 0)
                            {
                                config = config + "DeviceNumber=" + line[count] + ";";
                            }
                        }
                        else if (col.ToUpper().Equals("'OPEN RETRY INTERVAL'"))
                        {
                            if (line[count].Length != 0)
                            {
                                config = config + "OpenRetryInterval=" + line[count] + ";";
                            }
                        }
                        else if (col.ToUpper().Equals("'MAX CONCURRENT REQUESTS'"))
                        {
                            if (line[count].Length != 0)
                            {
                                config = config + "MaxConcurrentRequests=" + line[count] + ";";
                            }
                        }
                        else if (col.ToUpper().Equals("'ENABLE SSB'"))
                        {
                            if (line[count].Length != 0)
                            {
                                // Only an exact 'NO', in any case, gives EnableSSB=0. Any other
                                // non-empty cell gives 1, and an empty cell adds nothing.
                                if (line[count].ToUpper().Equals("'NO'"))
                                {
                                    config += "EnableSSB=0;";
                                }
                                else
                                {
                                    config += "EnableSSB=1;";
                                }
                            }
                        }
                        else if (col.ToUpper().Equals("'DS PATH'"))
                        {
                            if (line[count].Length != 0)
                            {
                                config = config + "SSBDsPath=" + line[count] + ";";
                            }
                        }
                        else if (col.ToUpper().Equals("'SERVER SIGNATURE'"))
                        {
                            // Only the first non-empty signature across all rows is kept, because
                            // later rows find SSBAliveData already set. It is kept even if its own
                            // row is dropped afterwards, since it is stored before the ok check.
                            if ((SSBAliveData == string.Empty) && (line[count].Length != 0))
                            {
                                SSBAliveData = SSBAliveData + line[count];
                            }
                        }
                        else
                        {
                            ok = false;
                            break;
                        }
                        count++;
                    }
                    if (ok)
                    {
                        // Every converted connection gets the same fixed write and direct-access
                        // settings.
                        config += "DisableWrites=0;";
                        config += "EnableDirectAccess=1;";
                        config += "DisableDirectAccessWrites=1;";
                        // The Protocol form is shown modally, once per converted connection, and
                        // is owned by parentObj when one is given. parentObj must be an
                        // IWin32Window, otherwise the cast throws and the catch drops the row. The
                        // chosen SelectedProtocol is appended as NetworkProtocol.
                        Protocol SelProtocol = new Protocol(NCName);
                        if (parentObj != null)
                        {
                            SelProtocol.ShowDialog((IWin32Window)parentObj);
                        }
                        else
                        {
                            SelProtocol.ShowDialog();
                        }
                        config = config + "NetworkProtocol=" + SelProtocol.SelectedProtocol + ";";
                        config += "'";
                        // add line with proper delimiter
                        if (delimiter.Equals(","))
                        {
                            // The three cells are joined with the active delimiter and split again
                            // by ParseLine. In comma mode, commas inside the single-quoted
                            // ConfigData cell are not treated as separators.
                            NewNetCon.AddElement(this.ParseLine(itemloc + "," + NCName + "," + config));
                        }
                        else
                        {
                            NewNetCon.AddElement(this.ParseLine(itemloc + "\t" + NCName + "\t" + config));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            // The rebuilt section replaces the old one under the same key. Remove comes first
            // because Add throws on an existing key.
            if (NewNetCon != null)
            {
                Sections.Remove("NetworkConnection");
                Sections.Add("NetworkConnection",NewNetCon);
            }
        }

        /// <summary>
        /// Rebuilds the NetworkNode rows into Item Location, Name and ConfigData. Each node moves
        /// under the fixed GUID segment, and MaxByteGap is derived from the old merge limits.
        /// </summary>
        private void ProcessNetworkNode(SortedList Sections)
        {
            // Stays null when the old section has only its header, which leaves that section
            // untouched.
            DataSection NewNetNode = null;
            string[] line;

            string itemloc = string.Empty;
            string NCName = string.Empty;
            string config = "'";
            int count = 0;
            int MergeBits = 0;
            int MergeWords = 0;
            int MByteGap = 0;
            bool ok = true;

            DataSection oldNN = (DataSection)Sections["NetworkNode"];
            if (oldNN.Count > 1)
            {
                NewNetNode = new DataSection("NetworkNode");
                if (delimiter.Equals(","))
                {
                    NewNetNode.AddElement(this.ParseLine("'Item Location','Name','ConfigData'"));
                }
                else
                {
                    NewNetNode.AddElement(this.ParseLine("'Item Location'\t'Name'\t'ConfigData'"));
                }
            }
            for (int i = 1; i < oldNN.Count; i++)
            {
                // The merge limits are reset for each row, so a row without those cells uses 0
                // rather than the previous row's values.
                MergeBits = 0;
                MergeWords = 0;
                MByteGap = 0;
                try
                {
                    ok = true;
                    config = "'";
                    count = 0;
                    line = oldNN.GetItem(i);

                    foreach (string col in oldNN.Columns)
                    {
                        if (col.ToUpper().Equals("'ITEM LOCATION'"))
                        {
                            // The GUID segment is inserted before the last path segment.
                            // '\\Network Connections\Line1' becomes '\\Network Connections\', then
                            // the GUID, then \Line1', so the node sits under the connection that
                            // ProcessNetworkConnection placed there. A value with no backslash
                            // makes Substring(0, -1) throw, which drops the row.
                            int loc = line[count].LastIndexOf("\\");
                            itemloc = line[count].Substring(0,loc);
                            itemloc += "\\{21373F9E-AA59-4033-8FBD-D81CBC0E6813}\\";
                            itemloc += line[count].Substring(loc + 1);
                        }
                        else if (col.ToUpper().Equals("'NAME'"))
                        {
                            NCName = line[count];
                        }
                        else if (col.ToUpper().Equals("'DESCRIPTION'"))
                        {
                            string description = line[count];
                            description = description.TrimEnd('\'');
                            description = description.TrimStart('\'');
                            if (description.Length != 0)
                            {
                                description = description.Replace("\"", "\"\"");
                                config = config + "Description=\"" + description + "\";";
                            }
                        }
                        else if (col.ToUpper().Equals("'NODE ADDRESS'"))
                        {
                            if (line[count].Length != 0)
                            {
                                string Address = line[count];
                                Address = Address.TrimEnd('\'');
                                Address = Address.TrimStart('\'');
                                // The address is stored as a quoted SolNodeAddress after its
                                // single quotes are removed; inner double quotes are not doubled.
                                config = config + "SolNodeAddress=\"" + Address + "\";";
                            }
                        }
                        else if (col.ToUpper().Equals("'DEVICE TYPE'"))
                        {
                            string Device = line[count];
                            Device = Device.TrimEnd('\'');
                            Device = Device.TrimStart('\'');
                            if (Device.Length != 0)
                            {
                                // The combined name 584/884/984/QUANTUM is shortened to
                                // 584/884/984, and other names are copied as they are. An empty
                                // device type is written as DeviceType=0.
                                if (Device.ToUpper().Equals("584/884/984/QUANTUM"))
                                {
                                    Device = "584/884/984";
                                }
                                config = config + "DeviceType=" + Device + ";";
                            }
                            else
                            {
                                config += "DeviceType=0;";
                            }
                        }
                        else if (col.ToUpper().Equals("'TIMEOUT'"))
                        {
                            if (line[count].Length != 0)
                            {
                                // Timeout, retries, the two watchdog intervals and the healthy
                                // delay are copied into ConfigData as read, each only when its
                                // cell is non-empty.
                                config = config + "Timeout=" + line[count] + ";";
                            }
                        }
                        else if (col.ToUpper().Equals("'RETRIES'"))
                        {
                            if (line[count].Length != 0)
                            {
                                config = config + "Retries=" + line[count] + ";";
                            }
                        }
                        else if (col.ToUpper().Equals("'ONLINE WATCHDOG INTERVAL'"))
                        {
                            if (line[count].Length != 0)
                            {
                                config = config + "OnLineWatchdogInterval=" + line[count] + ";";
                            }
                        }
                        else if (col.ToUpper().Equals("'OFFLINE WATCHDOG INTERVAL'"))
                        {
                            if (line[count].Length != 0)
                            {
                                config = config + "OffLineWatchdogInterval=" + line[count] + ";";
                            }
                        }
                        else if (col.ToUpper().Equals("'NODE HEALTHY DELAY'"))
                        {
                            if (line[count].Length != 0)
                            {
                                config = config + "NodeHealthyDelay=" + line[count] + ";";
                            }
                        }
                        else if (col.ToUpper().Equals("'MAX. MERGE BITS'"))
                        {
                            if (line[count].Length != 0)
                            {
                                // Convert.ToInt32 throws on text that is not a plain integer, and
                                // the catch then drops the row.
                                MergeBits = Convert.ToInt32(line[count]);
                            }
                        }
                        else if (col.ToUpper().Equals("'MAX. MERGE WORDS'"))
                        {
                            if (line[count].Length != 0)
                            {
                                MergeWords = Convert.ToInt32(line[count]);
                            }
                        }
                        else if (col.ToUpper().Equals("'DISABLE WRITES'"))
                        {
                            // Unlike the columns above, an empty cell is not skipped here.
                            // Anything other than an exact 'NO', in any case, writes
                            // DisableWrites=1, and that includes an empty cell.
                            if (line[count].ToUpper().Equals("'NO'"))
                            {
                                config += "DisableWrites=0;";
                            }
                            else
                            {
                                config += "DisableWrites=1;";
                            }
                        }
                        else if ((col.ToUpper().Equals("'ENABLE DIRECT ACCESS'"))
                                || (col.ToUpper().Equals("'ENABLE DIRECT ACCESS '")))
                        {
                            // This branch also accepts a header with a trailing space inside the
                            // quotes; as with Disable Writes, only 'NO' gives 0.
                            if (line[count].ToUpper().Equals("'NO'"))
                            {
                                config += "EnableDirectAccess=0;";
                            }
                            else
                            {
                                config += "EnableDirectAccess=1;";
                            }
                        }
                        else if (col.ToUpper().Equals("'DISABLE DIRECT ACCESS WRITES'"))
                        {
                            if (line[count].ToUpper().Equals("'NO'"))
                            {
                                config += "DisableDirectAccessWrites=0;";
                            }
                            else
                            {
                                config += "DisableDirectAccessWrites=1;";
                            }
                        }
                        else
                        {
                            ok = false;
                            break;
                        }
                        count++;
                    }
                    if (ok)
                    {
                        // MaxByteGap is the smaller of two byte counts: MergeWords*2 and
                        // MergeBits/8, using integer division. For 64 bits and 10 words, 20 > 8,
                        // so the gap is 8. For 400 bits and 10 words, 20 is not greater than 50,
                        // so it is 20. Without either cell both counts are 0.
                        if (MergeWords*2 > MergeBits/8)
                        {
                            MByteGap = MergeBits/8;
                        }
                        else
                        {
                            MByteGap = MergeWords*2;
                        }
                        // Every node also gets the fixed MaxConcurrentRequests=65535 and
                        // ThisNodeType=0 before the closing quote.
                        config = config + "MaxByteGap=" + MByteGap.ToString() + ";MaxConcurrentRequests=65535;ThisNodeType=0;";
                        config += "'";
                        // add line with proper delimiter
                        if (delimiter.Equals(","))
                        {
                            NewNetNode.AddElement(this.ParseLine(itemloc + "," + NCName + "," + config));
                        }
                        else
                        {
                            NewNetNode.AddElement(this.ParseLine(itemloc + "\t" + NCName + "\t" + config));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            // The rebuilt node section replaces the old one under the same key.
            if (NewNetNode != null)
            {
                Sections.Remove("NetworkNode");
                Sections.Add("NetworkNode",NewNetNode);
            }
        }

        /// <summary>
        /// Rebuilds the Conversion rows so that type, ranges and clamping become their own columns,
        /// with Private fixed to 'No'. ConfigData holds only the description. The other cells are
        /// copied as read.
        /// </summary>
        private void ProcessConversion(SortedList Sections)
        {
            DataSection NewConv = null;
            string[] line;

            string itemloc = string.Empty;
            string NCName = string.Empty;
            string config = "'";
            int count = 0;
            string Type = string.Empty;
            string RangeLow = string.Empty;
            string RangeHigh = string.Empty;
            string IntRangeLow = string.Empty;
            string IntRangeHigh = string.Empty;
            string ClampState = string.Empty;
            string ClampLow = string.Empty;
            string ClampHigh = string.Empty;
            bool ok = true;

            DataSection oldConv = (DataSection)Sections["Conversion"];
            // Private has no counterpart in the old columns, so every row gets 'No' for it when
            // the row is written.
            if (oldConv.Count > 1)
            {
                NewConv = new DataSection("Conversion");
                if (delimiter.Equals(","))
                {
                    NewConv.AddElement(this.ParseLine("'Item Location','Name','Private','Type','Low EU','High EU','Low IR','High IR','Clamping','Low Clamp','High Clamp','ConfigData'"));
                }
                else
                {
                    NewConv.AddElement(this.ParseLine("'Item Location'\t'Name'\t'Private'\t'Type'\t'Low EU'\t'High EU'\t'Low IR'\t'High IR'\t'Clamping'\t'Low Clamp'\t'High Clamp'\t'ConfigData'"));
                }
            }
            for (int i = 1; i < oldConv.Count; i++)
            {
                // Every held value is reset for each row, so a missing cell becomes an empty
                // column rather than the previous row's value. itemloc and NCName are not reset,
                // but all rows share the header and so set them again each time.
                Type = string.Empty;
                RangeLow = string.Empty;
                RangeHigh = string.Empty;
                IntRangeLow = string.Empty;
                IntRangeHigh = string.Empty;
                ClampState = string.Empty;
                ClampLow = string.Empty;
                ClampHigh = string.Empty;
                try
                {
                    ok = true;
                    config = "'";
                    count = 0;
                    line = oldConv.GetItem(i);

                    foreach (string col in oldConv.Columns)
                    {
                        if (col.ToUpper().Equals("'ITEM LOCATION'"))
                        {
                            itemloc = line[count];
                        }
                        else if (col.ToUpper().Equals("'NAME'"))
                        {
                            NCName = line[count];
                        }
                        else if (col.ToUpper().Equals("'DESCRIPTION'"))
                        {
                            string description = line[count];
                            description = description.TrimEnd('\'');
                            description = description.TrimStart('\'');
                            if (description.Length != 0)
                            {
                                description = description.Replace("\"", "\"\"");
                                config = config + "Description=\"" + description + "\";";
                            }
                        }
                        else if (col.ToUpper().Equals("'TYPE'"))
                        {
                            // Type, range and clamp values are held until the row is complete, so
                            // they can be written in the new header's column order whatever order
                            // the old columns came in.
                            if (line[count].Length != 0)
                            {
                                Type = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'LOW EU'"))
                        {
                            if (line[count].Length != 0)
                            {
                                RangeLow = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'HIGH EU'"))
                        {
                            if (line[count].Length != 0)
                            {
                                RangeHigh = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'LOW IR'"))
                        {
                            if (line[count].Length != 0)
                            {
                                IntRangeLow = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'HIGH IR'"))
                        {
                            if (line[count].Length != 0)
                            {
                                IntRangeHigh = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'CLAMPING'"))
                        {
                            if (line[count].Length != 0)
                            {
                                ClampState = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'LOW CLAMP'"))
                        {
                            if (line[count].Length != 0)
                            {
                                ClampLow = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'HIGH CLAMP'"))
                        {
                            if (line[count].Length != 0)
                            {
                                ClampHigh = line[count];
                            }
                        }
                        else
                        {
                            ok = false;
                            break;
                        }
                        count++;
                    }
                    if (ok)
                    {
                        config += "'";
                        // add line with proper delimiter
                        if (delimiter.Equals(","))
                        {
                            // The cells are written in the exact order of the header built above,
                            // with ConfigData last.
                            NewConv.AddElement(this.ParseLine(itemloc + "," + NCName + ",'No'," + Type + "," + RangeLow + "," + RangeHigh + "," +
                                                    IntRangeLow + "," + IntRangeHigh + "," + ClampState + "," + ClampLow + "," + ClampHigh + "," + config));
                        }
                        else
                        {
                            NewConv.AddElement(this.ParseLine(itemloc + "\t" + NCName + "\t'No'\t" + Type + "\t" + RangeLow + "\t" + RangeHigh + "\t" +
                                                    IntRangeLow + "\t" + IntRangeHigh + "\t" + ClampState + "\t" + ClampLow + "\t" + ClampHigh + "\t" + config));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            // The rebuilt section replaces the old one; with no data rows NewConv is null and the
            // old one stays.
            if (NewConv != null)
            {
                Sections.Remove("Conversion");
                Sections.Add("Conversion",NewConv);
            }
        }

        /// <summary>
        /// Rebuilds DigitalAlarmDefinition rows into separate Enable, Dig. Value, Severity, Req.
        /// Ack. and RTN Enable columns, with Private fixed to 'No'. The description, texts and
        /// update rate are packed into ConfigData.
        /// </summary>
        private void ProcessDigitalAlarm(SortedList Sections)
        {
            DataSection NewAlarm = null;
            string[] line;

            string itemloc = string.Empty;
            string DANme = string.Empty;
            string config = "'";
            int count = 0;
            string Enable = string.Empty;
            string DigValue = string.Empty;
            string Severity = string.Empty;
            string ReqAck = string.Empty;
            string RTNEnable = string.Empty;
            bool ok = true;

            DataSection oldDigAlm = (DataSection)Sections["DigitalAlarmDefinition"];
            if (oldDigAlm.Count > 1)
            {
                NewAlarm = new DataSection("DigitalAlarmDefinition");
                if (delimiter.Equals(","))
                {
                    NewAlarm.AddElement(this.ParseLine("'Item Location','Name','Private','Enable','Dig. Value','Severity','Req. Ack.','RTN Enable','ConfigData'"));
                }
                else
                {
                    NewAlarm.AddElement(this.ParseLine("'Item Location'\t'Name'\t'Private'\t'Enable'\t'Dig. Value'\t'Severity'\t'Req. Ack.'\t'RTN Enable'\t'ConfigData'"));
                }
            }
            for (int i = 1; i < oldDigAlm.Count; i++)
            {
                // The held column values are reset for each row so nothing carries over from the
                // previous alarm.
                Enable = string.Empty;
                DigValue = string.Empty;
                Severity = string.Empty;
                ReqAck = string.Empty;
                RTNEnable = string.Empty;
                try
                {
                    ok = true;
                    config = "'";
                    count = 0;
                    line = oldDigAlm.GetItem(i);

                    foreach (string col in oldDigAlm.Columns)
                    {
                        if (col.ToUpper().Equals("'ITEM LOCATION'"))
                        {
                            itemloc = line[count];
                        }
                        else if (col.ToUpper().Equals("'NAME'"))
                        {
                            DANme = line[count];
                        }
                        else if (col.ToUpper().Equals("'DESCRIPTION'"))
                        {
                            string description = line[count];
                            description = description.TrimEnd('\'');
                            description = description.TrimStart('\'');
                            if (description.Length != 0)
                            {
                                description = description.Replace("\"", "\"\"");
                                config = config + "Description=\"" + description + "\";";
                            }
                        }
                        else if (col.ToUpper().Equals("'ENABLE'"))
                        {
                            if (line[count].Length != 0)
                            {
                                Enable = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'UPDATE RATE (MS)'"))
                        {
                            if (line[count].Length != 0)
                            {
                                double TempUpdate = Convert.ToDouble(line[count]);
                                TempUpdate = TempUpdate/100;
                                config = config + "UpdateRate=" + TempUpdate.ToString() + ";";
                            }
                        }
                        else if (col.ToUpper().Equals("'DIG. VALUE'"))
                        {
                            if (line[count].Length != 0)
                            {
                                DigValue = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'TEXT'"))
                        {
                            // The alarm text is stored as MessageBody, escaped the same way as the
                            // description.
                            string text = line[count];
                            text = text.TrimEnd('\'');
                            text = text.TrimStart('\'');
                            if (text.Length != 0)
                            {
                                text = text.Replace("\"", "\"\"");
                                config = config + "MessageBody=\"" + text + "\";";
                            }
                        }
                        else if (col.ToUpper().Equals("'SEVERITY'"))
                        {
                            if (line[count].Length != 0)
                            {
                                Severity = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'REQ. ACK.'"))
                        {
                            if (line[count].Length != 0)
                            {
                                ReqAck = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'RTN ENABLE'"))
                        {
                            if (line[count].Length != 0)
                            {
                                RTNEnable = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'RTN MESSAGE BODY'"))
                        {
                            // The return-to-normal text is stored as ReturnToNormalMessageBody,
                            // escaped the same way.
                            string RTNText = line[count];
                            RTNText = RTNText.TrimEnd('\'');
                            RTNText = RTNText.TrimStart('\'');
                            if (RTNText.Length != 0)
                            {
                                RTNText = RTNText.Replace("\"", "\"\"");
                                config = config + "ReturnToNormalMessageBody=\"" + RTNText + "\";";
                            }
                        }
                        else
                        {
                            ok = false;
                            break;
                        }
                        count++;
                    }
                    if (ok)
                    {
                        config += "'";
                        // add line with proper delimiter
                        if (delimiter.Equals(","))
                        {
                            // The column order matches the header, with Private fixed to 'No' and
                            // ConfigData last.
                            NewAlarm.AddElement(this.ParseLine(itemloc + "," + DANme + ",'No'," + Enable + "," + DigValue + "," +
                               Severity + "," + ReqAck + "," + RTNEnable + "," + config));
                        }
                        else
                        {
                            NewAlarm.AddElement(this.ParseLine(itemloc + "\t" + DANme + "\t'No'\t" + Enable + "\t" + DigValue + "\t" +
                               Severity + "\t" + ReqAck + "\t" + RTNEnable + "\t" + config));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            if (NewAlarm != null)
            {
                Sections.Remove("DigitalAlarmDefinition");
                Sections.Add("DigitalAlarmDefinition", NewAlarm);
            }
        }

        /// <summary>
        /// Rebuilds LimitAlarmDefinition rows. The deadband and the four limits, with their
        /// enables, severities and acknowledge flags, become separate columns in the header's
        /// order. The description, the four message texts, the return-to-normal text and the update
        /// rate go into ConfigData.
        /// </summary>
        private void ProcessLimitAlarm(SortedList Sections)
        {
            DataSection NewAlarm = null;
            string[] line;

            string itemloc = string.Empty;
            string LANme = string.Empty;
            string config = "'";
            int count = 0;
            string Deadband = string.Empty;
            string HiHi = string.Empty;
            string Hi = string.Empty;
            string Lo = string.Empty;
            string LoLo = string.Empty;
            string HiHiEnable = string.Empty;
            string HiEnable = string.Empty;
            string LoEnable = string.Empty;
            string LoLoEnable = string.Empty;
            string HiHiSeverity = string.Empty;
            string HiSeverity = string.Empty;
            string LoSeverity = string.Empty;
            string LoLoSeverity = string.Empty;
            string HiHiReqAck = string.Empty;
            string HiReqAck = string.Empty;
            string LoReqAck = string.Empty;
            string LoLoReqAck = string.Empty;
            string RTNEnable = string.Empty;
            bool ok = true;


            DataSection oldLimAlm = (DataSection)Sections["LimitAlarmDefinition"];
            if (oldLimAlm.Count > 1)
            {
                NewAlarm = new DataSection("LimitAlarmDefinition");
                if (delimiter.Equals(","))
                {
                    NewAlarm.AddElement(this.ParseLine("'Item Location','Name','Private','Deadband','HiHi','Hi','Lo','LoLo','HiHi Enable','Hi Enable','Lo Enable','LoLo Enable','HiHi Severity','Hi Severity','Lo Severity','LoLo Severity','HiHi Req. Ack.','Hi Req. Ack.','Lo Req. Ack.','LoLo Req. Ack.','RTN Enable','ConfigData'"));
                }
                else
                {
                    NewAlarm.AddElement(this.ParseLine("'Item Location'\t'Name'\t'Private'\t'Deadband'\t'HiHi'\t'Hi'\t'Lo'\t'LoLo'\t'HiHi Enable'\t'Hi Enable'\t'Lo Enable'\t'LoLo Enable'\t'HiHi Severity'\t'Hi Severity'\t'Lo Severity'\t'LoLo Severity'\t'HiHi Req. Ack.'\t'Hi Req. Ack.'\t'Lo Req. Ack.'\t'LoLo Req. Ack.'\t'RTN Enable'\t'ConfigData'"));
                }
            }
            for (int i = 1; i < oldLimAlm.Count; i++)
            {
                // All held column values are reset for each row, so an alarm without a given limit
                // gets an empty cell for it.
                Deadband = string.Empty;
                HiHi = string.Empty;
                Hi = string.Empty;
                Lo = string.Empty;
                LoLo = string.Empty;
                HiHiEnable = string.Empty;
                HiEnable = string.Empty;
                LoEnable = string.Empty;
                LoLoEnable = string.Empty;
                HiHiSeverity = string.Empty;
                HiSeverity = string.Empty;
                LoSeverity = string.Empty;
                LoLoSeverity = string.Empty;
                HiHiReqAck = string.Empty;
                HiReqAck = string.Empty;
                LoReqAck = string.Empty;
                LoLoReqAck = string.Empty;
                RTNEnable = string.Empty;
                try
                {
                    ok = true;
                    config = "'";
                    count = 0;
                    line = oldLimAlm.GetItem(i);

                    foreach (string col in oldLimAlm.Columns)
                    {
                        if (col.ToUpper().Equals("'ITEM LOCATION'"))
                        {
                            itemloc = line[count];
                        }
                        else if (col.ToUpper().Equals("'NAME'"))
                        {
                            LANme = line[count];
                        }
                        else if (col.ToUpper().Equals("'DESCRIPTION'"))
                        {
                            string description = line[count];
                            description = description.TrimEnd('\'');
                            description = description.TrimStart('\'');
                            if (description.Length != 0)
                            {
                                description = description.Replace("\"", "\"\"");
                                config = config + "Description=\"" + description + "\";";
                            }
                        }
                        else if (col.ToUpper().Equals("'DEADBAND'"))
                        {
                            // The deadband is copied as read into its own column.
                            if (line[count].Length != 0)
                            {
                                Deadband = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'UPDATE RATE (MS)'"))
                        {
                            if (line[count].Length != 0)
                            {
                                // Same division by 100 as for digital alarms: 1000 ms is written
                                // as UpdateRate=10.
                                double TempUpdate = Convert.ToDouble(line[count]);
                                TempUpdate = TempUpdate/100;
                                config = config + "UpdateRate=" + TempUpdate.ToString() + ";";
                            }
                        }
                        else if (col.ToUpper().Equals("'HIHI VAL.'"))
                        {
                            if (line[count].Length != 0)
                            {
                                // The old 'HIHI VAL.' style headers feed the HiHi, Hi, Lo and LoLo
                                // columns, which ProcessSection later writes as HiHiValue,
                                // HiValue, LoValue and LoLoValue.
                                HiHi = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'HI VAL.'"))
                        {
                            if (line[count].Length != 0)
                            {
                                Hi = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'LO VAL.'"))
                        {
                            if (line[count].Length != 0)
                            {
                                Lo = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'LOLO VAL.'"))
                        {
                            if (line[count].Length != 0)
                            {
                                LoLo = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'HIHI ENABLE'"))
                        {
                            if (line[count].Length != 0)
                            {
                                HiHiEnable = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'HI ENABLE'"))
                        {
                            if (line[count].Length != 0)
                            {
                                HiEnable = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'LO ENABLE'"))
                        {
                            if (line[count].Length != 0)
                            {
                                LoEnable = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'LOLO ENABLE'"))
                        {
                            if (line[count].Length != 0)
                            {
                                LoLoEnable = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'HIHI MESSAGE BODY'"))
                        {
                            string HiHiText = line[count];
                            HiHiText = HiHiText.TrimEnd('\'');
                            HiHiText = HiHiText.TrimStart('\'');
                            if (HiHiText.Length != 0)
                            {
                                HiHiText = HiHiText.Replace("\"", "\"\"");
                                // Each of the four limit texts gets its own message body key,
                                // escaped the same way as the description.
                                config = config + "HiHiMessageBody=\"" + HiHiText + "\";";
                            }
                        }
                        else if (col.ToUpper().Equals("'HI MESSAGE BODY'"))
                        {
                            string HiText = line[count];
                            HiText = HiText.TrimEnd('\'');
                            HiText = HiText.TrimStart('\'');
                            if (HiText.Length != 0)
                            {
                                HiText = HiText.Replace("\"", "\"\"");
                                config = config + "HiMessageBody=\"" + HiText + "\";";
                            }
                        }
                        else if (col.ToUpper().Equals("'LOLO MESSAGE BODY'"))
                        {
                            string LoLoText = line[count];
                            LoLoText = LoLoText.TrimEnd('\'');
                            LoLoText = LoLoText.TrimStart('\'');
                            if (LoLoText.Length != 0)
                            {
                                LoLoText = LoLoText.Replace("\"", "\"\"");
                                config = config + "LoLoMessageBody=\"" + LoLoText + "\";";
                            }
                        }
                        else if (col.ToUpper().Equals("'LO MESSAGE BODY'"))
                        {
                            string LoText = line[count];
                            LoText = LoText.TrimEnd('\'');
                            LoText = LoText.TrimStart('\'');
                            if (LoText.Length != 0)
                            {
                                LoText = LoText.Replace("\"", "\"\"");
                                config = config + "LoMessageBody=\"" + LoText + "\";";
                            }
                        }
                        else if (col.ToUpper().Equals("'HIHI SEVERITY'"))
                        {
                            if (line[count].Length != 0)
                            {
                                HiHiSeverity = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'HI SEVERITY'"))
                        {
                            if (line[count].Length != 0)
                            {
                                HiSeverity = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'LO SEVERITY'"))
                        {
                            if (line[count].Length != 0)
                            {
                                LoSeverity = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'LOLO SEVERITY'"))
                        {
                            if (line[count].Length != 0)
                            {
                                LoLoSeverity = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'HIHI REQ. ACK.'"))
                        {
                            if (line[count].Length != 0)
                            {
                                HiHiReqAck = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'HI REQ. ACK.'"))
                        {
                            if (line[count].Length != 0)
                            {
                                HiReqAck = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'LO REQ. ACK.'"))
                        {
                            if (line[count].Length != 0)
                            {
                                LoReqAck = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'LOLO REQ. ACK.'"))
                        {
                            if (line[count].Length != 0)
                            {
                                LoLoReqAck = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'RTN ENABLE'"))
                        {
                            if (line[count].Length != 0)
                            {
                                RTNEnable = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'RTN MESSAGE BODY'"))
                        {
                            string RTNText = line[count];
                            RTNText = RTNText.TrimEnd('\'');
                            RTNText = RTNText.TrimStart('\'');
                            if (line[count].Length != 0)
                            {
                                RTNText = RTNText.Replace("\"", "\"\"");
                                config = config + "ReturnToNormalMessageBody=\"" + RTNText + "\";";
                            }
                        }
                        else
                        {
                            ok = false;
                            break;
                        }
                        count++;
                    }
                    if (ok)
                    {
                        config += "'";
                        // add line with proper delimiter
                        if (delimiter.Equals(","))
                        {
                            // The twenty-one cells follow the header order exactly, with Private
                            // fixed to 'No' and ConfigData last.
                            NewAlarm.AddElement(this.ParseLine(itemloc + "," + LANme + ",'No'," + Deadband + "," + HiHi + "," + Hi + "," + Lo + "," +
                                                   LoLo + "," + HiHiEnable + "," + HiEnable + "," + LoEnable + "," + LoLoEnable + "," + HiHiSeverity + "," +
                                                   HiSeverity + "," + LoSeverity + "," + LoLoSeverity + "," + HiHiReqAck + "," + HiReqAck + "," + LoReqAck + "," +
                                                   LoLoReqAck + "," + RTNEnable + "," + config));
                        }
                        else
                        {
                            NewAlarm.AddElement(this.ParseLine(itemloc + "\t" + LANme + "\t'No'\t" + Deadband + "\t" + HiHi + "\t" + Hi + "\t" + Lo + "\t" +
                                                   LoLo + "\t" + HiHiEnable + "\t" + HiEnable + "\t" + LoEnable + "\t" + LoLoEnable + "\t" + HiHiSeverity + "\t" +
                                                   HiSeverity + "\t" + LoSeverity + "\t" + LoLoSeverity + "\t" + HiHiReqAck + "\t" + HiReqAck + "\t" + LoReqAck + "\t" +
                                                   LoLoReqAck + "\t" + RTNEnable + "\t" + config));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            if (NewAlarm != null)
            {
                Sections.Remove("LimitAlarmDefinition");
                Sections.Add("LimitAlarmDefinition", NewAlarm);
            }
        }

        /// <summary>
        /// Rebuilds SimulationSignal rows into separate Type, Amplitude, Number of steps, Period,
        /// Phase, Offset and Ratio columns. Only the description goes into ConfigData.
        /// </summary>
        private void ProcessSimulationSignal(SortedList Sections)
        {
            DataSection NewSignal = null;
            string[] line;

            string itemloc = string.Empty;
            string SSNme = string.Empty;
            string config = "'";
            int count = 0;
            string Type = string.Empty;
            string Amp = string.Empty;
            string Steps = string.Empty;
            string Period = string.Empty;
            string Start = string.Empty;
            string Offset = string.Empty;
            string Ratio = string.Empty;
            bool ok = true;

            DataSection oldSimSig = (DataSection)Sections["SimulationSignal"];
            if (oldSimSig.Count > 1)
            {
                NewSignal = new DataSection("SimulationSignal");
                if (delimiter.Equals(","))
                {
                    // The Offset column here is fed from the old Position column. ProcessSection
                    // later writes a simulation signal's Offset field as Position.
                    NewSignal.AddElement(this.ParseLine("'Item Location','Name','Type','Amplitude','Number of steps','Period','Phase','Offset','Ratio','ConfigData'"));
                }
                else
                {
                    NewSignal.AddElement(this.ParseLine("'Item Location'\t'Name'\t'Type'\t'Amplitude'\t'Number of steps'\t'Period'\t'Phase'\t'Offset'\t'Ratio'\t'ConfigData'"));
                }
            }
            for (int i = 1; i < oldSimSig.Count; i++)
            {
                // Each held value is reset for each row, so a signal lacking one of these cells
                // writes it empty.
                Type = string.Empty;
                Amp = string.Empty;
                Steps = string.Empty;
                Period = string.Empty;
                Start = string.Empty;
                Offset = string.Empty;
                Ratio = string.Empty;
                try
                {
                    ok = true;
                    config = "'";
                    count = 0;
                    line = oldSimSig.GetItem(i);

                    foreach (string col in oldSimSig.Columns)
                    {
                        if (col.ToUpper().Equals("'ITEM LOCATION'"))
                        {
                            itemloc = line[count];
                        }
                        else if (col.ToUpper().Equals("'NAME'"))
                        {
                            SSNme = line[count];
                        }
                        else if (col.ToUpper().Equals("'DESCRIPTION'"))
                        {
                            string description = line[count];
                            description = description.TrimEnd('\'');
                            description = description.TrimStart('\'');
                            if (description.Length != 0)
                            {
                                description = description.Replace("\"", "\"\"");
                                config = config + "Description=\"" + description + "\";";
                            }
                        }
                        else if (col.ToUpper().Equals("'TYPE'"))
                        {
                            if (line[count].Length != 0)
                            {
                                Type = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'AMPLITUDE'"))
                        {
                            if (line[count].Length != 0)
                            {
                                Amp = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'NUMBER OF STEPS'"))
                        {
                            if (line[count].Length != 0)
                            {
                                Steps = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'PERIOD'"))
                        {
                            if (line[count].Length != 0)
                            {
                                Period = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'PHASE'"))
                        {
                            if (line[count].Length != 0)
                            {
                                // The old Phase cell is held in Start and written to the new Phase
                                // column.
                                Start = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'POSITION'"))
                        {
                            if (line[count].Length != 0)
                            {
                                // The old Position cell is held in Offset and written to the new
                                // Offset column.
                                Offset = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'RATIO'"))
                        {
                            if (line[count].Length != 0)
                            {
                                Ratio = line[count];
                            }
                        }
                        else
                        {
                            ok = false;
                            break;
                        }
                        count++;
                    }
                    if (ok)
                    {
                        config += "'";
                        // add line with proper delimiter
                        if (delimiter.Equals(","))
                        {
                            // The cells follow the header order, with ConfigData last.
                            NewSignal.AddElement(this.ParseLine(itemloc + "," + SSNme + "," + Type + "," + Amp + "," + Steps + "," + Period + "," + Start + "," +
                                                      Offset + "," + Ratio + "," + config));
                        }
                        else
                        {
                            NewSignal.AddElement(this.ParseLine(itemloc + "\t" + SSNme + "\t" + Type + "\t" + Amp + "\t" + Steps + "\t" + Period + "\t" + Start + "\t" +
                                                      Offset + "\t" + Ratio + "\t" + config));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            if (NewSignal != null)
            {
                Sections.Remove("SimulationSignal");
                Sections.Add("SimulationSignal",NewSignal);
            }
        }

        /// <summary>
        /// Rebuilds DeviceFolder rows into Item Location, Name, Simulate and ConfigData. The
        /// description and the write setting move into ConfigData.
        /// </summary>
        private void ProcessDeviceFolder(SortedList Sections)
        {
            DataSection NewDevFold = null;
            string[] line;

            string loc = string.Empty;
            string name = string.Empty;
            string config = "'";
            int count = 0;
            string Simulate = string.Empty;
            bool ok = true;

            DataSection oldDF = (DataSection)Sections["DeviceFolder"];
            if (oldDF.Count > 1)
            {
                NewDevFold = new DataSection("DeviceFolder");
                if (delimiter.Equals(","))
                {
                    // Simulate stays its own column, while Description and DisableWrites go into
                    // ConfigData.
                    NewDevFold.AddElement(this.ParseLine("'Item Location','Name','Simulate','ConfigData'"));
                }
                else
                {
                    NewDevFold.AddElement(this.ParseLine("'Item Location'\t'Name'\t'Simulate'\t'ConfigData'"));
                }
            }
            for (int i = 1; i < oldDF.Count; i++)
            {
                Simulate = string.Empty;
                try
                {
                    ok = true;
                    config = "'";
                    count = 0;
                    line = oldDF.GetItem(i);

                    foreach (string col in oldDF.Columns)
                    {
                        if (col.ToUpper().Equals("'ITEM LOCATION'"))
                        {
                            loc = line[count];
                        }
                        else if (col.ToUpper().Equals("'NAME'"))
                        {
                            name = line[count];
                        }                        
                        else if (col.ToUpper().Equals("'DESCRIPTION'"))
                        {
                            string description = line[count];
                            description = description.TrimEnd('\'');
                            description = description.TrimStart('\'');
                            if (description.Length != 0)
                            {
                                description = description.Replace("\"", "\"\"");
                                config = config + "Description=\"" + description + "\";";
                            }
                        }
                        else if (col.ToUpper().Equals("'SIMULATE'"))
                        {
                            if (line[count].Length != 0)
                            {
                                Simulate = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'DISABLE WRITES'"))
                        {
                            if (line[count].Length != 0)
                            {
                                // A non-empty cell reading exactly 'NO', in any case, writes
                                // DisableWrites=0, and any other non-empty cell writes 1. An empty
                                // cell leaves the key out.
                                if (line[count].ToUpper().Equals("'NO'"))
                                {
                                    config += "DisableWrites=0;";
                                }
                                else
                                {
                                    config += "DisableWrites=1;";
                                }
                            }
                        }
                        else
                        {
                            ok = false;
                            break;
                        }
                        count++;
                    }
                    if (ok)
                    {
                        config += "'";
                        // add line with proper delimiter
                        if (delimiter.Equals(","))
                        {
                            // The four cells follow the header order.
                            NewDevFold.AddElement(this.ParseLine(loc + "," + name + "," + Simulate + "," + config));
                        }
                        else
                        {
                            NewDevFold.AddElement(this.ParseLine(loc + "\t" + name + "\t" + Simulate + "\t" + config));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            if (NewDevFold != null)
            {
                Sections.Remove("DeviceFolder");
                Sections.Add("DeviceFolder",NewDevFold);
            }
        }

        /// <summary>
        /// Rebuilds Device rows and points every converted device at the single driver class
        /// through the fixed GUID in the Driver Agent column. Unsolicited priorities are recorded
        /// in DeviceLocationToUnsPriority. A fixed set of byte-order settings is appended to each
        /// ConfigData. The old Data Format column is accepted and not carried over.
        /// </summary>
        private void ProcessDevice(SortedList Sections)
        {
            DataSection NewDev = null;
            string[] line;

            string loc = string.Empty;
            string name = string.Empty;
            string config = "'";
            int count = 0;
            string Simulate = string.Empty;
            bool ok = true;

            DataSection oldD = (DataSection)Sections["Device"];
            if (oldD.Count > 1)
            {
                NewDev = new DataSection("Device");
                if (delimiter.Equals(","))
                {
                    // The new layout adds Driver Agent. The old Unsolicited Priority and Data
                    // Format columns have no place in it.
                    NewDev.AddElement(this.ParseLine("'Item Location','Name','Simulate','Driver Agent','ConfigData'"));
                }
                else
                {
                    NewDev.AddElement(this.ParseLine("'Item Location'\t'Name'\t'Simulate'\t'Driver Agent'\t'ConfigData'"));
                }
            }
            for (int i = 1; i < oldD.Count; i++)
            {
                Simulate = string.Empty;
                try
                {
                    ok = true;
                    config = "'";
                    count = 0;
                    line = oldD.GetItem(i);

                    foreach (string col in oldD.Columns)
                    {
                        if (col.ToUpper().Equals("'ITEM LOCATION'"))
                        {
                            loc = line[count];
                        }
                        else if (col.ToUpper().Equals("'NAME'"))
                        {
                            name = line[count];
                        }
                        else if (col.ToUpper().Equals("'DESCRIPTION'"))
                        {
                            string description = line[count];
                            description = description.TrimEnd('\'');
                            description = description.TrimStart('\'');
                            if (description.Length != 0)
                            {
                                description = description.Replace("\"", "\"\"");
                                config = config + "Description=\"" + description + "\";";
                            }
                        }
                        else if (col.ToUpper().Equals("'SIMULATE'"))
                        {
                            if (line[count].Length != 0)
                            {
                                Simulate = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'DISABLE WRITES'"))
                        {
                            if (line[count].Length != 0)
                            {
                                if (line[count].ToUpper().Equals("'NO'"))
                                {
                                    config += "DisableWrites=0;";
                                }
                                else
                                {
                                    config += "DisableWrites=1;";
                                }
                            }
                        }
                        else if (col.ToUpper().Equals("'UNSOLICITED PRIORITY'"))
                        {
                            // Uses loc and name read from earlier columns of the same row, so the
                            // 'Item Location' and 'Name' columns must come before this one in the
                            // header; otherwise the previous row's values form the key. A cell
                            // other than 'NO' is stored under location\name. A repeated key makes
                            // Add throw and drops the row.
                            if (!line[count].ToUpper().Equals("'NO'"))
                            {
                                DeviceLocationToUnsPriority.Add(loc.TrimEnd('\'') + "\\" + name.TrimStart('\''),line[count]);
                            }
                        }
                        else if (col.ToUpper().Equals("'DATA FORMAT'"))
                        {
                        }
                        else
                        {
                            ok = false;
                            break;
                        }
                        count++;
                    }
                    if (ok)
                    {
                        // Every converted device gets the same fixed byte-order and
                        // AcceptAllUnsolicited settings after its per-row keys, and the closing
                        // quote ends the ConfigData cell here.
                        config += "INT16BitOrder=0;INT32BitOrder=0;INT64BitOrder=0;FLOAT32BitOrder=0;FLOAT64BitOrder=0;BCD16BitOrder=0;BCD32BitOrder=-2147483640;STRINGBitOrder=-2147483644;WSTRINGBitOrder=0;AcceptAllUnsolicited=0;'";

                        // add line with proper delimiter
                        if (delimiter.Equals(","))
                        {
                            // The Driver Agent cell is the fixed GUID. ProcessSection resolves it
                            // to the ID of the driver class row named by that GUID and writes it
                            // as DriverClass.
                            NewDev.AddElement(this.ParseLine(loc + "," + name + "," + Simulate + "," + "{21373F9E-AA59-4033-8FBD-D81CBC0E6813}" + "," +
                                              config));
                        }
                        else
                        {
                            NewDev.AddElement(this.ParseLine(loc + "\t" + name + "\t" + Simulate + "\t" + "{21373F9E-AA59-4033-8FBD-D81CBC0E6813}" + "\t" +
                                              config));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            if (NewDev != null)
            {
                // The rebuilt device section replaces the old one under the same key.
                Sections.Remove("Device");
                Sections.Add("Device",NewDev);
            }
        }

        /// <summary>
        /// Applies the same conversion as ProcessDeviceFolder to the Folder section: Simulate stays
        /// a column, and the description and write flag move into ConfigData.
        /// </summary>
        private void ProcessFolder(SortedList Sections)
        {
            DataSection NewFold = null;
            string[] line;

            string loc = string.Empty;
            string name = string.Empty;
            string config = "'";
            int count = 0;
            string Simulate = string.Empty;
            bool ok = true;

            DataSection oldFold = (DataSection)Sections["Folder"];
            if (oldFold.Count > 1)
            {
                NewFold = new DataSection("Folder");
                if (delimiter.Equals(","))
                {
                    NewFold.AddElement(this.ParseLine("'Item Location','Name','Simulate','ConfigData'"));
                }
                else
                {
                    NewFold.AddElement(this.ParseLine("'Item Location'\t'Name'\t'Simulate'\t'ConfigData'"));
                }
            }
            for (int i = 1; i < oldFold.Count; i++)
            {
                Simulate = string.Empty;
                try
                {
                    ok = true;
                    config = "'";
                    count = 0;
                    line = oldFold.GetItem(i);

                    foreach (string col in oldFold.Columns)
                    {
                        if (col.ToUpper().Equals("'ITEM LOCATION'"))
                        {
                            loc = line[count];
                        }
                        else if (col.ToUpper().Equals("'NAME'"))
                        {
                            name = line[count];
                        }                        
                        else if (col.ToUpper().Equals("'DESCRIPTION'"))
                        {
                            string description = line[count];
                            description = description.TrimEnd('\'');
                            description = description.TrimStart('\'');
                            if (description.Length != 0)
                            {
                                description = description.Replace("\"", "\"\"");
                                config = config + "Description=\"" + description + "\";";
                            }
                        }
                        else if (col.ToUpper().Equals("'SIMULATE'"))
                        {
                            if (line[count].Length != 0)
                            {
                                Simulate = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'DISABLE WRITES'"))
                        {
                            if (line[count].Length != 0)
                            {
                                if (line[count].ToUpper().Equals("'NO'"))
                                {
                                    // As for device folders, only a non-empty cell reading exactly
                                    // 'NO' writes 0; other non-empty cells write 1.
                                    config += "DisableWrites=0;";
                                }
                                else
                                {
                                    config += "DisableWrites=1;";
                                }
                            }
                        }
                        else
                        {
                            ok = false;
                            break;
                        }
                        count++;
                    }
                    if (ok)
                    {
                        config += "'";
                        // add line with proper delimiter
                        if (delimiter.Equals(","))
                        {
                            NewFold.AddElement(this.ParseLine(loc + "," + name + "," + Simulate + "," + config));
                        }
                        else
                        {
                            NewFold.AddElement(this.ParseLine(loc + "\t" + name + "\t" + Simulate + "\t" + config));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            if (NewFold != null)
            {
                Sections.Remove("Folder");
                Sections.Add("Folder",NewFold);
            }
        }

        /// <summary>
        /// Rebuilds UnsolicitedMessageFilter rows under generated filter groups. It then copies
        /// each group's winning routing and source-address filters into the matching NetworkNode
        /// row's ConfigData. GetTheGroupName creates the groups in the
        /// UnsolicitedMessageFilterGroup section, one per distinct filter location.
        /// </summary>
        private void ProcessUnsolicitedMessageFilter(SortedList Sections)
        {
            DataSection NewUMF = null;
            string[] line;

            string loc = string.Empty;
            string config = "'";
            string rowPriority = string.Empty;
            string Enable = string.Empty;
            string NetworkNode = string.Empty;
            string UnsRoutFilt = string.Empty;
            string UnsNodeAddFilt = string.Empty;
            // Numbers the groups GetTheGroupName creates during this call. It is passed by
            // reference and raised only when a new group is added, so names run New Group1, New
            // Group2 and so on.
            int GroupNumber = 1;
            string GroupLoc = string.Empty;

            // These four lists are keyed by the group location. For each group they keep the
            // priority, routing filter, source-address filter and node of the highest-priority
            // filter seen so far.
            SortedList Priority = new SortedList();
            SortedList RoutingFilter = new SortedList();
            SortedList NodeAddrFilter = new SortedList();
            SortedList NodeName = new SortedList();

            int count = 0;
            bool ok = true;

            DataSection oldumf = (DataSection)Sections["UnsolicitedMessageFilter"];
            if (oldumf.Count > 1)
            {
                NewUMF = new DataSection("UnsolicitedMessageFilter");
                if (delimiter.Equals(","))
                {
                    // Priority and Enable stay columns. The Network Connection column is always
                    // written as an empty quoted cell, and the node reference goes to Network
                    // Node.
                    NewUMF.AddElement(this.ParseLine("'Item Location','Priority','Enable','Network Connection','Network Node','ConfigData'"));
                }
                else
                {
                    NewUMF.AddElement(this.ParseLine("'Item Location'\t'Priority'\t'Enable'\t'Network Connection'\t'Network Node'\t'ConfigData'"));
                }
            }
            for (int i = 1; i < oldumf.Count; i++)
            {
                // The per-row values are reset so a filter missing a cell never takes the previous
                // filter's value.
                rowPriority = string.Empty;
                Enable = string.Empty;
                NetworkNode = string.Empty;
                UnsRoutFilt = string.Empty;
                UnsNodeAddFilt = string.Empty;
                try
                {
                    ok = true;
                    config = "'";
                    count = 0;
                    line = oldumf.GetItem(i);

                    foreach (string col in oldumf.Columns)
                    {
                        if (col.ToUpper().Equals("'ITEM LOCATION'"))
                        {
                            loc = line[count];
                        }
                        else if (col.ToUpper().Equals("'DESCRIPTION'"))
                        {
                            string description = line[count];
                            description = description.TrimEnd('\'');
                            description = description.TrimStart('\'');
                            if (description.Length != 0)
                            {
                                description = description.Replace("\"", "\"\"");
                                config = config + "Description=\"" + description + "\";";
                            }
                        }
                        else if (col.ToUpper().Equals("'PRIORITY'"))
                        {
                            if (line[count].Length != 0)
                            {
                                rowPriority = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'ENABLE'"))
                        {
                            if (line[count].Length != 0)
                            {
                                Enable = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'NETWORK NODE'"))
                        {
                            if (line[count].Length != 0)
                            {
                                // The node reference gets the fixed GUID as its first dotted part,
                                // matching the GUID segment ProcessNetworkNode put into node
                                // locations. 'Conn.Node' becomes the quote, the GUID, a dot and
                                // Conn.Node', which has three parts, so ProcessSection resolves it
                                // as a NetworkNodes path.
                                NetworkNode = "'{21373F9E-AA59-4033-8FBD-D81CBC0E6813}." + line[count].TrimStart('\'');
                            }
                        }
                        else if (col.ToUpper().Equals("'SLAVEPATHFILTER'"))
                        {
                            string path = line[count];
                            path = path.TrimEnd('\'');
                            path = path.TrimStart('\'');
                            if (path.Length != 0)
                            {
                                // The slave path filter goes into the filter's ConfigData as a
                                // quoted DsFilter value.
                                config = config + "DsFilter=\"" + path + "\";";
                            }
                        }
                        else if (col.ToUpper().Equals("'ROUTINGFILTER'"))
                        {
                            if (line[count].Length != 0)
                            {
                                // Routing and source-address filters are not written to the filter
                                // row. They are held for the NetworkNode patch after the loop.
                                UnsRoutFilt = line[count];
                                UnsRoutFilt = UnsRoutFilt.TrimEnd('\'');
                                UnsRoutFilt = UnsRoutFilt.TrimStart('\'');
                            }
                        }
                        else if (col.ToUpper().Equals("'SRCNODEADDRESS'"))
                        {
                            if (line[count].Length != 0)
                            {
                                UnsNodeAddFilt = line[count];
                                UnsNodeAddFilt = UnsNodeAddFilt.TrimEnd('\'');
                                UnsNodeAddFilt = UnsNodeAddFilt.TrimStart('\'');
                            }
                        }
                        else
                        {
                            ok = false;
                            break;
                        }
                        count++;
                    }
                    if (ok)
                    {
                        // The filter moves into a group named for its location. A filter at
                        // '\\Address Space\Pump' whose group is New Group1 gets the location
                        // '\\Address Space\Pump\New Group1'.
                        GroupLoc = GetTheGroupName(loc, ref GroupNumber,Sections);
                        loc = loc.TrimEnd('\'') + "\\" + GroupLoc + "'";
                        // The first filter in a group sets the stored values. A later one replaces
                        // them only when its priority is strictly greater, so on a tie the earlier
                        // filter wins. Convert.ToInt32 throws on an empty or non-numeric priority,
                        // which drops that row after its group already exists.
                        if (!Priority.ContainsKey(loc))
                        {
                            Priority.Add(loc,rowPriority);
                            RoutingFilter.Add(loc,UnsRoutFilt);
                            NodeAddrFilter.Add(loc,UnsNodeAddFilt);
                            NodeName.Add(loc,NetworkNode);
                        }
                        else
                        {
                            // if this priority is higher than currently stored value, overwrite
                            string PriorityVal =(string)(Priority[loc]);
                            if (Convert.ToInt32(PriorityVal) < Convert.ToInt32(rowPriority))
                            {
                                // Each value is removed and added again under the same key, so all
                                // four lists switch to the new filter together.
                                Priority.Remove(loc);
                                Priority.Add(loc,rowPriority);
                                RoutingFilter.Remove(loc);
                                RoutingFilter.Add(loc,UnsRoutFilt);
                                NodeAddrFilter.Remove(loc);
                                NodeAddrFilter.Add(loc,UnsNodeAddFilt);
                                NodeName.Remove(loc);
                                NodeName.Add(loc,NetworkNode);
                            }
                        }

                      // Every accepted filter row is written, not only the winner; the winner
                      // matters only for the NetworkNode patch.
                      config += "'";
                      // add line with proper delimiter
                      if (delimiter.Equals(","))
                      {
                          NewUMF.AddElement(this.ParseLine(loc + "," + rowPriority + "," + Enable + ",'',"
                                             + NetworkNode + "," + config));
                      }
                      else
                      {
                          NewUMF.AddElement(this.ParseLine(loc + "\t" + rowPriority + "\t" + Enable + "\t''\t"
                                             + NetworkNode + "\t" + config));
                      }
                }
                }
                catch (Exception)
                {
                }
            }
            if (NewUMF != null)
            {
                Sections.Remove("UnsolicitedMessageFilter");
                Sections.Add("UnsolicitedMessageFilter", NewUMF);
            }
            // The patch runs only when a NetworkNode section exists. It walks the groups' winning
            // node references in sorted key order.
            if (Sections.ContainsKey("NetworkNode"))
            {
                string Node = string.Empty;
                string tempLoc = string.Empty;
                tempLoc = "\\\\Network Connections\\";
                DataSection NNode = (DataSection)(Sections["NetworkNode"]);
                int ConfigIndex = 0;
                // Counts columns up to the one named exactly ConfigData. When none matches,
                // ConfigIndex ends at the column count, so ConfigIndex-1 is the last column, which
                // is ConfigData in the layout ProcessNetworkNode writes.
                foreach(string col in NNode.Columns)
                {
                    if (col.Equals("ConfigData"))
                    {
                        break;
                    }
                    ConfigIndex++;
                }
                foreach (string key in NodeName.Keys)
                {
                    Node = string.Empty;
                    // The reference becomes a location path. The quotes are removed, dots become
                    // backslashes and the \\Network Connections\ prefix is added, so
                    // GUID.Conn.Node becomes \\Network Connections\GUID\Conn\Node. That path is
                    // compared with each node row's location and name.
                    string NodePath = NodeName[key].ToString();
                    NodePath = NodePath.Replace(".","\\");
                    NodePath = NodePath.Replace("'","");
                    NodePath = tempLoc + NodePath;
                    for (int i = 1; i < NNode.Count; i++)
                    {
                        Node = NNode.GetLocation(i) + "\\" + NNode.GetName(i);
                        if (Node.Equals(NodePath))
                        {
                            line = NNode.GetItem(i);
                            // The matching row is taken out, edited and added back through
                            // AddElement. The IndexOf checks below stop a node named by more than
                            // one group from receiving the keys twice, so the first group in key
                            // order decides that node's filters.
                            NNode.RemoveElement(i);
                            string Sol = line[ConfigIndex-1];
                            // The closing quote is removed so the new keys can be appended inside
                            // the cell; it is restored before the row is added back.
                            Sol = Sol.TrimEnd('\'');
                            if (Sol.IndexOf("UnsRoutingFilter") == -1)
                            {
                                Sol = Sol + "UnsRoutingFilter=\""
                                      + RoutingFilter[key].ToString()
                                      + "\";";
                            }
                            if (Sol.IndexOf("UnsSrcNodeAddrFilter") == -1)
                            {
                                string SrcAddr = NodeAddrFilter[key].ToString();
                                try
                                {
                                    // Only the part before the first dot is kept, so 12.3 gives
                                    // 12. With no dot, IndexOf returns -1 and Substring throws, so
                                    // the filter becomes * instead; an empty filter also becomes
                                    // *.
                                    SrcAddr = SrcAddr.Substring(0,SrcAddr.IndexOf("."));
                                }
                                catch
                                {
                                    SrcAddr = "*";
                                }
                                Sol = Sol + "UnsSrcNodeAddrFilter=\"" + SrcAddr + "\";";
                            }
                            Sol += "'";
                            line[ConfigIndex-1] = Sol;
                            NNode.AddElement(line);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds AccessPath rows into Item Location, Priority, Enable, Network Node and
        /// ConfigData, with only the description in ConfigData.
        /// </summary>
        private void ProcessAccessPath(SortedList Sections)
        {
            DataSection NewAP = null;
            string[] line;

            string loc = string.Empty;
            string config = "'";
            string Priority = string.Empty;
            string Enable = string.Empty;
            string NetworkNode = string.Empty;
            int count = 0;
            bool ok = true;

            DataSection oldAP = (DataSection)Sections["AccessPath"];
            if (oldAP.Count > 1)
            {
                NewAP = new DataSection("AccessPath");
                if (delimiter.Equals(","))
                {
                    // The new header has no Name column; an access path is identified by its
                    // location.
                    NewAP.AddElement(this.ParseLine("'Item Location','Priority','Enable','Network Node','ConfigData'"));
                }
                else
                {
                    NewAP.AddElement(this.ParseLine("'Item Location'\t'Priority'\t'Enable'\t'Network Node'\t'ConfigData'"));
                }
            }
            for (int i = 1; i < oldAP.Count; i++)
            {
                // Priority, Enable and the node reference are reset for each row.
                Priority = string.Empty;
                Enable = string.Empty;
                NetworkNode = string.Empty;
                try
                {
                    ok = true;
                    config = "'";
                    count = 0;
                    line = oldAP.GetItem(i);

                    foreach (string col in oldAP.Columns)
                    {
                        if (col.ToUpper().Equals("'ITEM LOCATION'"))
                        {
                            loc = line[count];
                        }
                        else if (col.ToUpper().Equals("'DESCRIPTION'"))
                        {
                            string description = line[count];
                            description = description.TrimEnd('\'');
                            description = description.TrimStart('\'');
                            if (description.Length != 0)
                            {
                                description = description.Replace("\"", "\"\"");
                                config = config + "Description=\"" + description + "\";";
                            }
                        }
                        else if (col.ToUpper().Equals("'PRIORITY'"))
                        {
                            if (line[count].Length != 0)
                            {
                                Priority = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'ENABLE'"))
                        {
                            if (line[count].Length != 0)
                            {
                                Enable = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'NETWORK NODE'"))
                        {
                            if (line[count].Length != 0)
                            {
                                // Gets the same GUID prefix as filter node references, so
                                // ProcessSection can split it into three parts and find the node
                                // row.
                                NetworkNode = "'{21373F9E-AA59-4033-8FBD-D81CBC0E6813}." + line[count].TrimStart('\'');
                            }
                        }
                        else
                        {
                            ok = false;
                            break;
                        }
                        count ++;
                    }
                    if (ok)
                    {
                        config += "'";
                        // add line with proper delimiter
                        if (delimiter.Equals(","))
                        {
                            NewAP.AddElement(this.ParseLine(loc + "," + Priority + "," + Enable + "," + NetworkNode + "," +
                               config));
                        }
                        else
                        {
                            NewAP.AddElement(this.ParseLine(loc + "\t" + Priority + "\t" + Enable + "\t" + NetworkNode + "\t" +
                               config));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            if (NewAP != null)
            {
                // The rebuilt section replaces the old one under the same key.
                Sections.Remove("AccessPath");
                Sections.Add("AccessPath", NewAP);
            }
        }

        /// <summary>
        /// Rebuilds DataItem rows. Old device types become the display names that ProcessSection
        /// maps to codes. The address columns are folded into one DataAddress string by
        /// GenerateDataAddress. Display, file, label and update settings are packed into
        /// ConfigData.
        /// </summary>
        private void ProcessDataItem(SortedList Sections)
        {
            DataSection NewDI = null;
            string[] line;

            string itemloc = string.Empty;
            string Name = string.Empty;
            string config = "'";
            int count = 0;
            string Simulate = string.Empty;
            string SimSignal = string.Empty;
            string LocType = string.Empty;
            string StartAdd = string.Empty;
            string Bfield = string.Empty;
            string Bnumber = string.Empty;
            string Bcount = string.Empty;
            string devtype = string.Empty;
            string length = string.Empty;
            string vector = string.Empty;
            string elements = string.Empty;
            string ManOver = string.Empty;
            string useConv = string.Empty;
            string conv = string.Empty;
            string genAlarms = string.Empty;
            string limit = string.Empty;
            string digital = string.Empty;
            string Monitor = string.Empty;
            bool ok = true;

            DataSection oldDataItem = (DataSection)Sections["DataItem"];
            if (oldDataItem.Count > 1)
            {
                NewDI = new DataSection("DataItem");
                if (delimiter.Equals(","))
                {
                    // Monitor comes after ConfigData in this header, and the row is built in the
                    // same order below.
                    NewDI.AddElement(this.ParseLine("'Item Location','Name','Simple Data Type','Data Type','Simulate','Simulation Signal','Manual','Use Conversion','Conversion','Generate Alarms','Limit Alarm Def.','Digital Alarm Def.','ConfigData','Monitor'"));
                }
                else
                {
                    NewDI.AddElement(this.ParseLine("'Item Location'\t'Name'\t'Simple Data Type'\t'Data Type'\t'Simulate'\t'Simulation Signal'\t'Manual'\t'Use Conversion'\t'Conversion'\t'Generate Alarms'\t'Limit Alarm Def.'\t'Digital Alarm Def.'\t'ConfigData'\t'Monitor'"));
                }
            }
            for (int i = 1; i < oldDataItem.Count; i++)
            {
                Simulate = string.Empty;
                SimSignal = string.Empty;
                ManOver = string.Empty;
                devtype = string.Empty;
                length = string.Empty;
                useConv = string.Empty;
                conv = string.Empty;
                genAlarms = string.Empty;
                limit = string.Empty;
                digital = string.Empty;
                Monitor = string.Empty;
                // The address parts are reset for each row so GenerateDataAddress never sees the
                // previous row's values.
                LocType = StartAdd = Bfield = Bnumber = Bcount = vector = elements = string.Empty;
                try
                {
                    ok = true;
                    config = "'";
                    count = 0;
                    line = oldDataItem.GetItem(i);

                    foreach (string col in oldDataItem.Columns)
                    {
                        if (col.ToUpper().Equals("'ITEM LOCATION'"))
                        {
                            itemloc = line[count];
                        }
                        else if (col.ToUpper().Equals("'NAME'"))
                        {
                            Name = line[count];
                        }
                        else if (col.ToUpper().Equals("'SIMULATE'"))
                        {
                            if (line[count].Length != 0)
                            {
                                Simulate = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'SIMULATION SIGNAL'"))
                        {
                            if (line[count].Length != 0)
                            {
                                SimSignal = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'LOCATION TYPE'"))
                        {
                            if (line[count].Length != 0)
                            {
                                LocType = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'STARTING ADDRESS'"))
                        {
                            if (line[count].Length != 0)
                            {
                                StartAdd = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'BIT FIELD'"))
                        {
                            if (line[count].Length != 0)
                            {
                                Bfield = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'BIT NUMBER'"))
                        {
                            if (line[count].Length != 0)
                            {
                                Bnumber = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'BIT COUNT'"))
                        {
                            if (line[count].Length != 0)
                            {
                                Bcount = line[count];
                            }
                        }                        
                        else if (col.ToUpper().Equals("'DEVICE DATA TYPE'"))
                        {
                            if (line[count].Length != 0)
                            {
                                // Old device type names map to the display names in
                                // ProcessSection's SimpleDataType table; 'DINT' becomes SIGNED
                                // 32-BIT. Any other non-empty value becomes DEFAULT, and an empty
                                // cell leaves devtype empty.
                                switch(line[count].ToUpper())
                                {
                                    case "'BOOL'":
                                        devtype = "BOOLEAN";
                                        break;
                                    case "'INT'":
                                        devtype = "SIGNED 16-BIT";
                                        break;
                                    case "'DINT'":
                                        devtype = "SIGNED 32-BIT";
                                        break;
                                    case "'UINT'":
                                        devtype = "UNSIGNED 16-BIT";
                                        break;
                                    case "'UDINT'":
                                        devtype = "UNSIGNED 32-BIT";
                                        break;
                                    case "'REAL'":
                                        devtype = "IEEE 32-BIT";
                                        break;
                                    case "'STRING'":
                                        devtype = "STRING 8-BIT ASCII";
                                        break;
                                    default:
                                        devtype = "DEFAULT";
                                        break;
                                }
                            }
                        }
                        else if (col.ToUpper().Equals("'DATA LENGTH'"))
                        {
                            string tempLen = line[count];
                            tempLen = tempLen.TrimEnd('\'');
                            tempLen = tempLen.TrimStart('\'');
                            if (tempLen.Length != 0)
                            {
                                // The data length goes into ConfigData as StrLength, without
                                // quotes.
                                config = config + "StrLength=" + tempLen + ";";
                            }
                        }
                        else if (col.ToUpper().Equals("'VECTOR'"))
                        {
                            if (line[count].Length != 0)
                            {
                                vector = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'NUMBER OF ELEMENTS'"))
                        {
                            if (line[count].Length != 0)
                            {
                                elements = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'MANUAL'"))
                        {
                            if (line[count].Length != 0)
                            {
                                ManOver = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'MANUAL VALUE'"))
                        {
                            // The manual value is stored quoted as ManualValue, with inner double
                            // quotes doubled.
                            string ManVV = line[count];
                            ManVV = ManVV.TrimEnd('\'');
                            ManVV = ManVV.TrimStart('\'');
                            if (ManVV.Length != 0)
                            {
                                ManVV = ManVV.Replace("\"", "\"\"");
                                config = config + "ManualValue=\"" + ManVV + "\";";
                            }
                        }
                        else if (col.ToUpper().Equals("'USE CONVERSION'"))
                        {
                            if (line[count].Length != 0)
                            {
                                useConv = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'CONVERSION'"))
                        {
                            if (line[count].Length != 0)
                            {
                                conv = line[count];
                            }
                        }                        
                        else if (col.ToUpper().Equals("'MESSAGE PREFIX'"))
                        {
                            string temp = line[count];
                            temp = temp.TrimEnd('\'');
                            temp = temp.TrimStart('\'');
                            if (temp.Length != 0)
                            {
                                temp = temp.Replace("\"", "\"\"");
                                config = config + "AlarmMessagePrefix=\"" + temp + "\";";
                            }
                        }
                        else if (col.ToUpper().Equals("'GENERATE ALARMS'"))
                        {
                            if (line[count].Length != 0)
                            {
                                genAlarms = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'LIMIT ALARM DEF.'"))
                        {
                            if (line[count].Length != 0)
                            {
                                limit = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'DIGITAL ALARM DEF.'"))
                        {
                            if (line[count].Length != 0)
                            {
                                digital = line[count];
                            }
                        }
                        else if (col.ToUpper().Equals("'EU UNITS'"))
                        {
                            string Unit = line[count];
                            Unit = Unit.TrimEnd('\'');
                            Unit = Unit.TrimStart('\'');
                            if (Unit.Length != 0)
                            {
                                Unit = Unit.Replace("\"", "\"\"");
                                // Engineering units are stored quoted as EUUnits, escaped like the
                                // description.
                                config = config + "EUUnits=\"" + Unit + "\";";
                            }
                        }
                        else if (col.ToUpper().Equals("'DESCRIPTION'"))
                        {
                            string description = line[count];
                            description = description.TrimEnd('\'');
                            description = description.TrimStart('\'');
                            if (description.Length != 0)
                            {
                                description = description.Replace("\"", "\"\"");
                                config = config + "Description=\"" + description + "\";";
                            }
                        }
                        else if (col.ToUpper().Equals("'CLOSE LABEL'"))
                        {
                            string tempClose = line[count];
                            tempClose = tempClose.TrimEnd('\'');
                            tempClose = tempClose.TrimStart('\'');
                            if (tempClose.Length != 0)
                            {
                                config = config + "CloseLabel=\"" + tempClose + "\";";
                            }
                        }
                        else if (col.ToUpper().Equals("'OPEN LABEL'"))
                        {
                            string tempOpen = line[count];
                            tempOpen = tempOpen.TrimEnd('\'');
                            tempOpen = tempOpen.TrimStart('\'');
                            if (tempOpen.Length != 0)
                            {
                                tempOpen = tempOpen.Replace("\"", "\"\"");
                                config = config + "OpenLabel=\"" + tempOpen + "\";";
                            }
                        }
                        else if (col.ToUpper().Equals("'FOREGROUND COLOR'"))
                        {
                            string Fore = line[count];
                            Fore = Fore.TrimEnd('\'');
                            Fore = Fore.TrimStart('\'');
                            if (Fore.Length != 0)
                            {
                                // Colours are copied without quotes as FgColor and BkColor.
                                config = config + "FgColor=" + Fore + ";";
                            }
                        }
                        else if (col.ToUpper().Equals("'BACKGROUND COLOR'"))
                        {
                            string back = line[count];
                            back = back.TrimEnd('\'');
                            back = back.TrimStart('\'');
                            if (back.Length != 0)
                            {
                                config = config + "BkColor=" + back + ";";
                            }
                        }
                        else if (col.ToUpper().Equals("'BLINK'"))
                        {
                            string tempBlink = line[count];
                            tempBlink = tempBlink.TrimEnd('\'');
                            tempBlink = tempBlink.TrimStart('\'');
                            if (tempBlink.Length != 0)
                            {
                                // The blink test reads the raw cell, so only an exact 'NO', in any
                                // case, writes Blink=0.
                                if (line[count].ToUpper().Equals("'NO'"))
                                {
                                    config += "Blink=0;";
                                }
                                else
                                {
                                    config += "Blink=1;";
                                }
                            }
                        }
                        else if (col.ToUpper().Equals("'BMP FILE'"))
                        {
                            string bitmap = line[count];
                            bitmap = bitmap.TrimEnd('\'');
                            bitmap = bitmap.TrimStart('\'');
                            if (bitmap.Length != 0)
                            {
                                bitmap = bitmap.Replace("\"", "\"\"");
                                // The bitmap, sound, HTML and AVI file paths are each stored
                                // quoted, with inner double quotes doubled.
                                config = config + "BMPFile=\"" + bitmap + "\";";
                            }
                        }
                        else if (col.ToUpper().Equals("'SOUND FILE'"))
                        {
                            string soundf = line[count];
                            soundf = soundf.TrimEnd('\'');
                            soundf = soundf.TrimStart('\'');
                            if (soundf.Length != 0)
                            {
                                soundf = soundf.Replace("\"", "\"\"");
                                config = config + "SoundFile=\"" + soundf + "\";";
                            }
                        }
                        else if (col.ToUpper().Equals("'HTML FILE'"))
                        {
                            string htmlf = line[count];
                            htmlf = htmlf.TrimEnd('\'');
                            htmlf = htmlf.TrimStart('\'');
                            if (htmlf.Length != 0)
                            {
                                htmlf = htmlf.Replace("\"", "\"\"");
                                config = config + "HtmlFile=\"" + htmlf + "\";";
                            }
                        }
                        else if (col.ToUpper().Equals("'AVI FILE'"))
                        {
                            string Aviff = line[count];
                            Aviff = Aviff.TrimEnd('\'');
                            Aviff = Aviff.TrimStart('\'');
                            if (Aviff.Length != 0)
                            {
                                Aviff = Aviff.Replace("\"", "\"\"");
                                config = config + "AviFile=\"" + Aviff + "\";";
                            }
                        }
                        else if (col.ToUpper().Equals("'DATA UPDATES'"))
                        {
                            if (line[count].Length != 0)
                            {
                                string temp = line[count];
                                temp = temp.TrimEnd('\'');
                                temp = temp.TrimStart('\'');
                                if (temp.Length != 0)
                                {
                                    // Update modes are matched exactly, including case, and become
                                    // UpdateFlags 1, 2, 3, 5 or 7. Any other text becomes 0.
                                    if (temp.Equals("Solicited"))
                                    {
                                        config += "UpdateFlags=1;";
                                    }
                                    else if (temp.Equals("Unsolicited"))
                                    {
                                        config += "UpdateFlags=2;";
                                    }
                                    else if (temp.Equals("Solicited, Unsolicited"))
                                    {
                                        config += "UpdateFlags=3;";
                                    }
                                    else if (temp.Equals("Unsolicited with Update Timer"))
                                    {
                                        config += "UpdateFlags=5;";
                                    }
                                    else if (temp.Equals("Solicited, Unsolicited with Update Timer"))
                                    {
                                        config += "UpdateFlags=7;";
                                    }
                                    else
                                    {
                                        config += "UpdateFlags=0;";
                                    }
                                }
                                else
                                {
                                    config += "UpdateFlags=0;";
                                }
                            }
                        }
                        else if (col.ToUpper().Equals("'UNSOLICITED UPDATE LATE INTERVAL'"))
                        {
                            string UnsLate = line[count];
                            UnsLate = UnsLate.TrimEnd('\'');
                            UnsLate = UnsLate.TrimStart('\'');
                            if (UnsLate.Length != 0)
                            {
                                // The late interval is copied without quotes as
                                // UnsUpdateLateInterval.
                                config = config + "UnsUpdateLateInterval=" + UnsLate + ";";
                            }
                        }
                        else if (col.ToUpper().Equals("'DISABLE WRITES'"))
                        {
                            string ManVV = line[count];
                            ManVV = ManVV.TrimEnd('\'');
                            ManVV = ManVV.TrimStart('\'');
                            if (ManVV.Length != 0)
                            {
                                // As in the other Process methods, a non-empty cell reading
                                // exactly 'NO' writes DisableWrites=0, and any other non-empty
                                // cell writes 1.
                                if (line[count].ToUpper().Equals("'NO'"))
                                {
                                    config += "DisableWrites=0;";
                                }
                                else
                                {
                                    config += "DisableWrites=1;";
                                }
                            }
                        }
                        else if (col.ToUpper().Equals("'MONITOR'"))
                        {
                            if (line[count].Length != 0)
                            {
                                // Monitor stays a separate column, written last.
                                Monitor = line[count];
                            }
                        }
                        else
                        {
                            ok = false;
                            break;
                        }
                        count++;
                    }
                    if (ok)
                    {
                        // Generate Data Address
                        string DataAddress = string.Empty;
                        // The address parts are combined only after the whole row has been read,
                        // because their columns can come in any order.
                        DataAddress = GenerateDataAddress(LocType, StartAdd, Bfield, Bnumber, Bcount, vector, elements);

                        // Add Extra stuff to Config Data
                        config = config + "DataAddress=\"" + DataAddress + "\";";
                        // The closing quote ends ConfigData before the bit field check, which only
                        // changes devtype.
                        config += "'";
                        // A bit field spanning more than one bit is stored with the type DEFAULT,
                        // whatever the device type was. Bcount must then be a base-10 integer, or
                        // Convert.ToInt32 throws and the row is dropped.
                        if (Bfield.ToUpper().Equals("'YES'"))
                        {
                            int tCount = Convert.ToInt32(Bcount, 10);
                            if (tCount > 1)
                            {
                                devtype = "DEFAULT";
                            }
                        }
                        // add line with proper delimiter
                        if (delimiter.Equals(","))
                        {
                            // The cells follow the header order, with ConfigData before Monitor.
                            NewDI.AddElement(this.ParseLine(itemloc + "," + Name + "," + devtype + "," + length + "," + Simulate + "," + 
                                SimSignal + "," + ManOver + "," + useConv + "," + conv + "," + genAlarms + "," + 
                                limit + "," + digital + "," + config + "," + Monitor));
                        }
                        else
                        {
                            NewDI.AddElement(this.ParseLine(itemloc + "\t" + Name + "\t" + devtype + "\t" + length + "\t" + Simulate + "\t" + 
                                SimSignal + "\t" + ManOver + "\t" + useConv + "\t" + conv + "\t" + genAlarms + "\t" + 
                                limit + "\t" + digital + "\t" + config + "\t" + Monitor));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            if (NewDI != null)
            {
                // The rebuilt section replaces the old one under the same key.
                Sections.Remove("DataItem");
                Sections.Add("DataItem",NewDI);
            }
        }

        /// <summary>
        /// Builds the address string from the old columns: a one-digit prefix from the location
        /// type, then the starting address padded to five characters, then either /bit[,count] for
        /// a bit field or [elements] for a vector. A holding register at 12 with bit 3 and count 4
        /// gives 400012/3,4, and the same address as a vector of 10 gives 400012[10].
        /// </summary>
        private string GenerateDataAddress(string LocationType, string StartingAddress, string BitField,
                                            string BitNumber, string BitCount, string Vector, 
                                            string NumberOfElements)
        {
            string DataAddress = string.Empty;
            
            // Location types are matched uppercase with their quotes; an unknown type adds no
            // prefix.
            switch (LocationType.ToUpper())
            {
                case "'HOLDING REGISTER (WORD, R/W)'":
                    DataAddress = "4";
                    break;

                case "'GENERAL REGISTER (WORD, R/W)'":
                    DataAddress = "6";
                    break;

                case "'INPUT REGISTER (WORD, R/W)'":
                    DataAddress = "3";
                    break;

                case "'INPUT (BIT, RO)'":
                    DataAddress = "1";
                    break;

                case "'COIL (BIT, R/W)'":
                    DataAddress = "0";
                    break;
            }
            // make sure that it is at least 5 chars
            while (StartingAddress.Length < 5) 
            {
                StartingAddress = "0" + StartingAddress;
            }
            // Longer addresses are kept whole, so 123456 in a holding register gives 4123456.
            DataAddress = DataAddress + StartingAddress;
            // Bit field takes precedence when both flags read 'YES'. A count of 1 or less adds
            // only the bit number, as in 400012/3.
            if (BitField.ToUpper().Equals("'YES'"))
            {
                // add bit number
                int temp = 0;
                DataAddress = DataAddress + "/" + BitNumber;
                // add bit count if > 1
                temp = Convert.ToInt32(BitCount, 10);
                if (temp > 1)
                {
                    DataAddress = DataAddress + "," + temp.ToString();
                }
            }
            else if (Vector.ToUpper().Equals("'YES'"))
            {
                // add number of elements
                DataAddress = DataAddress + "[" + NumberOfElements + "]";
            }
            return DataAddress;
        }

        /// <summary>
        /// Returns the name of the filter group at Location, creating the
        /// UnsolicitedMessageFilterGroup section and a new group row when needed. A new group is
        /// named New Group followed by LastGroupNumber, which is then raised for the caller.
        /// </summary>
        private string GetTheGroupName(string Location, 
                                       ref int LastGroupNumber,
                                       SortedList Sections)
        {
            DataSection UMFGroup = null;
            string name = string.Empty;
            // The group section is created on first use and added to Sections at once, so later
            // calls and ProcessSection find it.
            if (!Sections.ContainsKey("UnsolicitedMessageFilterGroup"))
            {
                UMFGroup = new DataSection("UnsolicitedMessageFilterGroup");
                Sections.Add("UnsolicitedMessageFilterGroup",UMFGroup);
                // add title with proper delimiter
                if (delimiter.Equals(","))
                {
                    UMFGroup.AddElement(this.ParseLine("'Item Location','Name','PriorityUnsolicited','Enable','ConfigData'"));
                }
                else
                {
                    UMFGroup.AddElement(this.ParseLine("'Item Location'\t'Name'\t'PriorityUnsolicited'\t'Enable'\t'ConfigData'"));
                }
            }
            else
            {
                UMFGroup = (DataSection)(Sections["UnsolicitedMessageFilterGroup"]);
            }
            // The comparison is case-insensitive against each group row's location, with quotes
            // removed from Location. If several rows match, the last one's name is returned.
            for (int i = 1; i < UMFGroup.Count; i++)
            {
                Location = Location.TrimEnd('\'');
                Location = Location.TrimStart('\'');
                if (UMFGroup.GetLocation(i).ToUpper().Equals(Location.ToUpper()))
                {
                    name = UMFGroup.GetName(i);
                }
            }
            // An empty name means no group exists at this location yet. One is added here, and
            // later filters at the same location reuse it.
            if (name.Length == 0)
            {
                // add line with proper delimiter
                if (delimiter.Equals(","))
                {
                    // The new row carries the location, the generated name, and 'No' and 'Yes' for
                    // PriorityUnsolicited and Enable.
                    UMFGroup.AddElement(this.ParseLine(Location + ",'New Group" + LastGroupNumber.ToString()
                        + "','No','Yes'"));
                }
                else
                {
                    UMFGroup.AddElement(this.ParseLine(Location + "\t'New Group" + LastGroupNumber.ToString()
                        + "'\t'No'\t'Yes'"));
                }
                name = "New Group" + LastGroupNumber.ToString();
                LastGroupNumber ++;
            }
            return name;
        }

        public void CreateBaseDocument(ref XmlDataDocument doc, ref SortedList Sections, ref string Version, object parentObj)
        {
            string MemDataSet = "<NewDataSet></NewDataSet>";
            XmlNode nnode;
            XmlNode parent;

            // Loading replaces whatever doc held before.
            doc.Load(new System.IO.StringReader(MemDataSet));

            // Add Address Space Root
            nnode = doc.CreateNode("element","AddressSpaceRoot",string.Empty);
            parent = doc.DocumentElement.AppendChild(nnode);

            CreateNode(parent,doc,"ID","1");
            CreateNode(parent,doc,"ParentID","0");
            CreateNode(parent,doc,"Name","%RESOURCE_ID%=40508");
            CreateNode(parent,doc,"Sequence","0");
            // Address space rows find this root through the key \\Address Space_AddressSpace,
            // which pairs the location \\Address Space with the AddressSpace type.
            NodeLocationList.Add("\\\\Address Space_AddressSpace",parent);
            TypeLocationList.Add("\\\\Address Space_AddressSpace","AddressSpace");

            // Add Conversions Root
            nnode = doc.CreateNode("element","ConversionsRoot",string.Empty);
            parent = doc.DocumentElement.AppendChild(nnode);

            CreateNode(parent,doc,"ID","1");
            CreateNode(parent,doc,"ParentID","0");
            CreateNode(parent,doc,"Name","%RESOURCE_ID%=40505");
            CreateNode(parent,doc,"Sequence","0");
            // This key has no type suffix, and every key GetParentNode builds contains an
            // underscore, so GetParentNode never returns this node. ProcessSection reaches the
            // conversions, signals and alarm roots through doc.DocumentElement instead.
            NodeLocationList.Add("\\\\Conversions",parent);

            // Add Simulation Signals Root
            nnode = doc.CreateNode("element","SimulationSignalsRoot",string.Empty);
            parent = doc.DocumentElement.AppendChild(nnode);

            CreateNode(parent,doc,"ID","1");
            CreateNode(parent,doc,"ParentID","0");
            CreateNode(parent,doc,"Name","%RESOURCE_ID%=40506");
            CreateNode(parent,doc,"Sequence","0");
            NodeLocationList.Add("\\\\Simulation Signals",parent);

            // Add Alarm Definitions Root
            nnode = doc.CreateNode("element","AlarmDefinitionsRoot",string.Empty);
            parent = doc.DocumentElement.AppendChild(nnode);

            CreateNode(parent,doc,"ID","1");
            CreateNode(parent,doc,"ParentID","0");
            CreateNode(parent,doc,"Name","%RESOURCE_ID%=40507");
            CreateNode(parent,doc,"Sequence","0");
            NodeLocationList.Add("\\\\Alarm Definitions",parent);

            // Add Driver Classes Root
            nnode = doc.CreateNode("element","DriverClassesRoot",string.Empty);
            parent = doc.DocumentElement.AppendChild(nnode);

            CreateNode(parent,doc,"ID","1");
            CreateNode(parent,doc,"ParentID","0");
            CreateNode(parent,doc,"Name","%RESOURCE_ID%=506");
            CreateNode(parent,doc,"Sequence","0");
            // The driver classes root is registered under the Network Connections location with
            // the NetworkConnections type. That is the key a driver class row at \\Network
            // Connections resolves.
            NodeLocationList.Add("\\\\Network Connections_NetworkConnections",parent);
            TypeLocationList.Add("\\\\Network Connections_NetworkConnections","NetworkConnections");

            nnode = doc.CreateNode("element","DataSetVersion",string.Empty);
            parent = doc.DocumentElement.AppendChild(nnode);

            CreateNode(parent,doc,"ID","1");
            CreateNode(parent,doc,"ParentID","0");
            if ((Version.Equals("0.5.0.0")) || (Version.Equals("0.7.0.0")))
            {
                CreateNode(parent,doc,"Version","1.0.0.0");
            }
            else
            {
                CreateNode(parent,doc,"Version",Version);
            }

            XmlDeclaration xmldecl;
            // The declaration has version 1.0, no encoding attribute because the encoding is
            // empty, and standalone yes. It is placed before the root element.
            xmldecl = doc.CreateXmlDeclaration("1.0", string.Empty, "yes");
            XmlElement root = doc.DocumentElement;
            doc.InsertBefore(xmldecl, root);

            if (Version.Equals("0.5.0.0"))
            {
                UpgradeMBX(Sections, parentObj);
            }
        }

        /// <summary>
        /// Creates an element with no namespace, sets its text, appends it as the last child of
        /// ParentNode and returns it.
        /// </summary>
        private XmlNode CreateNode(XmlNode ParentNode, XmlDataDocument doc, string Name, string Value)
        {
            XmlNode nnode;

            nnode = doc.CreateNode("element",Name,string.Empty);
            nnode.InnerText = Value;
            ParentNode.AppendChild(nnode);
            return nnode;
        }

        /// <summary>
        /// Reads a whole export into Sections, keyed by section name, and sets Version. A file
        /// whose first line starts with '$ uses single-quoted cells and ParseLine. Any other file
        /// uses ParseNewLine with double-quote aware splitting.
        /// </summary>
        public void ReadFile(StreamReader file, ref SortedList Sections, ref string Version)
        {
            // get first line if it is blank or a comment
            string newline;
            DataSection new_section = null;
            bool v5Format = false;
            string name;
            DataSection ds;
            string[] col;
            int count;
            string[] item;

            // The first line is used for format detection and is also processed by the loop below,
            // since it is not read again.
            newline = file.ReadLine();
            if (newline != null)
            {
                newline = newline.Trim();
                // A leading '$ marks the quoted format.
                if (newline.StartsWith("'$"))
                {
                    v5Format = true;
                }
            }
            if (v5Format)
            {
                // read until end of file.
                while (newline != null)
                {
                    newline = newline.Trim();
                    // Blank lines and lines starting with a semicolon are skipped as comments.
                    if ((newline.Length != 0) && (!newline.StartsWith(";")))
                    {
                        FixExcelProblems(ref newline);
                        // The cleanup runs before this test; lines starting with '$ are then
                        // skipped.
                        if (!newline.StartsWith("'$"))
                        {
                            // New section found
                            if (newline.StartsWith("'#"))
                            {
                                // A section header such as '# Data Item' becomes the key DataItem
                                // once #, spaces and quotes are removed. A repeated section name
                                // makes Sections.Add throw out of ReadFile.
                                new_section = null;
                                name = string.Empty;
                                name = newline.Replace("#",string.Empty);
                                name = name.Replace(" ",string.Empty);
                                name = name.Replace("'",string.Empty);
                                new_section = new DataSection(name);
                                Sections.Add(name,new_section);
                            }
                            else
                            {
                                // Rows before the first section header are ignored. The first row
                                // added to a section serves as its header.
                                if (new_section != null)
                                {
                                    new_section.AddElement(this.ParseLine(newline));
                                }
                            }
                        }
                    }
                    newline = file.ReadLine();
                }
                // With a DataSetVersion section, Version is the 'Version' cell of its first data
                // row.
                if (Sections.ContainsKey("DataSetVersion"))
                {
                    ds = (DataSection)(Sections["DataSetVersion"]);
                    col = ds.Columns;
                    count = 0;
                    foreach (string key in col)
                    {
                        if (key.ToUpper().Equals("'VERSION'"))
                        {
                            break;
                        }
                        count++;
                    }

                    // Count >= 2 means a data row follows the header; otherwise Version is left as
                    // passed in.
                    if (ds.Count >= 2)
                    {
                        item = ds.GetItem(1);
                        Version = item[count];
                    }
                }
                else
                {
                    foreach(DataSection nds in Sections.Values)
                    {
                        if (nds.Count != 0)
                        {
                            col = nds.Columns;
                            foreach(string key in col)
                            {
                                // Header cells are compared uppercase with quotes removed, so
                                // 'ConfigData' and CONFIGDATA both match.
                                name = key.ToUpper();
                                name = name.Replace("'",string.Empty);
                                if (name.Equals("CONFIGDATA"))
                                {
                                    Version = "0.7.0.0";
                                    break;
                                }
                            }
                            // is this really a nds type table?
                            if (Version != string.Empty)
                            {
                                break;
                            }
                        }
                    }
                    // if none found, it's .5
                    if (Version == string.Empty)
                    {
                        Version = "0.5.0.0";
                    }
                }
            }
            else
            {
                while (newline != null)
                {
                    newline = newline.Trim();
                    if ((newline.Length != 0) && (!newline.StartsWith(";")))
                    {
                        // Trailing commas, the empty cells that pad a row, are removed before
                        // parsing.
                        newline = newline.TrimEnd(',');
                        // In this format section headers start with # and carry no quotes, so only
                        // # and spaces are removed.
                        if (newline.StartsWith("#"))
                        {
                            new_section = null;
                            name = string.Empty;
                            name = newline.Replace("#",string.Empty);
                            name = name.Replace(" ",string.Empty);
                            new_section = new DataSection(name);
                            Sections.Add(name,new_section);
                        }
                        else
                        {
                            if (new_section != null)
                            {
                                new_section.AddElement(this.ParseNewLine(newline));
                            }
                        }
                    }
                    newline = file.ReadLine();
                }
                if (Sections.ContainsKey("DataSetVersion"))
                {
                    ds = (DataSection)(Sections["DataSetVersion"]);
                    col = ds.Columns;
                    count = 0;
                    foreach (string key in col)
                    {
                        // Here the version header is matched without quotes. When no
                        // DataSetVersion section exists, Version is left as passed in.
                        if (key.ToUpper().Equals("VERSION"))
                        {
                            break;
                        }
                        count++;
                    }

                    if (ds.Count >= 2)
                    {
                        item = ds.GetItem(1);
                        Version = item[count];
                    }
                }
            }


        }

        /// <summary>
        /// Excel us quirky and makes all of it's sheets at least 256 columns.  This fixes it.
        /// </summary>
        private void FixExcelProblems(ref string line)
        {
            // Doubled double quotes around a ConfigData value are collapsed: Description=""abc"";
            // becomes Description="abc";.
            line = line.Replace("=\"\"", "=\"");
            line = line.Replace("\"\";", "\";");
            line = line.Replace("\"\"'", "\"'");
            // The second identical pass handles a run of three quotes before the apostrophe. """'
            // becomes ""' on the first pass and "' on the second, because Replace does not rescan
            // its own output.
            line = line.Replace("\"\"'", "\"'");
            
            if (delimiter.Equals(","))
            {
                // A double quote wrapped around a single-quoted cell is removed on both sides:
                // ,"'abc'", becomes ,'abc',.
                line = line.Replace(",\"'", ",'");
                line = line.Replace("'\",", "',");
            }
            else
            {
                line = line.Replace("\t\"'", "\t'");
                line = line.Replace("'\"\t", "'\t");
            }
            // Trailing padding is stripped in order: double quotes, then commas, then tabs. For
            // 'x',,, only the commas go, leaving 'x'.
            line = line.TrimEnd('\"');
            line = line.TrimEnd(',');
            line = line.TrimEnd('\t');
        }

        /// <summary>
        /// Splits up the line by a tab.  
        /// </summary>
        /// <param name="line">Line to split</param>
        private string[] ParseLine(string line)
        {
            // Only comma mode needs a scan: commas outside single-quoted cells become tabs, and
            // the line is then split on tabs. In tab mode the line is split directly, so a tab
            // inside a cell still splits it.
            if (delimiter.Equals(","))
            {
                char[] chars = line.ToCharArray();
                bool InStringLiteral = false;
                int i = 0;
                line = string.Empty;
                bool SkipNext = false;

                // find ' mixed with ,
                foreach (char c in chars)
                {
                    if (!SkipNext)
                    {
                        // A quote opens a cell. Inside a cell, two quotes in a row are an escaped
                        // quote and keep the cell open, while a single quote closes it. For
                        // 'a,b','c''d',e the result is 'a,b', 'c''d' and e, with quotes kept.
                        if (c == '\'')
                        {
                            if (InStringLiteral == false)
                            {
                                InStringLiteral = true;
                            }
                            else
                            {
                                if ((i+1) < chars.Length)
                                {
                                    if (chars[i+1] == '\'')
                                    {
                                        InStringLiteral = true;
                                        SkipNext = true;
                                    }
                                    else
                                    {
                                        InStringLiteral = false;
                                    }
                                }
                                else
                                {
                                    InStringLiteral = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        SkipNext = false;
                    }
                    if (c == ',')
                    {
                        if (InStringLiteral == false)
                        {
                            // Only commas outside a quoted cell are replaced, so commas inside
                            // cells stay part of the value.
                            chars[i] = '\t';
                        }
                    }
                    i++;
                }

                // put back together
                foreach (char c in chars)
                {
                    line = line + c;
                }
            }

            // Tabs already present in the line split cells in both modes.
            return line.Split('\t');
        }

        /// <summary>
        /// Splits up the line by a tab.  New files have given up on the 250 column issue and
        /// mulitple delimiters.  Since the file version isn't known when splitting,
        /// this has to be done here.
        /// </summary>
        /// <param name="line">Line to split</param>
        private string[] ParseNewLine(string line)
        {
            // Runs the same scan as ParseLine but treats double quotes as cell delimiters: "a,b",c
            // splits into "a,b" and c, with quotes kept. A doubled double quote inside a cell
            // keeps the cell open.
            if (delimiter.Equals(","))
            {
                char[] chars = line.ToCharArray();
                bool InStringLiteral = false;
                int i = 0;
                line = string.Empty;
                bool SkipNext = false;

                // find " mixed with ,
                foreach (char c in chars)
                {
                    if (!SkipNext)
                    {
                        if (c == '"')
                        {
                            if (InStringLiteral == false)
                            {
                                InStringLiteral = true;
                            }
                            else
                            {
                                if ((i+1) < chars.Length)
                                {
                                    if (chars[i+1] == '"')
                                    {
                                        InStringLiteral = true;
                                        SkipNext = true;
                                    }
                                    else
                                    {
                                        InStringLiteral = false;
                                    }
                                }
                                else
                                {
                                    InStringLiteral = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        SkipNext = false;
                    }

                    if (c == ',')
                    {
                        if (InStringLiteral == false)
                        {
                            // As in ParseLine, the comma becomes a tab only outside a quoted cell.
                            chars[i] = '\t';
                        }
                    }
                    i++;
                }

                // put back together
                foreach (char c in chars)
                {
                    line = line + c;
                }
            }

            // In tab mode the line is split as read, with no quote handling.
            return line.Split('\t');
        }

        /// <summary>
        /// The level digits stripped from tags to get the base type used in lookup keys and in
        /// ProcessSection's field tests. Devices3 and Folders45 become Devices and Folders; tags
        /// built here only end in digits 1 to 5.
        /// </summary>
        private static char[] trimChars = {'1','2','3','4','5'};
        /// <summary>
        /// The separator between key=value pairs in ConfigData; ParseV5ConfigData splits on it
        /// unless it falls inside double quotes.
        /// </summary>
        private static string ConfigDataSep = ";";
    }
}
