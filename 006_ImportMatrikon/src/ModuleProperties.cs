/*
 * Reads one module's settings from the local machine registry, in the subkey named by the
 * constructor argument. Each property calls GetRegVal on every get, so nothing is cached and a
 * value always reflects the registry as it is at that moment.
 */
namespace ImportMatrikon
{
	public class ModuleProperties
	{
		private string moduleName;

		public ModuleProperties(string ModuleName)
		{
			moduleName = ModuleName;
		}

		public string LatestVersion
		{
			get
			{
				return GetRegVal(moduleName, "LatestVersion");
			}
		}

		public string Description
		{
			get
			{
				return GetRegVal(moduleName, "Description");
			}		
		}

		/// <summary>
		/// LoadFilter joins Filter and LatestVersion into the assembly name that it passes to
		/// Assembly.LoadWithPartialName.
		/// </summary>
		public string Filter
		{
			get
			{
				return GetRegVal(moduleName, "Filter");
			}
		}

		public string Name
		{
			get
			{
				return GetRegVal(moduleName, "Name");
			}
		}

		public string DataBrowser
		{
			get
			{
				return GetRegVal(moduleName, "DataBrowser");
			}
		}

		public string PLCTypes
		{
			get
			{
				return GetRegVal(moduleName, "PLCTypes");
			}
		}

		private string GetRegVal(string ThisModuleKey, string ThisPropertyValue)
		{
			Microsoft.Win32.RegistryKey cybkey = null;
			Microsoft.Win32.RegistryKey LMkey = Microsoft.Win32.Registry.LocalMachine;
			cybkey = LMkey.OpenSubKey(@"software\renrarel\opc data sources\types\Matrikon\" + ThisModuleKey);
			// A missing key or value reads as empty.
			return cybkey == null ? string.Empty : cybkey.GetValue(ThisPropertyValue, string.Empty).ToString();
		}	
	}
}
