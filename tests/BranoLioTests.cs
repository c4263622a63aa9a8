using CybOpcLoadable;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BranoLioTests
{
	[Fact]
	public void ProcessConfigDataShowsDeviceKeysAsText()
	{
		ICybOpcLoadable driver = new BranoLio.DHXDriverClass();
		Assert.Equal("Disable Writes=Yes;Device Type=\"PLC-5 Family\";",
			driver.ProcessConfigData("Devices1", "DisableWrites=1;DeviceType=\"PLC-5 Family\";", 0, null));
	}
}
