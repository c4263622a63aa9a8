/*
 * Turns a user's choice of XML file into a data access object. Browse has an XMLBrowser form ask
 * for a file to export to or import from. It then loads the named data access assembly at a
 * version and wraps the first type that implements ICybOpcDSAccess in an OpcDataAccess bound
 * to that path. It returns null when no file is chosen or no such type is found.
 */
using System;
using System.Windows.Forms;
using System.IO;

using CybOpc;

namespace JalbeNix
{
	/// <summary>
	/// Data browser that lets the user pick XML files for import and export.
	/// </summary>
	public class XmlDataBrowser : ICybOpcDataBrowser
	{
		public XmlDataBrowser()
		{
		}

		protected OpcDataAccess Browse(string dataAccessAssemblyName, string latestDataAccessAssemblyVersion, Boolean saving, string InitalDir, string CurrentFileName, object parentObj)
		{
			try
			{
				XMLBrowser xmlBrowser = new XMLBrowser();

				string connectionString = string.Empty;
				string version;

				/// Proompt the user for XML Filename
				if(saving)
				{
					xmlBrowser.SaveFile(out connectionString,parentObj,InitalDir,CurrentFileName);
					// The save path gets no version from the dialog, so it always takes the
					// caller's latest assembly version.
					version = latestDataAccessAssemblyVersion;
				}
				else
				{
					// BrowseForFiles always returns an empty version, so for imports the assembly
					// is loaded by its name alone.
					xmlBrowser.BrowseForFiles(out version, out connectionString,parentObj,InitalDir,CurrentFileName);
				}

				// An empty path means the dialog was cancelled, so nothing is loaded and null is
				// returned.
				if(connectionString.Length != 0)
				{
					/// Load the assembly in current thread context
					System.Reflection.Assembly dataAccessAssembly = System.Reflection.Assembly.LoadWithPartialName(dataAccessAssemblyName + (version.Length > 0 ? ",version=" + version : ""));

					if(dataAccessAssembly == null)
					{
						throw new FileNotFoundException("The assembly '"+dataAccessAssemblyName+"' was not found. Files that are loaded by this assembly can not be loaded",dataAccessAssemblyName+",version="+version);
					}
					
					Type[] typesInAssembly = dataAccessAssembly.GetTypes();

					// Types are checked in the order GetTypes gives them, and the first one that
					// implements the interface and casts is used; any later ones are ignored.
					foreach(Type type in typesInAssembly)
					{
						if(type.GetInterface("ICybOpcDSAccess") != null)
						{
							/// Create an instance of the proxy class from the assembly
							object dsAccessObject = dataAccessAssembly.CreateInstance(type.ToString());

							if(dsAccessObject is ICybOpcDSAccess)
							{
								// The selected file path is passed as both connection-string
								// arguments.
								return new OpcDataAccess((ICybOpcDSAccess)dsAccessObject, connectionString, connectionString);
							}
						}
					}
				}
				return null;
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// The explicit interface member only forwards to the protected Browse, so both entry
		/// points act the same.
		/// </summary>
		OpcDataAccess ICybOpcDataBrowser.Browse(string dataAccessAssemblyName, string latestDataAccessAssemblyVersion, Boolean saving, string InitalDir, string CurrentFileName, object parentObj)
		{
			return Browse(dataAccessAssemblyName, latestDataAccessAssemblyVersion, saving, InitalDir, CurrentFileName, parentObj);
		}

	}
}
