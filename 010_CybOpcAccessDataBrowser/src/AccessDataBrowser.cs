/*
 * Lets the user pick a data file to open or save through a browser dialog, then loads a data
 * access assembly by name and version. It wraps the first type in that assembly that implements
 * ICybOpcDSAccess, together with the chosen connection strings, in an OpcDataAccess. The protected
 * Browse does the work, and the explicit interface method only forwards to it. Null comes back
 * when no connection string was chosen or no matching type is found.
 */
using System;
using System.Reflection;


namespace CybOpcAccessDataBrowser
{
	public class AccessDataBrowser : CybOpc.ICybOpcDataBrowser
	{

		public AccessDataBrowser()
		{
		}

		protected CybOpc.OpcDataAccess Browse(string dataAccessAssemblyName, string latestDataAccessAssemblyVersion, bool saving, string InitalDir, string CurrentFileName, object parentObj) 
		{
			try
			{
				AccessBrowser				BrowserObj	= new AccessBrowser();
				string						version;
				string						friendlyConnectionString;
				string						connectionString;
				Assembly					assemblyObj;
				Type[]						moduleArray;
	
				// Strips the OLE DB provider prefix, so an initial directory passed as a full
				// connection string is reduced to its path; a plain path passes through unchanged.
				InitalDir = InitalDir.Replace("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=", string.Empty);

				if(saving)
				{	BrowserObj.SaveFile (out friendlyConnectionString, out connectionString, InitalDir, parentObj, CurrentFileName);
					// When saving, the assembly version is the latest one given by the caller;
					// when opening, BrowseForFiles supplies it.
					version	= latestDataAccessAssemblyVersion;
				}
				else
				{	BrowserObj.BrowseForFiles (out version, out friendlyConnectionString, out connectionString, InitalDir, parentObj, CurrentFileName);
				}

				// An empty connection string skips loading and leads to the null return below.
				if (connectionString.Length != 0)
				{
					//load the DA assembly
					assemblyObj		= Assembly.LoadWithPartialName(dataAccessAssemblyName + ",version=" + version);
					if (assemblyObj == null) throw new System.IO.FileNotFoundException("The assembly '" + dataAccessAssemblyName + "' was not found. Files that are loaded by this assembly can not be loaded", dataAccessAssemblyName + ",version=" + version);
					moduleArray		= assemblyObj.GetTypes();

					foreach(Type moduleObj in moduleArray)
					{	
						if (moduleObj.GetInterface("ICybOpcDSAccess") != null) 
						{	
							Object	retObj		= assemblyObj.CreateInstance(moduleObj.ToString());

							if (retObj is CybOpc.ICybOpcDSAccess)
							{	return new CybOpc.OpcDataAccess((CybOpc.ICybOpcDSAccess)retObj,connectionString,friendlyConnectionString);
							}
						}
					}
				}
			}

			catch(Exception Ex) {throw Ex;}
			return null;
		}

		CybOpc.OpcDataAccess CybOpc.ICybOpcDataBrowser.Browse(string dataAccessAssemblyName, string latestDataAccessAssemblyVersion, bool saving, string InitalDir, string CurrentFileName, object parentObj) 
		{
			return Browse		(dataAccessAssemblyName, latestDataAccessAssemblyVersion, saving, InitalDir, CurrentFileName, parentObj);
		}
	}
}
