/*
 * Lets the user pick an Access database file to import from or export to, and turns the choice
 * into an OLE DB connection string for the Jet 4.0 provider. The form holds the two file dialogs,
 * which SaveFile and BrowseForFiles set up and show. Each method returns the bare path and the
 * connection string, and both stay empty when the user cancels.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CybOpcAccessDataBrowser
{
	/// <summary>
	/// Summary description for AccessBrowser.
	/// </summary>
	public class AccessBrowser : System.Windows.Forms.Form
	{
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;

		/// <summary>
		/// Stays null because InitializeComponent adds nothing to it; Dispose checks for that.
		/// </summary>
		private System.ComponentModel.Container	components			= null;
		
		public AccessBrowser()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Opens at InitalDir, or at c:\ when it is empty, with CurrentFileName proposed; a
		/// parentobj that is an IWin32Window becomes the dialog's owner.
		/// </summary>
		public void SaveFile	(out string friendlyConnectionString, out string connectionString, string	InitalDir, object parentobj, string CurrentFileName)
		{
			

			friendlyConnectionString		= string.Empty;
			connectionString				= string.Empty;

			// A null InitalDir throws here, and the exception reaches the caller.
			try
			{	if (InitalDir.Length != 0) 
				saveFileDialog1.InitialDirectory	= InitalDir;
				else saveFileDialog1.InitialDirectory = "c:\\";
			
				saveFileDialog1.FileName = CurrentFileName;

				saveFileDialog1.Title	= "Export To";
				saveFileDialog1.Filter	= "Access Database Files (*.mdb)|*.mdb|All Files (*.*)|*.*||";
				saveFileDialog1.FilterIndex			= 1;
				saveFileDialog1.RestoreDirectory	= true;

				if (parentobj is IWin32Window )
				{	if (saveFileDialog1.ShowDialog((IWin32Window)parentobj) == DialogResult.OK) 
					{
						connectionString = saveFileDialog1.FileName.ToString();
					}
				}
				else
				{	if(saveFileDialog1.ShowDialog() == DialogResult.OK)
					{
						connectionString = saveFileDialog1.FileName.ToString();
					}
				}

				// Cancel leaves connectionString empty, so both outputs are returned empty.
				if (connectionString.Length != 0)
				{	
					int pos = connectionString.LastIndexOf(".");
					// The extension is replaced with .mdb only when the last dot lies after the
					// last separator: C:\a.v1\plant.xls becomes C:\a.v1\plant.mdb, while
					// C:\a.v1\plant is left as it is.
					if (pos > connectionString.LastIndexOfAny(new char[] { '\\', '/' }))
					{	connectionString = connectionString.Substring(0, pos);
						connectionString = connectionString + ".mdb";
					}


					// The bare path is kept for display; the connection string adds the Jet
					// provider prefix in front of it.
					friendlyConnectionString	= connectionString;
					connectionString			= "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + connectionString;
				}
				else
				{	connectionString = "";
				}
			}
			catch(Exception Ex)
			{
				throw Ex;
			}
		}

		/// <summary>
		/// Works like SaveFile for the open dialog, but the chosen path is used as it is and no
		/// name is proposed; version gets its fixed value first, so it is returned even on cancel.
		/// </summary>
		public void BrowseForFiles (out string version, out string friendlyConnectionString, out string connectionString, string	InitalDir, object parentobj, string CurrentFileName) 
		{
			

			friendlyConnectionString	= string.Empty;
			connectionString			= string.Empty;
			version						= "1.0.0.1";

			try
			{	if (InitalDir.Length != 0) 
					openFileDialog1.InitialDirectory	= InitalDir;
				else openFileDialog1.InitialDirectory = "c:\\";
			
				openFileDialog1.Title	= "Import From";
				openFileDialog1.Filter	= "Access Database Files (*.mdb)|*.mdb|All Files (*.*)|*.*||";
				openFileDialog1.FilterIndex			= 1;
				openFileDialog1.RestoreDirectory	= true;

				connectionString = "";
				if (parentobj is IWin32Window )
				{	if (openFileDialog1.ShowDialog((IWin32Window)parentobj) == DialogResult.OK) 
					{
						connectionString = openFileDialog1.FileName.ToString();
					}
				}
				else
				{	if(openFileDialog1.ShowDialog() == DialogResult.OK) 
					{
						connectionString = openFileDialog1.FileName.ToString();
					}
				}

				// An empty result means the dialog was cancelled, and both strings stay empty.
				if (connectionString.Length != 0) 
				{
					friendlyConnectionString	= connectionString;
					connectionString			= "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + connectionString;

				}
				
			}
			catch(Exception Ex)
			{
				throw Ex;
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region	Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			// 
			// AccessBrowser
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "AccessBrowser";
			this.Text = "AccessBrowser";

		}
		#endregion
	}
}
