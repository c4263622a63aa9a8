/*
 * Turns the user's file choice into a data-access connection. Browse shows an open or save dialog
 * through IconicsBrowser, then loads the named data-access assembly at a version and wraps the
 * first ICybOpcDSAccess type in an OpcDataAccess for the picked file. A cancelled dialog, or no
 * matching type, gives null.
 */
namespace CybOpcIconicsDataBrowser
{
  using System;
  using System.Reflection;
  
  using CybOpc;

  public class IconicsDataBrowser : CybOpc.ICybOpcDataBrowser
  {
    public IconicsDataBrowser()
    {
    }
    protected CybOpc.OpcDataAccess Browse(
      string dataAccessAssemblyName, 
      string latestDataAccessAssemblyVersion, 
      bool saving,
      string InitalDir, 
      string CurrentFileName,
      object parentObj)
    {
      try
      {
        IconicsBrowser browser=new IconicsBrowser();
        string version;
        string conn;
        if(saving)
        {
          browser.SaveFile(out conn,InitalDir,parentObj, CurrentFileName);
          // Export always loads the caller's latest version; only the import path gets a version
          // from the browser.
          version=latestDataAccessAssemblyVersion;
        }
        else
        {
          browser.BrowseForFiles(out version, out conn,InitalDir,parentObj, CurrentFileName);
        }
        // An empty path means the dialog was cancelled, so no assembly is loaded and null is
        // returned.
        if(conn.Length>0)
        {
          System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadWithPartialName(dataAccessAssemblyName+",version="+version);
          if (assembly==null)
          {
            throw new System.IO.FileNotFoundException("The assembly '"+dataAccessAssemblyName+"' was not found. Files that are loaded by this assembly can not be loaded",dataAccessAssemblyName+",version="+version);
          }
          foreach(Type t in assembly.GetTypes())
          {
            object instance;
            // The match is by interface name, and the cast check below makes sure the instance
            // really implements the interface this code uses.
            if(t.GetInterface("ICybOpcDSAccess")!=null)
            {
              instance=assembly.CreateInstance(t.ToString());
              if(instance is ICybOpcDSAccess)
              {
                // The first match wins, and the file path is passed as both connection arguments.
                return new OpcDataAccess((ICybOpcDSAccess)instance,conn,conn);
              }
            }
          }
        }
      }
      catch(Exception ex)
      {
        throw ex;
      }
      return null;
    }

    #region ICybOpc_DataBrowser Members

    /// <summary>
    /// This explicit implementation only forwards, so outside callers reach it through
    /// ICybOpcDataBrowser while subclasses use the protected method.
    /// </summary>
    CybOpc.OpcDataAccess CybOpc.ICybOpcDataBrowser.Browse(
      string dataAccessAssemblyName,
      string latestDataAccessAssemblyVersion,
      bool saving, 
      string InitalDir,
      string CurrentFileName,
      object parentObj)
    {
      return this.Browse(
        dataAccessAssemblyName,
        latestDataAccessAssemblyVersion, 
        saving,
        InitalDir,
        CurrentFileName,
        parentObj);
    }

    #endregion
  }
}
