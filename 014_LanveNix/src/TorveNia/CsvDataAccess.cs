using System;
using System.Data;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;
using System.Threading;
using CybOpc;
using LanveNix;
using ZenmeRa;
using Progress = TelbeRix.Progress;


namespace TorveNia
{
	public class CsvDataAccess : CybOpc.ICybOpcDSAccess
	{  

		#region Private members

		private string Version = string.Empty;
		private ManualResetEvent cancelLoadSaveEvent;
		private Progress progress;
		private CommonConversion CommonConv = new CommonConversion(",");
		private ManualResetEvent ProgressStartedEvent = new ManualResetEvent(false);
		private SortedList Sections = new SortedList();		
		private XmlDataDocument doc;
        private static char[] trimChars = new char[]{'1', '2', '3', '4', '5'};
        private string connectionString;
        

		#endregion

		public CsvDataAccess()
		{           
        } 		

		protected void Save(string connectionString, DataSet ds, object parentObj, int MaxConfigDataColumns)
		{
			FileStream fs = null;
			StreamWriter sw = null;
			try
			{
				cancelLoadSaveEvent = new ManualResetEvent(false);
				progress = new Progress(cancelLoadSaveEvent);
				progress.SetStatusText("Saving:",connectionString);                            
				ProgressStartedEvent.Reset();
				Thread t = new Thread(new ThreadStart(this.UpdateProgress));                    
				t.Start();                
                ProgressStartedEvent.WaitOne();

                this.connectionString = connectionString;			
				
				//exit if cancel is pressed
				if(cancelLoadSaveEvent.WaitOne(0,false))
					throw new Exception("Save was canceled");

				fs = new FileStream(connectionString,FileMode.Create);
				sw = new StreamWriter(fs,System.Text.Encoding.UTF8);				
				SaveDataSet(ds,sw,progress,cancelLoadSaveEvent, MaxConfigDataColumns );

				//exit if cancel is pressed
				if(cancelLoadSaveEvent.WaitOne(0,false))
					throw new Exception("Save was canceled");
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally
			{
				if(this.progress!=null)
					this.progress.Invoke(new System.Windows.Forms.MethodInvoker(this.progress.Close));
				if(sw!=null)
					sw.Close();
				if(fs!=null)
					fs.Close();
			}
		}

        protected string ConnectionString
        {
            get 
            {
                return connectionString;
            }
        }

		protected DataSet Load(string connectionString, object parentObj)
		{
            StreamReader s = new StreamReader(connectionString, System.Text.Encoding.UTF8);
			DataSet retVal = null;            
			try
			{
				cancelLoadSaveEvent = new ManualResetEvent(false);
				progress = new Progress(cancelLoadSaveEvent);
				progress.SetStatusText("Loading:",connectionString);                            
				ProgressStartedEvent.Reset();
				Thread t = new Thread(new ThreadStart(this.UpdateProgress));                    
				t.Start();                
                ProgressStartedEvent.WaitOne();
				
                this.connectionString = connectionString;

                //Read in the data into the sections of the file.
				CommonConv.ReadFile(s,ref Sections,ref Version);

				if(cancelLoadSaveEvent.WaitOne(0,false))
					throw new Exception("Load was canceled");

				//This generates an ever expanding base document for later inserts.
				doc = new XmlDataDocument();
				CommonConv.CreateBaseDocument(ref doc, ref Sections, ref Version, progress);                

				if(cancelLoadSaveEvent.WaitOne(0,false))
					throw new Exception("Load was canceled");

				if(Version.Equals("0.5.0.0") || Version.Equals("0.7.0.0")) //If it is the old version then convert
				{
					//A write with progress
					MemoryStream memStr = new MemoryStream();
					XmlTextWriter xw = new XmlTextWriter(memStr,Encoding.Unicode);
					//Nice looking xml!
					xw.Formatting = Formatting.Indented;
                    if (Version.Equals("0.7.0.0"))
                    {
                        progress.SetStatusText("Checking for consistency with the current version.", string.Empty);
                        CommonConv.CheckDHXConfigDataForQuotes(Sections);
                    }


					progress.SetStatusText("Loading Driver Classes",string.Empty);
					CommonConv.ProcessSection("DriverClass", Sections, doc); //Driver class
					//Exit if cancel is pressed
					if(cancelLoadSaveEvent.WaitOne(0,false))
						throw new Exception("Load was canceled");

					progress.SetStatusText("Loading Network Connections",string.Empty);
					CommonConv.ProcessSection("NetworkConnection", Sections, doc);
					//Exit if cancel is pressed
					if(cancelLoadSaveEvent.WaitOne(0,false))
						throw new Exception("Load was canceled");

					progress.SetStatusText("Loading Network Nodes",string.Empty);
					CommonConv.ProcessSection("NetworkNode", Sections, doc);
					//Exit if cancel is pressed
					if(cancelLoadSaveEvent.WaitOne(0,false))
						throw new Exception("Load was canceled");

					progress.SetStatusText("Loading Limit Alarms",string.Empty);
					CommonConv.ProcessSection("LimitAlarmDefinition", Sections, doc);
					//Exit if cancel is pressed
					if(cancelLoadSaveEvent.WaitOne(0,false))
						throw new Exception("Load was canceled");

					progress.SetStatusText("Loading Digital Alarms",string.Empty);
					CommonConv.ProcessSection("DigitalAlarmDefinition", Sections, doc);
					//Exit if cancel is pressed
					if(cancelLoadSaveEvent.WaitOne(0,false))
						throw new Exception("Load was canceled");

					progress.SetStatusText("Loading Simulation Signals",string.Empty);
					CommonConv.ProcessSection("SimulationSignal", Sections, doc);
					//Exit if cancel is pressed
					if(cancelLoadSaveEvent.WaitOne(0,false))
						throw new Exception("Load was canceled");

					progress.SetStatusText("Loading Conversions",string.Empty);
					CommonConv.ProcessSection("Conversion", Sections, doc);
					//Exit if cancel is pressed
					if(cancelLoadSaveEvent.WaitOne(0,false))
						throw new Exception("Load was canceled");

					progress.SetStatusText("Loading Device Folders",string.Empty);
					CommonConv.ProcessSection("DeviceFolder", Sections, doc);
					//Exit if cancel is pressed
					if(cancelLoadSaveEvent.WaitOne(0,false))
						throw new Exception("Load was canceled");

					progress.SetStatusText("Loading Devices",string.Empty);
					CommonConv.ProcessSection("Device", Sections, doc);
					//Exit if cancel is pressed
					if(cancelLoadSaveEvent.WaitOne(0,false))
						throw new Exception("Load was canceled");

					progress.SetStatusText("Loading Folders",string.Empty);
					CommonConv.ProcessSection("Folder", Sections, doc);
					//Exit if cancel is pressed
					if(cancelLoadSaveEvent.WaitOne(0,false))
						throw new Exception("Load was canceled");

					progress.SetStatusText("Loading DataItems",string.Empty);
					CommonConv.ProcessSection("DataItem", Sections, doc);
					//Exit if cancel is pressed
					if(cancelLoadSaveEvent.WaitOne(0,false))
						throw new Exception("Load was canceled");

					progress.SetStatusText("Loading Access Paths",string.Empty);
					CommonConv.ProcessSection("AccessPath", Sections, doc);
					//Exit if cancel is pressed
					if(cancelLoadSaveEvent.WaitOne(0,false))
						throw new Exception("Load was canceled");


					progress.SetStatusText("Loading Unsolicited Message Filter Groups",string.Empty);
					CommonConv.ProcessSection("UnsolicitedMessageFilterGroup", Sections, doc);
					//Exit if cancel is pressed
					if(cancelLoadSaveEvent.WaitOne(0,false))
						throw new Exception("Load was canceled");

					progress.SetStatusText("Loading Unsolicited Message Filters",string.Empty);
					CommonConv.ProcessSection("UnsolicitedMessageFilter", Sections, doc);
					//Exit if cancel is pressed
					if(cancelLoadSaveEvent.WaitOne(0,false))
						throw new Exception("Load was canceled");

					doc.WriteContentTo(xw);//Write the rest

					//Exit if cancel is pressed
					if(cancelLoadSaveEvent.WaitOne(0,false))
						throw new Exception("Load was canceled");

					xw.Flush();                

					memStr.Position = 0;

					retVal = new DataSet();
					retVal.ReadXml(memStr);                    
				}
				else
				{                    
					retVal = new DataSet();
					LoadDataSet(retVal,progress, cancelLoadSaveEvent);                    
				}

				return retVal;
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally
			{
				if(this.progress!=null)
					this.progress.Invoke(new System.Windows.Forms.MethodInvoker(this.progress.Close));

				if(s!=null)
					s.Close();
			}
		}

		private void UpdateProgress()
		{
			// Show the wait cursor.
			progress.Begin();    
			progress.Activated += new EventHandler(progress_Activated);
			// Display the progress animate from a modeless form.
			// The thread used to animate the wait cursor is terminated 
			// when the form is closed.
			progress.ShowDialog();
		} 

		private void progress_Activated(object sender, EventArgs e)
		{
			ProgressStartedEvent.Set();
		}

		#region New Concept Stuff for the csv based version

		private void LoadDataSet(DataSet ds, Progress progress, ManualResetEvent cancelLoadSaveEvent)
		{
			OpcDataSet schema = new OpcDataSet();
			SortedList ExtraCols = new SortedList();			
			string confDataStr = string.Empty;            

			foreach(string key in this.Sections.Keys)
			{
				//Get the DataSection
				string tableName = key;

				//Add a table with this name
				ds.Tables.Add(tableName);
				//Add the columns again. This should be slow, but its just one time;
				ExtraCols.Clear();
				DataSection section = (DataSection)Sections[key];
				//Get the first row of data which contains all of the columns
				string[] cols = section.GetItem(0);

				int i = 0;
				//Add all of the columns in the first line
				foreach(string columnName in cols)
				{
					//Check the schema to see if there is one
					if(schema.Tables.Contains(key))
					{
						if(schema.Tables[key].Columns.Contains(columnName))
							ds.Tables[tableName].Columns.Add(columnName);
						else
						{
							ExtraCols.Add(i,columnName);
						}
					}
					else
					{
						ExtraCols.Add(i,columnName);
					}
					i++;  //Keeps track of the column that its on

					if(cancelLoadSaveEvent.WaitOne(0,false))
						throw new Exception("Load was canceled");
				}
				if(ExtraCols.Count != 0)
					ds.Tables[tableName].Columns.Add("ConfigData");                

				//Add the rows
				//Append any unknown columns into the config section
				for(int j=1;j<section.Count;j++)
				{
					try
					{
						confDataStr = string.Empty;
						//Add the messed up part, if any
						DataRow r = ds.Tables[tableName].NewRow();
						int c = 0;
						string[] Vals = section.GetItem(j);
						foreach(string s in Vals)
						{
							string columnValue = s;
							//Remove excess "'
							if(columnValue.StartsWith("\""))
								columnValue = columnValue.Substring(2,columnValue.Length-4); //There are "' 's around each item
							if(!ExtraCols.ContainsKey(c))
							{
								r[cols[c]] = columnValue;
							}
							else //Append the column name
							{
								if(columnValue.Equals("\""))
									columnValue = "\"\"";
								confDataStr = confDataStr + ExtraCols[c] + "=" + columnValue + ";";
							}		                                          
							c++;
							if(cancelLoadSaveEvent.WaitOne(0,false))
								throw new Exception("Load was canceled");
						}
						//Update the config string in memory.
						if(confDataStr!=string.Empty)
							r["ConfigData"] = confDataStr;

						ds.Tables[tableName].Rows.Add(r);
					}
					catch
					{
						throw;
					}
					if(cancelLoadSaveEvent.WaitOne(0,false))
                        throw new Exception("Load was canceled");
				}
			}
		}

		private void SaveDataSet(DataSet ds, StreamWriter text, Progress progress, ManualResetEvent cancelLoadSaveEvent, int MaxConfigDataColumns)
		{
			string firstRow, sLine;
            string columnString = string.Empty;
			SortedList pairs = new SortedList();

            ds.EnforceConstraints = false;
                                   
			//Loop through each table
            foreach(DataTable dt in ds.Tables)
            {
                //Ok it pays to optimize. If there are no entries then skip this holy thing (like conversions)
                if(dt.Rows.Count !=0)
                {
                    text.WriteLine("#" + dt.TableName);

                    //Create the new data table                  
                    DataTable newtable = new DataTable("");

                    //Make sure that is is empty;
                    //Add max columns -1 in on the end to handle csv;s end of line data entry weirdness
                    for(int i=0;i<(MaxConfigDataColumns+dt.Columns.Count);i++)
                    {
                        newtable.Columns.Add(i.ToString(),System.Type.GetType("System.String"));
                        newtable.Columns[i.ToString()].DefaultValue = "\"\"";
                        newtable.Columns[i.ToString()].AllowDBNull = true;
                    }
                    //Allocate the columns
                    int position = 0;
                    int configDataColumn = -1;
                    //Add the existing columns first, except for the configdata column.
                    foreach(DataColumn c in dt.Columns)
                    {
                        if(!c.ColumnName.Equals("ConfigData"))
                        {
                            newtable.Columns[position].ColumnName = c.ColumnName;
                            position++;
                        }
                        else
                        {
                            configDataColumn = position;
                        }
                    }
                    //Add the rows
                    foreach(DataRow dr in dt.Rows)
                    {   
                        DataRow newRow = newtable.NewRow();
                        for(int i=0;i<dr.ItemArray.Length;i++)
                        {
                            if(i != configDataColumn)
                            {                                
                                newRow[dt.Columns[i].ColumnName] = dr[i]; 
                            }
                            else //Break out the ConfigData bit
                            {
                                ParseConfigData(dr[i].ToString(),ref pairs);
                                foreach(string s in pairs.Keys)
                                {
                                    //Add the new column variable, if needed
                                    if(!newtable.Columns.Contains(s))
                                    {
                                        newtable.Columns[position].ColumnName = s;
                                        position++;
                                    }
                                    newRow[s] = pairs[s].ToString();
                                }
                            }                            
                        }
                        newtable.Rows.Add(newRow);
                    }
  
                    //Write the titles
                    firstRow = string.Empty;
                    for(int i=0;i<position;i++)
                    {
                        firstRow = firstRow + newtable.Columns[i].ColumnName + ",";
                        if(cancelLoadSaveEvent.WaitOne(0,false))
                            throw new Exception("Save was canceled");    
                    }

                    firstRow = firstRow.TrimEnd(',');
                    text.WriteLine(firstRow);                    

                    //Write the data out
                    foreach(DataRow dr in newtable.Rows)
                    {
                        sLine = string.Empty;
                        //Fill up
                        for(int i=0;i<position;i++)
                        {
                            columnString = dr.ItemArray[i].ToString();
                            //Quote special characted columns
                            if(columnString.StartsWith("\""))
                                columnString = "\"\"" + columnString + "\"\"";

                            //Had trouble with CRLF's being introduced.
                            columnString = columnString.Replace("\r\n",string.Empty);

                            sLine = sLine + columnString + ",";
                            if(cancelLoadSaveEvent.WaitOne(0,false))
                                throw new Exception("Save was canceled");    
                        }

                        sLine = sLine.TrimEnd(',');
                        text.WriteLine(sLine);
                        if(cancelLoadSaveEvent.WaitOne(0,false))
                            throw new Exception("Save was canceled");    
                    }  

                }                         
            }                
		}

        public void ParseConfigData(string configData, ref SortedList sl)
        {
            sl.Clear();
            //Quick and dirty parser for key value pairs and then puts them in a sorted list.
            //This is due to the fact that we don't want to exit if there is a dynamically added string
            //in the XML that isn't a schema piece. Only really happens with mixed
            //versions, but we'll deal with it.

            //Break up the config chunk into pairs seperated by ;
            //Split the single string into a "Table"
            char[] chars = configData.ToCharArray();
            bool inQuotes = false;
            int pos = 0;
            string MungedConfigData = string.Empty;
            bool DoubleQuotes = false;

            //Convert the semicolons that are seperators (not inquotes) to tabs.
            foreach(char c in chars)
            {
                if(!DoubleQuotes) //If it is double quotes then skip past
                {
                    if(c=='"')
                    {
                        if(!inQuotes)
                            inQuotes = true;
                        else
                        {
                            if(pos+1 < chars.Length)
                            {
                                if(chars[pos+1]=='"')
                                {
                                    inQuotes = true;
                                    DoubleQuotes = true;
                                }
                                else
                                    inQuotes = false;
                            }
                            else
                                inQuotes = false;
                        }
                    }   
                }
                else
                    DoubleQuotes = false;

                if(c == ';' && !inQuotes)
                {
                    chars[pos] = '\t';
                }
                pos++;
            }
            foreach(char c in chars)
            {
                MungedConfigData = MungedConfigData + c;
            }

            //Now split it into a nice structure.
            char[] EqualSplit = new char[]{'='};
            int EndSplit = 0;
            while(EndSplit != -1)
            {
                string[] KeyValuePair;
                EndSplit = MungedConfigData.IndexOf("\t",0);
                if(EndSplit == 0)
                {
                    MungedConfigData = MungedConfigData.Substring(1);
                    continue;
                }
                    
                if(EndSplit ==-1)
                    KeyValuePair = MungedConfigData.Split(EqualSplit,2);
                else
                    KeyValuePair = MungedConfigData.Substring(0,EndSplit).Split(EqualSplit,2);
                
                MungedConfigData = MungedConfigData.Substring(EndSplit+1);
                //Build the sorted list
                if(KeyValuePair.Length == 2)
                {
                    sl.Add(KeyValuePair[0],KeyValuePair[1]);
                }
            }
        }

		#endregion

        #region Implementation of ICybOpcDSAccess

        string ICybOpcDSAccess.ConnectionString
        {
            get { return this.ConnectionString; }
        }

        string ICybOpcDSAccess.FriendlyConnectionString
        {
            get { return this.ConnectionString; }
        }

        DataSet ICybOpcDSAccess.Load(string connectionString, object parentObj)
        {
            return this.Load(connectionString, parentObj);
        }

        void ICybOpcDSAccess.Save(string connectionString, DataSet ds, object parentObj, int MaxConfigDataColumns)
        {
            this.Save(connectionString, ds, parentObj, MaxConfigDataColumns);
        }

        #endregion
    }
}
