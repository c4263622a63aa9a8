/*
 * Lets the user pick a controller variable text file in an open dialog, then wraps that file in an
 * OpcDataAccess object built from a data-access assembly that is loaded by name. The interface
 * method Browse forwards to the protected Browse, which calls BrowseForFiles for the chosen path.
 * It then loads the assembly, scans its types for the first one implementing ICybOpcDSAccess, and
 * pairs an instance of it with the path. Saving produces no file and only returns empty strings.
 */
using CybOpc;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace RalraLix
{
    /// <summary>
    /// Implements ICybOpcDataBrowser explicitly, so interface callers reach the protected Browse
    /// while derived classes can call it directly.
    /// </summary>
    public class RalraLix : ICybOpcDataBrowser
    {
        /// <summary>
        /// Replaced with a new dialog on every BrowseForFiles call, so it only ever holds the most
        /// recent dialog.
        /// </summary>
        OpenFileDialog openFileDialog1;


        /// <summary>
        /// Initializes a new instance of the <see cref="RalraLix"/> class.
        /// </summary>
        public RalraLix()
        {
        }

        /// <summary>
        /// save the Connection String to a file
        /// </summary>
        /// <param name="friendlyConnectionString">The friendly connection string.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="InitalDir">The inital dir.</param>
        /// <param name="parentobj">The parentobj.</param>
        /// <param name="CurrentFileName">Current name of for file.</param>
        public void SaveFile(out string friendlyConnectionString, out string connectionString, string InitalDir, object parentobj, string CurrentFileName)
        {
            // No dialog is shown here, so callers always receive two empty strings.
            friendlyConnectionString = string.Empty;
            connectionString = string.Empty;
        }

        /// <summary>
        /// Browses for file.
        /// </summary>
        /// <param name="version">The version of the connection string format.</param>
        /// <param name="friendlyConnectionString">The friendly connection string.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="InitalDir">The inital DIR.</param>
        /// <param name="parentobj">The parentobj.</param>
        /// <param name="CurrentFileName">Current name of for file.</param>
        public void BrowseForFiles(out string version, out string friendlyConnectionString, out string connectionString, string InitalDir, object parentobj, string CurrentFileName)
        {
            if (openFileDialog1 != null)
                openFileDialog1.Dispose();
            openFileDialog1 = new OpenFileDialog();
            friendlyConnectionString = string.Empty;
            connectionString = string.Empty;
            // Every output starts empty, so a cancelled dialog returns empty strings rather than
            // unassigned values.
            version = string.Empty;

            try
            {
                // A null InitalDir throws here, and the catch block rethrows the exception. For an
                // empty value such as "", the dialog starts at the drive root instead.
                if (InitalDir.Length > 0)
                {
                    openFileDialog1.InitialDirectory = InitalDir;
                }
                else
                {
                    openFileDialog1.InitialDirectory = @"c:\";
                }

                openFileDialog1.Title = "Import From";
                // The filter is made of description|pattern pairs, and FilterIndex is 1-based, so
                // index 1 preselects the text-file filter.
                openFileDialog1.Filter = @"Concept Variables: Text delimited Files (*.txt)|*.txt|All Files (*.*)|*.*||";
                openFileDialog1.FilterIndex = 1;
                // Restores the process's current directory after the dialog closes, so browsing
                // does not change where relative paths resolve.
                openFileDialog1.RestoreDirectory = true;
                connectionString = "";
                // Owning the dialog by the caller's window keeps it modal to that window. Any
                // other parentobj, including null, shows it without an owner.
                if (parentobj is IWin32Window)
                {
                    if (openFileDialog1.ShowDialog((IWin32Window)parentobj) == DialogResult.OK)
                    {

                        connectionString = openFileDialog1.FileName;
                    }
                }
                else
                {
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {

                        connectionString = openFileDialog1.FileName;
                    }
                }
                // On Cancel the path stays empty, so the friendly string also stays empty.
                if (connectionString.Length > 0)
                {
                    friendlyConnectionString = connectionString;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Browses for data using a dialog box to input file name and load an OPCDataAccess object from a specified assembly
        /// </summary>
        /// <param name="dataAccessAssemblyName">Name of the assembly to look for OPC data accessor objects.</param>
        /// <param name="latestDataAccessAssemblyVersion">Latest version of the OPC Data Accessor library.</param>
        /// <param name="saving">True if saving data. False if loading data</param>
        /// <param name="InitalDir">The directory containing files by default.</param>
        /// <param name="CurrentFileName">Current name of the file.</param>
        /// <param name="parentObj">The object to reference this implimentation in a ShowDialog() function.</param>
        /// <returns>The OpcDataAccess object for the selected file, or null if none was found.</returns>
        protected OpcDataAccess Browse(string dataAccessAssemblyName, string latestDataAccessAssemblyVersion, bool saving, string InitalDir, string CurrentFileName, object parentObj)
        {
            string latestVersionOfConnStrFormat;
            string connString;
            string friendlyConnectionString;
            Assembly dataAccessAssembly;
            Type[] assemblyTypes;

            try
            {
                // The path comes back in connString, and the version text used in the load name
                // below comes from this call's version output.
                BrowseForFiles(out latestVersionOfConnStrFormat, out friendlyConnectionString, out connString, InitalDir, parentObj, CurrentFileName);

                // An empty path means the user cancelled, so no assembly is loaded and null is
                // returned.
                if (connString.Length > 0)
                {
                    // Builds a name such as "Lib,version=X" from the assembly name and the version
                    // text, or just "Lib" when that text is empty. LoadWithPartialName gives null when nothing matches, which the next
                    // check turns into a FileNotFoundException that carries the composed name.
                    dataAccessAssembly = Assembly.LoadWithPartialName(dataAccessAssemblyName + (latestVersionOfConnStrFormat.Length > 0 ? ",version=" + latestVersionOfConnStrFormat : ""));
                    if (dataAccessAssembly == null)
                    {
                        throw new FileNotFoundException("The assembly '" + dataAccessAssemblyName + "' was not found. Files that are loaded by this assembly can not be loaded", dataAccessAssemblyName + ",version=" + latestVersionOfConnStrFormat);
                    }
                    assemblyTypes = dataAccessAssembly.GetTypes();

                    foreach (Type type in assemblyTypes)
                    {

                        // Interfaces are matched by simple name only, and the first matching type
                        // in GetTypes order wins.
                        if (type.GetInterface("ICybOpcDSAccess") != null)
                        {//concrete object found...

                            //gets a new instance of the concrete access object
                            object maybeConcrete = dataAccessAssembly.CreateInstance(type.ToString());

                            // CreateInstance can give null or an unrelated object, so the cast is
                            // checked before use.
                            if (maybeConcrete is ICybOpcDSAccess)
                            {
                                // Pairs the access object with the selected path, which is used as
                                // both the connection string and its friendly form.
                                return new OpcDataAccess((ICybOpcDSAccess)maybeConcrete, connString, friendlyConnectionString);//exit! we are done, object was found and loaded.
                            }
                        }

                    }
                }
                //no object found return null
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //****************************************
        //* ICybOpcDataBrowser interface members 
        //*****************************************
        OpcDataAccess ICybOpcDataBrowser.Browse(string dataAccessAssemblyName, string latestDataAccessAssemblyVersion, bool saving, string InitalDir, string CurrentFileName, object parentObj)
        {
            // Passes every argument through unchanged.
            return Browse(dataAccessAssemblyName, latestDataAccessAssemblyVersion, saving, InitalDir, CurrentFileName, parentObj);
        }
    }//end class
}//end namespace
