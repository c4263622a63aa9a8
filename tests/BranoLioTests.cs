/*
 * Tests the DHX driver class through its ICybOpcLoadable contract. Each test builds a small
 * DataSet of related tables, makes one driver call and checks the returned value, the changed rows
 * or the logged messages. The test class is also the log and status sink, so every validation
 * error lands in logs and is compared as an ordered list. Two tests first call Program.Register to
 * write the registry entries it defines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using CybOpc;
using CybOpcLoadable;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BranoLioTests : ICybOPCLogValidationError, ISetStatusText
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this list starts empty and holds only that
	/// test's messages.
	/// </summary>
	private readonly List<string> logs = new List<string>();

	void ICybOPCLogValidationError.LogValidationError(int Type, long TimeStamp, string Source, string Category, int Event, string Description, string Details, SortedList Parameters)
	{
		// Only Category, Description and Details go into the compared text; type, timestamp and
		// parameters are left out.
		logs.Add(Category + ": " + Description + ": " + Details);
	}

	void ISetStatusText.SetStatusText(string Text1, string Text2)
	{
	}

	/// <summary>
	/// Adds int ID and ParentID columns, then the named ones: int for DriverClass and Priority,
	/// string for the rest. Relations need matching column types, so DriverClass can point at a
	/// DriverClasses ID. Example: "Devices1", "Name", "DriverClass", "ConfigData" gives ID,
	/// ParentID, Name, DriverClass and ConfigData.
	/// </summary>
	private static DataTable Table(DataSet ds, string name, params string[] columns)
	{
		DataTable table = ds.Tables.Add(name);
		table.Columns.Add("ID", typeof(int));
		table.Columns.Add("ParentID", typeof(int));
		foreach (string column in columns)
			table.Columns.Add(column, column == "DriverClass" || column == "Priority" ? typeof(int) : typeof(string));
		return table;
	}

	[Fact]
	public void ProcessConfigDataShowsDeviceKeysAsText()
	{
		ICybOpcLoadable driver = new BranoLio.DHXDriverClass();
		// Each key is expected to become spaced words and DisableWrites=1 to become Yes, while the
		// quoted device type stays unchanged; the lookup passed is null.
		Assert.Equal("Disable Writes=Yes;Device Type=\"PLC-5 Family\";",
			driver.ProcessConfigData("Devices1", "DisableWrites=1;DeviceType=\"PLC-5 Family\";", 0, null));
	}

	[Fact]
	public void ValidateImportItemsLogsDeviceNumbersStationsAndAddresses()
	{
		ImportExport.Program.Register(AppDomain.CurrentDomain.BaseDirectory);
		DataSet ds = new DataSet();
		DataTable drivers = Table(ds, "DriverClasses", "Name", "ConfigDll");
		DataTable connections = Table(ds, "NetworkConnections", "Name", "ConfigData");
		DataTable nodes = Table(ds, "NetworkNodes", "Name", "ConfigData");
		DataTable devices = Table(ds, "Devices1", "Name", "DriverClass", "ConfigData");
		DataTable items = Table(ds, "DataItems11", "Name", "ConfigData");
		// These relations let each message name its path through the parents, as in
		// DHX\Net1\Node2.
		ds.Relations.Add(drivers.Columns["ID"], connections.Columns["ParentID"]);
		ds.Relations.Add(connections.Columns["ID"], nodes.Columns["ParentID"]);
		ds.Relations.Add(drivers.Columns["ID"], devices.Columns["DriverClass"]);
		ds.Relations.Add(devices.Columns["ID"], items.Columns["ParentID"]);
		// ConfigDll is the DHX class ID that Program registers.
		drivers.Rows.Add(1, 0, "DHX", "{138A2433-0D07-4FE1-9224-49B8941D7BC9}");
		connections.Rows.Add(1, 1, "Net1", "DeviceNumber=1;");
		// Both connections use DeviceNumber 1, and only Net2, the second one, is expected in the
		// log.
		connections.Rows.Add(2, 1, "Net2", "DeviceNumber=1;");
		nodes.Rows.Add(1, 1, "Node1", "NodeAddress=\"2\";");
		// Both nodes sit under Net1; only Node2, with address "x", is expected to be logged.
		nodes.Rows.Add(2, 1, "Node2", "NodeAddress=\"x\";");
		devices.Rows.Add(1, 0, "PLC", 1, "DeviceType=\"PLC-5 Family\";");
		items.Rows.Add(1, 1, "Good", "DataAddress=N7:1999;");
		// N7:1999 is expected to pass and N7:2000 to be logged.
		items.Rows.Add(2, 1, "Bad", "DataAddress=N7:2000;");

		ICybOpcLoadable driver = new BranoLio.DHXDriverClass();
		driver.ValidateImportItems(ref ds, this, new ManualResetEvent(false), this, null);

		Assert.Equal("DHX", driver.DriverClassName);
		// The comparison is ordered, so the driver must log nodes, then connections, then items.
		Assert.Equal(new[] {
			"NetworkNodes_2_NodeAddress: Invalid station number: NetworkNode 'DHX\\Net1\\Node2' has an invalid station number.",
			"NetworkConnections_2_DeviceNumber: Invalid Device Number: Network Connection 'DHX\\Net2' has an invalid Device Number.",
			"DataItems11_2_DataAddress: Invalid address: Data item 'Bad' has an invalid address." }, logs);
	}

	[Fact]
	public void ValidateImportItemsFindsTheDriverBehindALaterParentRelation()
	{
		ImportExport.Program.Register(AppDomain.CurrentDomain.BaseDirectory);
		DataSet ds = new DataSet();
		DataTable ports = Table(ds, "Ports");
		DataTable drivers = Table(ds, "DriverClasses", "Name", "ConfigDll");
		DataTable connections = Table(ds, "NetworkConnections", "Name", "ConfigData");
		connections.Columns.Add("Port", typeof(int));
		ds.Relations.Add(ports.Columns["ID"], connections.Columns["Port"]);
		// The Ports relation is added first, so the driver has to be reached through the
		// connection's second parent relation.
		ds.Relations.Add(drivers.Columns["ID"], connections.Columns["ParentID"]);
		drivers.Rows.Add(1, 0, "DHX", "{138A2433-0D07-4FE1-9224-49B8941D7BC9}");
		connections.Rows.Add(1, 1, "Net1", "DeviceNumber=1;");
		connections.Rows.Add(2, 1, "Net2", "DeviceNumber=1;");
		ICybOpcLoadable driver = new BranoLio.DHXDriverClass();
		driver.ValidateImportItems(ref ds, this, new ManualResetEvent(false), this, null);
		Assert.Equal(new[] { "NetworkConnections_2_DeviceNumber: Invalid Device Number: Network Connection 'DHX\\Net2' has an invalid Device Number." }, logs);
	}

	[Fact]
	public void ValidateImportItemsReadsTheAddressAfterAnEmptyConfigDataItem()
	{
		DataSet ds = new DataSet();
		DataTable drivers = Table(ds, "DriverClasses", "Name", "ConfigDll");
		DataTable devices = Table(ds, "Devices1", "Name", "DriverClass", "ConfigData");
		DataTable items = Table(ds, "DataItems11", "Name", "ConfigData");
		ds.Relations.Add(drivers.Columns["ID"], devices.Columns["DriverClass"]);
		ds.Relations.Add(devices.Columns["ID"], items.Columns["ParentID"]);
		drivers.Rows.Add(1, 0, "DHX", "{138A2433-0D07-4FE1-9224-49B8941D7BC9}");
		devices.Rows.Add(1, 0, "PLC", 1, "DeviceType=\"PLC-5 Family\";");
		// ConfigData starts with an empty item, and the address after it must still be read and
		// rejected.
		items.Rows.Add(1, 1, "Bad", ";DataAddress=N7:2000;");
		ICybOpcLoadable driver = new BranoLio.DHXDriverClass();
		driver.ValidateImportItems(ref ds, this, new ManualResetEvent(false), this, null);
		Assert.Equal(new[] { "DataItems11_1_DataAddress: Invalid address: Data item 'Bad' has an invalid address." }, logs);
	}

	[Fact]
	public void ValidateImportItemsRenumbersDuplicatePriorities()
	{
		DataSet ds = new DataSet();
		DataTable paths = Table(ds, "AccessPath1", "Priority");
		paths.Rows.Add(1, 1, 2);
		paths.Rows.Add(2, 1, 2);
		paths.Rows.Add(3, 1, 0);
		paths.Rows.Add(4, 2, 5);
		ICybOpcLoadable driver = new BranoLio.DHXDriverClass();
		driver.ValidateImportItems(ref ds, this, new ManualResetEvent(false), this, null);
		// Rows 1 to 3 share parent 1: the two priority-2 rows become 1 and 2, and the 0 stays. Row
		// 4, alone under parent 2, ends at 0, giving 1, 2, 0, 0.
		Assert.Equal(new[] { 1, 2, 0, 0 }, Array.ConvertAll(paths.Select(), r => (int)r["Priority"]));
	}

	[Theory]
	[InlineData("PLC-3 Family", "TPRE:5")]
	[InlineData("MicroLogix Family", "L9:0")]
	public void ValidateItemAcceptsAddresses(string deviceType, string address)
	{
		ICybOpcLoadable driver = new BranoLio.DHXDriverClass();
		SortedList parameters = new SortedList();
		parameters.Add("DeviceType", deviceType);
		Assert.True(driver.ValidateItem("DataAddress", address, parameters));
	}

	[Theory]
	[InlineData("255", "Enter a valid station address.")]
	[InlineData("x", "The station address must be a number.")]
	public void ValidateItemRejectsStationAddress(string value, string message)
	{
		ICybOpcLoadable driver = new BranoLio.DHXDriverClass();
		// Both inputs must throw ArgumentException with a message that begins with the given text;
		// no parameters are passed.
		Assert.StartsWith(message, Assert.Throws<ArgumentException>(() => driver.ValidateItem("NodeAddress", value, null)).Message);
	}
}
