/*
 * Shows an open or save file dialog and hands back the chosen path through an out parameter, with
 * an empty string meaning cancel. Both methods set up their dialog the same way. They start in the
 * given directory or the drive root and offer all files or CSV, with CSV preselected. They also
 * own the dialog to the caller's window when one is passed. The form only holds the dialogs that
 * InitializeComponent creates in the constructor.
 */
namespace CybOpcIconicsDataBrowser
{
  using System;
  using System.Drawing;
  using System.ComponentModel;
  using System.Windows.Forms;

  public class IconicsBrowser : System.Windows.Forms.Form
  {
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    private System.Windows.Forms.SaveFileDialog saveFileDialog1;

    public IconicsBrowser()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    /// <summary>
    /// Unlike the open path, this one preloads the current file name and reports no version, which
    /// the caller then supplies.
    /// </summary>
    public void SaveFile(out string connectionString, string InitalDir,object parentobj, string CurrentFileName)
    {
      try
      {
        // InitalDir must not be null, because its Length is read directly.
        if(InitalDir.Length>0)
          saveFileDialog1.InitialDirectory = InitalDir;
        else
          saveFileDialog1.InitialDirectory = "c:\\";
        saveFileDialog1.FileName=CurrentFileName;
        saveFileDialog1.Title = "Export To";
        saveFileDialog1.Filter = "All Files (*.*)|*.*|CSV (Comma Separated Values) (*.csv)|*.csv||";
        // FilterIndex counts from 1, so 2 selects the CSV entry.
        saveFileDialog1.FilterIndex = 2 ;
        saveFileDialog1.RestoreDirectory = true ;
        connectionString="";
        // Any other parentobj, including null, shows the dialog without an owner.
        if(parentobj is IWin32Window)
        {
          if(saveFileDialog1.ShowDialog(((IWin32Window)parentobj))==DialogResult.OK) 
          {
            connectionString=saveFileDialog1.FileName; 
          }
        }
        else
        {
          if(saveFileDialog1.ShowDialog() == DialogResult.OK) 
          {
            connectionString=saveFileDialog1.FileName; 
          }
        }
      }
      catch(Exception ex)
      {
        throw ex;
      }
    }

    /// <summary>
    /// The version it reports is always the fixed string, whether or not a file is picked, and the
    /// caller loads the data-access assembly with it.
    /// </summary>
    public void BrowseForFiles(out string version, out string connectionString, string InitalDir, object parentobj, string CurrentFileName)
    {
      // Both out values are set up front, so cancel leaves an empty path.
      connectionString="";
      version="1.0.0.2";
      try
      {
        if(InitalDir.Length>0)
          openFileDialog1.InitialDirectory = InitalDir;
        else
          openFileDialog1.InitialDirectory = "c:\\";

        openFileDialog1.Title = "Import From";
        openFileDialog1.Filter = "All Files (*.*)|*.*|CSV (Comma Separated Values) (*.csv)|*.csv||";
        openFileDialog1.FilterIndex = 2 ;
        openFileDialog1.RestoreDirectory = true ;
        connectionString="";
        if(parentobj is IWin32Window)
        {
          if(openFileDialog1.ShowDialog(((IWin32Window)parentobj))==DialogResult.OK) 
          {
            connectionString=openFileDialog1.FileName; 
          }
        }
        else
        {
          if(openFileDialog1.ShowDialog() == DialogResult.OK) 
          {
            connectionString=openFileDialog1.FileName; 
          }
        }
      }
      catch(Exception ex)
      {
        throw ex;
      }
    }
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Child components are released only on an explicit Dispose, not from the finalizer.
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
    // IconicsBrowser
    //
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(292, 266);
      this.Name = "IconicsBrowser";
      this.Text = "IconicsBrowser";

    }
    #endregion
  }
}
