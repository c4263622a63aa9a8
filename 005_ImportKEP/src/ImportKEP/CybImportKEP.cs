/*
 * Exposes a module's settings as read-only string properties, each reading one named value from
 * that module's own subkey under a fixed HKEY_LOCAL_MACHINE path. Every property access reads the
 * registry again, and nothing is cached between calls. Also declares a hook interface through
 * which other assemblies can alter the tag dataset.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
using ImportKEP;
using CybOpc;

namespace ImportKEP
{
    /// <summary>
    /// This interface is for other assemblies that may want to manipulate
    /// the KEP dataset
    /// </summary>
    public interface IFixKEPDataSet
    {
        /// <summary>
        /// Takes the dataset by reference, so an implementation may swap in a different instance as
        /// well as edit the existing one in place.
        /// </summary>
        void FixDS(ref DataSet thisdataset, Object parentObj);
    }

    /// <summary>
    /// This class is in charge of which module information is available
    /// </summary>
    public class ModuleProperties
    {
        /// <summary>
        /// Subkey name appended to the fixed base path, set once in the constructor and shared by
        /// every property.
        /// </summary>
        string moduleName;

        public ModuleProperties(string ModuleName)
        {
            moduleName = ModuleName;
        }

        /// <summary>
        /// Get the latest version of this module
        /// </summary>
        public string LatestVersion
        {
            get { return GetRegVal(moduleName, "LatestVersion"); }
        }

        /// <summary>
        /// Description identifying this module
        /// </summary>
        public string Description
        {
            get { return GetRegVal(moduleName, "Description"); }
        }

        /// <summary>
        /// The file filter to used for looking for the kep files
        /// </summary>
        public string Filter
        {
            get { return GetRegVal(moduleName, "Filter"); }
        }

        /// <summary>
        /// The name of this module
        /// </summary>
        public string Name
        {
            get { return GetRegVal(moduleName, "Name"); }
        }

        /// <summary>
        /// The iacsbrowser.dll filename or others that must be specified in the registry
        /// </summary>
        public string DataBrowser
        {
            get { return GetRegVal(moduleName, "DataBrowser"); }
        }

        /// <summary>
        /// List of PLC types to cycle through
        /// </summary>
        public string PLCTypes
        {
            get { return GetRegVal(moduleName, "PLCTypes"); }
        }

        /// <summary>
        /// Extract information from the registry for this module
        /// </summary>
        /// <param name="ThisModuleKey">The module name</param>
        /// <param name="ThisPropertyValue">Which property</param>
        private string GetRegVal(string ThisModuleKey, string ThisPropertyValue)
        {

            Microsoft.Win32.RegistryKey k = null;
            Microsoft.Win32.RegistryKey HKLM = Microsoft.Win32.Registry.LocalMachine;

            // OpenSubKey opens the key read-only and returns null when the subkey is absent; a
            // missing key or value reads as empty, and a present value of any registry type comes
            // back as its string form.
            k = HKLM.OpenSubKey("software\\renrarel\\opc data sources\\types\\kepware\\" + ThisModuleKey);
            return k == null ? String.Empty : k.GetValue(ThisPropertyValue, String.Empty).ToString();
        }
    }
}
