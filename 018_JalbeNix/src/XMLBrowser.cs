/*
 * Hidden form that holds an open and a save file dialog and is never shown itself. A caller
 * creates it and calls SaveFile or BrowseForFiles. Each method sets its dialog's start folder,
 * title and XML filter, then shows the dialog modally, owned by parentobj when that is a window.
 * The chosen path comes back through an out parameter and is empty on cancel. SaveFile also
 * changes the returned path's extension to .xml, while BrowseForFiles returns the path as picked
 * and always returns an empty version.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CybOpc;

namespace  JalbeNix
{
	/// <summary>
	/// Form hosting the open and save file dialogs.
	/// </summary>
	public class XMLBrowser : Form
	{
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public XMLBrowser()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public void SaveFile(out string connectionString, object parentobj, string InitalDir, string CurrentFileName)
		{
			try
			{
				// InitalDir must not be null, because its Length is read here; an empty string
				// falls back to the C drive root.
				if(InitalDir.Length != 0)
				{
					saveFileDialog1.InitialDirectory = InitalDir;
				}
				else
				{
					saveFileDialog1.InitialDirectory = @"c:\";
				}
				saveFileDialog1.FileName = CurrentFileName;
				saveFileDialog1.Title = "Export To";
				saveFileDialog1.Filter = "XML Files (*.xml)|*.xml|All Files (*.*)|*.*||";
				saveFileDialog1.FilterIndex = 1 ;
				// RestoreDirectory puts the process's current directory back after the dialog
				// closes, so browsing does not move relative paths elsewhere in the program.
				saveFileDialog1.RestoreDirectory = true ;
				// Setting the result to empty first makes a cancelled dialog return "", which the
				// caller treats as no selection.
				connectionString = "";

				/// Prompt for user selection
				if(parentobj is IWin32Window)
				{
					if(saveFileDialog1.ShowDialog((IWin32Window)parentobj) == DialogResult.OK)
					{
						connectionString = saveFileDialog1.FileName;
					}
				}
				else
				{
					if(saveFileDialog1.ShowDialog() == DialogResult.OK)
					{
						connectionString = saveFileDialog1.FileName;
					}
				}
				// Everything after the last dot in the file name is replaced with .xml, for example
				// C:\data\plant.txt becomes C:\data\plant.xml.
				int dotpos = connectionString.LastIndexOf(".");

				if(dotpos > connectionString.LastIndexOfAny(new char[] { '\\', '/' }))
				{
					connectionString = connectionString.Substring(0,dotpos);
					connectionString = connectionString + ".xml";
				}
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		public void BrowseForFiles(out string version,out string connectionString,object parentobj, string InitalDir, string CurrentFileName)
		{
			// Both out values are set before the try so that every return assigns them; version is
			// never changed after this.
			connectionString = "";
			version = "";

			try
			{
				if(InitalDir.Length != 0)
				{
					openFileDialog1.InitialDirectory = InitalDir;
				}
				else
				{
					openFileDialog1.InitialDirectory = @"c:\";
				}
				openFileDialog1.Title = "Import From";
				openFileDialog1.Filter = "XML Files (*.xml)|*.xml|All Files (*.*)|*.*||";
				openFileDialog1.FilterIndex = 1 ;
				openFileDialog1.RestoreDirectory = true ;

				connectionString = "";

				/// Prompt for user selection
				if(parentobj is IWin32Window)
				{
					// Any result other than OK, such as Cancel, leaves connectionString empty.
					if(openFileDialog1.ShowDialog((IWin32Window)parentobj) == DialogResult.OK)
					{
						connectionString = openFileDialog1.FileName;
					}
				}
				else
				{
					if(openFileDialog1.ShowDialog() == DialogResult.OK)
					{
						connectionString = openFileDialog1.FileName;
					}
				}
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container stays null because InitializeComponent never creates one,
			// so only the base Form disposal runs.
			if( disposing )
			{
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
		private void InitializeComponent()
		{
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			// 
			// XMLBrowser
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(512, 293);
			this.Name = "XMLBrowser";
			this.Text = "XMLBrowser";

		}
		#endregion

	}
}
