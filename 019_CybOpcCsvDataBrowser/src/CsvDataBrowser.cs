/*
 * Shows a standard open or save dialog so the user can pick a CSV file, then loads a named
 * data-access assembly and wraps its first usable component in an OpcDataAccess bound to that
 * file. The interface method forwards to Browse, which creates a CsvBrowser form only to host its
 * two dialogs; the form itself is never shown. SaveFile or BrowseForFiles returns the chosen path
 * through an out parameter. An empty path means the user cancelled, and Browse then returns null
 * without loading anything.
 */
using System;
using System.Reflection;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CybOpcCsvDataBrowser {
	/// <summary>
	/// Form that only owns the open and save dialogs, which InitializeComponent creates.
	/// </summary>
	public class CsvBrowser : System.Windows.Forms.Form {
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;

		private System.ComponentModel.Container components = null;
		public CsvBrowser() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		//open file browser to choose the file to export to
		public void SaveFile(out string connectionString,string InitalDir,object parentobj, string CurrentFileName) {
			try {
				// An empty directory falls back to the root of drive C.
				if (InitalDir.Length != 0) {
					saveFileDialog1.InitialDirectory = InitalDir;
				} else {
					saveFileDialog1.InitialDirectory = "c:\\";
				}
				saveFileDialog1.FileName = CurrentFileName;

				saveFileDialog1.Title = "Export To";
				saveFileDialog1.Filter = "CSV (Comma Separated Values) (*.csv)|*.csv|All Files (*.*)|*.*||";
				saveFileDialog1.FilterIndex = 1;
				saveFileDialog1.RestoreDirectory = true;
				connectionString = "";
				// When the caller passes a window, the dialog is shown modal to it; any other
				// object, including null, shows an unowned dialog.
				if (parentobj is System.Windows.Forms.IWin32Window) {
					if (saveFileDialog1.ShowDialog((System.Windows.Forms.IWin32Window)parentobj) == System.Windows.Forms.DialogResult.OK) {
						connectionString = saveFileDialog1.FileName;
					}
				} else {
					if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
						connectionString = saveFileDialog1.FileName;
					}
				}
				// Forces a .csv extension by cutting at the last dot in the file name, so
				// "D:\logs\run.txt" becomes "D:\logs\run.csv". A file name with no dot, or the empty
				// string left by a cancel, is kept as it is.
				int i = connectionString.LastIndexOf(".");
				if (i > connectionString.LastIndexOf(Path.DirectorySeparatorChar)) {
					connectionString = connectionString.Substring(0,i);
					connectionString = connectionString + ".csv";
				}
			} catch (Exception exc) {
				throw exc;
			}
		}//open file browser to look for file to load
		public void BrowseForFiles(out string version, out string connectionString,string InitalDir,object parentobj, string CurrentFileName) {
			connectionString = "";
			// The version is never set after this, so importing always returns an empty version.
			version = "";
			try {
				if (InitalDir.Length != 0) {
					openFileDialog1.InitialDirectory = InitalDir;
				} else {
					openFileDialog1.InitialDirectory = "c:\\";
				}

				openFileDialog1.Title = "Import From";
				openFileDialog1.Filter = "CSV (Comma Separated Values) (*.csv)|*.csv|All Files (*.*)|*.*||";
				openFileDialog1.FilterIndex = 1;
				openFileDialog1.RestoreDirectory = true;
				connectionString = "";
				// Same owner rule as SaveFile, but the chosen name is returned unchanged, with no
				// extension forced.
				if (parentobj is System.Windows.Forms.IWin32Window) {
					if (openFileDialog1.ShowDialog((System.Windows.Forms.IWin32Window)parentobj) == System.Windows.Forms.DialogResult.OK) {
						connectionString = openFileDialog1.FileName;
					}
				} else {
					if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
						connectionString = openFileDialog1.FileName;
					}
				}
			} catch (Exception exc) {
				throw exc;
			}
		}
		/// <summary>
		/// Disposes the designer container only on an explicit dispose, then lets the base form
		/// release the dialogs and window.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			// 
			// CsvBrowser
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Name = "CsvBrowser";
			this.Text = "CsvBrowser";

		}
		#endregion

	}

	/// <summary>
	/// This C# class is a data browser plugin. It displays a file dialog and lets the user choose
	/// a CSV file to import from or export to. This plugin returns an instance of OpcDataAccess
	/// to the caller. The instance points to the chosen CSV file.
	/// </summary>
	public class CsvDataBrowser:CybOpc.ICybOpcDataBrowser {
		public CsvDataBrowser() {
		}

		/// <summary>
		/// Opens a file browser form and lets the user choose the CSV file. The data access
		/// component is then loaded by name and version. If the component is not found,
		/// an exception is raised
		/// </summary>
		/// <param name="dataAccessAssemblyName"></param>
		/// <param name="latestDataAccessAssemblyVersion"></param>
		/// <param name="saving"></param>
		/// <param name="InitalDir"></param>
		/// <param name="CurrentFileName"></param>
		/// <param name="parentObj"></param>
		/// <returns></returns>
		protected CybOpc.OpcDataAccess Browse(string dataAccessAssemblyName,string latestDataAccessAssemblyVersion, bool saving, string InitalDir, string CurrentFileName, object parentObj) {
			CsvBrowser fileBrowseForm;
			string version,connectionString;
			Assembly assembly;
			object instance;
			try {
				fileBrowseForm = new CsvBrowser();
				// Export uses the latest assembly version the caller supplied. Import takes the
				// version from BrowseForFiles, which is empty.
				if (saving == true) {
					fileBrowseForm.SaveFile(out connectionString,InitalDir,parentObj,CurrentFileName);
					version = latestDataAccessAssemblyVersion;
				} else {
					fileBrowseForm.BrowseForFiles(out version,out connectionString,InitalDir,parentObj,CurrentFileName);
				}
				// A cancelled dialog leaves an empty path, so nothing is loaded and null is
				// returned.
				if (connectionString.Length != 0) {
					// Binds by partial name. A null result means no matching assembly, which is
					// reported as FileNotFoundException carrying the requested name and version.
					assembly = Assembly.LoadWithPartialName(dataAccessAssemblyName + (version.Length > 0 ? ",version=" + version : ""));
					
					if (assembly == null) {
						throw new FileNotFoundException("The assembly '" + dataAccessAssemblyName + "' was not found. Files that are loaded by this assembly can not be loaded",dataAccessAssemblyName + ",version=" +version);
					}
					// Takes the first type that implements an interface named ICybOpcDSAccess and
					// whose instance casts to CybOpc.ICybOpcDSAccess. The chosen path is passed as
					// both strings to OpcDataAccess.
					foreach (Type t in assembly.GetTypes()) {
						if (t.GetInterface("ICybOpcDSAccess") != null) {
							instance = assembly.CreateInstance( t.ToString());
							if (instance is CybOpc.ICybOpcDSAccess) {
								return new CybOpc.OpcDataAccess((CybOpc.ICybOpcDSAccess)instance,connectionString,connectionString);
							}
						}
					}
				}
				// Reached on cancel or when no type in the assembly qualifies.
				return null;
			} catch (Exception exc) {
				throw exc;
			}
		}
		/// <summary>
		/// Explicit interface entry point that passes all arguments through to the protected
		/// Browse.
		/// </summary>
		CybOpc.OpcDataAccess CybOpc.ICybOpcDataBrowser.Browse(string dataAccessAssemblyName,string latestDataAccessAssemblyVersion, bool saving, string InitalDir, string CurrentFileName, object parentObj) {
			return Browse( dataAccessAssemblyName, latestDataAccessAssemblyVersion, saving,  InitalDir,  CurrentFileName,  parentObj);
		}
	}
}
