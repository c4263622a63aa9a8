/*
 * Stand-in for the configuration editor's SDK (the host program that loads these plug-ins, not part
 * of this project): only the contract that the parts implement and call, with no logic of the host.
 */
using System;
using System.Collections;
using System.Data;
using System.Threading;
using System.Windows.Forms;

namespace CybOpc
{
	public interface ICybOpcDSAccess
	{
		string ConnectionString { get; }
		string FriendlyConnectionString { get; }
		DataSet Load(string connectionString, object parentObj);
		void Save(string connectionString, DataSet ds, object parentObj, int MaxConfigDataColumns);
	}

	public interface ICybOpcDataBrowser
	{
		OpcDataAccess Browse(string dataAccessAssemblyName, string latestDataAccessAssemblyVersion, bool saving, string InitalDir, string CurrentFileName, object parentObj);
	}

	public interface ISetStatusText
	{
		void SetStatusText(string Text1, string Text2);
	}

	public interface ICybOpcDataSetLookup
	{
		Hashtable Lookup(int ParentID, string TableName);
	}

	/// <summary>
	/// What a browser hands the host: the chosen data access and the connection it is bound to.
	/// </summary>
	public class OpcDataAccess
	{
		private ICybOpcDSAccess dsAccess;
		private string connectionString = string.Empty;
		private string friendlyConnectionString = string.Empty;

		public OpcDataAccess()
		{
		}

		public OpcDataAccess(ICybOpcDSAccess access, string connectionString, string friendlyConnectionString)
		{
			dsAccess = access;
			this.connectionString = connectionString;
			this.friendlyConnectionString = friendlyConnectionString;
		}

		public ICybOpcDSAccess DSAccess
		{
			get { return dsAccess; }
		}

		public string ConnectionString
		{
			get { return connectionString; }
		}

		public string FriendlyConnectionString
		{
			get { return friendlyConnectionString; }
		}
	}
}

namespace CybOpcLoadable
{
	public enum SEVERITY
	{
		SEV_ERROR = 3
	}

	public interface ICybOPCLogValidationError
	{
		void LogValidationError(int Type, long TimeStamp, string Source, string Category, int Event, string Description, string Details, SortedList Parameters);
	}

	public interface ICybOpcLoadable
	{
		string DriverClassName { get; }
		int GetMaxConfigDataColumns();
		void ValidateImportItems(ref DataSet ds, ICybOPCLogValidationError iLogError, ManualResetEvent Event, CybOpc.ISetStatusText iStatusText, Form Form);
		void ValidateDataSet(ref DataSet ds, ICybOPCLogValidationError iLogError, ManualResetEvent Event, CybOpc.ISetStatusText iStatusText);
		string ProcessConfigData(string TableName, string ConfigData, int ParentID, CybOpc.ICybOpcDataSetLookup iLookUp);
		string[] OkToAddType(string ParentTable, string ChildTable);
		bool ValidateItem(string Item, string Value, SortedList Parameters);
	}
}

namespace CybOpc.Plugin.CybOpcTabDataAccess
{
	/// <summary>
	/// The SDK's base of the tab-file data accesses; a vendor class names itself through Vendor.
	/// </summary>
	public abstract class CybOPCTabDataAccess
	{
		protected CybOPCTabDataAccess()
		{
		}

		protected abstract string Vendor { get; }
	}
}
