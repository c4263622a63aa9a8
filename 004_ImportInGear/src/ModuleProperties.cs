/*
 * Reads settings for one module as strings from the local machine registry. A ModuleProperties
 * object holds the module key name. Each property getter passes that name and a fixed value name
 * to GetRegVal, so every read opens the key again and returns the value stored at that moment.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CybOpc;
using Microsoft.Win32;

namespace ImportInGear {
  /// <summary>
  /// Loads information from the registry about the selected brand.
  /// </summary>
  public class ModuleProperties {
    /// <summary>
    /// Set once by the constructor; names the registry subkey that every getter reads.
    /// </summary>
    String moduleName;

    public ModuleProperties(String ModuleName) {
      moduleName = ModuleName;
    }
    public String LatestVersion {
      get {
        return GetRegVal(moduleName, "LatestVersion");
      }
    }

    public String Description {
      get {
        return GetRegVal(moduleName, "Description");
      }
    }

    public String Filter {
      get {
        return GetRegVal(moduleName, "Filter");
      }
    }

    public String Name {
      get {
        return GetRegVal(moduleName, "Name");
      }
    }

    public String DataBrowser {
      get {
        return GetRegVal(moduleName, "DataBrowser");
      }
    }

    public String PLCTypes {
      get {
        return GetRegVal(moduleName, "PLCTypes");
      }
    }

    private String GetRegVal(string ThisModuleKey, string ThisPropertyValue) {
        RegistryKey key = null;
        RegistryKey OurBaseKey = Registry.LocalMachine;

        // The module name is appended to a fixed path under HKEY_LOCAL_MACHINE. OpenSubKey opens
        // it read-only and returns null when the key is absent.
        key = OurBaseKey.OpenSubKey(@"software\renrarel\opc data sources\types\ingear\" + ThisModuleKey);

        // A missing key or value reads as empty.
        return key == null ? String.Empty : key.GetValue(ThisPropertyValue, String.Empty).ToString();
    }
  }
}
